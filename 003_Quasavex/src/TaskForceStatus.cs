/*
 * Shows a modal dialog for pairing the active profile with a Task Force account, unpairing it, or
 * replacing its data with a full download from the server. ShowStatusDialog stops background
 * services and timing, opens the form on the active profile, and restarts the services once the
 * form closes. Pairing asks for a URL and access key and downloads an update package. If the
 * account is empty, the user can merge existing local profiles into a new one; otherwise the
 * server's data is merged into the current profile through FullRefresh. The status label's text is
 * shared state: "Pairing Status: Intermittent" marks a pairing in progress, and the failure
 * handlers clear the key and URL only while that text is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Quasavex.Synchronization;
using Caltevan.Client;
using Caltevan.Client.Synchronization;
using Scaffold.Client;

namespace Quasavex
{
    /// <summary>
    /// Form whose link enabling follows one rule: pair is enabled only while the profile has no
    /// access key, and refresh and unpair are enabled only while it has one. syncOptions follows
    /// unpair through unpair_EnabledChanged.
    /// </summary>
    public class TaskForceStatus : Form
    {
        /// <summary>
        /// The profile the dialog reads and changes. ShowStatusDialog sets it to the active
        /// profile, and the migration path in pair_LinkClicked replaces it with the newly merged
        /// profile.
        /// </summary>
        private Profile Profile;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Besides showing the pairing state, its exact text is compared in the failure handlers to
        /// decide whether a half-finished pairing must be rolled back.
        /// </summary>
        private System.Windows.Forms.Label status;
        private System.Windows.Forms.LinkLabel pair;
        private System.Windows.Forms.LinkLabel refresh;
        private System.Windows.Forms.LinkLabel unpair;
        private System.Windows.Forms.PictureBox logo;
        private System.Windows.Forms.Button close;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button syncOptions;

        public TaskForceStatus()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The logo image is assigned at load time from GraphicsCache rather than being set in
        /// InitializeComponent.
        /// </summary>
        private void TaskForceStatus_Load( object sender, EventArgs e )
        {
            logo.BackgroundImage = GraphicsCache.TaskForceLogo;
        }

        /// <summary>
        /// Entry point for the dialog. It returns the form's DialogResult: Cancel from the Close
        /// button, or Retry after a successful pairing or migration. Each background service is
        /// checked for null first, so services that were never created are skipped both before and
        /// after the dialog.
        /// </summary>
        public static DialogResult ShowStatusDialog( IWin32Window owner )
        {
            // Each service that exists and is running is deactivated, so none of them runs while
            // pairing or refreshing changes the profile; the red label on the form tells the user
            // this.
            if ( ( Core.BackgroundBackup != null ) && ( Core.BackgroundBackup.Active ) )
                Core.BackgroundBackup.Deactivate();
            if ( ( Core.BackgroundFocusMonitor != null ) && ( Core.BackgroundFocusMonitor.Active ) )
                Core.BackgroundFocusMonitor.Deactivate();
            if ( ( Core.BackgroundFullScreenMonitor != null ) && ( Core.BackgroundFullScreenMonitor.Active ) )
                Core.BackgroundFullScreenMonitor.Deactivate();
            if ( ( Core.BackgroundCaltevanUpdate != null ) && ( Core.BackgroundCaltevanUpdate.Active ) )
                Core.BackgroundCaltevanUpdate.Deactivate( );
            if ( ( Core.BackgroundProductivityProdding != null ) && ( Core.BackgroundProductivityProdding.Active ) )
                Core.BackgroundProductivityProdding.Deactivate();
            if ( ( Core.BackgroundSave != null ) && ( Core.BackgroundSave.Active ) )
                Core.BackgroundSave.Deactivate();
            if ( ( Core.BackgroundTaskAlertSystem != null ) && ( Core.BackgroundTaskAlertSystem.Active ) )
                Core.BackgroundTaskAlertSystem.Deactivate();
            if ( ( Core.BackgroundUpdateCheck != null ) && ( Core.BackgroundUpdateCheck.Active ) )
                Core.BackgroundUpdateCheck.Deactivate();
            if ( ( Core.BackgroundUserActivityMonitor != null ) && ( Core.BackgroundUserActivityMonitor.Active ) )
                Core.BackgroundUserActivityMonitor.Deactivate();
            if ( ( Core.BackgroundWorkaholicDeterrent != null ) && ( Core.BackgroundWorkaholicDeterrent.Active ) )
                Core.BackgroundWorkaholicDeterrent.Deactivate();
            // Timing is stopped rather than paused, and the user is told, because timing cannot
            // continue while synchronizations are being configured.
            if ( ( Core.Timing != null ) && ( Core.Timing.IsTiming ) )
            {
                Core.Timing.StopTiming();
                InfoDialog.ShowDialog( owner, "Timing Stopped", "Timing has to be disabled while configuring Task Force synchronizations." );
            }
            // The using block disposes the form after ShowDialog returns, once its DialogResult
            // has been read.
            using ( TaskForceStatus status = new TaskForceStatus() )
            {
                // The pairing state is derived from the profile's ClientAccessKey alone, with no
                // call to the server.
                status.Profile = Core.Config.GetActiveProfile();
                status.Text = "Task Force: " + status.Profile.Name.Trim() + " Profile";
                // The assignment inside the condition sets pair.Enabled and tests it in one step.
                // With no key, pair is enabled and the text reads Disconnected; with a key, pair
                // is disabled and the text reads Connected.
                if ( status.pair.Enabled = !status.Profile.ClientAccessKey.HasValue )
                    status.status.Text = "Pairing Status: Disconnected";
                else
                    status.status.Text = "Pairing Status: Connected";
                // Refresh and unpair always get the opposite of pair, so exactly one side of the
                // pair/unpair choice is available.
                status.refresh.Enabled = status.unpair.Enabled = !status.pair.Enabled;
                status.ShowDialog( owner );
                // After the dialog closes, every service that exists is restarted, whether or not
                // it was running before. Monitors are started with Activate(100), and the
                // scheduled services with Calibrate().
                if ( Core.BackgroundBackup != null )
                    Core.BackgroundBackup.Calibrate();
                if ( Core.BackgroundFocusMonitor != null )
                    Core.BackgroundFocusMonitor.Activate( 100 );
                if ( Core.BackgroundFullScreenMonitor != null )
                    Core.BackgroundFullScreenMonitor.Activate( 100 );
                if ( Core.BackgroundCaltevanUpdate != null )
                    Core.BackgroundCaltevanUpdate.Calibrate();
                if ( Core.BackgroundProductivityProdding != null )
                    Core.BackgroundProductivityProdding.Calibrate();
                if ( Core.BackgroundSave != null )
                    Core.BackgroundSave.Calibrate();
                if ( Core.BackgroundTaskAlertSystem != null )
                    Core.BackgroundTaskAlertSystem.Calibrate();
                if ( Core.BackgroundUpdateCheck != null )
                    Core.BackgroundUpdateCheck.Calibrate();
                if ( Core.BackgroundUserActivityMonitor != null )
                    Core.BackgroundUserActivityMonitor.Activate( 100 );
                if ( Core.BackgroundWorkaholicDeterrent != null )
                    Core.BackgroundWorkaholicDeterrent.Calibrate();
                return status.DialogResult;
            }
        }

        /// <summary>
        /// Pairing runs inside ProcessDialog.NewWindow. Anything that opens a dialog or touches
        /// this form's controls is wrapped in Invoke. A null result from the request dialog means
        /// the user cancelled, and nothing happens.
        /// </summary>
        private void pair_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            TaskForceAccessParameters parameters = TaskForceRequestAccess.ShowRequestDialog( this );
            if ( parameters != null )
                ProcessDialog.NewWindow( this, "Communicating with Task Force", "Examining account status...", delegate
                {
                    // The service endpoint is the user-supplied base URL joined with
                    // "API/Synchronization.aspx" using forward slashes.
                    ServiceClient<ISynchronization> svc = new ServiceClient<ISynchronization>( Extensions.UnixCombinePath( parameters.Url, "API/Synchronization.aspx" ) );
                    try
                    {
                        // This FullRefresh call asks the server for the whole account. The package
                        // tells whether the account already holds data.
                        UpdatePackage package = svc.Invoke( s => s.FullRefresh( parameters.AccessKey ) );
                        // A null package leaves the profile unpaired: no key or URL has been
                        // stored yet.
                        if ( package == null )
                        {
                            ProcessDialog.CloseWindow();
                            ErrorDialog.ShowDialog( ProcessDialog.Window, "Synchronization Error", "I was unable to download the synchronization package." );
                        }
                        else
                        {
                            // An account with no custom fields and no tasks counts as empty, and
                            // the user is offered a migration of local profiles into it.
                            if ( ( package.CustomFields.Length == 0 ) && ( package.Tasks.Length == 0 ) )
                            {
                                try
                                {
                                    TaskForceMigration.Result setupOptions = null;
                                    // setupOptions stays null if the migration dialog returns
                                    // null. In that case the current profile is paired as is, with
                                    // nothing merged.
                                    Invoke( new MethodInvoker( () => setupOptions = TaskForceMigration.ShowMigrationDialog( ProcessDialog.Window ) ) );
                                    if ( setupOptions != null )
                                    {
                                        Invoke( new MethodInvoker( () => ProcessDialog.Window.ChangeStatus( "Merging profiles..." ) ) );
                                        // The merged profile gets a timestamped name and a custom
                                        // field named after the chosen Differentia, which is also
                                        // the grouping column. Each copied task stores its source
                                        // profile's name in that field.
                                        Profile mergedProfile = Profile.CreateWithDefaults( "Merged for Task Force - " + DateTime.Now.ToString() );
                                        mergedProfile.CustomFields.Add( new CustomField() { Name = setupOptions.Differentia } );
                                        mergedProfile.GroupColumn = setupOptions.Differentia;
                                        foreach ( Profile migrationProfile in setupOptions.MergeProfiles )
                                        {
                                            foreach ( CustomField customField in migrationProfile.CustomFields )
                                            {
                                                string cfName = customField.Name.Trim();
                                                // A source field whose name matches Differentia
                                                // (ignoring case) would clash with the new grouping
                                                // field. It is added under "<profile> - <field>"
                                                // instead, and the source tasks' values are moved to
                                                // that key. For example, with Differentia "Client"
                                                // and profile "Work", a field "Client" becomes "Work
                                                // - Client".
                                                if ( cfName.ToLower() == setupOptions.Differentia.ToLower() )
                                                {
                                                    string newName = migrationProfile.Name.Trim() + " - " + cfName;
                                                    mergedProfile.CustomFields.Add( new CustomField() { Description = customField.Description, FormatPattern = customField.FormatPattern, MatchPattern = customField.MatchPattern, Name = newName, RemoveMatch = customField.RemoveMatch } );
                                                    foreach ( Task task in migrationProfile.Tasks )
                                                        if ( task.CustomValues.ContainsKey( cfName ) )
                                                        {
                                                            task.CustomValues[ newName ] = task.CustomValues[ cfName ];
                                                            task.CustomValues.Remove( cfName );
                                                        }
                                                }
                                                else
                                                    try
                                                    {
                                                        // Single throws InvalidOperationException when no
                                                        // field matches (or more than one does). The catch
                                                        // adds the field, so each name is added only once
                                                        // across all merged profiles.
                                                        mergedProfile.CustomFields.Where( cf => cf.Name.Trim().ToLower() == cfName.ToLower() ).Single();
                                                    }
                                                    catch ( InvalidOperationException )
                                                    {
                                                        mergedProfile.CustomFields.Add( new CustomField() { Description = customField.Description, FormatPattern = customField.FormatPattern, MatchPattern = customField.MatchPattern, Name = cfName, RemoveMatch = customField.RemoveMatch } );
                                                    }
                                            }
                                            // Tasks and their time entries are copied into new
                                            // objects, so the merged profile holds no references
                                            // to the source profile's task objects.
                                            foreach ( Task task in migrationProfile.Tasks )
                                            {
                                                Task newTask = new Task()
                                                {
                                                    Complete = task.Complete,
                                                    Computer = task.Computer,
                                                    Due = task.Due,
                                                    Estimate = task.Estimate,
                                                    Name = task.Name,
                                                    Notes = task.Notes,
                                                    Process = task.Process,
                                                    Window = task.Window
                                                };
                                                // The profile name is written first, so a copied
                                                // value whose key still matches Differentia lands
                                                // under the prefixed key rather than overwriting it.
                                                newTask.CustomValues[ setupOptions.Differentia ] = migrationProfile.Name.Trim();
                                                foreach ( var customValue in task.CustomValues )
                                                {
                                                    string key = customValue.Key.Trim();
                                                    if ( key.ToLower() == setupOptions.Differentia.ToLower() )
                                                        key = migrationProfile.Name.Trim() + " - " + key;
                                                    newTask.CustomValues[ key ] = customValue.Value;
                                                }
                                                // This undoes the rename made in the field loop on
                                                // the source task. Example: "Client"="Acme" was
                                                // moved to "Work - Client". Here it is put back
                                                // under the source field's own name and the prefixed
                                                // key is removed, so the source profile keeps its
                                                // original data. Single needs exactly one matching
                                                // field in the source profile and one matching value
                                                // in the task, or it throws and the outer catch
                                                // reports the error.
                                                if ( task.CustomValues.Any( cv => cv.Key.Trim().ToLower() == migrationProfile.Name.Trim().ToLower() + " - " + setupOptions.Differentia.Trim().ToLower() ) )
                                                {
                                                    CustomField cf = migrationProfile.CustomFields.Single( field => field.Name.Trim().ToLower() == setupOptions.Differentia.Trim().ToLower() );
                                                    KeyValuePair<string, string> cv = task.CustomValues.Single( entry => entry.Key.Trim().ToLower() == migrationProfile.Name.Trim().ToLower() + " - " + setupOptions.Differentia.Trim().ToLower() );
                                                    task.CustomValues[ cf.Name ] = cv.Value;
                                                    task.CustomValues.Remove( cv.Key );
                                                }
                                                foreach ( Time time in task.Time )
                                                    newTask.Time.Add( new Time()
                                                    {
                                                        EndTime = time.EndTime,
                                                        Notes = time.Notes,
                                                        StartTime = time.StartTime
                                                    } );
                                                mergedProfile.Tasks.Add( newTask );
                                            }
                                        }
                                        // The merged profile replaces the dialog's profile, is
                                        // added to the configuration, and becomes active. The
                                        // source profiles are left in place.
                                        this.Profile = mergedProfile;
                                        Core.Config.Profiles.Add( this.Profile );
                                        Core.Config.ActiveProfile = mergedProfile.Name;
                                        Invoke( new MethodInvoker( () => InfoDialog.ShowDialog( ProcessDialog.Window, "Data Transformation Complete", "All the data from your profiles has been merged into a new profile for Task Force under the parameters you specified. The original profiles used have been preserved. You may choose to delete them yourself." ) ) );
                                    }
                                    // The key and URL go to this.Profile: the merged profile after
                                    // a migration, or the original one when the migration dialog
                                    // returned null.
                                    this.Profile.ClientAccessKey = parameters.AccessKey;
                                    this.Profile.TaskForceUrl = parameters.Url;
                                    Invoke( new MethodInvoker( () =>
                                    {
                                        // Retry is the result ShowStatusDialog passes back after a
                                        // completed pairing.
                                        this.DialogResult = DialogResult.Retry;
                                        ProcessDialog.CloseWindow();
                                        this.Close();
                                    } ) );
                                    return;
                                }
                                catch ( TaskForceMigration.UserCancelledException )
                                {
                                    ProcessDialog.CloseWindow();
                                    return;
                                }
                            }
                            else
                            {
                                bool mergeCaution = false;
                                // mergeCaution is true only when the local profile already has
                                // custom fields or tasks and the user declines the warning. An
                                // empty local profile goes straight to the merge.
                                Invoke( new MethodInvoker( () => mergeCaution = ( this.Profile.CustomFields.Count > 0 || this.Profile.Tasks.Count > 0 ) && !WarningDialog.ShowDialog( ProcessDialog.Window, "Profile and Account Data Merge May Result in Duplicates", "Since both I and Task Force have data, it will be merged together. To avoid unnecessary duplication that will have to be cleaned up, click CANCEL and create a new blank profile and pair that one instead. Otherwise, click OK to merge.", WarningDialog.WarningType.OKCancel ) ) );
                                if ( mergeCaution )
                                {
                                    ProcessDialog.CloseWindow();
                                    return;
                                }
                                else
                                {
                                    // The key and URL are stored before FullRefresh, which reads
                                    // them from the profile. The "Intermittent" text marks them as
                                    // provisional: if the refresh fails, its handlers clear them
                                    // again.
                                    this.Profile.ClientAccessKey = parameters.AccessKey;
                                    this.Profile.TaskForceUrl = parameters.Url;
                                    Invoke( new MethodInvoker( () =>
                                    {
                                        this.status.Text = "Pairing Status: Intermittent";
                                        this.pair.Enabled = false;
                                        this.unpair.Enabled = false;
                                        this.refresh.Enabled = false;
                                    } ) );
                                    ProcessDialog.CloseWindow();
                                    // replaceData is false here, so the server's fields and tasks
                                    // are added to the existing local data rather than replacing
                                    // it.
                                    FullRefresh( package, false );
                                    Invoke( new MethodInvoker( () =>
                                    {
                                        this.DialogResult = DialogResult.Retry;
                                        this.Close();
                                    } ) );
                                }
                            }
                        }
                    }
                    catch ( Exception ex )
                    {
                        Invoke( new MethodInvoker( () =>
                        {
                            // A failure before the status reached "Intermittent" has stored
                            // nothing. Only an in-progress pairing needs its key and URL cleared
                            // and the pair link re-enabled.
                            if ( this.status.Text == "Pairing Status: Intermittent" )
                            {
                                this.Profile.ClientAccessKey = null;
                                this.Profile.TaskForceUrl = null;
                                this.status.Text = "Pairing Status: Disconnected";
                                this.pair.Enabled = true;
                            }
                        } ) );
                        ProcessDialog.CloseWindow();
                        Invoke( new MethodInvoker( () => ErrorDialog.ShowDialog( this, "Communication Failed", "Check to make sure your Task Force location is correct and that you currently have Internet access. Error: " + ex.Message ) ) );
                    }
                } );
        }

        /// <summary>
        /// Unpairing keeps all local data but clears the access key, the URL and every TaskForce
        /// field on custom fields, tasks and time entries. After a later pairing these items carry
        /// no server ids.
        /// </summary>
        private void unpair_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            // The confirmation is skipped when the profile holds no custom fields and no tasks.
            if ( ( this.Profile.CustomFields.Count > 0 ) || ( this.Profile.Tasks.Count > 0 ) )
                if ( !WarningDialog.ShowDialog( this, "Unpair this Profile from Task Force?", "If you unpair this profile, you may need to discard any changes you make afterward if you choose to pair it again and want to avoid submitting duplicate data to Task Force. Are you sure?", WarningDialog.WarningType.YesNo ) )
                    return;
            this.Profile.ClientAccessKey = null;
            this.Profile.TaskForceUrl = null;
            foreach ( CustomField cf in this.Profile.CustomFields.ToArray() )
            {
                cf.TaskForceId = null;
                cf.TaskForceDescription = null;
                cf.TaskForceFormatPattern = null;
                cf.TaskForceMatchPattern = null;
                cf.TaskForceName = null;
                cf.TaskForceRemoveMatch = null;
            }
            foreach ( Task task in this.Profile.Tasks.ToArray() )
            {
                task.TaskForceId =null;
                task.TaskForceComplete = null;
                task.TaskForceCustomValues.Clear();
                task.TaskForceDue = null;
                task.TaskForceEstimate =null;
                task.TaskForceName = null;
                task.TaskForceNotes = null;
                foreach ( Time time in task.Time.ToArray() )
                {
                    time.TaskForceId = null;
                    time.TaskForceEndTime = null;
                    time.TaskForceNotes = null;
                    time.TaskForceStartTime = null;
                    time.TaskForceTaskId = null;
                }
            }
            // Disabling unpair also disables syncOptions, through unpair_EnabledChanged.
            this.status.Text = "Pairing Status: Disconnected";
            this.pair.Enabled = true;
            this.unpair.Enabled = false;
            this.refresh.Enabled = false;
        }

        /// <summary>
        /// A full refresh replaces the profile's data. The user is asked to confirm only when there
        /// is local data to lose.
        /// </summary>
        private void refresh_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            if ( ( this.Profile.CustomFields.Count > 0 ) || ( this.Profile.Tasks.Count > 0 ) )
                if ( !WarningDialog.ShowDialog( this, "Request Full Refresh?", "Performing a full refresh will remove any data currently in this profile and replace it with the full catalog from Task Force. Are you sure?", WarningDialog.WarningType.YesNo ) )
                    return;
            FullRefresh();
        }

        /// <summary>
        /// Starts a replacing refresh that downloads the package using the profile's stored key.
        /// </summary>
        private void FullRefresh()
        {
            FullRefresh( null );
        }

        /// <summary>
        /// Passes a null package and replaceData true to the two-argument overload.
        /// </summary>
        private void FullRefresh( UpdatePackage package )
        {
            FullRefresh( null, true );
        }

        /// <summary>
        /// Fetches a package unless one is given, then writes the server's custom fields, tasks and
        /// times into Profile. With replaceData true, local fields, tasks, views and sort or group
        /// settings are reset first; with false, server data is added beside local data. The
        /// progress window is opened through this.Invoke, so the call can be made from any thread.
        /// </summary>
        private void FullRefresh( UpdatePackage package, bool replaceData )
        {
            this.Invoke( new MethodInvoker( () =>
                ProcessDialog.NewWindow( this, "Communicating with Task Force", "Requesting full refresh...", delegate
                {
                    ServiceClient<ISynchronization> svc = new ServiceClient<ISynchronization>( Extensions.UnixCombinePath( Profile.TaskForceUrl, "API/Synchronization.aspx" ) );
                    try
                    {
                        // Fetching requires Profile.TaskForceUrl and ClientAccessKey to be set.
                        // Accessing .Value throws when the key is null, and the catch below
                        // reports that as a communication failure.
                        if ( package == null )
                            package = svc.Invoke( s => s.FullRefresh( Profile.ClientAccessKey.Value ) );
                        if ( package != null )
                        {
                            ProcessDialog.Window.ChangeStatus( "Task Force is configuring your profile..." );
                            if ( replaceData )
                            {
                                Profile.Columns = Column.GetDefaultColumns();
                                Profile.CustomFields.Clear();
                            }
                            // Maps server custom field ids to field names, so the tasks' custom
                            // values can be keyed by name. Add throws if the package repeats an
                            // id.
                            Dictionary<long, string> cfids = new Dictionary<long, string>();
                            foreach ( Caltevan.Client.Synchronization.CustomField customField in package.CustomFields )
                            {
                                CustomField cf = new CustomField() { Description = customField.Notes, FormatPattern = customField.FormatPattern, MatchPattern = customField.MatchPattern, Name = customField.Name, RemoveMatch = customField.RemoveMatchFromName, TaskForceId = customField.Id };
                                cf.ResetTaskForceValues();
                                // Any local field with the same trimmed, case-insensitive name is
                                // removed before the server's field is added, so a name never
                                // appears twice even when replaceData is false.
                                Profile.CustomFields.RemoveAll( ( CustomField field ) => field.Name.Trim().ToLower() == cf.Name.Trim().ToLower() );
                                Profile.CustomFields.Add( cf );
                                cfids.Add( customField.Id, customField.Name );
                            }
                            if ( replaceData )
                            {
                                Profile.GroupColumn = null;
                                Profile.SearchTerm = null;
                                Profile.SortColumn = "Name";
                                Profile.SortOrder = SortOrder.Ascending;
                                Profile.Tasks.Clear();
                            }
                            // Collects the names of all fields that carry a TaskForceId, including
                            // the ones just added from the package. Each new task uses this list
                            // when resetting its TaskForce values.
                            string[] previousTfCustomFields = Profile.CustomFields.Where( cf => cf.TaskForceId.HasValue ).Select( cf => cf.Name ).ToArray();
                            foreach ( Caltevan.Client.Synchronization.Task tfTask in package.Tasks )
                            {
                                Task task = new Task()
                                {
                                    Complete = TimeTranslation.GetDateTime( tfTask.Complete ),
                                    Due = TimeTranslation.GetDateTime( tfTask.Due ),
                                    Estimate = TimeTranslation.GetTimeSpan( tfTask.Estimate ),
                                    TaskForceId = tfTask.Id,
                                    Name = tfTask.Name,
                                    Notes = tfTask.Notes
                                };
                                foreach ( Caltevan.Client.Synchronization.CustomValue customValue in tfTask.CustomValues )
                                    task.CustomValues.Add( cfids[ customValue.CustomFieldId ], customValue.Value );
                                task.ResetTaskForceValues( previousTfCustomFields );
                                // Times are matched to their task by TaskId. Start and End must
                                // translate to non-null dates, because .Value throws otherwise.
                                foreach ( Caltevan.Client.Synchronization.Time tfTime in package.Times.Where( t => t.TaskId == tfTask.Id ) )
                                {
                                    Time time = new Time()
                                    {
                                        EndTime = TimeTranslation.GetDateTime( tfTime.End ).Value,
                                        Notes = tfTime.Notes,
                                        StartTime = TimeTranslation.GetDateTime( tfTime.Start ).Value,
                                        TaskForceId = tfTime.Id
                                    };
                                    time.ResetTaskForceValues( tfTask.Id );
                                    task.Time.Add( time );
                                }
                                Profile.Tasks.Add( task );
                            }
                            if ( replaceData )
                            {
                                Profile.TimeSortColumn = "Start";
                                Profile.TimeSortOrder = SortOrder.Ascending;
                                Profile.Views.Clear();
                            }
                            // Only on success does the status become Connected with unpair and
                            // refresh enabled. This also moves a pairing out of the "Intermittent"
                            // state.
                            Invoke( new MethodInvoker( () =>
                            {
                                status.Text = "Pairing Status: Connected";
                                unpair.Enabled = true;
                                refresh.Enabled = true;
                            } ) );
                            ProcessDialog.CloseWindow();
                        }
                        else
                        {
                            // A null package means the server refused the request. A provisional
                            // pairing is rolled back just as in the exception path.
                            Invoke( new MethodInvoker( () =>
                            {
                                if ( status.Text == "Pairing Status: Intermittent" )
                                {
                                    Profile.ClientAccessKey = null;
                                    Profile.TaskForceUrl = null;
                                    status.Text = "Pairing Status: Disconnected";
                                    pair.Enabled = true;
                                }
                            } ) );
                            ProcessDialog.CloseWindow();
                            Invoke( new MethodInvoker( () => ErrorDialog.ShowDialog( this, "Request Denied", "Please ensure this client's access in Task Force has not been disabled and that your account is enabled." ) ) );
                        }
                    }
                    catch ( Exception ex )
                    {
                        Invoke( new MethodInvoker( () =>
                        {
                            if ( status.Text == "Pairing Status: Intermittent" )
                            {
                                Profile.ClientAccessKey = null;
                                Profile.TaskForceUrl = null;
                                status.Text = "Pairing Status: Disconnected";
                                pair.Enabled = true;
                            }
                        } ) );
                        ProcessDialog.CloseWindow();
                        this.Invoke( new MethodInvoker( () => ErrorDialog.ShowDialog( this, "Communication Failed", "Check to make sure your Task Force location is correct and that you currently have Internet access. Error: " + ex.Message ) ) );
                    }
                }
            ) ) );
        }

        private void syncOptions_Click( object sender, EventArgs e )
        {
            TaskForceSyncOptions.Present( this, this.Profile );
        }

        /// <summary>
        /// Keeps the Sync Options button usable only while the profile is paired, following every
        /// change to unpair's Enabled state.
        /// </summary>
        private void unpair_EnabledChanged( object sender, EventArgs e )
        {
            syncOptions.Enabled = unpair.Enabled;
        }

        /// <summary>
        /// Releases the designer's component container, then the form.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
                components.Dispose();
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds the fixed-size dialog layout and wires the event handlers. The Close button is
        /// both AcceptButton and CancelButton and has DialogResult Cancel, so closing through it,
        /// or with Enter or Escape, returns Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.status = new System.Windows.Forms.Label();
            this.pair = new System.Windows.Forms.LinkLabel();
            this.refresh = new System.Windows.Forms.LinkLabel();
            this.unpair = new System.Windows.Forms.LinkLabel();
            this.logo = new System.Windows.Forms.PictureBox();
            this.close = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.syncOptions = new System.Windows.Forms.Button();
            ( ( System.ComponentModel.ISupportInitialize )( this.logo ) ).BeginInit();
            this.SuspendLayout();
            // 
            // status
            // 
            this.status.AutoSize = true;
            this.status.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.status.Location = new System.Drawing.Point( 15, 445 );
            this.status.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0 );
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size( 127, 17 );
            this.status.TabIndex = 0;
            this.status.Text = "### Status ###";
            // 
            // pair
            // 
            this.pair.AutoSize = true;
            this.pair.Location = new System.Drawing.Point( 15, 472 );
            this.pair.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0 );
            this.pair.Name = "pair";
            this.pair.Size = new System.Drawing.Size( 260, 17 );
            this.pair.TabIndex = 1;
            this.pair.TabStop = true;
            this.pair.Text = "Pair this Profile with a Task Force Account";
            this.pair.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.pair_LinkClicked );
            // 
            // refresh
            // 
            this.refresh.AutoSize = true;
            this.refresh.Location = new System.Drawing.Point( 15, 528 );
            this.refresh.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0 );
            this.refresh.Name = "refresh";
            this.refresh.Size = new System.Drawing.Size( 278, 17 );
            this.refresh.TabIndex = 2;
            this.refresh.TabStop = true;
            this.refresh.Text = "Request a Full Data Refresh from Task Force";
            this.refresh.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.refresh_LinkClicked );
            // 
            // unpair
            // 
            this.unpair.AutoSize = true;
            this.unpair.Location = new System.Drawing.Point( 15, 500 );
            this.unpair.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0 );
            this.unpair.Name = "unpair";
            this.unpair.Size = new System.Drawing.Size( 215, 17 );
            this.unpair.TabIndex = 3;
            this.unpair.TabStop = true;
            this.unpair.Text = "Unpair this Profile from Task Force";
            this.unpair.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.unpair_LinkClicked );
            this.unpair.EnabledChanged += new System.EventHandler( this.unpair_EnabledChanged );
            // 
            // logo
            // 
            this.logo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.logo.Location = new System.Drawing.Point( 15, 15 );
            this.logo.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.logo.Name = "logo";
            this.logo.Size = new System.Drawing.Size( 388, 388 );
            this.logo.TabIndex = 4;
            this.logo.TabStop = false;
            // 
            // close
            // 
            this.close.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.close.Location = new System.Drawing.Point( 309, 560 );
            this.close.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.close.Name = "close";
            this.close.Size = new System.Drawing.Size( 94, 29 );
            this.close.TabIndex = 5;
            this.close.Text = "Close";
            this.close.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point( 15, 418 );
            this.label1.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 402, 17 );
            this.label1.TabIndex = 6;
            this.label1.Text = "Background operations are suspended while this window is open.";
            // 
            // syncOptions
            // 
            this.syncOptions.Location = new System.Drawing.Point( 19, 560 );
            this.syncOptions.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.syncOptions.Name = "syncOptions";
            this.syncOptions.Size = new System.Drawing.Size( 126, 29 );
            this.syncOptions.TabIndex = 7;
            this.syncOptions.Text = "Sync Options...";
            this.syncOptions.UseVisualStyleBackColor = true;
            this.syncOptions.Click += new System.EventHandler( this.syncOptions_Click );
            // 
            // TaskForceStatus
            // 
            this.AcceptButton = this.close;
            this.AutoScaleDimensions = new System.Drawing.SizeF( 120F, 120F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.close;
            this.ClientSize = new System.Drawing.Size( 418, 604 );
            this.Controls.Add( this.syncOptions );
            this.Controls.Add( this.label1 );
            this.Controls.Add( this.close );
            this.Controls.Add( this.logo );
            this.Controls.Add( this.unpair );
            this.Controls.Add( this.refresh );
            this.Controls.Add( this.pair );
            this.Controls.Add( this.status );
            this.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TaskForceStatus";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Task Force";
            this.Load += new System.EventHandler( this.TaskForceStatus_Load );
            ( ( System.ComponentModel.ISupportInitialize )( this.logo ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();
        }
    }
}
