/*
 * Builds the wizard page that chooses which tasks get copied: either the Task List selection,
 * offered only when it lies within exactly one profile, or all tasks of a profile picked from the
 * configuration. The profile choice can be narrowed to one custom field and value. Picking a
 * profile reloads the field list, and picking a field reloads the value list from that profile's
 * distinct values. UpdateControls re-derives which controls are enabled after each change, and the
 * properties read the outcome back from the controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Quasavex.Wizards.CopyTasksPages
{
    /// <summary>
    /// Which tasks to copy: those selected in the Task List (when they are all of one profile), or
    /// every task of a profile, optionally only those with a given custom value.
    /// </summary>
    public class TaskSelection : WizardPage
    {
        /// <summary>
        /// TaskSelectionExchange stands for the Task List selection, Profile for all tasks of the
        /// chosen profile.
        /// </summary>
        public enum SelectionModes { TaskSelectionExchange, Profile }

        private RadioButton selected, ofProfile;
        private ComboBox profile, customField, customValue;
        private CheckBox filter;
        private Profile SelectionProfile;

        public TaskSelection()
        {
            // With no selection exchange an empty map stands in, so the selection choice stays
            // unavailable.
            var byProfile = Core.SelectionExchange == null ? new Dictionary<Profile, List<Task>>() : Core.SelectionExchange.GetSelectedTasksByProfile();
            // Only a selection within exactly one profile is offered; no selected tasks, or tasks
            // of two or more profiles, leave SelectionProfile null.
            if (byProfile.Count == 1)
                SelectionProfile = byProfile.Keys.First();
            // Enabled and Checked both follow SelectionProfile, so the selection is the default
            // whenever it can be used, and ofProfile is checked otherwise.
            selected = new RadioButton { AutoSize = true, Location = new Point(10, 10), Enabled = SelectionProfile != null, Checked = SelectionProfile != null,
                Text = SelectionProfile == null ? "The tasks selected in the Task List (select tasks of one profile first)" : "The " + byProfile[SelectionProfile].Count + " task(s) selected in the Task List, of the " + SelectionProfile.Name.Trim() + " profile" };
            ofProfile = new RadioButton { AutoSize = true, Location = new Point(10, 40), Text = "All tasks of the profile:", Checked = SelectionProfile == null };
            profile = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(170, 38), Width = 220 };
            profile.Items.AddRange(Core.Config.Profiles.Select(p => (object)p.Name.Trim()).ToArray());
            if (profile.Items.Count > 0)
                profile.SelectedIndex = Math.Max(0, Core.Config.Profiles.IndexOf(Core.Config.GetActiveProfile()));
            filter = new CheckBox { AutoSize = true, Location = new Point(30, 70), Text = "Only those whose" };
            customField = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(170, 68), Width = 150 };
            // Keeps the default DropDown style, so a value can be typed as well as picked.
            customValue = new ComboBox { Location = new Point(330, 68), Width = 160 };
            Controls.AddRange(new Control[] { selected, ofProfile, profile, filter, customField, customValue, new Label { AutoSize = true, Location = new Point(320, 72), Text = "is" } });
            // Keeps the value box drawn above the "is" label placed just left of it.
            customValue.BringToFront();
            profile.SelectedIndexChanged += delegate
            {
                customField.Items.Clear();
                customField.Items.AddRange(SelectedProfile.CustomFields.Select(cf => (object)cf.Name).ToArray());
                UpdateControls();
            };
            customField.SelectedIndexChanged += delegate
            {
                customValue.Items.Clear();
                customValue.Items.AddRange(SelectedProfile.GetDistinctCustomValues(customField.Text).Cast<object>().ToArray());
            };
            // One handler covers both radio buttons, since checking one unchecks the other.
            selected.CheckedChanged += delegate { UpdateControls(); };
            filter.CheckedChanged += delegate { UpdateControls(); };
            // The index was set before the handlers were attached, so the first profile's fields
            // are loaded here. This goes by index because SelectedProfile gives the selection's
            // profile while that radio button is checked.
            if (profile.Items.Count > 0)
                customField.Items.AddRange(Core.Config.Profiles[profile.SelectedIndex].CustomFields.Select(cf => (object)cf.Name).ToArray());
            UpdateControls();
        }

        private void UpdateControls()
        {
            profile.Enabled = ofProfile.Checked;
            // A profile without custom fields leaves the filter off.
            filter.Enabled = ofProfile.Checked && customField.Items.Count > 0;
            customField.Enabled = customValue.Enabled = filter.Enabled && filter.Checked;
        }

        public SelectionModes SelectionMode
        {
            get { return selected.Checked ? SelectionModes.TaskSelectionExchange : SelectionModes.Profile; }
        }

        /// <summary>
        /// The profile the tasks come from.
        /// </summary>
        public Profile SelectedProfile
        {
            get { return selected.Checked ? SelectionProfile : profile.SelectedIndex < 0 ? null : Core.Config.Profiles[profile.SelectedIndex]; }
        }

        /// <summary>
        /// The custom field name and value a task must have, or a pair with a null Key for all.
        /// </summary>
        public KeyValuePair<string, string> CustomValueFilter
        {
            // customField is enabled only in profile mode with the filter checked, so otherwise,
            // or with no field chosen, the pair is empty; the value may still be empty text.
            get { return customField.Enabled && customField.Text != "" ? new KeyValuePair<string, string>(customField.Text, customValue.Text) : new KeyValuePair<string, string>(); }
        }

        public override bool ValidatePage()
        {
            if (SelectedProfile == null)
                return Refuse("No Profile Selected", "Please choose the profile whose tasks are to be copied.");
            // An empty custom value passes; only a missing field stops the page here.
            if (filter.Enabled && filter.Checked && customField.Text == "")
                return Refuse("No Custom Field Selected", "Please choose the custom field whose value the tasks must have.");
            return true;
        }
    }
}
