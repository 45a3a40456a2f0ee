/*
 * Shows a Windows Forms dialog that either builds a new Task or edits one or more existing tasks
 * of a Profile. ShowModifyDialog fills the controls from the tasks, and ShowNewDialog starts from
 * a blank form. Where the tasks hold different values for a field, the control shows a gray italic
 * "Various ... Click Here to Change All" placeholder, and on OK any field still in gray text is
 * left unchanged on every task. Custom fields get a GroupBox and ComboBox pair built at runtime,
 * and the GroupBox Tag holds the field name used as the key when values are read back. The static
 * LastTab is saved on close and reselected on load, so a later dialog reopens on the same tab.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Quasavex
{
	public class TaskDialog : Form
	{
		// State
		public bool MultipleTasks = false;
		/// <summary>
		/// False while the estimate boxes are hidden behind the "various" placeholder, and
		/// ShowModifyDialog writes Task.Estimate only while this is true.
		/// </summary>
		public bool SetEstimate = true;
		/// <summary>
		/// Static, so it is shared by every dialog instance; it holds a TabPage Name, written by
		/// TaskDialog_FormClosed and matched in TaskDialog_Load.
		/// </summary>
		public static string LastTab = "";
		/// <summary>
		/// Must be set before the dialog is shown, because TaskDialog_Load reads its CustomFields
		/// and rateNew_Click adds to its Rates.
		/// </summary>
		public Profile Profile;

		// Constructors

		public TaskDialog()
			: base()
		{
			InitializeComponent();
		}

		// Methods

		public void customValueCombo_Enter(object sender, EventArgs e)
		{
			// Clears a gray placeholder only in multi-task mode. No Leave handler restores it, so
			// once entered, the combo's text, even empty, is written to every task on OK.
			ComboBox control = (ComboBox)sender;
			if (MultipleTasks && (control.ForeColor == SystemColors.GrayText))
			{
				control.Text = "";
				control.Font = new Font(name.Font, FontStyle.Regular);
				control.ForeColor = SystemColors.WindowText;
			}
		}

		/// <summary>
		/// Returns false at once for an empty array or when the dialog is cancelled, and true after
		/// writing the edited values into each task.
		/// </summary>
		public static bool ShowModifyDialog(IWin32Window owner, Profile profile, params Task[] tasks)
		{
			if (tasks.Length == 0)
				return false;

			using (TaskDialog dialog = new TaskDialog())
			{
				dialog.Profile = profile;
				// "(None selected)" stays at index 0, and the rate names follow it, sorted by
				// name.
				dialog.rate.Items.Add("(None selected)");
				dialog.rate.Items.AddRange(profile.Rates.OrderBy(rate => rate.Name).Select(rate => rate.Name).ToArray());

				if (tasks.Length == 1)
				{
					dialog.Text = "Modify Task: " + tasks[0].Name;
					if ((tasks[0].TaskForceId != null) && (Core.Config.ShowTaskTaskForceIds))
					{
						dialog.taskForceId.Text = string.Format("Task Force ID: {0}", tasks[0].TaskForceId.Value);
					}
				}
				else
				{
					dialog.Text = "Modify " + tasks.Length.ToString() + " Tasks";
					dialog.MultipleTasks = true;
				}

				// A distinct count of 1 means all tasks agree, and the first task's value then
				// stands for all; the count cannot be 0 because tasks is non-empty here.
				if (tasks.Select(task => task.Name).Distinct().Count() <= 1)
				{
					dialog.name.Text = tasks[0].Name;
				}
				else
				{
					dialog.name.Text = "Various Names - Click Here to Change All";
					dialog.name.Font = new Font(dialog.name.Font, FontStyle.Italic);
					dialog.name.ForeColor = SystemColors.GrayText;
				}

				if (tasks.Select(task => task.Estimate).Distinct().Count() <= 1)
				{
					if (tasks[0].Estimate != null)
					{
						// Days fold into the hours box, so 1 day 3 h 5 min shows as 27 h 5 min.
						// Any fraction of a second is not shown.
						dialog.estimateHours.Value = (tasks[0].Estimate.Value.Days * 24) + tasks[0].Estimate.Value.Hours;
						dialog.estimateMinutes.Value = tasks[0].Estimate.Value.Minutes;
						dialog.estimateSeconds.Value = tasks[0].Estimate.Value.Seconds;
					}
				}
				else
				{
					dialog.variousEstimates.Visible = true;
					dialog.estimateHours.Visible = false;
					dialog.estimateMinutes.Visible = false;
					dialog.estimateSeconds.Visible = false;

					dialog.SetEstimate = false;
				}

				if (tasks.Select(task => task.Due).Distinct().Count() <= 1)
				{
					// The assignment sets Checked and tests it, so the date is copied only when
					// Due has a value.
					if (dialog.dueSet.Checked = (tasks[0].Due != null))
						dialog.dueDate.Value = tasks[0].Due.Value;
				}
				else
					dialog.dueSet.CheckState = CheckState.Indeterminate;

				if (tasks.Select(task => task.Complete).Distinct().Count() <= 1)
				{
					if (dialog.completeSet.Checked = (tasks[0].Complete != null))
						dialog.completeDate.Value = tasks[0].Complete.Value;
				}
				else
					dialog.completeSet.CheckState = CheckState.Indeterminate;

				// Rates are compared trimmed and lower-cased, with empty treated as null, so
				// "Hourly" and " hourly" count as the same rate.
				if (tasks.Select(task => !string.IsNullOrEmpty(task.Rate) ? task.Rate.Trim().ToLower() : null).Distinct().Count() <= 1)
				{
					if (!string.IsNullOrEmpty(tasks[0].Rate))
						dialog.rate.SelectedItem = tasks[0].Rate;
					else
						dialog.rate.SelectedIndex = 0;
				}
				else
				{
					// Inserting the placeholder pushes "(None selected)" to index 1, and the OK
					// branch detects this through rateSkipNoneItem.
					dialog.rate.Items.Insert(0, "Various Rates - Click Here to Change All");
					dialog.rate.SelectedIndex = 0;
				}

				if (tasks.Select(task => task.Notes).Distinct().Count() <= 1)
				{
					dialog.notes.Text = tasks[0].Notes;
				}
				else
				{
					dialog.notes.Text = "Various Notes - Click Here to Change All";
					dialog.notes.Font = new Font(dialog.notes.Font, FontStyle.Italic);
					dialog.notes.ForeColor = SystemColors.GrayText;
				}

				// The sample controls' geometry is captured first, because the loop below removes
				// those controls from the panel.
				Size sampleCustomValueGroupBoxSize = dialog.sampleCustomValueGroupBox.Size;
				Point sampleCustomValueComboBoxLocation = dialog.sampleCustomValueComboBox.Location;
				Size sampleCustomValueComboBoxSize = dialog.sampleCustomValueComboBox.Size;

				while (dialog.customValuesPanels.Controls.Count > 0)
					dialog.customValuesPanels.Controls.RemoveAt(0);
				// The first box lands at -51 + 54 = 3, then 57, 111 and so on, 54 pixels apart.
				// Tab indexes start at 13, and each GroupBox and its ComboBox share one index
				// before it is incremented.
				int customValueGroupBoxLocation = -51, tabIndex = 13;

				var customValueCombos = profile.GetDistinctCustomValues();
				foreach (var customValue in profile.CustomFields.OrderBy(cv => cv.Name))
				{
					GroupBox customValueGroupBox = new GroupBox();
					dialog.customValuesPanels.Controls.Add(customValueGroupBox);
					customValueGroupBox.Location = new Point(3, customValueGroupBoxLocation += 54);
					customValueGroupBox.Size = sampleCustomValueGroupBoxSize;
					customValueGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
					customValueGroupBox.TabIndex = tabIndex;
					// A single "&" is doubled so the caption shows it literally instead of as a
					// mnemonic, while Tag keeps the plain trimmed name as the dictionary key.
					customValueGroupBox.Text = customValue.Name.Trim().Replace("&", "&&");
					customValueGroupBox.Tag = customValue.Name.Trim();

					ComboBox customValueCombo = new ComboBox();
					customValueGroupBox.Controls.Add(customValueCombo);
					customValueCombo.Location = sampleCustomValueComboBoxLocation;
					customValueCombo.Size = sampleCustomValueComboBoxSize;
					customValueCombo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
					customValueCombo.TabIndex = tabIndex++;
					customValueCombo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
					customValueCombo.AutoCompleteSource = AutoCompleteSource.ListItems;
					customValueCombo.FormattingEnabled = true;
					customValueCombo.Items.AddRange(customValueCombos[customValue.Name.Trim()].ToArray());
					customValueCombo.Enter += new EventHandler(dialog.customValueCombo_Enter);

					// Only tasks that hold this field are compared, so a task lacking the field
					// does not force the placeholder. If tasks[0] lacks it but others agree, the
					// combo stays blank.
					if (tasks.Where(task => task.CustomValues.Keys.Contains(customValue.Name.Trim())).Select(task => task.CustomValues[customValue.Name.Trim()]).Distinct().Count() <= 1)
					{
						if (tasks[0].CustomValues.Keys.Contains(customValue.Name.Trim()))
							customValueCombo.SelectedItem = tasks[0].CustomValues[customValue.Name.Trim()];
					}
					else
					{
						customValueCombo.Text = "Various " + customValue.Name.Trim() + " values - Click Here to Change All";
						// The italic font is derived from notes.Font rather than from the combo's
						// own font.
						customValueCombo.Font = new Font(dialog.notes.Font, FontStyle.Italic);
						customValueCombo.ForeColor = SystemColors.GrayText;
					}
				}

				// OK and Cancel take tab indexes after the last custom combo, so tabbing reaches
				// them last.
				dialog.ok.TabIndex = tabIndex++;
				dialog.cancel.TabIndex = tabIndex++;

				if (dialog.ShowDialog(owner) == DialogResult.OK)
				{
					// True only when the "Various Rates" item was inserted. With 3 rates the list
					// normally has 4 items (4 - 1 = 3, not > 3), and with the placeholder it has 5
					// (4 > 3). rateNew_Click adds to both Profile.Rates and rate.Items, which
					// keeps this test valid.
					bool rateSkipNoneItem = (dialog.rate.Items.Count - 1) > profile.Rates.Count;
					foreach (Task task in tasks)
					{
						if (dialog.name.ForeColor != SystemColors.GrayText)
							task.Name = dialog.name.Text;
						// The hours box is split back into days and hours, so 27 becomes 1 day and
						// 3 hours for the TimeSpan constructor.
						int days = (int)dialog.estimateHours.Value / 24;
						int hours = (int)dialog.estimateHours.Value % 24;
						int minutes = (int)dialog.estimateMinutes.Value;
						int seconds = (int)dialog.estimateSeconds.Value;
						// All parts are non-negative, so a sum of zero means every box is 0, and
						// that clears the estimate to null. This also applies after the estimate
						// boxes were revealed and left at 0.
						if (dialog.SetEstimate)
							task.Estimate = days + hours + minutes + seconds <= 0 ? null as TimeSpan? : new TimeSpan(days, hours, minutes, seconds);
						// Indeterminate means "leave as is"; otherwise the checkbox either sets
						// the picked date with its seconds stripped, e.g. 10:15:42 becomes
						// 10:15:00, or clears it.
						if (dialog.dueSet.CheckState != CheckState.Indeterminate)
							if (dialog.dueSet.Checked)
								task.Due = ((dialog.dueDate.Value.Second <= 0) ? dialog.dueDate.Value : dialog.dueDate.Value.Subtract(TimeSpan.FromSeconds(dialog.dueDate.Value.Second)));
							else
								task.Due = null;
						if (dialog.completeSet.CheckState != CheckState.Indeterminate)
							if (dialog.completeSet.Checked)
								task.Complete = ((dialog.completeDate.Value.Second <= 0) ? dialog.completeDate.Value : dialog.completeDate.Value.Subtract(TimeSpan.FromSeconds(dialog.completeDate.Value.Second)));
							else
								task.Complete = null;
						// Without the placeholder, index 0 is "(None selected)" and clears the
						// rate. With it, index 0 leaves each task's rate unchanged and index 1
						// clears it.
						if (!rateSkipNoneItem)
							task.Rate = dialog.rate.SelectedIndex == 0 ? null : (string)dialog.rate.SelectedItem;
						else if (dialog.rate.SelectedIndex > 0)
							task.Rate = dialog.rate.SelectedIndex == 1 ? null : (string)dialog.rate.SelectedItem;
						if (dialog.notes.ForeColor != SystemColors.GrayText)
							task.Notes = dialog.notes.Text;
						// Walks the runtime-built GroupBoxes and takes the field key from each
						// Tag. Combos still in gray text are skipped, so their values stay
						// untouched.
						for (int customValuePanelsIndex = 0; customValuePanelsIndex < dialog.customValuesPanels.Controls.Count; customValuePanelsIndex++)
						{
							if (dialog.customValuesPanels.Controls[customValuePanelsIndex] is GroupBox)
							{
								GroupBox customValueGroupBox = (GroupBox)dialog.customValuesPanels.Controls[customValuePanelsIndex];
								for (int controlIndex = 0; controlIndex < dialog.customValuesPanels.Controls[customValuePanelsIndex].Controls.Count; controlIndex++)
								{
									if (dialog.customValuesPanels.Controls[customValuePanelsIndex].Controls[controlIndex] is ComboBox)
									{
										ComboBox customValueCombo = (ComboBox)dialog.customValuesPanels.Controls[customValuePanelsIndex].Controls[controlIndex];
										if (customValueCombo.ForeColor != SystemColors.GrayText)
											task.CustomValues[(string)customValueGroupBox.Tag] = customValueCombo.Text;
									}
								}
							}
						}
					}
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Same as the four-argument overload with no pre-filled custom field.
		/// </summary>
		public static Task ShowNewDialog(IWin32Window owner, Profile profile)
		{
			return ShowNewDialog(owner, profile, null, null);
		}

		/// <summary>
		/// Returns a new Task on OK and null on cancel. MultipleTasks stays false here, so no
		/// placeholder state is ever set up.
		/// </summary>
		public static Task ShowNewDialog(IWin32Window owner, Profile profile, string preDeterminedCustomField, string preDeterminedCustomValue)
		{
			using (TaskDialog dialog = new TaskDialog())
			{
				// "General" matches no TabPage Name, since the page is named "generalTab", so
				// TaskDialog_Load leaves the general tab selected for new tasks.
				LastTab = "General";
				dialog.Text = "Create New Task";
				dialog.Profile = profile;
				dialog.rate.Items.Add("(None selected)");
				dialog.rate.Items.AddRange(profile.Rates.OrderBy(rate => rate.Name).Select(rate => rate.Name).ToArray());
				dialog.rate.SelectedIndex = 0;

				while (dialog.customValuesPanels.Controls.Count > 0)
					dialog.customValuesPanels.Controls.RemoveAt(0);
				int customValueGroupBoxLocation = -51, tabIndex = 13;

				var customValueCombos = profile.GetDistinctCustomValues();
				foreach (var customValue in profile.CustomFields.OrderBy(cv => cv.Name))
				{
					GroupBox customValueGroupBox = new GroupBox();
					dialog.customValuesPanels.Controls.Add(customValueGroupBox);
					customValueGroupBox.Location = new Point(3, customValueGroupBoxLocation += 54);
					// Fixed sizes are used here instead of the sample controls' geometry.
					customValueGroupBox.Size = new Size(274, 48);
					customValueGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
					customValueGroupBox.TabIndex = tabIndex;
					customValueGroupBox.Text = customValue.Name.Trim();
					customValueGroupBox.Tag = customValue.Name.Trim();

					ComboBox customValueCombo = new ComboBox();
					customValueGroupBox.Controls.Add(customValueCombo);
					customValueCombo.Location = new Point(6, 20);
					customValueCombo.Size = new Size(262, 21);
					customValueCombo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
					customValueCombo.TabIndex = tabIndex++;
					customValueCombo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
					customValueCombo.AutoCompleteSource = AutoCompleteSource.ListItems;
					customValueCombo.FormattingEnabled = true;
					customValueCombo.Items.AddRange(customValueCombos[customValue.Name.Trim()].ToArray());

					// A pre-filled field, matched on trimmed names and case-sensitively, takes
					// priority over the field's non-blank LocalDefault.
					if ((preDeterminedCustomField != null) && (customValue.Name.Trim() == preDeterminedCustomField.Trim()))
						customValueCombo.Text = preDeterminedCustomValue;
					else if ((customValue.LocalDefault != null) && (customValue.LocalDefault.Trim() != string.Empty))
						customValueCombo.Text = customValue.LocalDefault;
				}
				dialog.ok.TabIndex = tabIndex++;
				dialog.cancel.TabIndex = tabIndex++;

				if (dialog.ShowDialog(owner) == DialogResult.OK)
				{
					int days = (int)dialog.estimateHours.Value / 24;
					int hours = (int)dialog.estimateHours.Value % 24;
					int minutes = (int)dialog.estimateMinutes.Value;
					int seconds = (int)dialog.estimateSeconds.Value;
					Task task = new Task();
					task.Name = dialog.name.Text;
					task.Estimate = days + hours + minutes + seconds <= 0 ? null as TimeSpan? : new TimeSpan(days, hours, minutes, seconds);
					// Unlike the modify path, the picked dates are stored with their seconds
					// intact.
					task.Due = dialog.dueSet.Checked ? dialog.dueDate.Value as DateTime? : null;
					task.Complete = dialog.completeSet.Checked ? dialog.completeDate.Value as DateTime? : null;
					task.Rate = dialog.rate.SelectedIndex == 0 ? null : (string)dialog.rate.SelectedItem;
					task.Notes = dialog.notes.Text;
					for (int customValuePanelsIndex = 0; customValuePanelsIndex < dialog.customValuesPanels.Controls.Count; customValuePanelsIndex++)
					{
						if (dialog.customValuesPanels.Controls[customValuePanelsIndex] is GroupBox)
						{
							GroupBox customValueGroupBox = (GroupBox)dialog.customValuesPanels.Controls[customValuePanelsIndex];
							for (int controlIndex = 0; controlIndex < dialog.customValuesPanels.Controls[customValuePanelsIndex].Controls.Count; controlIndex++)
							{
								if (dialog.customValuesPanels.Controls[customValuePanelsIndex].Controls[controlIndex] is ComboBox)
								{
									ComboBox customValueCombo = (ComboBox)dialog.customValuesPanels.Controls[customValuePanelsIndex].Controls[controlIndex];
									if (customValueCombo.ForeColor != SystemColors.GrayText)
										task.CustomValues[(string)customValueGroupBox.Tag] = customValueCombo.Text;
								}
							}
						}
					}
					return task;
				}
			}

			return null;
		}

		/// <summary>
		/// The date picker is enabled only when the box is fully checked; Indeterminate also
		/// disables it.
		/// </summary>
		private void completeSet_CheckStateChanged(object sender, EventArgs e)
		{
			completeDate.Enabled = completeSet.CheckState == CheckState.Checked;
		}

		/// <summary>
		/// In multi-task mode a right-click returns the box to Indeterminate, meaning "leave each
		/// task's Complete as is".
		/// </summary>
		private void completeSet_MouseUp(object sender, MouseEventArgs e)
		{
			if ((e.Button == MouseButtons.Right) && MultipleTasks)
				completeSet.CheckState = CheckState.Indeterminate;
		}

		private void dueSet_CheckStateChanged(object sender, EventArgs e)
		{
			dueDate.Enabled = dueSet.CheckState == CheckState.Checked;
		}

		/// <summary>
		/// In multi-task mode a right-click returns the box to Indeterminate, meaning "leave each
		/// task's Due as is".
		/// </summary>
		private void dueSet_MouseUp(object sender, MouseEventArgs e)
		{
			if ((e.Button == MouseButtons.Right) && MultipleTasks)
				dueSet.CheckState = CheckState.Indeterminate;
		}

		/// <summary>
		/// Clears the placeholder so the user can type a name that will be applied to every task.
		/// </summary>
		private void name_Enter(object sender, EventArgs e)
		{
			if (MultipleTasks && (name.ForeColor == SystemColors.GrayText))
			{
				name.Text = "";
				name.Font = new Font(name.Font, FontStyle.Regular);
				name.ForeColor = SystemColors.WindowText;
			}
		}

		private void name_Leave(object sender, EventArgs e)
		{
			// A name left blank or whitespace-only in multi-task mode reverts to the placeholder,
			// so on OK the tasks keep their own names.
			if (MultipleTasks && (name.Text.Trim().Length == 0))
			{
				name.Text = "Various Names - Click Here to Change All";
				name.Font = new Font(name.Font, FontStyle.Italic);
				name.ForeColor = SystemColors.GrayText;
			}
		}

		private void notes_Enter(object sender, EventArgs e)
		{
			// Clearing AcceptButton lets Enter insert a newline in the multiline notes instead of
			// pressing OK; notes_Leave restores it.
			AcceptButton = null;
			if (MultipleTasks && (notes.ForeColor == SystemColors.GrayText))
			{
				notes.Text = "";
				notes.Font = new Font(notes.Font, FontStyle.Regular);
				notes.ForeColor = SystemColors.WindowText;
			}
		}

		private void notes_Leave(object sender, EventArgs e)
		{
			AcceptButton = ok;
			if (MultipleTasks && (notes.Text.Trim().Length == 0))
			{
				notes.Text = "Various Notes - Click Here to Change All";
				notes.Font = new Font(notes.Font, FontStyle.Italic);
				notes.ForeColor = SystemColors.GrayText;
			}
		}

		private void rateNew_Click(object sender, EventArgs e)
		{
			// The default symbol comes from the first rate in name order, falling back to the
			// culture's currency symbol when the profile has no rates.
			String[] distinctSymbols = Profile.Rates.OrderBy(rate => rate.Name).Select(rate => rate.Symbol).Distinct().ToArray();
			Rate newRate = RateDialog.ShowNewDialog(this, Profile.Rates.GetNames().Trim().ToLower().ToArray(), distinctSymbols.Length > 0 ? distinctSymbols[0] : Lib.Culture.NumberFormat.CurrencySymbol);
			if (newRate != null)
			{
				Profile.Rates.Add(newRate);
				// Items.Add returns the new item's index, which selects the new rate. It is
				// appended unsorted at the end of the list.
				rate.SelectedIndex = rate.Items.Add(newRate.Name);
			}
		}

		private void TaskDialog_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Records the Name of the selected page, such as "customValuesTab", for the next
			// dialog's TaskDialog_Load.
			LastTab = tabs.SelectedTab.Name;
		}

		private void TaskDialog_Load(object sender, EventArgs e)
		{
			MonoNumberBoxes.LeftAlign(this);
			Icon = Lib.GetResourceSmallIcon(@"Graphics.Task.ico");
			tabs.SelectedTab = generalTab;
			// The custom values tab is dropped when there are no fields, so a saved LastTab naming
			// it then matches nothing and the general tab remains.
			if (Profile.CustomFields.Count == 0)
				tabs.TabPages.Remove(customValuesTab);
			foreach (TabPage tabPage in tabs.TabPages)
				if (LastTab == tabPage.Name)
				{
					if (tabs.SelectedTab == tabPage)
						break;
					else
					{
						tabs.SelectedTab = tabPage;
						break;
					}
				}
			DateTimeFormatInfo dateTimeFormat = Lib.Culture.DateTimeFormat;
			// Replaces the designer's fixed pattern with the culture's short date and short time
			// patterns.
			dueDate.CustomFormat = dateTimeFormat.ShortDatePattern + " " + dateTimeFormat.ShortTimePattern;
			completeDate.CustomFormat = dateTimeFormat.ShortDatePattern + " " + dateTimeFormat.ShortTimePattern;
		}

		private void TaskDialog_Shown(object sender, EventArgs e)
		{
			Lib.KeepInWorkingArea(this);
			// Initial focus is set only for a single task, so no placeholder is cleared by
			// auto-focus. On the custom tab, the first combo found gets focus and the search
			// stops.
			if (!MultipleTasks)
				if (tabs.SelectedTab == generalTab)
				{
					name.Focus();
					name.SelectAll();
				}
				else if (tabs.SelectedTab == customValuesTab)
					for (int i = 0; i < customValuesPanels.Controls.Count; i++)
					{
						if (customValuesPanels.Controls[i] is GroupBox)
						{
							GroupBox customValueGroupBox = (GroupBox)customValuesPanels.Controls[i];
							for (int controlIndex = 0; controlIndex < customValuesPanels.Controls[i].Controls.Count; controlIndex++)
							{
								if (customValuesPanels.Controls[i].Controls[controlIndex] is ComboBox)
								{
									ComboBox customValueCombo = (ComboBox)customValuesPanels.Controls[i].Controls[controlIndex];
									customValueCombo.Focus();
									customValueCombo.SelectAll();
									return;
								}
							}
						}
					}
		}

		/// <summary>
		/// Reveals the estimate boxes and sets SetEstimate, so on OK their values, zero unless
		/// changed, are written to every task.
		/// </summary>
		private void variousEstimates_Click(object sender, EventArgs e)
		{
			variousEstimates.Visible = false;
			estimateHours.Visible = true;
			estimateMinutes.Visible = true;
			estimateSeconds.Visible = true;
			SetEstimate = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-generated layout. The two sample custom value boxes are removed at runtime and
		/// only lend their geometry, and the date formats set here are replaced in TaskDialog_Load.
		/// </summary>
		private void InitializeComponent()
		{
			this.cancel = new System.Windows.Forms.Button();
			this.ok = new System.Windows.Forms.Button();
			this.tabs = new System.Windows.Forms.TabControl();
			this.generalTab = new System.Windows.Forms.TabPage();
			this.variousEstimates = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.estimateSeconds = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.estimateMinutes = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.estimateHours = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.rateNew = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.rate = new System.Windows.Forms.ComboBox();
			this.notesGroupBox = new System.Windows.Forms.GroupBox();
			this.notes = new System.Windows.Forms.TextBox();
			this.dueLabel = new System.Windows.Forms.Label();
			this.dueSet = new System.Windows.Forms.CheckBox();
			this.dueDate = new System.Windows.Forms.DateTimePicker();
			this.completeLabel = new System.Windows.Forms.Label();
			this.completeSet = new System.Windows.Forms.CheckBox();
			this.completeDate = new System.Windows.Forms.DateTimePicker();
			this.nameLabel = new System.Windows.Forms.Label();
			this.name = new System.Windows.Forms.TextBox();
			this.customValuesTab = new System.Windows.Forms.TabPage();
			this.customValuesPanels = new System.Windows.Forms.Panel();
			this.sampleCustomValueGroupBox2 = new System.Windows.Forms.GroupBox();
			this.sampleCustomValueComboBox2 = new System.Windows.Forms.ComboBox();
			this.sampleCustomValueGroupBox = new System.Windows.Forms.GroupBox();
			this.sampleCustomValueComboBox = new System.Windows.Forms.ComboBox();
			this.taskForceId = new System.Windows.Forms.Label();
			this.tabs.SuspendLayout();
			this.generalTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.estimateSeconds)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.estimateMinutes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.estimateHours)).BeginInit();
			this.notesGroupBox.SuspendLayout();
			this.customValuesTab.SuspendLayout();
			this.customValuesPanels.SuspendLayout();
			this.sampleCustomValueGroupBox2.SuspendLayout();
			this.sampleCustomValueGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// cancel
			// 
			this.cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(248, 309);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(75, 23);
			this.cancel.TabIndex = 0;
			this.cancel.Text = "Cancel";
			this.cancel.UseVisualStyleBackColor = true;
			// 
			// ok
			// 
			this.ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ok.Location = new System.Drawing.Point(167, 309);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(75, 23);
			this.ok.TabIndex = 1;
			this.ok.Text = "OK";
			this.ok.UseVisualStyleBackColor = true;
			// 
			// tabs
			// 
			this.tabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabs.Controls.Add(this.generalTab);
			this.tabs.Controls.Add(this.customValuesTab);
			this.tabs.Location = new System.Drawing.Point(12, 12);
			this.tabs.Name = "tabs";
			this.tabs.SelectedIndex = 0;
			this.tabs.Size = new System.Drawing.Size(311, 291);
			this.tabs.TabIndex = 0;
			// 
			// generalTab
			// 
			this.generalTab.Controls.Add(this.variousEstimates);
			this.generalTab.Controls.Add(this.label5);
			this.generalTab.Controls.Add(this.estimateSeconds);
			this.generalTab.Controls.Add(this.label4);
			this.generalTab.Controls.Add(this.estimateMinutes);
			this.generalTab.Controls.Add(this.label3);
			this.generalTab.Controls.Add(this.estimateHours);
			this.generalTab.Controls.Add(this.label2);
			this.generalTab.Controls.Add(this.rateNew);
			this.generalTab.Controls.Add(this.label1);
			this.generalTab.Controls.Add(this.rate);
			this.generalTab.Controls.Add(this.notesGroupBox);
			this.generalTab.Controls.Add(this.dueLabel);
			this.generalTab.Controls.Add(this.dueSet);
			this.generalTab.Controls.Add(this.dueDate);
			this.generalTab.Controls.Add(this.completeLabel);
			this.generalTab.Controls.Add(this.completeSet);
			this.generalTab.Controls.Add(this.completeDate);
			this.generalTab.Controls.Add(this.nameLabel);
			this.generalTab.Controls.Add(this.name);
			this.generalTab.Location = new System.Drawing.Point(4, 22);
			this.generalTab.Name = "generalTab";
			this.generalTab.Padding = new System.Windows.Forms.Padding(3);
			this.generalTab.Size = new System.Drawing.Size(303, 265);
			this.generalTab.TabIndex = 0;
			this.generalTab.Text = "General";
			this.generalTab.UseVisualStyleBackColor = true;
			// 
			// variousEstimates
			// 
			this.variousEstimates.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.variousEstimates.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.variousEstimates.Location = new System.Drawing.Point(64, 33);
			this.variousEstimates.Name = "variousEstimates";
			this.variousEstimates.ReadOnly = true;
			this.variousEstimates.Size = new System.Drawing.Size(233, 21);
			this.variousEstimates.TabIndex = 2;
			this.variousEstimates.Text = "Various Estimates - Click Here to Change All";
			this.variousEstimates.Visible = false;
			this.variousEstimates.Click += new System.EventHandler(this.variousEstimates_Click);
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(277, 35);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(23, 13);
			this.label5.TabIndex = 18;
			this.label5.Text = "sec";
			// 
			// estimateSeconds
			// 
			this.estimateSeconds.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.estimateSeconds.Location = new System.Drawing.Point(237, 33);
			this.estimateSeconds.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
			this.estimateSeconds.Name = "estimateSeconds";
			this.estimateSeconds.Size = new System.Drawing.Size(39, 21);
			this.estimateSeconds.TabIndex = 5;
			this.estimateSeconds.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label4
			// 
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(208, 35);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(23, 13);
			this.label4.TabIndex = 16;
			this.label4.Text = "min";
			// 
			// estimateMinutes
			// 
			this.estimateMinutes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.estimateMinutes.Location = new System.Drawing.Point(168, 33);
			this.estimateMinutes.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
			this.estimateMinutes.Name = "estimateMinutes";
			this.estimateMinutes.Size = new System.Drawing.Size(39, 21);
			this.estimateMinutes.TabIndex = 4;
			this.estimateMinutes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(128, 35);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(34, 13);
			this.label3.TabIndex = 14;
			this.label3.Text = "hours";
			// 
			// estimateHours
			// 
			this.estimateHours.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.estimateHours.Location = new System.Drawing.Point(64, 33);
			this.estimateHours.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
			this.estimateHours.Name = "estimateHours";
			this.estimateHours.Size = new System.Drawing.Size(63, 21);
			this.estimateHours.TabIndex = 3;
			this.estimateHours.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 35);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 13);
			this.label2.TabIndex = 12;
			this.label2.Text = "Estimate";
			// 
			// rateNew
			// 
			this.rateNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.rateNew.Location = new System.Drawing.Point(274, 114);
			this.rateNew.Name = "rateNew";
			this.rateNew.Size = new System.Drawing.Size(23, 21);
			this.rateNew.TabIndex = 11;
			this.rateNew.Text = "+";
			this.rateNew.UseVisualStyleBackColor = true;
			this.rateNew.Click += new System.EventHandler(this.rateNew_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 118);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(30, 13);
			this.label1.TabIndex = 10;
			this.label1.Text = "Rate";
			// 
			// rate
			// 
			this.rate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.rate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.rate.FormattingEnabled = true;
			this.rate.Location = new System.Drawing.Point(64, 114);
			this.rate.Name = "rate";
			this.rate.Size = new System.Drawing.Size(204, 21);
			this.rate.TabIndex = 10;
			// 
			// notesGroupBox
			// 
			this.notesGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.notesGroupBox.Controls.Add(this.notes);
			this.notesGroupBox.Location = new System.Drawing.Point(6, 141);
			this.notesGroupBox.Name = "notesGroupBox";
			this.notesGroupBox.Size = new System.Drawing.Size(291, 118);
			this.notesGroupBox.TabIndex = 12;
			this.notesGroupBox.TabStop = false;
			this.notesGroupBox.Text = "Notes";
			// 
			// notes
			// 
			this.notes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.notes.Location = new System.Drawing.Point(6, 20);
			this.notes.Multiline = true;
			this.notes.Name = "notes";
			this.notes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.notes.Size = new System.Drawing.Size(279, 92);
			this.notes.TabIndex = 12;
			this.notes.Leave += new System.EventHandler(this.notes_Leave);
			this.notes.Enter += new System.EventHandler(this.notes_Enter);
			// 
			// dueLabel
			// 
			this.dueLabel.AutoSize = true;
			this.dueLabel.Location = new System.Drawing.Point(6, 64);
			this.dueLabel.Name = "dueLabel";
			this.dueLabel.Size = new System.Drawing.Size(26, 13);
			this.dueLabel.TabIndex = 7;
			this.dueLabel.Text = "Due";
			// 
			// dueSet
			// 
			this.dueSet.AutoSize = true;
			this.dueSet.Location = new System.Drawing.Point(64, 63);
			this.dueSet.Name = "dueSet";
			this.dueSet.Size = new System.Drawing.Size(42, 17);
			this.dueSet.TabIndex = 6;
			this.dueSet.Text = "Set";
			this.dueSet.UseVisualStyleBackColor = true;
			this.dueSet.CheckStateChanged += new System.EventHandler(this.dueSet_CheckStateChanged);
			this.dueSet.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dueSet_MouseUp);
			// 
			// dueDate
			// 
			this.dueDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dueDate.CustomFormat = "M/d/yyyy - h:mm tt";
			this.dueDate.Enabled = false;
			this.dueDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dueDate.Location = new System.Drawing.Point(112, 60);
			this.dueDate.Name = "dueDate";
			this.dueDate.Size = new System.Drawing.Size(185, 21);
			this.dueDate.TabIndex = 7;
			// 
			// completeLabel
			// 
			this.completeLabel.AutoSize = true;
			this.completeLabel.Location = new System.Drawing.Point(6, 91);
			this.completeLabel.Name = "completeLabel";
			this.completeLabel.Size = new System.Drawing.Size(52, 13);
			this.completeLabel.TabIndex = 4;
			this.completeLabel.Text = "Complete";
			// 
			// completeSet
			// 
			this.completeSet.AutoSize = true;
			this.completeSet.Location = new System.Drawing.Point(64, 90);
			this.completeSet.Name = "completeSet";
			this.completeSet.Size = new System.Drawing.Size(42, 17);
			this.completeSet.TabIndex = 8;
			this.completeSet.Text = "Set";
			this.completeSet.UseVisualStyleBackColor = true;
			this.completeSet.CheckStateChanged += new System.EventHandler(this.completeSet_CheckStateChanged);
			this.completeSet.MouseUp += new System.Windows.Forms.MouseEventHandler(this.completeSet_MouseUp);
			// 
			// completeDate
			// 
			this.completeDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.completeDate.CustomFormat = "M/d/yyyy - h:mm tt";
			this.completeDate.Enabled = false;
			this.completeDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.completeDate.Location = new System.Drawing.Point(112, 87);
			this.completeDate.Name = "completeDate";
			this.completeDate.Size = new System.Drawing.Size(185, 21);
			this.completeDate.TabIndex = 9;
			// 
			// nameLabel
			// 
			this.nameLabel.AutoSize = true;
			this.nameLabel.Location = new System.Drawing.Point(6, 9);
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.Size = new System.Drawing.Size(34, 13);
			this.nameLabel.TabIndex = 1;
			this.nameLabel.Text = "Name";
			// 
			// name
			// 
			this.name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.name.Location = new System.Drawing.Point(64, 6);
			this.name.Name = "name";
			this.name.Size = new System.Drawing.Size(233, 21);
			this.name.TabIndex = 1;
			this.name.Leave += new System.EventHandler(this.name_Leave);
			this.name.Enter += new System.EventHandler(this.name_Enter);
			// 
			// customValuesTab
			// 
			this.customValuesTab.Controls.Add(this.customValuesPanels);
			this.customValuesTab.Location = new System.Drawing.Point(4, 22);
			this.customValuesTab.Name = "customValuesTab";
			this.customValuesTab.Size = new System.Drawing.Size(303, 265);
			this.customValuesTab.TabIndex = 1;
			this.customValuesTab.Text = "Custom values";
			this.customValuesTab.UseVisualStyleBackColor = true;
			// 
			// customValuesPanels
			// 
			this.customValuesPanels.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.customValuesPanels.AutoScroll = true;
			this.customValuesPanels.Controls.Add(this.sampleCustomValueGroupBox2);
			this.customValuesPanels.Controls.Add(this.sampleCustomValueGroupBox);
			this.customValuesPanels.Location = new System.Drawing.Point(3, 3);
			this.customValuesPanels.Name = "customValuesPanels";
			this.customValuesPanels.Size = new System.Drawing.Size(297, 259);
			this.customValuesPanels.TabIndex = 0;
			// 
			// sampleCustomValueGroupBox2
			// 
			this.sampleCustomValueGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.sampleCustomValueGroupBox2.Controls.Add(this.sampleCustomValueComboBox2);
			this.sampleCustomValueGroupBox2.Location = new System.Drawing.Point(3, 57);
			this.sampleCustomValueGroupBox2.Name = "sampleCustomValueGroupBox2";
			this.sampleCustomValueGroupBox2.Size = new System.Drawing.Size(290, 48);
			this.sampleCustomValueGroupBox2.TabIndex = 1;
			this.sampleCustomValueGroupBox2.TabStop = false;
			this.sampleCustomValueGroupBox2.Text = "Custom Value";
			// 
			// sampleCustomValueComboBox2
			// 
			this.sampleCustomValueComboBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.sampleCustomValueComboBox2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.sampleCustomValueComboBox2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
			this.sampleCustomValueComboBox2.FormattingEnabled = true;
			this.sampleCustomValueComboBox2.Location = new System.Drawing.Point(6, 20);
			this.sampleCustomValueComboBox2.Name = "sampleCustomValueComboBox2";
			this.sampleCustomValueComboBox2.Size = new System.Drawing.Size(278, 21);
			this.sampleCustomValueComboBox2.TabIndex = 0;
			// 
			// sampleCustomValueGroupBox
			// 
			this.sampleCustomValueGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.sampleCustomValueGroupBox.Controls.Add(this.sampleCustomValueComboBox);
			this.sampleCustomValueGroupBox.Location = new System.Drawing.Point(3, 3);
			this.sampleCustomValueGroupBox.Name = "sampleCustomValueGroupBox";
			this.sampleCustomValueGroupBox.Size = new System.Drawing.Size(290, 48);
			this.sampleCustomValueGroupBox.TabIndex = 0;
			this.sampleCustomValueGroupBox.TabStop = false;
			this.sampleCustomValueGroupBox.Text = "Custom Value";
			// 
			// sampleCustomValueComboBox
			// 
			this.sampleCustomValueComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.sampleCustomValueComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.sampleCustomValueComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
			this.sampleCustomValueComboBox.FormattingEnabled = true;
			this.sampleCustomValueComboBox.Location = new System.Drawing.Point(6, 20);
			this.sampleCustomValueComboBox.Name = "sampleCustomValueComboBox";
			this.sampleCustomValueComboBox.Size = new System.Drawing.Size(278, 21);
			this.sampleCustomValueComboBox.TabIndex = 0;
			// 
			// taskForceId
			// 
			this.taskForceId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.taskForceId.Location = new System.Drawing.Point(147, 5);
			this.taskForceId.Name = "taskForceId";
			this.taskForceId.Size = new System.Drawing.Size(171, 23);
			this.taskForceId.TabIndex = 2;
			this.taskForceId.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// TaskDialog
			// 
			this.AcceptButton = this.ok;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.cancel;
			this.ClientSize = new System.Drawing.Size(335, 344);
			this.Controls.Add(this.taskForceId);
			this.Controls.Add(this.tabs);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.cancel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(351, 382);
			this.Name = "TaskDialog";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Task";
			this.Load += new System.EventHandler(this.TaskDialog_Load);
			this.Shown += new System.EventHandler(this.TaskDialog_Shown);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TaskDialog_FormClosed);
			this.tabs.ResumeLayout(false);
			this.generalTab.ResumeLayout(false);
			this.generalTab.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.estimateSeconds)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.estimateMinutes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.estimateHours)).EndInit();
			this.notesGroupBox.ResumeLayout(false);
			this.notesGroupBox.PerformLayout();
			this.customValuesTab.ResumeLayout(false);
			this.customValuesPanels.ResumeLayout(false);
			this.sampleCustomValueGroupBox2.ResumeLayout(false);
			this.sampleCustomValueGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private IContainer components;
		private Button cancel, ok;
		private TabControl tabs;
		private TabPage generalTab;
		private Label nameLabel;
		private TextBox name;
		private DateTimePicker completeDate;
		private Label completeLabel;
		private CheckBox completeSet;
		private GroupBox notesGroupBox;
		private TextBox notes;
		private Label dueLabel;
		private CheckBox dueSet;
		private DateTimePicker dueDate;
		private TabPage customValuesTab;
		/// <summary>
		/// Its children are rebuilt at runtime, one GroupBox per custom field, each holding one
		/// ComboBox.
		/// </summary>
		private Panel customValuesPanels;
		private GroupBox sampleCustomValueGroupBox;
		private ComboBox sampleCustomValueComboBox;
		private GroupBox sampleCustomValueGroupBox2;
		private ComboBox sampleCustomValueComboBox2;
		private Label label1;
		private ComboBox rate;
		private Button rateNew;
		private Label label5;
		private NumericUpDown estimateSeconds;
		private Label label4;
		private NumericUpDown estimateMinutes;
		private Label label3;
		private NumericUpDown estimateHours;
		private Label label2;
		/// <summary>
		/// A read-only box that covers the estimate inputs when tasks disagree; clicking it reveals
		/// them.
		/// </summary>
		private TextBox variousEstimates;
		/// <summary>
		/// Filled only for a single task that has a TaskForceId, and only when the config option to
		/// show it is on.
		/// </summary>
		private Label taskForceId;
	}
}
