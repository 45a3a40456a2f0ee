using System;

namespace Quasavex
{
    /// <summary>
    /// Marks a ConfigMigrations step with the build that introduced it. Version, when given, names
    /// the release whose notes are offered after the step runs.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class ConfigMigrationAttribute : Attribute
    {
        public int Build;
        public int TopicId;
        public string Version;
    }
}
