/*
 * A wizard form that copies a set of tasks from one source profile in one of three ways: into
 * chosen existing profiles, into newly created profiles modeled on the source, or back into the
 * source profile with a new value for one custom field. The pages are added on load in a fixed
 * order, and Next and Back move between them by index. Step 3 is one of three alternative pages,
 * picked by adding 2 to the copy-method enum value. DoWork does both jobs: with summarize true it
 * only writes a text preview for the summary page, and with false, run from the thread that Finish
 * starts, it changes the profiles. All state is held in the page objects, whose earlier selections
 * are read by later pages and by DoWork.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Quasavex.Wizards.CopyTasksPages;
namespace Quasavex.Wizards
{
    /// <summary>
    /// Navigation assumes the page indexes set in DuplicateTask_Load: 0 selection, 1 method, 2 to 4
    /// the alternative step-3 pages, 5 field choices, 6 summary.
    /// </summary>
    public class CopyTasks : Quasavex.Wizards.WizardBase
    {
        TaskSelection taskSelectionPage = new TaskSelection() { StepText = "Step 1: Task Selection", InstructionsText = "Select the tasks to copy." };
        HowToCopy howToCopyPage = new HowToCopy() { StepText = "Step 2: How to Copy", InstructionsText = "Choose how you'd like to copy the tasks." };
        HowToCopyProfiles selectedProfilesPage = new HowToCopyProfiles() { StepText = "Step 3: Select Profiles", InstructionsText = "Choose the profiles into each the tasks will be copied." };
        /// <summary>
        /// ReservedItems is read once, when the wizard is constructed, so it holds the names of the
        /// profiles that existed at that moment.
        /// </summary>
        HowToCopyNewItems newProfilesPage = new HowToCopyNewItems() { StepText = "Step 3: Provide New Profile Names", InstructionsText = "Enter the names for the new profiles to create, into each the the tasks will be copied.", ItemType = "Profile name", ReservedItems = Core.Config.Profiles.Select(p => p.Name).ToArray() };
        /// <summary>
        /// Its item type and texts are left blank here because Next fills them in once the chosen
        /// custom field is known.
        /// </summary>
        HowToCopyNewItems newCustomValuesPage = new HowToCopyNewItems() { StepText = "Step 3: Provide New Custom Values", InstructionsText = "Enter the values for each the the tasks will be copied." };
        TaskProperties taskPropertiesPage = new TaskProperties() { StepText = "Step 4: Included Fields", InstructionsText = "Choose the fields you would like to be copied. All others will be empty in copied tasks." };
        BlockOfText summaryPage = new BlockOfText() { StepText = "Step 5: Summary", InstructionsText = "Here's a summary of what I'm going to do. Click Finish and I will do it." };
        public CopyTasks()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The three step-3 pages are alternatives, so Back from any of them returns to page 1.
        /// From the field page it returns to the step-3 page that matches the method; for example,
        /// a method value of 1 leads back to page 3.
        /// </summary>
        protected override void Back()
        {
            int PageIndex = this.PageIndex;
            if (PageIndex >= 2 && PageIndex <= 4) SetPage(1);
            else if (PageIndex == 5) SetPage(2 + (int)howToCopyPage.SelectedCopyTasksMethod);
            else base.Back();
        }
        /// <summary>
        /// The copy runs through the thread-start delegate handed to the process dialog, and
        /// CopyTasksThread closes the dialog and the wizard when it is done.
        /// </summary>
        protected override void Finish()
        {
            ProcessDialog.NewWindow(this, "Copy Tasks Wizard", "Tasks are being copied per your specifications...", new System.Threading.ThreadStart(CopyTasksThread));
        }
        protected override void Next()
        {
            int PageIndex = this.PageIndex;
            if (PageIndex == 0)
            {
                // The method page is told which profile the tasks come from before it is shown.
                howToCopyPage.UseSourceProfile(taskSelectionPage.SelectedProfile);
                SetPage(1);
            }
            else if (PageIndex == 1)
            {
                var selectedCopyTasksMethod = howToCopyPage.SelectedCopyTasksMethod;
                // Only the step-3 page that will be shown is prepared. This relies on the method's
                // integer value lining up with the order in which the three pages were added.
                switch(selectedCopyTasksMethod) {
                    case CopyTasksMethod.SelectedProfiles:
                        selectedProfilesPage.SetExcludedProfile(taskSelectionPage.SelectedProfile);
                        break;
                    case CopyTasksMethod.NewProfiles:
                        newProfilesPage.ResetHint();
                        break;
                    case CopyTasksMethod.NewCustomValues:
                        // The shared new-values page is relabelled for the chosen field; a field
                        // named Client, for example, gives the item type "Client value".
                        var customFieldName = howToCopyPage.SelectedCustomField;
                        newCustomValuesPage.ItemType = customFieldName + " value";
                        newCustomValuesPage.ResetHint();
                        newCustomValuesPage.StepText = string.Format("Step 3: Provide New {0} Values", customFieldName);
                        newCustomValuesPage.InstructionsText = string.Format("Enter the new {0} values for each the the tasks will be copied.", customFieldName);
                        break;
                }
                SetPage(2 + (int)selectedCopyTasksMethod);
            }
            else if (PageIndex >= 2 && PageIndex <= 4)
            {
                // A custom field name is passed only for the new-custom-values method, and null is
                // passed for the other two.
                taskPropertiesPage.SetCustomFieldContext(taskSelectionPage.SelectedProfile, howToCopyPage.SelectedCopyTasksMethod == CopyTasksMethod.NewCustomValues ? howToCopyPage.SelectedCustomField : null);
                SetPage(5);
            }
            else if (PageIndex == 5)
            {
                // The preview pass changes nothing and only fills the summary page before it is
                // shown as page 6.
                DoWork(true);
                SetPage(6);
            }
        }
        /// <summary>
        /// This is reached through Invoke, so the dialog and the form are closed on the form's own
        /// thread and not on the worker thread.
        /// </summary>
        void CopyTasksFinish()
        {
            ProcessDialog.CloseWindow();
            Close();
        }
        /// <summary>
        /// Body of the worker thread. The one-second sleep keeps the completion status visible
        /// before the windows close. Any exception is shown in the fatal error dialog, and the form
        /// is then not closed here.
        /// </summary>
        void CopyTasksThread()
        {
            try
            {
                DoWork(false);
                ProcessDialog.Window.ChangeStatus("Task copy operation completed.");
                System.Threading.Thread.Sleep(1000);
                Invoke(new MethodInvoker(CopyTasksFinish));
            }
            catch (Exception exc) { FatalErrorDialog.ShowDialog(exc); }
        }
        /// <summary>
        /// Every branch checks summary for null, so the preview and the real run walk the same
        /// tasks, profiles and rates in the same order. This is what makes the summary match what
        /// Finish will do.
        /// </summary>
        void DoWork(bool summarize)
        {
            List<string> summary = null;
            if(summarize) {
                summary = new List<string>();
            }
            List<Task> tasks = null;
            // In exchange mode the tasks are the ones selected for the source profile. Otherwise
            // the code takes all of that profile's tasks, keeps only those whose display value for
            // the filter field equals the filter value when a filter key is set, and sorts them by
            // name.
            if(taskSelectionPage.SelectionMode == TaskSelection.SelectionModes.TaskSelectionExchange)
                tasks = Core.SelectionExchange.GetSelectedTasksByProfile()[taskSelectionPage.SelectedProfile];
            else {
                tasks = new List<Task>();
                tasks.AddRange(taskSelectionPage.SelectedProfile.Tasks
                    .Where(t => taskSelectionPage.CustomValueFilter.Key == null ? true : t.GetDisplayValuesByNames(new string[] { taskSelectionPage.CustomValueFilter.Key })[0] == taskSelectionPage.CustomValueFilter.Value)
                    .OrderBy(t => t.Name));
            }
            // A copy of the chosen custom fields, which the existing-profiles branch compares
            // against each target profile.
            var customFields = new List<CustomField>(taskPropertiesPage.CopyCustomFields);
            var rates = new List<Rate>();
            // Rates are gathered only when the rate field is copied. A rate with a zero hourly
            // charge is skipped, and Contains keeps a rate that several tasks share from being
            // added twice.
            if(taskPropertiesPage.CopyRate) {
                foreach(var task in tasks) {
                    var rate = task.GetGuaranteedRate();
                    if(rate.HourlyCharge != 0.0 && rates.Contains(rate) == false)
                        rates.Add(rate);
                }
            }
            // This list is used only for the preview text. Name is always first, and the others
            // follow in a fixed order; choosing Estimate and Notes, for example, gives Name,
            // Estimate, Notes.
            var fieldsToInclude = new List<string>(new string[] { "Name" });
            if(taskPropertiesPage.CopyEstimate) fieldsToInclude.Add("Estimate");
            if(taskPropertiesPage.CopyDueDate) fieldsToInclude.Add("Due Date");
            if(taskPropertiesPage.CopyCompletedDate) fieldsToInclude.Add("Completed Date");
            if(taskPropertiesPage.CopyRate) fieldsToInclude.Add("Rate");
            if(taskPropertiesPage.CopyNotes) fieldsToInclude.Add("Notes");
            foreach(CustomField customField in taskPropertiesPage.CopyCustomFields) fieldsToInclude.Add(customField.Name);
            if(taskPropertiesPage.CopyTime) fieldsToInclude.Add("Time Segments");
            switch(howToCopyPage.SelectedCopyTasksMethod) {
                case CopyTasksMethod.SelectedProfiles:
                    foreach(Profile profile in selectedProfilesPage.SelectedProfiles) {
                        // A blank line separates the blocks for each target, but none comes before
                        // the first block.
                        if(summary != null && summary.Count > 0) summary.Add("");
                        if(summary != null) summary.Add("Using the " + profile.Name.Trim() + " profile:");
                        foreach(Rate rate in rates) {
                            Rate existingRate = null;
                            // A name not found in the profile raises ArgumentOutOfRangeException,
                            // which is caught so that existingRate stays null and the rate counts
                            // as absent.
                            try { existingRate = profile.Rates.GetByName(rate.Name); } catch (ArgumentOutOfRangeException) { }
                            if(existingRate == null) {
                                if(summary != null)
                                    summary.Add("- Copy the " + rate.Name + " rate to the profile.");
                                else
                                    profile.Rates.Add(rate.Duplicate());
                            } else {
                                // When the profile already has a rate with that name, nothing is
                                // copied. The preview only says whether the two rates match on
                                // hourly charge, blocks per hour and symbol.
                                if(summary != null)
                                    if(rate.HourlyCharge == existingRate.HourlyCharge && rate.BlocksPerHour == existingRate.BlocksPerHour && rate.Symbol == existingRate.Symbol)
                                        summary.Add("- No need to copy the " + rate.Name + " rate because the profile already has it.");
                                    else
                                        summary.Add("- Will not copy the " + rate.Name + " rate because the profile already has one, although it is different!");
                            }
                        }
                        // Names are trimmed and lowercased, so " Client" and "client" count as the
                        // same custom field. The sorting has no effect on the Contains test.
                        string[] customFieldNamesLower = profile.CustomFields.OrderBy(cf => cf.Name).Select(cf => cf.Name.Trim().ToLower()).ToArray();
                        foreach(CustomField customField in customFields) {
                            if(customFieldNamesLower.Contains(customField.Name.Trim().ToLower())) {
                                if(summary != null)
                                    summary.Add("- No need to copy the " + customField.Name + " custom field because the profile already has it.");
                            } else {
                                if(summary != null)
                                    summary.Add("- Copy the " + customField.Name + " custom field to the profile.");
                                else
                                    profile.CustomFields.Add(customField.Duplicate());
                            }
                        }
                        if(summary != null) summary.Add("- Copy the following tasks, including only their " + Lib.SerialComma(fieldsToInclude.ToArray()) + ":");
                        foreach(Task task in tasks) {
                            if(summary != null)
                                summary.Add("    " + task.Name);
                            else {
                                // Each copy starts empty and takes its name plus only the chosen
                                // fields. Custom values are stored as the source task's display
                                // text for each field.
                                var newTask = new Task();
                                newTask.Name = task.Name;
                                if(taskPropertiesPage.CopyCompletedDate) newTask.Complete = task.Complete;
                                foreach(CustomField customField in taskPropertiesPage.CopyCustomFields) newTask.CustomValues.Add(customField.Name, task.GetDisplayValuesByNames(new string[] { customField.Name })[0]);
                                if(taskPropertiesPage.CopyDueDate) newTask.Due = task.Due;
                                if(taskPropertiesPage.CopyEstimate) newTask.Estimate = task.Estimate;
                                if(taskPropertiesPage.CopyNotes) newTask.Notes = task.Notes;
                                if(taskPropertiesPage.CopyRate) newTask.Rate = task.Rate;
                                // Each time segment is duplicated one by one rather than the list
                                // being shared.
                                if(taskPropertiesPage.CopyTime) foreach(Time segment in task.Time) newTask.Time.Add(segment.Duplicate());
                                profile.Tasks.Add(newTask);
                            }
                        }
                    }
                    break;
                case CopyTasksMethod.NewProfiles:
                    foreach(string newProfileName in newProfilesPage.Items) {
                        if(summary != null && summary.Count > 0) summary.Add("");
                        if(summary != null) summary.Add("Create a new profile named " + newProfileName.Trim() + " using " + taskSelectionPage.SelectedProfile.Name.Trim() + " as a template:");
                        Profile newProfile = null;
                        // The profile object is built only on the real run. During the preview
                        // newProfile stays null, and every use of it below sits in a branch that
                        // the preview does not take.
                        if(summary == null) {
                            newProfile = new Profile();
                            newProfile.Name = newProfileName;
                            newProfile.GroupColumn = taskSelectionPage.SelectedProfile.GroupColumn;
                            newProfile.Notes = taskSelectionPage.SelectedProfile.Notes;
                            // The source's default rate is kept only when its trimmed, lowercased
                            // name is among the collected rates. Because rates is empty unless the
                            // rate field is copied, turning that option off always leaves the new
                            // profile's rate null.
                            newProfile.Rate = taskSelectionPage.SelectedProfile.Rate == null || !rates.Select(rate => rate.Name.Trim().ToLower()).Contains(taskSelectionPage.SelectedProfile.Rate.Trim().ToLower()) ? null : taskSelectionPage.SelectedProfile.Rate;
                            newProfile.SearchTerm = taskSelectionPage.SelectedProfile.SearchTerm;
                            newProfile.SortColumn = taskSelectionPage.SelectedProfile.SortColumn;
                            newProfile.SortOrder = taskSelectionPage.SelectedProfile.SortOrder;
                            newProfile.TimeSortColumn = taskSelectionPage.SelectedProfile.TimeSortColumn;
                            newProfile.TimeSortOrder = taskSelectionPage.SelectedProfile.TimeSortOrder;
                            newProfile.TimeTotalField = taskSelectionPage.SelectedProfile.TimeTotalField;
                            foreach(Column column in taskSelectionPage.SelectedProfile.Columns)
                                newProfile.Columns.Add(column.Duplicate());
                            foreach(View view in taskSelectionPage.SelectedProfile.Views)
                                newProfile.Views.Add(view.Duplicate());
                        }
                        // Every rate and custom field of the source is copied to a new profile,
                        // whatever was chosen on the field page, because that page governs task
                        // fields only.
                        foreach(Rate rate in taskSelectionPage.SelectedProfile.Rates) {
                            if(summary != null)
                                summary.Add("- Copy the " + rate.Name + " rate to the profile.");
                            else
                                newProfile.Rates.Add(rate.Duplicate());
                        }
                        foreach(CustomField customField in taskSelectionPage.SelectedProfile.CustomFields) {
                            if(summary != null)
                                summary.Add("- Copy the " + customField.Name + " custom field to the profile.");
                            else
                                newProfile.CustomFields.Add(customField.Duplicate());
                        }
                        if(summary != null) summary.Add("- Copy the following tasks, including only their " + Lib.SerialComma(fieldsToInclude.ToArray()) + ":");
                        foreach(Task task in tasks) {
                            if(summary != null)
                                summary.Add("    " + task.Name);
                            else {
                                var newTask = new Task();
                                newTask.Name = task.Name;
                                if(taskPropertiesPage.CopyCompletedDate) newTask.Complete = task.Complete;
                                foreach(CustomField customField in taskPropertiesPage.CopyCustomFields) newTask.CustomValues.Add(customField.Name, task.GetDisplayValuesByNames(new string[] { customField.Name })[0]);
                                if(taskPropertiesPage.CopyDueDate) newTask.Due = task.Due;
                                if(taskPropertiesPage.CopyEstimate) newTask.Estimate = task.Estimate;
                                if(taskPropertiesPage.CopyNotes) newTask.Notes = task.Notes;
                                if(taskPropertiesPage.CopyRate) newTask.Rate = task.Rate;
                                if(taskPropertiesPage.CopyTime) foreach(Time segment in task.Time) newTask.Time.Add(segment.Duplicate());
                                newProfile.Tasks.Add(newTask);
                            }
                        }
                        // The new profile is registered only after its rates, fields and tasks are
                        // all filled in.
                        if(summary == null) Core.Config.Profiles.Add(newProfile);
                    }
                    break;
                case CopyTasksMethod.NewCustomValues:
                    // In this method the copies are added back to the source profile, one full set
                    // of tasks for each new value entered.
                    foreach(string newCustomValue in newCustomValuesPage.Items) {
                        if(summary != null && summary.Count > 0) summary.Add("");
                        if(summary != null) summary.Add("Using " + newCustomValue + " as the value for " + howToCopyPage.SelectedCustomField + ":");
                        if(summary != null) summary.Add("- Copy the following tasks, including only their " + Lib.SerialComma(fieldsToInclude.ToArray()) + ":");
                        foreach(Task task in tasks) {
                            if(summary != null)
                                summary.Add("    " + task.Name);
                            else {
                                var newTask = new Task();
                                newTask.Name = task.Name;
                                // The chosen custom field is set to the new value before the other
                                // chosen custom values are added.
                                newTask.CustomValues.Add(howToCopyPage.SelectedCustomField, newCustomValue);
                                if(taskPropertiesPage.CopyCompletedDate) newTask.Complete = task.Complete;
                                foreach(CustomField customField in taskPropertiesPage.CopyCustomFields) newTask.CustomValues.Add(customField.Name, task.GetDisplayValuesByNames(new string[] { customField.Name })[0]);
                                if(taskPropertiesPage.CopyDueDate) newTask.Due = task.Due;
                                if(taskPropertiesPage.CopyEstimate) newTask.Estimate = task.Estimate;
                                if(taskPropertiesPage.CopyNotes) newTask.Notes = task.Notes;
                                if(taskPropertiesPage.CopyRate) newTask.Rate = task.Rate;
                                if(taskPropertiesPage.CopyTime) foreach(Time segment in task.Time) newTask.Time.Add(segment.Duplicate());
                                taskSelectionPage.SelectedProfile.Tasks.Add(newTask);
                            }
                        }
                    }
                    break;
            }
            // The preview lines are joined with CRLF to make the summary page's text.
            if(summarize) summaryPage.SetText(String.Join("\r\n", summary.ToArray()));
        }
        /// <summary>
        /// The order of these Add calls fixes the page indexes that Next and Back use.
        /// </summary>
        void DuplicateTask_Load(object sender, EventArgs e)
        {
            WizardIcon = GraphicsCache.PhotoCopier;
            TitleText = "Copy Task Wizard";
            Pages.Add(taskSelectionPage);
            Pages.Add(howToCopyPage);
            Pages.Add(selectedProfilesPage);
            Pages.Add(newProfilesPage);
            Pages.Add(newCustomValuesPage);
            Pages.Add(taskPropertiesPage);
            Pages.Add(summaryPage);
            SetPage(0);
        }
        /// <summary>
        /// Releases the designer container, if one was created, before the base form disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// The Load handler wired here builds the pages, so the pages exist only once the form has
        /// loaded.
        /// </summary>
        void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(96.0F, 96.0F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(618, 426);
            Name = "CopyTasks";
            Text = "DuplicateTask";
            Load += new EventHandler(DuplicateTask_Load);
            ResumeLayout(false);
        }
        IContainer components = null;
    }
}
