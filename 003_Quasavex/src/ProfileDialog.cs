/*
 * Implements a modal WinForms dialog that edits a profile's name, default rate, notes, custom
 * fields, rates and Twitter tokens, either for an existing profile or for a new one. The static
 * entry points build the dialog, fill its controls, show it and write results back only when it
 * closes with OK. Custom fields and rates sit in list views whose item tags are RevisedOriginal
 * pairs; an item with no Original was created in this dialog. For an existing profile, OK applies
 * deletions, then renames, then replacements and additions, updating tasks, columns, views and
 * sort and group settings along the way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Quasavex
{
  public class ProfileDialog : Form
  {
    /// <summary>
    /// Default and General both reach the switch's default branch and select the General tab; no
    /// value selects the Twitter tab.
    /// </summary>
    public enum StartingTab { Default, General, CustomFields, Rates }
    /// <summary>
    /// Stays null in the ShowNewDialog path, so ok_Click's duplicate-name test flags any profile
    /// that GetByName returns; it is also passed to CustomFieldDialog.ShowModifyDialog.
    /// </summary>
    private Profile Profile;
    /// <summary>
    /// Working copies of the tokens: loaded only when the profile already has a token, set by
    /// TwitterComm, cleared by a revoke, and written to the profile only on OK, so a cancelled
    /// dialog leaves the profile's tokens unchanged.
    /// </summary>
    private string TwitterAccessToken;
    private string TwitterAccessTokenSecret;

    #region Components

    private System.ComponentModel.IContainer components;
    private Button cancel;
    private Button ok;
    private ToolTip validator;
    private TabControl tabs;
    private TabPage generalTab;
    private Label label1;
    private TextBox name;
    private TabPage customFieldsTab;
    private Button deleteCustomField;
    private ListView customFields;
    private Button modifyCustomField;
    private Button createCustomField;
    private ColumnHeader columnHeader1;
    private ColumnHeader columnHeader2;
    private TabPage ratesTab;
    private Button modifyRate;
    private Button createRate;
    private Button deleteRate;
    private ListView rates;
    private ColumnHeader columnHeader3;
    private ColumnHeader columnHeader4;
    private ColumnHeader columnHeader5;
    private ComboBox defaultRate;
    private Label label2;
    private Label label3;
    private TextBox notes;
    private TabPage twitterTab;
    private GroupBox tweetFormat;
    private TextBox tweetFormatText;
    private GroupBox twitterAuthorization;
    private CheckBox tweetsEnabled;
    private Button twitterAccess;
    private Label twitterAccessState;

    #endregion

    #region Constructors

    public ProfileDialog()
    {
      // This call is required by the designer.
      InitializeComponent();
    }

    #endregion

    #region Static Methods

    public static bool ShowConfigureDialog(IWin32Window owner, Profile profile)
    {
      return ShowConfigureDialog(owner, profile, StartingTab.Default);
    }

    public static bool ShowConfigureDialog(IWin32Window owner, Profile profile, StartingTab startingTab)
    {
      // The using block disposes the form once ShowDialog returns, so every control value is read
      // inside it.
      using (ProfileDialog editor = new ProfileDialog())
      {
        editor.Profile = profile;
        editor.Text = "Configure Profile: " + profile.Name.Trim();
        switch (startingTab)
        {
          default:
            editor.tabs.SelectedTab = editor.generalTab;
            break;
          case StartingTab.CustomFields:
            editor.tabs.SelectedTab = editor.customFieldsTab;
            break;
          case StartingTab.Rates:
            editor.tabs.SelectedTab = editor.ratesTab;
            break;
        }
        editor.name.Text = profile.Name.Trim();
        // Index 0 is a placeholder meaning no default rate; later code treats SelectedIndex > 0 as
        // a real rate name and never removes or renames index 0.
        editor.defaultRate.Items.Add("(None selected)");
        editor.defaultRate.Items.AddRange(
          (from rate in profile.Rates
           orderby rate.Name
           select rate.Name).ToArray()
        );
        if (String.IsNullOrEmpty(profile.Rate)) editor.defaultRate.SelectedIndex = 0;
        else editor.defaultRate.SelectedItem = profile.Rate;
        editor.notes.Text = profile.Notes;
        foreach (CustomField customField in from customField in profile.CustomFields orderby customField.Name select customField)
        {
          // Descriptions are collapsed onto one line for the list, and a null description shows as
          // empty text.
          var listViewItem = new ListViewItem(new string[] { customField.Name, customField.Description != null ? customField.Description.Replace('\n', ' ').Trim() : "" });
          // Original holds the profile's own field, which the OK logic matches by Contains;
          // Revised is the object later passed to the modify dialog and written back.
          var customFieldRevisions = new RevisedOriginal<CustomField>(customField);
          customFieldRevisions.Revised.GetTaskForceValues(customFieldRevisions.Original);
          listViewItem.Tag = customFieldRevisions;
          editor.customFields.Items.Add(listViewItem);
        }
        foreach (Rate rate in from rate in profile.Rates orderby rate.Name select rate)
        {
          // Charge column example: symbol "$", HourlyCharge 12.5 and Fixed false gives "$12.50 per
          // hour"; "n2" formats with the current culture, so 1234.5 may show as "1,234.50".
          var listViewItem = new ListViewItem(new string[] { rate.Name, rate.Symbol + rate.HourlyCharge.ToString("n2") + (rate.Fixed ? " fixed" : " per hour"), rate.BlocksPerHour.HasValue ? rate.BlocksPerHour.Value.ToString() : "" });
          listViewItem.Tag = new RevisedOriginal<Rate>(rate);
          editor.rates.Items.Add(listViewItem);
        }
        // The assignment inside the condition checks the box exactly when a token is stored, which
        // raises CheckedChanged and enables the Twitter group boxes; without a token the format
        // box keeps its designer text and both token fields stay null.
        if (editor.tweetsEnabled.Checked = !String.IsNullOrEmpty(profile.TwitterAccessToken))
        {
          editor.twitterAccessState.Text = "Grindstone has been granted access to your account.";
          editor.twitterAccess.Text = "Revoke Twitter Access";
          editor.TwitterAccessToken = profile.TwitterAccessToken;
          editor.TwitterAccessTokenSecret = profile.TwitterAccessTokenSecret;
          editor.tweetFormatText.Text = profile.TwitterFormat;
        }
        // Only the OK result writes back; ok_Click sets it after validation, and the Cancel button
        // carries DialogResult.Cancel.
        if (editor.ShowDialog(owner) == DialogResult.OK)
        {
          profile.Name = editor.name.Text.Trim();
          profile.Rate = editor.defaultRate.SelectedIndex > 0 ? (string)editor.defaultRate.SelectedItem : null;
          profile.Notes = editor.notes.Text;
          var deletedCustomValues = new List<CustomField>();
          // A profile field counts as deleted when no remaining list item has it as Original; its
          // task values are removed by exact key, while profile and view columns match on trimmed,
          // lowercased names. ToArray snapshots the matches so the column lists can be changed
          // inside the loops.
          foreach (CustomField deletedCustomValue in profile.CustomFields.Where(cv => !editor.customFields.Items.Cast<ListViewItem>().Select(i => (RevisedOriginal<CustomField>)i.Tag).GetOriginals().Contains(cv)))
          {
            deletedCustomValues.Add(deletedCustomValue);
            foreach (Task task in profile.Tasks.Where(t => t.CustomValues.Keys.Contains(deletedCustomValue.Name)))
              task.CustomValues.Remove(deletedCustomValue.Name);
            foreach (Column column in profile.Columns.Where(c => c.Name.Trim().ToLower() == deletedCustomValue.Name.Trim().ToLower()).ToArray())
              profile.Columns.Remove(column);
            foreach (View view in from v in profile.Views select v)
              foreach (Column column in view.Columns.Where(c => c.Name.Trim().ToLower() == deletedCustomValue.Name.Trim().ToLower()).ToArray())
                view.Columns.Remove(column);
          }
          // Removal from profile.CustomFields happens in this second loop because the first one
          // enumerates that list; a field with a TaskForceId is recorded for remote deletion only
          // when the profile enables it.
          foreach (CustomField deletedCustomValue in deletedCustomValues)
          {
            if (profile.TaskForceRemoteDeleteCustomFields && deletedCustomValue.TaskForceId != null)
              profile.DeletedTaskForceCustomFields.Add(deletedCustomValue.TaskForceId.Value);
            profile.CustomFields.Remove(deletedCustomValue);
          }
          // A field counts as renamed when Original and Revised names differ by an ordinal,
          // case-sensitive compare, so a case-only change is propagated too. Sort and group
          // settings and columns match old names ignoring case and spaces, while task values move
          // from the exact old key to the new one.
          foreach (RevisedOriginal<CustomField> renamedCustomValue in (from li in editor.customFields.Items.Cast<ListViewItem>() where ((RevisedOriginal<CustomField>)li.Tag).Original != null && ((RevisedOriginal<CustomField>)li.Tag).Original.Name != ((RevisedOriginal<CustomField>)li.Tag).Revised.Name select (RevisedOriginal<CustomField>)li.Tag))
          {
            if (profile.SortColumn != null && profile.SortColumn.Trim().ToLower() == renamedCustomValue.Original.Name.Trim().ToLower())
              profile.SortColumn = renamedCustomValue.Revised.Name.Trim();
            if (profile.GroupColumn != null && profile.GroupColumn.Trim().ToLower() == renamedCustomValue.Original.Name.Trim().ToLower())
              profile.GroupColumn = renamedCustomValue.Revised.Name.Trim();
            foreach (Task task in profile.Tasks.Where(t => t.CustomValues.Keys.Contains(renamedCustomValue.Original.Name)))
            {
              string value = task.CustomValues[renamedCustomValue.Original.Name];
              task.CustomValues.Remove(renamedCustomValue.Original.Name);
              task.CustomValues.Add(renamedCustomValue.Revised.Name, value);
            }
            // No ToArray is needed here because columns are renamed in place, not removed.
            foreach (Column column in profile.Columns.Where(c => c.Name.Trim().ToLower() == renamedCustomValue.Original.Name.Trim().ToLower()))
              column.Name = renamedCustomValue.Revised.Name.Trim();
            foreach (View view in from v in profile.Views select v)
              foreach (Column column in view.Columns.Where(c => c.Name.Trim().ToLower() == renamedCustomValue.Original.Name.Trim().ToLower()))
                column.Name = renamedCustomValue.Revised.Name.Trim();
          }
          // Runs after the renames: a sort column that named a deleted field falls back to "Name"
          // and a group column is cleared, first on the profile and then on each view.
          if (profile.SortColumn != null)
            if (deletedCustomValues.Where(dv => dv.Name.Trim().ToLower() == profile.SortColumn.Trim().ToLower()).Count() > 0)
              profile.SortColumn = "Name";
          if (profile.GroupColumn != null)
            if (deletedCustomValues.Where(dv => dv.Name.Trim().ToLower() == profile.GroupColumn.Trim().ToLower()).Count() > 0)
              profile.GroupColumn = null;
          foreach (View view in from v in profile.Views select v)
          {
            if (view.SortColumn != null)
              if (deletedCustomValues.Where(dv => dv.Name.Trim().ToLower() == view.SortColumn.Trim().ToLower()).Count() > 0)
                view.SortColumn = "Name";
            if (view.GroupColumn != null)
              if (deletedCustomValues.Where(dv => dv.Name.Trim().ToLower() == view.GroupColumn.Trim().ToLower()).Count() > 0)
                view.GroupColumn = null;
          }
          // Every retained pre-existing field has both Original and Revised, so each is swapped
          // for its Revised object whether or not it was edited.
          foreach (RevisedOriginal<CustomField> modifiedCustomField in editor.customFields.Items.Cast<ListViewItem>().Where(i => ((RevisedOriginal<CustomField>)i.Tag).Original != null && ((RevisedOriginal<CustomField>)i.Tag).Revised != null).Select(i => (RevisedOriginal<CustomField>)i.Tag))
          {
            profile.CustomFields.Remove(modifiedCustomField.Original);
            profile.CustomFields.Add(modifiedCustomField.Revised);
          }
          // Fields created in this dialog, with no Original, are appended last.
          profile.CustomFields.AddRange(editor.customFields.Items.Cast<ListViewItem>().Where(i => ((RevisedOriginal<CustomField>)i.Tag).Original == null).Select(i => ((RevisedOriginal<CustomField>)i.Tag).Revised));
          var deletedRates = new List<Rate>();
          // Tasks whose rate matches a deleted rate, ignoring case and surrounding spaces, lose
          // their rate; the rates themselves are removed in the following loop for the same
          // enumeration reason as custom fields.
          foreach (Rate deletedRate in profile.Rates.Where(r => !editor.rates.Items.Cast<ListViewItem>().Select(i => (RevisedOriginal<Rate>)i.Tag).GetOriginals().Contains(r)))
          {
            foreach (Task task in profile.Tasks.Where(t => !String.IsNullOrEmpty(t.Rate) && t.Rate.Trim().ToLower() == deletedRate.Name.Trim().ToLower()))
              task.Rate = null;
            deletedRates.Add(deletedRate);
          }
          foreach (Rate deletedRate in deletedRates)
            profile.Rates.Remove(deletedRate);
          // Runs after deletions, so tasks just cleared to null are not renamed. profile.Rate
          // needs no step here because it comes from the combo box, which the rate handlers keep
          // in step with renames and deletions.
          foreach (RevisedOriginal<Rate> renamedRate in editor.rates.Items.Cast<ListViewItem>().Where(i => ((RevisedOriginal<Rate>)i.Tag).Original != null && ((RevisedOriginal<Rate>)i.Tag).Original.Name != ((RevisedOriginal<Rate>)i.Tag).Revised.Name).Select(i => (RevisedOriginal<Rate>)i.Tag))
            foreach (Task task in profile.Tasks.Where(t => !String.IsNullOrEmpty(t.Rate) && t.Rate.Trim().ToLower() == renamedRate.Original.Name.Trim().ToLower()))
              task.Rate = renamedRate.Revised.Name;
          // As with custom fields, each retained rate is replaced by its Revised object, then new
          // rates are appended.
          foreach (RevisedOriginal<Rate> modifiedRate in editor.rates.Items.Cast<ListViewItem>().Where(i => ((RevisedOriginal<Rate>)i.Tag).Original != null && ((RevisedOriginal<Rate>)i.Tag).Revised != null).Select(i => (RevisedOriginal<Rate>)i.Tag))
          {
            profile.Rates.Remove(modifiedRate.Original);
            profile.Rates.Add(modifiedRate.Revised);
          }
          profile.Rates.AddRange(editor.rates.Items.Cast<ListViewItem>().Where(i => ((RevisedOriginal<Rate>)i.Tag).Original == null).Select(i => ((RevisedOriginal<Rate>)i.Tag).Revised));
          // The tokens and format are written even when the box is unchecked; the checkbox state
          // itself is not stored.
          profile.TwitterAccessToken = editor.TwitterAccessToken;
          profile.TwitterAccessTokenSecret = editor.TwitterAccessTokenSecret;
          profile.TwitterFormat = editor.tweetFormatText.Text;
          return true;
        }
      }
      return false;
    }

    public static Profile ShowNewDialog(IWin32Window owner)
    {
      return ShowNewDialog(owner, "");
    }

    public static Profile ShowNewDialog(IWin32Window owner, string name)
    {
      // Profile stays null here, so the modify dialog and ok_Click receive null.
      using (ProfileDialog editor = new ProfileDialog())
      {
        editor.Text = "Create New Profile";
        editor.tabs.SelectedTab = editor.generalTab;
        editor.name.Text = name.Trim();
        editor.defaultRate.Items.Add("(None selected)");
        // The rates list starts empty, so the placeholder is the only combo entry until rates are
        // created.
        editor.defaultRate.SelectedIndex = 0;
        if (editor.ShowDialog(owner) == DialogResult.OK)
        {
          var profile = new Profile();
          profile.Name = editor.name.Text.Trim();
          profile.Rate = editor.defaultRate.SelectedIndex > 0 ? (string)editor.defaultRate.SelectedItem : null;
          profile.Notes = editor.notes.Text;
          // Every item was created in this dialog, so only the Revised side of each pair is taken.
          profile.CustomFields.AddRange(editor.customFields.Items.Cast<ListViewItem>().Select(i => ((RevisedOriginal<CustomField>)i.Tag).Revised));
          profile.Rates.AddRange(editor.rates.Items.Cast<ListViewItem>().Select(i => ((RevisedOriginal<Rate>)i.Tag).Revised));
          profile.TwitterAccessToken = editor.TwitterAccessToken;
          profile.TwitterAccessTokenSecret = editor.TwitterAccessTokenSecret;
          profile.TwitterFormat = editor.tweetFormatText.Text;
          return profile;
        }
      }
      return null;
    }

    #endregion

    #region Event Handlers

    private void createCustomField_Click(object sender, EventArgs e)
    {
      // Passes the current Revised names so the create dialog knows which names are taken; a
      // returned field gets a pair with no Original, which the OK logic treats as new.
      var customField = CustomFieldDialog.ShowNewDialog(this, customFields.Items.Cast<ListViewItem>().Select(i => (RevisedOriginal<CustomField>)i.Tag).GetRevisions().GetNames().ToArray());
      if (customField != null)
      {
        var listViewItem = new ListViewItem(new string[] { customField.Name, customField.Description.Replace('\n', ' ').Trim() });
        var customFieldRevisions = new RevisedOriginal<CustomField>();
        customFieldRevisions.Revised = customField;
        listViewItem.Tag = customFieldRevisions;
        customFields.Items.Add(listViewItem);
      }
    }

    private void createRate_Click(object sender, EventArgs e)
    {
      // Distinct symbols of existing rates ordered by rate name; the first seeds the new rate's
      // symbol. Example: "Audit" in € and "Build" in $ gives "€"; with no rates the culture's
      // currency symbol is used.
      string[] symbols = rates.Items.Cast<ListViewItem>().Select(i => (RevisedOriginal<Rate>)i.Tag).GetRevisions().OrderBy(rate => rate.Name).Select(rate => rate.Symbol).Distinct().ToArray();
      // Taken names are passed trimmed and lowercased.
      var rate = RateDialog.ShowNewDialog(this, rates.Items.Cast<ListViewItem>().Select(i => (RevisedOriginal<Rate>)i.Tag).GetRevisions().GetNames().Trim().ToLower().ToArray(), symbols.Length > 0 ? symbols[0] : Lib.Culture.NumberFormat.CurrencySymbol);
      if (rate != null)
      {
        var listViewItem = new ListViewItem(new string[] { rate.Name, rate.Symbol + rate.HourlyCharge.ToString("n2") + (rate.Fixed ? " fixed" : " per hour"), rate.BlocksPerHour.HasValue ? rate.BlocksPerHour.Value.ToString() : "" });
        var rateRevisions = new RevisedOriginal<Rate>();
        rateRevisions.Revised = rate;
        listViewItem.Tag = rateRevisions;
        rates.Items.Add(listViewItem);
        // The new rate also becomes selectable as the default rate.
        defaultRate.Items.Add(rate.Name);
      }
    }

    private void customFields_DoubleClick(object sender, EventArgs e)
    {
      // The modify handler ignores its arguments, so nulls are passed.
      modifyCustomField_Click(null, null);
    }

    private void deleteCustomField_Click(object sender, EventArgs e)
    {
      if (customFields.SelectedItems.Count == 0) return;
      // A warning appears only when at least one selected field existed in the profile; fields
      // created in this dialog are removed without asking. Removing at SelectedIndices[0]
      // repeatedly handles index shifts after each removal.
      if (customFields.SelectedItems.Cast<ListViewItem>().Where(i => ((RevisedOriginal<CustomField>)i.Tag).Original != null).Count() <= 0 || WarningDialog.ShowDialog(this, "Delete Custom Fields(s)?", "When you delete custom fields, all of their associated data will also be permanently deleted. Are you sure you want to continue?"))
        while (customFields.SelectedIndices.Count > 0) customFields.Items.RemoveAt(customFields.SelectedIndices[0]);
    }

    private void deleteRate_Click(object sender, EventArgs e)
    {
      if (rates.SelectedItems.Count == 0) return;
      // Rates always get a warning. For each removed rate, a combo selection of it falls back to
      // the placeholder and its combo entry is removed, never the one at index 0.
      if (WarningDialog.ShowDialog(this, "Delete Rate(s)?", "When you delete a rate, anything currently using it will have it's rate set to nothing. Are you sure you want to continue?"))
        while (rates.SelectedIndices.Count > 0)
        {
          // Revised.Name matches the combo text because modifyRate_Click renames combo entries
          // along with the list item.
          string rateName = ((RevisedOriginal<Rate>)rates.SelectedItems[0].Tag).Revised.Name;
          if ((string)defaultRate.SelectedItem == rateName) defaultRate.SelectedIndex = 0;
          if (defaultRate.Items.IndexOf(rateName) > 0) defaultRate.Items.Remove(rateName);
          rates.Items.RemoveAt(rates.SelectedIndices[0]);
        }
    }

    private void modifyCustomField_Click(object sender, EventArgs e)
    {
      if (customFields.SelectedItems.Count == 0) return;
      while (customFields.SelectedItems.Count > 1) customFields.SelectedItems[1].Selected = false;
      var customField = ((RevisedOriginal<CustomField>)customFields.SelectedItems[0].Tag).Revised;
      // The selected item's own name is left out of the taken names, so keeping the same name is
      // allowed; the dialog edits the Revised object, and only the list text is refreshed here.
      if (CustomFieldDialog.ShowModifyDialog(this, customFields.Items.Cast<ListViewItem>().Where(i => i.Index != customFields.SelectedItems[0].Index).Select(i => (RevisedOriginal<CustomField>)i.Tag).GetRevisions().GetNames().ToArray(), this.Profile, customField))
      {
        var listViewItem = customFields.SelectedItems[0];
        listViewItem.Text = customField.Name;
        listViewItem.SubItems[1].Text = (customField.Description ?? "").Replace('\n', ' ').Trim();
      }
    }

    private void modifyRate_Click(object sender, EventArgs e)
    {
      if (rates.SelectedItems.Count == 0) return;
      while (rates.SelectedItems.Count > 1) rates.SelectedItems[1].Selected = false;
      var rate = ((RevisedOriginal<Rate>)rates.SelectedItems[0].Tag).Revised;
      // Taken names exclude the selected rate and are trimmed and lowercased, as in
      // createRate_Click.
      if (RateDialog.ShowModifyDialog(this, rates.Items.Cast<ListViewItem>().Where(i => i.Index != rates.SelectedItems[0].Index).Select(i => (RevisedOriginal<Rate>)i.Tag).GetRevisions().GetNames().Trim().ToLower().ToArray(), rate))
      {
        var listViewItem = rates.SelectedItems[0];
        // Finds the combo entry by the list item's old text, skipping the placeholder at index 0,
        // so this must run before the list text is overwritten below.
        for (int i = 1; i < defaultRate.Items.Count; i++)
          if ((string)defaultRate.Items[i] == listViewItem.Text)
          {
            defaultRate.Items[i] = rate.Name;
            break;
          }
        listViewItem.Text = rate.Name;
        listViewItem.SubItems[1].Text = rate.Symbol + rate.HourlyCharge.ToString("n2") + (rate.Fixed ? " fixed" : " per hour");
        if (rate.BlocksPerHour.HasValue) listViewItem.SubItems[2].Text = rate.BlocksPerHour.Value.ToString();
        else listViewItem.SubItems[2].Text = "";
      }
    }

    private void notes_Enter(object sender, EventArgs e)
    {
      // Clearing AcceptButton lets Enter add a line in the multiline notes box instead of pressing
      // OK; notes_Leave restores it.
      this.AcceptButton = null;
    }

    private void notes_Leave(object sender, EventArgs e)
    {
      this.AcceptButton = ok;
    }

    private void ok_Click(object sender, EventArgs e)
    {
      // A blank or whitespace-only name switches to the General tab, selects the name box and
      // shows an error tooltip for 3000 ms.
      if (name.Text.Trim().Length == 0)
      {
        tabs.SelectedTab = generalTab;
        name.Focus();
        name.SelectAll();
        validator.ToolTipTitle = "You must type a profile name";
        validator.ToolTipIcon = ToolTipIcon.Error;
        // The tab's screen origin minus the form's Left and Top turns the name box's tab-relative
        // position into the form-relative offset ToolTip.Show expects, placing the tip just under
        // the box.
        var locationInScreen = generalTab.PointToScreen(new System.Drawing.Point(0, 0));
        validator.Show("Profile names must contain at least\r\none non-whitespace character.", this, name.Left + (locationInScreen.X - this.Left), name.Top + name.Height + (locationInScreen.Y - this.Top), 3000);
        return;
      }
      try
      {
        // The lookup uses the untrimmed text and compares by reference, so finding this dialog's
        // own profile passes; in the new-profile path any found profile is a conflict.
        if (Core.Config.Profiles.GetByName(name.Text) != this.Profile)
        {
          tabs.SelectedTab = generalTab;
          name.Focus();
          name.SelectAll();
          validator.ToolTipTitle = "Profile name already in use";
          validator.ToolTipIcon = ToolTipIcon.Error;
          var locationInScreen = generalTab.PointToScreen(new System.Drawing.Point(0, 0));
          validator.Show("This name is already in use by another\r\nprofile. Please choose another name.", this, name.Left + (locationInScreen.X - this.Left), name.Top + name.Height + (locationInScreen.Y - this.Top), 3000);
          return;
        }
      }
      catch (ArgumentOutOfRangeException) { }
      DialogResult = DialogResult.OK;
      this.Close();
    }

    private void ProfileDialog_Load(object sender, EventArgs e)
    {
      this.Icon = Lib.GetResourceSmallIcon("Graphics.Profile.ico");
    }

    private void ProfileDialog_Shown(object sender, EventArgs e)
    {
      // The dialog may open on another tab, so focus moves to the name box only when General is
      // showing.
      if (tabs.SelectedTab == generalTab)
      {
        name.Focus();
        name.SelectAll();
      }
    }

    private void rates_DoubleClick(object sender, EventArgs e)
    {
      modifyRate_Click(null, null);
    }

    private void tweetsEnabled_CheckedChanged(object sender, EventArgs e)
    {
      // Both group boxes start disabled in the designer and follow the checkbox from then on.
      twitterAuthorization.Enabled = tweetFormat.Enabled = tweetsEnabled.Checked;
    }

    private void twitterAccess_Click(object sender, EventArgs e)
    {
      // The button text tells which state is active; granting runs TwitterComm under
      // ProcessDialog, while revoking only clears the working tokens and resets the labels.
      if (twitterAccess.Text == "Grant Twitter Access") ProcessDialog.NewWindow(this, "Twitter Integration", "Grindstone is negotiating with Twitter...", TwitterComm);
      else
      {
        twitterAccessState.Text = "Grindstone's access to your account has been revoked.";
        twitterAccess.Text = "Grant Twitter Access";
        TwitterAccessToken = null;
        TwitterAccessTokenSecret = null;
      }
    }

    /// <summary>
    /// Pauses 3000 ms before requesting a token and 1000 ms after a success. The labels and tokens
    /// change only when RequestToken returns true, and the finally block closes the progress window
    /// on success, failure or exception.
    /// </summary>
    private void TwitterComm()
    {
      try
      {
        System.Threading.Thread.Sleep(3000);
        string accessToken, accessSecret;
        if (Twitter.RequestToken(ProcessDialog.Window, out accessToken, out accessSecret))
        {
          ProcessDialog.Window.ChangeStatus("Linking Grindstone Profile to Twitter Account...");
          System.Threading.Thread.Sleep(1000);
          twitterAccessState.Text = "Grindstone has been granted access to your account.";
          twitterAccess.Text = "Revoke Twitter Access";
          TwitterAccessToken = accessToken;
          TwitterAccessTokenSecret = accessSecret;
        }
      }
      finally
      {
        ProcessDialog.CloseWindow();
      }
    }

    #endregion

    #region Dispose

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Frees the designer's component container, which owns the validator tooltip.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            this.cancel = new System.Windows.Forms.Button();
            this.ok = new System.Windows.Forms.Button();
            this.validator = new System.Windows.Forms.ToolTip(this.components);
            this.tabs = new System.Windows.Forms.TabControl();
            this.generalTab = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.notes = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.defaultRate = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.name = new System.Windows.Forms.TextBox();
            this.customFieldsTab = new System.Windows.Forms.TabPage();
            this.modifyCustomField = new System.Windows.Forms.Button();
            this.createCustomField = new System.Windows.Forms.Button();
            this.deleteCustomField = new System.Windows.Forms.Button();
            this.customFields = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.ratesTab = new System.Windows.Forms.TabPage();
            this.modifyRate = new System.Windows.Forms.Button();
            this.createRate = new System.Windows.Forms.Button();
            this.deleteRate = new System.Windows.Forms.Button();
            this.rates = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.twitterTab = new System.Windows.Forms.TabPage();
            this.tweetFormat = new System.Windows.Forms.GroupBox();
            this.tweetFormatText = new System.Windows.Forms.TextBox();
            this.twitterAuthorization = new System.Windows.Forms.GroupBox();
            this.twitterAccess = new System.Windows.Forms.Button();
            this.twitterAccessState = new System.Windows.Forms.Label();
            this.tweetsEnabled = new System.Windows.Forms.CheckBox();
            this.tabs.SuspendLayout();
            this.generalTab.SuspendLayout();
            this.customFieldsTab.SuspendLayout();
            this.ratesTab.SuspendLayout();
            this.twitterTab.SuspendLayout();
            this.tweetFormat.SuspendLayout();
            this.twitterAuthorization.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancel
            // 
            this.cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel.Location = new System.Drawing.Point(288, 250);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(75, 23);
            this.cancel.TabIndex = 13;
            this.cancel.Text = "Cancel";
            this.cancel.UseVisualStyleBackColor = true;
            // 
            // ok
            // 
            this.ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ok.Location = new System.Drawing.Point(207, 250);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(75, 23);
            this.ok.TabIndex = 12;
            this.ok.Text = "OK";
            this.ok.UseVisualStyleBackColor = true;
            this.ok.Click += new System.EventHandler(this.ok_Click);
            // 
            // validator
            // 
            this.validator.UseAnimation = false;
            this.validator.UseFading = false;
            // 
            // tabs
            // 
            this.tabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabs.Controls.Add(this.generalTab);
            this.tabs.Controls.Add(this.customFieldsTab);
            this.tabs.Controls.Add(this.ratesTab);
            this.tabs.Controls.Add(this.twitterTab);
            this.tabs.Location = new System.Drawing.Point(12, 12);
            this.tabs.Name = "tabs";
            this.tabs.SelectedIndex = 0;
            this.tabs.Size = new System.Drawing.Size(351, 232);
            this.tabs.TabIndex = 0;
            // 
            // generalTab
            // 
            this.generalTab.Controls.Add(this.label3);
            this.generalTab.Controls.Add(this.notes);
            this.generalTab.Controls.Add(this.label2);
            this.generalTab.Controls.Add(this.defaultRate);
            this.generalTab.Controls.Add(this.label1);
            this.generalTab.Controls.Add(this.name);
            this.generalTab.Location = new System.Drawing.Point(4, 22);
            this.generalTab.Name = "generalTab";
            this.generalTab.Padding = new System.Windows.Forms.Padding(3);
            this.generalTab.Size = new System.Drawing.Size(343, 206);
            this.generalTab.TabIndex = 0;
            this.generalTab.Text = "General";
            this.generalTab.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Notes";
            // 
            // notes
            // 
            this.notes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.notes.Location = new System.Drawing.Point(80, 60);
            this.notes.Multiline = true;
            this.notes.Name = "notes";
            this.notes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.notes.Size = new System.Drawing.Size(257, 140);
            this.notes.TabIndex = 3;
            this.notes.Leave += new System.EventHandler(this.notes_Leave);
            this.notes.Enter += new System.EventHandler(this.notes_Enter);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Default rate";
            // 
            // defaultRate
            // 
            this.defaultRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.defaultRate.FormattingEnabled = true;
            this.defaultRate.Location = new System.Drawing.Point(80, 33);
            this.defaultRate.Name = "defaultRate";
            this.defaultRate.Size = new System.Drawing.Size(257, 21);
            this.defaultRate.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Name";
            // 
            // name
            // 
            this.name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.name.Location = new System.Drawing.Point(80, 6);
            this.name.Name = "name";
            this.name.Size = new System.Drawing.Size(257, 21);
            this.name.TabIndex = 1;
            // 
            // customFieldsTab
            // 
            this.customFieldsTab.Controls.Add(this.modifyCustomField);
            this.customFieldsTab.Controls.Add(this.createCustomField);
            this.customFieldsTab.Controls.Add(this.deleteCustomField);
            this.customFieldsTab.Controls.Add(this.customFields);
            this.customFieldsTab.Location = new System.Drawing.Point(4, 22);
            this.customFieldsTab.Name = "customFieldsTab";
            this.customFieldsTab.Padding = new System.Windows.Forms.Padding(3);
            this.customFieldsTab.Size = new System.Drawing.Size(343, 206);
            this.customFieldsTab.TabIndex = 1;
            this.customFieldsTab.Text = "Custom fields";
            this.customFieldsTab.UseVisualStyleBackColor = true;
            // 
            // modifyCustomField
            // 
            this.modifyCustomField.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.modifyCustomField.Location = new System.Drawing.Point(87, 177);
            this.modifyCustomField.Name = "modifyCustomField";
            this.modifyCustomField.Size = new System.Drawing.Size(75, 23);
            this.modifyCustomField.TabIndex = 6;
            this.modifyCustomField.Text = "Modify";
            this.modifyCustomField.UseVisualStyleBackColor = true;
            this.modifyCustomField.Click += new System.EventHandler(this.modifyCustomField_Click);
            // 
            // createCustomField
            // 
            this.createCustomField.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.createCustomField.Location = new System.Drawing.Point(6, 177);
            this.createCustomField.Name = "createCustomField";
            this.createCustomField.Size = new System.Drawing.Size(75, 23);
            this.createCustomField.TabIndex = 5;
            this.createCustomField.Text = "Create";
            this.createCustomField.UseVisualStyleBackColor = true;
            this.createCustomField.Click += new System.EventHandler(this.createCustomField_Click);
            // 
            // deleteCustomField
            // 
            this.deleteCustomField.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.deleteCustomField.Location = new System.Drawing.Point(262, 177);
            this.deleteCustomField.Name = "deleteCustomField";
            this.deleteCustomField.Size = new System.Drawing.Size(75, 23);
            this.deleteCustomField.TabIndex = 7;
            this.deleteCustomField.Text = "Delete";
            this.deleteCustomField.UseVisualStyleBackColor = true;
            this.deleteCustomField.Click += new System.EventHandler(this.deleteCustomField_Click);
            // 
            // customFields
            // 
            this.customFields.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.customFields.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.customFields.FullRowSelect = true;
            this.customFields.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.customFields.HideSelection = false;
            this.customFields.Location = new System.Drawing.Point(6, 6);
            this.customFields.Name = "customFields";
            this.customFields.Size = new System.Drawing.Size(331, 165);
            this.customFields.TabIndex = 4;
            this.customFields.UseCompatibleStateImageBehavior = false;
            this.customFields.View = System.Windows.Forms.View.Details;
            this.customFields.DoubleClick += new System.EventHandler(this.customFields_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 113;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Description";
            this.columnHeader2.Width = 192;
            // 
            // ratesTab
            // 
            this.ratesTab.Controls.Add(this.modifyRate);
            this.ratesTab.Controls.Add(this.createRate);
            this.ratesTab.Controls.Add(this.deleteRate);
            this.ratesTab.Controls.Add(this.rates);
            this.ratesTab.Location = new System.Drawing.Point(4, 22);
            this.ratesTab.Name = "ratesTab";
            this.ratesTab.Size = new System.Drawing.Size(343, 206);
            this.ratesTab.TabIndex = 2;
            this.ratesTab.Text = "Rates";
            this.ratesTab.UseVisualStyleBackColor = true;
            // 
            // modifyRate
            // 
            this.modifyRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.modifyRate.Location = new System.Drawing.Point(87, 177);
            this.modifyRate.Name = "modifyRate";
            this.modifyRate.Size = new System.Drawing.Size(75, 23);
            this.modifyRate.TabIndex = 10;
            this.modifyRate.Text = "Modify";
            this.modifyRate.UseVisualStyleBackColor = true;
            this.modifyRate.Click += new System.EventHandler(this.modifyRate_Click);
            // 
            // createRate
            // 
            this.createRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.createRate.Location = new System.Drawing.Point(6, 177);
            this.createRate.Name = "createRate";
            this.createRate.Size = new System.Drawing.Size(75, 23);
            this.createRate.TabIndex = 9;
            this.createRate.Text = "Create";
            this.createRate.UseVisualStyleBackColor = true;
            this.createRate.Click += new System.EventHandler(this.createRate_Click);
            // 
            // deleteRate
            // 
            this.deleteRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.deleteRate.Location = new System.Drawing.Point(262, 177);
            this.deleteRate.Name = "deleteRate";
            this.deleteRate.Size = new System.Drawing.Size(75, 23);
            this.deleteRate.TabIndex = 11;
            this.deleteRate.Text = "Delete";
            this.deleteRate.UseVisualStyleBackColor = true;
            this.deleteRate.Click += new System.EventHandler(this.deleteRate_Click);
            // 
            // rates
            // 
            this.rates.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.rates.FullRowSelect = true;
            this.rates.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.rates.HideSelection = false;
            this.rates.Location = new System.Drawing.Point(6, 6);
            this.rates.Name = "rates";
            this.rates.Size = new System.Drawing.Size(331, 165);
            this.rates.TabIndex = 8;
            this.rates.UseCompatibleStateImageBehavior = false;
            this.rates.View = System.Windows.Forms.View.Details;
            this.rates.DoubleClick += new System.EventHandler(this.rates_DoubleClick);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Name";
            this.columnHeader3.Width = 100;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Charge";
            this.columnHeader4.Width = 109;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Blocks per hour";
            this.columnHeader5.Width = 96;
            // 
            // twitterTab
            // 
            this.twitterTab.Controls.Add(this.tweetFormat);
            this.twitterTab.Controls.Add(this.twitterAuthorization);
            this.twitterTab.Controls.Add(this.tweetsEnabled);
            this.twitterTab.Location = new System.Drawing.Point(4, 22);
            this.twitterTab.Name = "twitterTab";
            this.twitterTab.Size = new System.Drawing.Size(343, 206);
            this.twitterTab.TabIndex = 4;
            this.twitterTab.Text = "Twitter";
            this.twitterTab.UseVisualStyleBackColor = true;
            // 
            // tweetFormat
            // 
            this.tweetFormat.Controls.Add(this.tweetFormatText);
            this.tweetFormat.Enabled = false;
            this.tweetFormat.Location = new System.Drawing.Point(12, 122);
            this.tweetFormat.Name = "tweetFormat";
            this.tweetFormat.Size = new System.Drawing.Size(317, 54);
            this.tweetFormat.TabIndex = 3;
            this.tweetFormat.TabStop = false;
            this.tweetFormat.Text = "Tweet Format";
            // 
            // tweetFormatText
            // 
            this.tweetFormatText.Location = new System.Drawing.Point(6, 20);
            this.tweetFormatText.Name = "tweetFormatText";
            this.tweetFormatText.Size = new System.Drawing.Size(305, 21);
            this.tweetFormatText.TabIndex = 0;
            this.tweetFormatText.Text = "Started timing {task} on {date} at {time}";
            // 
            // twitterAuthorization
            // 
            this.twitterAuthorization.Controls.Add(this.twitterAccess);
            this.twitterAuthorization.Controls.Add(this.twitterAccessState);
            this.twitterAuthorization.Enabled = false;
            this.twitterAuthorization.Location = new System.Drawing.Point(12, 35);
            this.twitterAuthorization.Name = "twitterAuthorization";
            this.twitterAuthorization.Size = new System.Drawing.Size(317, 81);
            this.twitterAuthorization.TabIndex = 2;
            this.twitterAuthorization.TabStop = false;
            this.twitterAuthorization.Text = "Twitter Authorization";
            // 
            // twitterAccess
            // 
            this.twitterAccess.Location = new System.Drawing.Point(89, 43);
            this.twitterAccess.Name = "twitterAccess";
            this.twitterAccess.Size = new System.Drawing.Size(133, 23);
            this.twitterAccess.TabIndex = 3;
            this.twitterAccess.Text = "Grant Twitter Access";
            this.twitterAccess.UseVisualStyleBackColor = true;
            this.twitterAccess.Click += new System.EventHandler(this.twitterAccess_Click);
            // 
            // twitterAccessState
            // 
            this.twitterAccessState.Location = new System.Drawing.Point(6, 23);
            this.twitterAccessState.Name = "twitterAccessState";
            this.twitterAccessState.Size = new System.Drawing.Size(305, 17);
            this.twitterAccessState.TabIndex = 2;
            this.twitterAccessState.Text = "Grindstone has not been granted access to your account.";
            this.twitterAccessState.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tweetsEnabled
            // 
            this.tweetsEnabled.AutoSize = true;
            this.tweetsEnabled.Location = new System.Drawing.Point(12, 12);
            this.tweetsEnabled.Name = "tweetsEnabled";
            this.tweetsEnabled.Size = new System.Drawing.Size(233, 17);
            this.tweetsEnabled.TabIndex = 0;
            this.tweetsEnabled.Text = "Tweet on Twitter when I start timing a task";
            this.tweetsEnabled.UseVisualStyleBackColor = true;
            this.tweetsEnabled.CheckedChanged += new System.EventHandler(this.tweetsEnabled_CheckedChanged);
            // 
            // ProfileDialog
            // 
            this.AcceptButton = this.ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancel;
            this.ClientSize = new System.Drawing.Size(375, 285);
            this.Controls.Add(this.tabs);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.cancel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProfileDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Profile";
            this.Load += new System.EventHandler(this.ProfileDialog_Load);
            this.Shown += new System.EventHandler(this.ProfileDialog_Shown);
            this.tabs.ResumeLayout(false);
            this.generalTab.ResumeLayout(false);
            this.generalTab.PerformLayout();
            this.customFieldsTab.ResumeLayout(false);
            this.ratesTab.ResumeLayout(false);
            this.twitterTab.ResumeLayout(false);
            this.twitterTab.PerformLayout();
            this.tweetFormat.ResumeLayout(false);
            this.tweetFormat.PerformLayout();
            this.twitterAuthorization.ResumeLayout(false);
            this.ResumeLayout(false);

    }
    #endregion
  }
}
