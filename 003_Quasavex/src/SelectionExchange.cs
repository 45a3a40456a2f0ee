// Grindstone - Data - SelectionExchange

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Quasavex
{
    /// <summary>
    /// Provides a clearinghouse for task and time selection. Signals are triggered when necessary
    /// </summary>
    public class SelectionExchange
    {
        /// <summary>
        /// Held publicly for callers; nothing in this class reads or changes it.
        /// </summary>
        public int ActiveReports;
        /// <summary>
        /// The end of the blocked time
        /// </summary>
        public DateTime EndDate {
            get {
                return (_EndDate);
            }
        }
        /// <summary>
        /// The current selected tasks
        /// </summary>
        public Task[] SelectedTasks {
            get {
                // A copy is returned so that callers cannot change the selection without the event
                // firing.
                return (_SelectedTasks.ToArray<Task> ());
            }
        }
        /// <summary>
        /// Used for suppressing event feedback when actively in-transit changing the values
        /// </summary>
        public bool SuppressRecoil;
        /// <summary>
        /// The start of the blocked time
        /// </summary>
        public DateTime StartDate {
            get {
                return (_StartDate);
            }
        }
        public event EventHandler ReportRefresh;
        public event SelectionChangeEventHandler SelectionChanged;
        /// <summary>
        /// Adds to and removes from the currently selected tasks and triggers the selection changed event
        /// </summary>
        /// <param name="tasksSelected">Tasks to append to the current selection</param>
        /// <param name="tasksDeselected">Tasks to remove from the current selection</param>
        public void ChangeTaskSelection(IEnumerable<Task> tasksSelected, IEnumerable<Task> tasksDeselected)
        {
            // Calls are dropped while SuppressRecoil is set, so a control that updates itself in
            // response to SelectionChanged does not loop back in.
            if (SuppressRecoil)
                return;
            List<Task> sel;
            List<Task> desel;
            lock (_SelectionAccess)
            {
                // Only tasks not already selected are kept, so the list never holds duplicates and
                // the event reports only real changes; a task in both arguments is added and then
                // removed again.
                sel = new List<Task>(from task in tasksSelected where !_SelectedTasks.Contains(task) select task);
                desel = new List<Task>(from task in tasksDeselected where _SelectedTasks.Contains(task) select task);
                _SelectedTasks.AddRange(sel);
                foreach (Task task in desel)
                {
                    _SelectedTasks.Remove(task);
                }
            }
            // No event fires when nothing actually changed, so listeners are spared a refresh they
            // do not need.
            if (sel.Count + desel.Count > 0)
            {
                OnSelectionChanged(new SelectionChangeEventArgs() { TasksSelected = sel, TasksDeselected = desel, StartDate = _StartDate.Date, EndDate = _EndDate.Date });
            }
        }
        /// <summary>
        /// Updates the start and end times and triggers the selection event
        /// </summary>
        /// <param name="startDate">The new start of the blocked time</param>
        /// <param name="endDate">The new end of the blocked time</param>
        public void ChangeTimeSelection(DateTime startDate, DateTime endDate)
        {
            if (SuppressRecoil)
                return;
            // Only whole days are compared, so a change of time within the same day raises no
            // event.
            if (startDate.Date != _StartDate.Date || endDate.Date != _EndDate.Date)
            {
                _StartDate = startDate.Date;
                _EndDate = endDate.Date;
                OnSelectionChanged(new SelectionChangeEventArgs() { TasksSelected = new List<Task>(), TasksDeselected = new List<Task>(), StartDate = _StartDate.Date, EndDate = _EndDate.Date });
            }
        }
        /// <summary>
        /// Resets the selected tasks to empty and the time exchange to the last few days to cause refreshes in the reports
        /// </summary>
        public void Clear()
        {
            // _SelectedTasks is passed while still being changed; this is only safe because the
            // deselect query is copied into a new list before any removal happens.
            ChangeTaskSelection(new List<Task>(), _SelectedTasks);
            DateTime startDate = DateTime.Now.Date;
            if (Core.Config != null)
            {
                switch (Core.Config.TimePaneDefaultUnitsBack)
                {
                    case TimeUnit.Days:
                        // The current day counts as one unit, so a TimePaneDefaultDaysBack of 3
                        // goes back two days, e.g. the 10th becomes the 8th.
                        startDate = startDate.AddDays((Core.Config.TimePaneDefaultDaysBack - 1) * -1);
                        break;
                    case TimeUnit.Weeks:
                        // This steps back to Sunday, since DayOfWeek counts Sunday as 0, and then
                        // goes back whole weeks. A setting of 2 on Wednesday the 10th gives Sunday
                        // the 7th, then Sunday the 31st.
                        startDate = startDate.AddDays((int)startDate.DayOfWeek * -1);
                        startDate = startDate.AddDays((Core.Config.TimePaneDefaultDaysBack - 1) * -7);
                        break;
                    case TimeUnit.Months:                        
                        // This snaps to the first of the month before going back whole months, so
                        // month lengths do not shift the start day.
                        startDate = startDate.AddDays((startDate.Day - 1) * -1);
                        startDate = startDate.AddMonths((Core.Config.TimePaneDefaultDaysBack - 1) * -1);
                        break;
                }
            }
            // Only the date part is stored, so passing Now just makes today the end of the range.
            // If neither date changes, no event is raised.
            ChangeTimeSelection(startDate, DateTime.Now);
        }
        /// <summary>
        /// Retrieves the sorted list of the names of all the custom fields on all the profiles
        /// referenced by the currently selected tasks
        /// </summary>
        public List<string> GetInclusiveCustomFields()
        {
            List<string> returnList = new List<string>();
            // Tasks that share a profile return it once; a null profile is kept here and then
            // skipped below.
            List<Profile> profiles = new List<Profile>((from t in SelectedTasks select t.GetProfile()).Distinct<Profile>());
            foreach (Profile profile in profiles)
            {
                if (profile != null)
                    foreach (CustomField cf in profile.CustomFields)
                    {
                        if (!returnList.Contains(cf.Name))
                        {
                            returnList.Add(cf.Name);
                        }
                    }
            }
            returnList.Sort();
            return (returnList);
        }
        /// <summary>
        /// Sorts the currently selected tasks by their linked profile
        /// </summary>
        /// <returns>A dictionary indexed by profile containing every profile for which tasks are selected,
        /// with an array of the selected tasks for each key</returns>
        public Dictionary<Profile, List<Task>> GetSelectedTasksByProfile()
        {
            Dictionary<Profile, List<Task>> dict = new Dictionary<Profile, List<Task>>();
            foreach (Task t in SelectedTasks)
            {
                Profile key = t.GetProfile();
                if (key == null)
                    continue;
                try
                {
                    // The first task for a profile throws KeyNotFoundException, and the handler
                    // creates its list. A task with a null profile is skipped above, since a
                    // dictionary key cannot be null.
                    dict[key].Add(t);
                }
                catch (KeyNotFoundException)
                {
                    List<Task> taskList = new List<Task>(new Task[] { t });
                    dict.Add(key, taskList);
                }
            }
            return (dict);
        }
        /// <summary>
        /// Triggers the report refresh so that graphs can update without completely redrawing
        /// </summary>
        public void RefreshReports() 
        { 
            OnReportRefresh(new EventArgs()); 
        }
        /// <summary>
        /// Filters out any tasks that are assigned to profiles that have been erased
        /// </summary>
        public void RemoveUnavailableTasks()
        {
            // Tasks whose profile is null or no longer listed in Core.Config are deselected.
            // Core.Config must be set here, unlike in Clear.
            ChangeTaskSelection(new List<Task>(), from task in _SelectedTasks where task.GetProfile() == null || !Core.Config.Profiles.Contains(task.GetProfile()) select task);
        }
        /// <summary>
        /// Opens a task selection window and sets the selected tasks to all children of selected profiles
        /// </summary>
        /// <param name="owner">The form in which this window will appear</param>
        /// <returns>False if the window was canceled and true otherwise</returns>
        public bool SelectTasksByProfiles(IWin32Window owner)
        {
            Profile[] selections = SelectProfilesDialog.ShowSelectProfilesDialog(owner);
            // A null result means the dialog was canceled, and the selection is left as it was.
            if (selections != null)
            {
                List<Task> sel = new List<Task>();
                List<Task> nsel = new List<Task>();
                // Tasks of profiles that were not chosen are deselected, so the selection ends up
                // matching the dialog rather than adding to it.
                foreach (Profile p in Core.Config.Profiles)
                {
                    if (selections.Contains<Profile>(p))
                        sel.AddRange(p.Tasks);
                    else
                        nsel.AddRange(p.Tasks);
                }
                ChangeTaskSelection(sel, nsel);
                return (true);
            }
            return (false);
        }
        protected void OnReportRefresh(EventArgs e)
        {
            if (ReportRefresh != null)
            {
                ReportRefresh(this, e);
            }
        }
        protected void OnSelectionChanged(SelectionChangeEventArgs e)
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(this, e);
            }
        }
        private DateTime _EndDate = DateTime.Now.Date;
        private List<Task> _SelectedTasks = new List<Task>();
        private Object _SelectionAccess = new Object();
        private DateTime _StartDate = DateTime.Now.Date;
        public class SelectionChangeEventArgs : EventArgs
        {
            public DateTime EndDate;
            public DateTime StartDate;
            public IEnumerable<Task> TasksSelected;
            public IEnumerable<Task> TasksDeselected;
        }
        public delegate void SelectionChangeEventHandler(object sender, SelectionChangeEventArgs e);
    }
}
