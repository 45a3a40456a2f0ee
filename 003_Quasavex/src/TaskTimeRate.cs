// Grindstone - Data - TaskTimeRate

using System.Linq;

namespace Quasavex
{
    /// <summary>
    /// A simple class for retrieving key pieces of data from a time based on its task
    /// </summary>
    public class TaskTimeRate
    {

        /// <summary>
        /// The task from which the time and rate are derived
        /// </summary>
        public Task Task
        {
            get;
            set;
        }

        /// <summary>
        /// The rate associated with the task at the time indicated
        /// </summary>
        public Rate Rate
        {
            get;
            set;
        }

        /// <summary>
        /// The time that triggered the generation of this object
        /// </summary>
        public Time Time
        {
            get;
            set;
        }

    }
}
