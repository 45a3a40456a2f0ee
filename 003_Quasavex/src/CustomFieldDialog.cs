/*
 * Collects a custom field's settings in a modal form. ShowNewDialog and ShowModifyDialog both go
 * through Edit. Edit copies the field into the controls, shows the form, and on OK writes back
 * only the values that differ. The checks run in the FormClosing handler, before ShowDialog
 * returns. It cancels the close, so the form stays open, while the name is blank, equals a taken
 * name, or the match pattern does not compile. Edit stores TakenNames before showing the form,
 * because the closing check reads it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Quasavex
{
    /// <summary>
    /// Creates or modifies a custom field: its name and description, the match pattern (a regular
    /// expression that picks the field's value out of text typed as a new task), the format
    /// pattern (a replacement applied to what matched), whether the match is removed from the
    /// task's name, and the default value. A blank or taken name, or a match pattern that is not
    /// a valid regular expression, is refused and the dialog stays open.
    /// </summary>
    public class CustomFieldDialog : Form
    {
        /// <summary>
        /// Compared trimmed with the typed name in the closing check. Null entries are skipped.
        /// </summary>
        private string[] TakenNames;

        private Label nameLabel;
        private TextBox name;
        private Label descriptionLabel;
        private TextBox description;
        private Label matchPatternLabel;
        private TextBox matchPattern;
        private Label formatPatternLabel;
        private TextBox formatPattern;
        private CheckBox removeMatch;
        private Label localDefaultLabel;
        private ComboBox localDefault;
        /// <summary>
        /// Empty unless ShowModifyDialog fills it, so it normally shows nothing.
        /// </summary>
        private Label taskForceId;
        private Button ok;
        private Button cancel;

        public CustomFieldDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the new field, or null when cancelled.
        /// </summary>
        public static CustomField ShowNewDialog(IWin32Window owner, string[] takenNames)
        {
            // Name and Description start as empty strings. The other properties keep CustomField's
            // defaults, which Edit reads through ?? "".
            var customField = new CustomField { Name = "", Description = "" };
            using (var dialog = new CustomFieldDialog())
            {
                dialog.Text = "Create New Custom Field";
                // Returns the object Edit filled in place, or null when the form was not closed
                // with OK.
                return dialog.Edit(owner, takenNames, customField) ? customField : null;
            }
        }

        /// <summary>
        /// Edits the field in place; the profile's values of the field, if a profile is given, are
        /// offered as defaults. Returns true on OK.
        /// </summary>
        public static bool ShowModifyDialog(IWin32Window owner, string[] takenNames, Profile profile, CustomField customField)
        {
            using (var dialog = new CustomFieldDialog())
            {
                dialog.Text = "Modify Custom Field: " + customField.Name;
                // A profile being created has no tasks yet, and no profile is given.
                if (profile != null)
                    dialog.localDefault.Items.AddRange(profile.GetDistinctCustomValues(customField.Name).ToArray());
                // Shown only when the field has an ID and the config option is on.
                if (customField.TaskForceId != null && Core.Config.ShowCustomFieldTaskForceIds)
                    dialog.taskForceId.Text = string.Format("Task Force ID: {0}", customField.TaskForceId.Value);
                return dialog.Edit(owner, takenNames, customField);
            }
        }

        /// <summary>
        /// Only the values the user changed are written back, so an unchanged field stays as it
        /// was synchronized with Task Force.
        /// </summary>
        private bool Edit(IWin32Window owner, string[] takenNames, CustomField customField)
        {
            TakenNames = takenNames;
            name.Text = customField.Name ?? "";
            description.Text = customField.Description ?? "";
            matchPattern.Text = customField.MatchPattern ?? "";
            formatPattern.Text = customField.FormatPattern ?? "";
            removeMatch.Checked = customField.RemoveMatch;
            // The combo box keeps its default editable style, so the default can be typed freely
            // and need not be one of the profile's values.
            localDefault.Text = customField.LocalDefault ?? "";
            // By the time OK comes back, the closing check has already refused a blank or taken
            // name and an invalid pattern.
            if (ShowDialog(owner) != DialogResult.OK)
                return false;
            // The stored name is trimmed, so "  Client " is saved as "Client".
            if (name.Text.Trim() != customField.Name) customField.Name = name.Text.Trim();
            // Each comparison treats null as "". A property that was null and left blank stays
            // null instead of becoming "".
            if (description.Text != (customField.Description ?? "")) customField.Description = description.Text;
            if (matchPattern.Text != (customField.MatchPattern ?? "")) customField.MatchPattern = matchPattern.Text;
            if (formatPattern.Text != (customField.FormatPattern ?? "")) customField.FormatPattern = formatPattern.Text;
            // Unlike the other values, RemoveMatch is always written.
            customField.RemoveMatch = removeMatch.Checked;
            if (localDefault.Text != (customField.LocalDefault ?? "")) customField.LocalDefault = localDefault.Text;
            return true;
        }

        /// <summary>
        /// Only a close with the OK result is checked. Cancel, Esc and the window's close button
        /// pass.
        /// </summary>
        private void CustomFieldDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
                return;
            if (name.Text.Trim().Length == 0)
            {
                e.Cancel = true;
                InfoDialog.ShowDialog(this, "Please Name the Custom Field", "A custom field needs a name before it can be saved.");
            }
            else if (TakenNames.Any(taken => taken != null && taken.Trim() == name.Text.Trim()))
            {
                // The match is trimmed but case-sensitive, so "client" is accepted beside
                // "Client".
                e.Cancel = true;
                InfoDialog.ShowDialog(this, "Custom Field Name Taken", "There is already a custom field named \"" + name.Text.Trim() + "\" in this profile. Please choose another name.");
            }
            else
                try
                {
                    // Building the Regex only tests the syntax; the object is discarded. An empty
                    // pattern compiles and is accepted.
                    new Regex(matchPattern.Text);
                }
                catch (ArgumentException ex)
                {
                    // Regex reports a malformed pattern as an ArgumentException, and its message
                    // is shown to the user.
                    e.Cancel = true;
                    ErrorDialog.ShowDialog(this, "Invalid Match Pattern", "The match pattern is not a valid regular expression: " + ex.Message);
                }
        }

        /// <summary>
        /// Places the controls at fixed positions scaled by the Tahoma font and sets the tab order
        /// from name through cancel. Esc closes without the check because cancel is the
        /// CancelButton. It also hooks up the FormClosing check.
        /// </summary>
        private void InitializeComponent()
        {
            nameLabel = new Label();
            name = new TextBox();
            descriptionLabel = new Label();
            description = new TextBox();
            matchPatternLabel = new Label();
            matchPattern = new TextBox();
            formatPatternLabel = new Label();
            formatPattern = new TextBox();
            removeMatch = new CheckBox();
            localDefaultLabel = new Label();
            localDefault = new ComboBox();
            taskForceId = new Label();
            ok = new Button();
            cancel = new Button();
            SuspendLayout();
            // nameLabel
            nameLabel.AutoSize = true;
            nameLabel.Location = new Point(9, 15);
            nameLabel.Text = "Name:";
            // name
            name.Location = new Point(100, 12);
            name.Size = new Size(230, 20);
            name.TabIndex = 0;
            // descriptionLabel
            descriptionLabel.AutoSize = true;
            descriptionLabel.Location = new Point(9, 41);
            descriptionLabel.Text = "Description:";
            // description
            description.AcceptsReturn = true;
            description.Location = new Point(100, 38);
            description.Multiline = true;
            description.ScrollBars = ScrollBars.Vertical;
            description.Size = new Size(230, 50);
            description.TabIndex = 1;
            // matchPatternLabel
            matchPatternLabel.AutoSize = true;
            matchPatternLabel.Location = new Point(9, 97);
            matchPatternLabel.Text = "Match pattern:";
            // matchPattern
            matchPattern.Location = new Point(100, 94);
            matchPattern.Size = new Size(230, 20);
            matchPattern.TabIndex = 2;
            // formatPatternLabel
            formatPatternLabel.AutoSize = true;
            formatPatternLabel.Location = new Point(9, 123);
            formatPatternLabel.Text = "Format pattern:";
            // formatPattern
            formatPattern.Location = new Point(100, 120);
            formatPattern.Size = new Size(230, 20);
            formatPattern.TabIndex = 3;
            // removeMatch
            removeMatch.AutoSize = true;
            removeMatch.Location = new Point(100, 146);
            removeMatch.TabIndex = 4;
            removeMatch.Text = "Remove the match from the task's name";
            // localDefaultLabel
            localDefaultLabel.AutoSize = true;
            localDefaultLabel.Location = new Point(9, 175);
            localDefaultLabel.Text = "Default value:";
            // localDefault
            localDefault.Location = new Point(100, 172);
            localDefault.Size = new Size(230, 21);
            localDefault.TabIndex = 5;
            // taskForceId
            taskForceId.AutoSize = true;
            taskForceId.ForeColor = SystemColors.GrayText;
            taskForceId.Location = new Point(9, 209);
            // ok
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(174, 204);
            ok.Size = new Size(75, 23);
            ok.TabIndex = 6;
            ok.Text = "OK";
            ok.UseVisualStyleBackColor = true;
            // cancel
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(255, 204);
            cancel.Size = new Size(75, 23);
            cancel.TabIndex = 7;
            cancel.Text = "Cancel";
            cancel.UseVisualStyleBackColor = true;
            // CustomFieldDialog
            CancelButton = cancel;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(342, 239);
            Controls.AddRange(new Control[] { nameLabel, name, descriptionLabel, description, matchPatternLabel, matchPattern, formatPatternLabel, formatPattern, removeMatch, localDefaultLabel, localDefault, taskForceId, ok, cancel });
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            FormClosing += new FormClosingEventHandler(CustomFieldDialog_FormClosing);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
