/*
 * Checks a remote update manifest, offers the user the components that have newer versions,
 * downloads and runs each component installer on a background thread, and finally starts a
 * separate updater and exits the application. A check starts either from the timer through
 * Trigger, which passes no owner and so uses notifications, or from ProposeUpdate with a form,
 * which runs ProposeUpdateWorker inside a progress dialog. Both reach NewUpdatesAvailable, and a
 * confirmed download goes through StartDownloading to DownloadAndUnpackWorker, then AskToUpdate,
 * then LaunchUpdate. UpdateStatus is the shared state that decides what ProposeUpdate and
 * UpdateForMissingComponent do. Periodic checks are stopped with Deactivate once a download
 * starts, and Calibrate re-arms them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Valdeno.Client;
using Caltevan.Client;
using Caltevan.Client.Synchronization;
using Scaffold.Client;

namespace Quasavex
{
	/// <summary>
	/// Background update check.
	/// </summary>
	public class BackgroundUpdateCheck : BackgroundOperation
	{
		/// <summary>
		/// Idle means no download has been queued, Downloading lasts while the worker thread runs,
		/// and Ready is set only after every queued installer has run.
		/// </summary>
		public enum UpdateStatusType { Idle, Downloading, Ready }
		private UpdateStatusType UpdateStatus = UpdateStatusType.Idle;
		/// <summary>
		/// A queue of component names: StartDownloading appends to it and DownloadAndUnpackWorker
		/// takes items from the front.
		/// </summary>
		private List<string> UpdatesToDownload = new List<string>();
		/// <summary>
		/// Set to true when the manifest could not be loaded or parsed and to false after a
		/// successful load; ProposeUpdateWorker reads it to tell "no updates" apart from "could not
		/// check", because both return an empty array.
		/// </summary>
		public bool ManifestUnavailable = false;
		/// <summary>
		/// Always deactivates first, then re-arms with Activate(3000) only when a configuration
		/// exists and automatic checking is enabled, so a changed setting takes effect on the next
		/// call.
		/// </summary>
		public void Calibrate()
		{
			if (Active)
				Deactivate();
			if (!Active && Core.Config != null && Core.Config.AutomaticallyCheckForUpdates)
				Activate(3000);
		}
		/// <summary>
		/// Runs on the thread started by StartDownloading; for each queued name it downloads the
		/// installer, named from the component and the optional target manifest joined by hyphens,
		/// into the application data folder, then runs it.
		/// </summary>
		public void DownloadAndUnpackWorker()
		{
			try
			{
				Notification.ShowNotification("Downloading Update", "I'm downloading an update in the background. I'll let you know when I've finished and it's time to install it.", NotificationType.Info, 1000);
				while (UpdatesToDownload.Count > 0)
				{
					// The item is removed before it is downloaded, so a failing download is not
					// retried by this loop.
					var update = UpdatesToDownload[0];
					UpdatesToDownload.RemoveAt(0);
					var req = (HttpWebRequest)WebRequest.Create(Lib.VendorUrl("https://updates.example/Update/Grindstone2Update-" + update + (Core.Config.TargetUpdateManifest != null ? "-" + Core.Config.TargetUpdateManifest : "") + ".exe"));
					req.UserAgent = "Grindstone 2 (Windows Desktop)";
					// The local name mirrors the remote one, and FileMode.Create overwrites a file
					// left by an earlier download of the same component.
					var path = Lib.ApplicationDataPath + "\\Grindstone2-" + update + (Core.Config.TargetUpdateManifest != null ? "-" + Core.Config.TargetUpdateManifest : "") + ".exe";
					using (var resp = (HttpWebResponse)req.GetResponse())
					using (var stream = new BinaryReader(resp.GetResponseStream()))
					using (var file = new FileStream(path, FileMode.Create))
					{
						var buffer = new byte[4096];
						int bytes;
						// Copies in 4096-byte chunks and writes only the bytes read; Read
						// returning 0 marks the end of the response stream.
						while ((bytes = stream.Read(buffer, 0, 4096)) != 0)
							file.Write(buffer, 0, bytes);
					}
					using (var proc = new Process())
					{
						proc.StartInfo.FileName = path;
						proc.Start();
						// Waiting makes the installers run one at a time, and Ready is not set
						// until the last one has exited.
						proc.WaitForExit();
					}
				}
				// Reached only when the queue has been emptied without an exception.
				UpdateStatus = UpdateStatusType.Ready;
				AskToUpdate();
			}
			catch (Exception ex)
			{
				// Any failure drops the remaining names and returns the state to Idle, so a later
				// check can queue a fresh download.
				UpdatesToDownload.Clear();
				UpdateStatus = UpdateStatusType.Idle;
				Notification.ShowNotification("Update Download Failed", ex.Message, NotificationType.Error);
			}
		}
		/// <summary>
		/// Queues every component listed in the manifest whatever its version; if the manifest
		/// cannot be loaded, the null list makes StartDownloading show an error instead.
		/// </summary>
		public void DownloadFullUpdate()
		{
			StartDownloading(AllUpdatesAvailable());
		}
		/// <summary>
		/// Copies the updater executable from the install directory into the application data
		/// folder, overwriting any earlier copy, and starts that copy with three arguments: this
		/// process's id, the Update folder under application data, and the install directory. Only
		/// Win32Exception is caught here; other exceptions reach the caller.
		/// </summary>
		public void LaunchUpdate()
		{
			try
			{
				// The folder has to exist before File.Copy can write into it.
				if (!Directory.Exists(Lib.ApplicationDataPath))
					Directory.CreateDirectory(Lib.ApplicationDataPath);
				File.Copy((new FileInfo(Application.ExecutablePath)).DirectoryName + "\\QuasavexUpdate.exe", Lib.ApplicationDataPath + "\\QuasavexUpdate.exe", true);
				(new Process() { StartInfo = { FileName = Lib.ApplicationDataPath + "\\QuasavexUpdate.exe", Arguments = Process.GetCurrentProcess().Id.ToString() + " \"" + Lib.ApplicationDataPath + "\\Update\" \"" + (new FileInfo(Application.ExecutablePath)).DirectoryName + "\"" } }).Start();
				// Exits the application once the updater process has started.
				Application.Exit();
			}
			catch (System.ComponentModel.Win32Exception ex)
			{
				ErrorDialog.ShowDialog("Update Process Failed", "Windows reported an error while I was attempting to launch the update process: " + ex.Message);
			}
		}
		/// <summary>
		/// With an owner form the check is interactive and runs in a progress dialog; without one
		/// it is the quiet timer path. When no owner is passed, the Downloading and Ready states do
		/// nothing.
		/// </summary>
		public void ProposeUpdate(Form owner)
		{
			switch (UpdateStatus)
			{
				case UpdateStatusType.Idle:
					{
						if (owner != null)
						{
							// The dialog runs ProposeUpdateWorker, which performs the check
							// itself, so this case ends here.
							ProcessDialog.NewWindow(owner, "Update System", "Comparing your version of Grindstone to the most recent" + (Core.Config.TargetUpdateManifest != null ? " " + Core.Config.TargetUpdateManifest : "") + " version made available online...", ProposeUpdateWorker);
							break;
						}
						string[] updates = null;
						// Cancellation and firewall refusal end the check silently; any other
						// exception is passed up to the caller.
						try { updates = NewUpdatesAvailable(); }
						catch (CheckForUpdatesCancelledException) { break; }
						catch (UserDeclinedFirewallWarningException) { break; }
						// A failed manifest load yields an empty array, so no notification is
						// shown for it.
						if (updates != null && updates.Length > 0)
						{
							// A removable installation is never updated in place; the user is only
							// told to update the base installation.
							if (Core.RemovableExecution)
								Notification.ShowNotification("New Updates Available", "There are" + (Core.Config.TargetUpdateManifest != null ? " " + Core.Config.TargetUpdateManifest : "") + " updates available for Grindstone. Update your base installation and then setup Travel Mode on this location again to update it.");
							else
							{
								// Stays true unless the download button is clicked; when the
								// notification closes while it is still true, the next automatic
								// check is postponed by three days.
								bool cancelled = true;
								Notification notif = Notification.ShowNotification("New Updates Available", "There are" + (Core.Config.TargetUpdateManifest != null ? " " + Core.Config.TargetUpdateManifest : "") + " updates available to Grindstone's " + Lib.SerialComma(updates) + " systems.", NotificationType.Info, "Download Updates",
									delegate()
									{
										cancelled = false;
										// The manifest is queried again at click time instead of
										// reusing the earlier list.
										StartDownloading(NewUpdatesAvailable());
									}
								);
								// When ShowNotification returns null, no close handler is attached
								// and no postponement happens.
								if (notif != null)
									notif.FormClosed += new FormClosedEventHandler(delegate(object sender, FormClosedEventArgs e)
									{
										if (cancelled)
											Core.Config.DelayUpdateCheck = DateTime.Now.AddDays(3);
									});
							}
						}
					} break;
				case UpdateStatusType.Downloading:
					{
						if (owner != null)
							InfoDialog.ShowDialog(owner, "An Update Download is Already in Progress", "I told you I'd let ya know when it was done. I'll keep my promise.");
					} break;
				case UpdateStatusType.Ready:
					{
						if (owner != null)
							AskToUpdate(owner);
					} break;
			}
		}
		/// <summary>
		/// Returns early while DelayUpdateCheck lies in the future. Whatever the outcome, the
		/// finally block sets the repeat interval to 3 × 60 × 60 × 1000 = 10,800,000 ms, which is
		/// three hours.
		/// </summary>
		public override void Trigger()
		{
			try
			{
				if (Core.Config != null && Core.Config.DelayUpdateCheck.HasValue && Core.Config.DelayUpdateCheck.Value > DateTime.Now) return;
				ProposeUpdate(null);
			}
			catch (CheckForUpdatesCancelledException)
			{
				if (Core.Config != null)
					Core.Config.DelayUpdateCheck = DateTime.Now.AddDays(3);
			}
			finally { _RepeatEvery = 3 * 60 * 60 * 1000; }
		}
		/// <summary>
		/// What happens depends on the status of the shared instance at Core.BackgroundUpdateCheck.
		/// When Idle, the user is asked and a full download is started; when Downloading, the user
		/// is told to wait; when Ready, the user is asked whether to launch the updater.
		/// </summary>
		public void UpdateForMissingComponent(IWin32Window owner, string componentName)
		{
			if (Core.RemovableExecution)
				ErrorDialog.ShowDialog(owner, componentName + " Component Missing", "The " + componentName + " component Grindstone uses is not installed on this system.");
			else
			{
				if (Core.BackgroundUpdateCheck.UpdateStatus == UpdateStatusType.Idle)
					if (QuestionDialog.ShowDialog(owner, componentName + " Component Missing", "The " + componentName + " component Grindstone uses is not installed on your system. Would you like to download and install it?", true))
						Core.BackgroundUpdateCheck.DownloadFullUpdate();
					else
						return;
				else if (Core.BackgroundUpdateCheck.UpdateStatus == UpdateStatusType.Downloading)
					InfoDialog.ShowDialog(owner, "Downloading Necessary Component", "An update is being downloaded that will enable this functionality. Please wait and I will tell you when it's time to install the update.");
				else if (QuestionDialog.ShowDialog(owner, "Component Downloaded Successfully", "I've finished the " + componentName + " component. I need to install it for you to enable this feature. Would you like me to install it now?", true))
					LaunchUpdate();
			}
		}
		/// <summary>
		/// Returns the name of every component in the manifest; any failure returns null, which
		/// StartDownloading reports as an empty component list.
		/// </summary>
		private string[] AllUpdatesAvailable()
		{
			try
			{
				var manifest = (UpdateManifest)Lib.LoadObject(Lib.VendorUrl("https://updates.example/Update/Grindstone2" + (Core.Config.TargetUpdateManifest != null ? "-" + Core.Config.TargetUpdateManifest : "") + ".xml"), typeof(UpdateManifest));
				return manifest.Components.Select(c => c.Name).ToArray();
			}
			catch { return null; }
		}
		private void AskToUpdate()
		{
			AskToUpdate(null);
		}
		/// <summary>
		/// With an owner, a modal question decides whether to launch the updater; without one, a
		/// notification offers an install button that launches it.
		/// </summary>
		private void AskToUpdate(IWin32Window owner)
		{
			if (owner != null)
			{
				if (QuestionDialog.ShowDialog(owner, "Install Downloaded Updates?", "I've finished downloading all the" + (Core.Config.TargetUpdateManifest != null ? " " + Core.Config.TargetUpdateManifest : "") + " updates that are available. Would you like me to install them for you now?", true))
					LaunchUpdate();
			}
			else
				Notification.ShowNotification("Ready to Install Updates", "I've finished downloading all the" + (Core.Config.TargetUpdateManifest != null ? " " + Core.Config.TargetUpdateManifest : "") + " updates that are available.", "Install Updates", delegate { LaunchUpdate(); });
		}
		/// <summary>
		/// Before the version check it first sends either full usage statistics or a heartbeat, and
		/// any error there is swallowed so reporting cannot stop the check. It then loads the
		/// remote manifest and returns the names IsNewerThan reports against the local manifest.
		/// Structural, web and the matched memory failures return an empty array; any other
		/// exception propagates.
		/// </summary>
		private string[] NewUpdatesAvailable()
		{
			try
			{
				var client = new ServiceClient<IGrindstone2>(Lib.VendorUrl("https://updates.example/API/Grindstone2.aspx"));
				// Full statistics are sent only when reporting is enabled and include totals
				// summed across all profiles, such as task counts and the total hours of recorded
				// time. Otherwise only the stat identifier is sent.
				if (Core.Config != null && Core.Config.StatReportEnabled)
					client.Invoke(svc => svc.SubmitUsageStats2(Core.Config.StatIdentifier,
					                                        Environment.OSVersion.VersionString,
					                                        Environment.Version.ToString(),
					                                        CultureInfo.CurrentCulture.EnglishName,
					                                        "Windows Desktop " + Application.ProductVersion,
					                                        Core.Config.Profiles.Count,
					                                        Core.Config.Profiles.Select(p => p.CustomFields.Count).Sum(),
					                                        Core.Config.Profiles.Select(p => p.Rates.Count).Sum(),
					                                        Core.Config.Profiles.Select(p => p.Tasks.Count).Sum(),
					                                        Extensions.Sum(Core.Config.Profiles.Select(p => Extensions.Sum(p.Tasks.Select(t => Extensions.Sum(t.Time))))).TotalHours,
					                                        Core.Config.CampaignId,
					                                        Core.Config.Profiles.Where(p => p.ClientAccessKey.HasValue).Select(p => p.ClientAccessKey.Value).ToArray()));
				else
					client.Invoke(svc => svc.SubmitUsageHeartbeat(Core.Config.StatIdentifier));
			}
			catch { }
			try
			{
				var update = (UpdateManifest)Lib.LoadObject(Lib.VendorUrl("https://updates.example/Update/Grindstone2" + (Core.Config.TargetUpdateManifest != null ? "-" + Core.Config.TargetUpdateManifest : "") + ".xml"), typeof(UpdateManifest));
				// Clearing the flag on success keeps an earlier failure from lingering.
				ManifestUnavailable = false;
				return update.IsNewerThan(Core.UpdateManifest);
			}
			catch (StructuralException)
			{
				ManifestUnavailable = true;
			}
			catch (WebException ex)
			{
				ManifestUnavailable = true;
				Notification.ShowNotification("Update Manifest Check Failed", "Grindstone could not contact Valdeno Software to check for updates. Windows reported: "
					+ ex.Message, NotificationType.Warning, Notification.DefaultTimeOut);
			}
			catch (InvalidOperationException ex)
			{
				ManifestUnavailable = true;
				// Only a message containing this code becomes the low-memory notification; any
				// other InvalidOperationException is rethrown.
				if (ex.Message.Contains("CS0009"))
					Notification.ShowNotification("Update Manifest Check Failed", "There is not enough memory to perform an update manifest check. Please close programs you're not using or increase the amount of hard disk space Windows allocates to Virtual Memory.", NotificationType.Warning, Notification.DefaultTimeOut);
				else
					throw ex;
			}
			// Reached only after a handled manifest failure, when ManifestUnavailable is already
			// true.
			return new string[] { };
		}
		/// <summary>
		/// A declined firewall warning is rethrown as a new exception, and any other failure
		/// becomes null, which ProposeUpdateWorker reports as a failed server connection.
		/// </summary>
		private string[] NewUpdatesAvailable(IWin32Window owner)
		{
			try
			{
				return NewUpdatesAvailable();
			}
			catch (UserDeclinedFirewallWarningException) { throw new UserDeclinedFirewallWarningException(); }
			catch { }
			return null;
		}
		/// <summary>
		/// Runs inside the progress dialog, and each one-second sleep leaves a status line visible
		/// before the next dialog appears. The outcomes are: null means the connection failed; a
		/// non-empty list offers a download; an empty list with a readable manifest means the
		/// version is current and offers a full update; an empty list without one reports a
		/// manifest error.
		/// </summary>
		private void ProposeUpdateWorker()
		{
			try
			{
				Thread.Sleep(1000);
				string[] updates = null;
				try { updates = NewUpdatesAvailable(ProcessDialog.Window); }
				catch (CheckForUpdatesCancelledException) { return; }
				catch (UserDeclinedFirewallWarningException) { return; }
				if (updates == null)
				{
					ProcessDialog.Window.ChangeStatus("Server connection failed.");
					Thread.Sleep(1000);
					ErrorDialog.ShowDialog(ProcessDialog.Window, "Check for" + (Core.Config.TargetUpdateManifest != null ? " " + Core.Config.TargetUpdateManifest : "") + " Updates Failed", "I couldn't connect to the Valdeno website to check for" + (Core.Config.TargetUpdateManifest != null ? " " + Core.Config.TargetUpdateManifest : "") + " updates. Please ensure that you have an active Internet connection. If you do, we apologize for the inconvenience and ask you to try again later.");
				}
				else if (updates.Length > 0)
				{
					ProcessDialog.Window.ChangeStatus("Updated" + (Core.Config.TargetUpdateManifest != null ? " " + Core.Config.TargetUpdateManifest : "") + " version available.");
					Thread.Sleep(1000);
					if (Core.RemovableExecution)
						InfoDialog.ShowDialog(ProcessDialog.Window, "New" + (Core.Config.TargetUpdateManifest != null ? " " + Core.Config.TargetUpdateManifest : "") + " Updates Available", "There are" + (Core.Config.TargetUpdateManifest != null ? " " + Core.Config.TargetUpdateManifest : "") + " updates available to Grindstone's " + Lib.SerialComma(updates) + " systems. Update your base installation and then use Travel Setup to update this one.");
					else if (QuestionDialog.ShowDialog(ProcessDialog.Window, "Download New" + (Core.Config.TargetUpdateManifest != null ? " " + Core.Config.TargetUpdateManifest : "") + " Updates?", "There are" + (Core.Config.TargetUpdateManifest != null ? " " + Core.Config.TargetUpdateManifest : "") + " updates available to Grindstone's " + Lib.SerialComma(updates) + " systems. Would you like me to download them for you?", true))
					{
						// Periodic checks stop before the download starts; StartDownloading also
						// deactivates.
						if (Active) Deactivate();
						StartDownloading(updates);
					}
				}
				else if (!ManifestUnavailable)
				{
					ProcessDialog.Window.ChangeStatus("Running most current" + (Core.Config.TargetUpdateManifest != null ? " " + Core.Config.TargetUpdateManifest : "") + " version.");
					Thread.Sleep(1000);
					if (Core.RemovableExecution)
						InfoDialog.ShowDialog(ProcessDialog.Window, "No New" + (Core.Config.TargetUpdateManifest != null ? " " + Core.Config.TargetUpdateManifest : "") + " Updates Available",
							"According to version checks, you should have the most current" + (Core.Config.TargetUpdateManifest != null ? " " + Core.Config.TargetUpdateManifest : "") + " version of Grindstone. If you want to run a full update anyway, you may do so on your base installation of Grindstone.");
					else if (QuestionDialog.ShowDialog(ProcessDialog.Window, "No New" + (Core.Config.TargetUpdateManifest != null ? " " + Core.Config.TargetUpdateManifest : "") + " Updates - Update Anyway?", "According to version checks, you should have the most current" + (Core.Config.TargetUpdateManifest != null ? " " + Core.Config.TargetUpdateManifest : "") + " version of Grindstone. Would you like to perform a full update anyway?", true))
					{
						if (Active)
							Deactivate();
						StartDownloading(AllUpdatesAvailable());
					}
				}
				else
				{
					ProcessDialog.Window.ChangeStatus("Cannot access remote update manifest");
					Thread.Sleep(1000);
					ErrorDialog.ShowDialog(ProcessDialog.Window, "Cannot access remote update manifest", "Either there's something wrong with your internet connection or proxy settings, or with the update server. Please re-examine what you can and try again later.");
				}
			}
			catch (Exception ex) { FatalErrorDialog.ShowDialog(ex); }
			finally { ProcessDialog.CloseWindow(); }
		}
		/// <summary>
		/// A null list shows an error and queues nothing. On Windows NT version 5.x or earlier
		/// without administrator rights, the user must confirm before continuing. Otherwise the
		/// status becomes Downloading, the names are appended, and a lowest-priority background
		/// thread, which cannot keep the process alive on its own, runs the worker.
		/// </summary>
		private void StartDownloading(string[] updates)
		{
			if (updates == null)
			{
				ErrorDialog.ShowDialog("Cannot Download Updates", "The component list is empty. Please check to make sure your internet connection is working, or try again later.");
				return;
			}
			if (Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major <= 5 && !Lib.IsAdministrator)
				if (!WarningDialog.ShowDialog("Not an Administrator", "Normally, you need to be logged in as an administrator to apply patches to software. Are you sure you want to attempt this?", WarningDialog.WarningType.YesNo, false))
					return;
			UpdateStatus = UpdateStatusType.Downloading;
			if (Active) Deactivate();
			UpdatesToDownload.AddRange(updates);
			new Thread(DownloadAndUnpackWorker) { IsBackground = true, Priority = ThreadPriority.Lowest }.Start();
		}

		/// <summary>
		/// Both exception types carry no data and act only as signals that ProposeUpdate, Trigger
		/// and ProposeUpdateWorker catch in order to end a check early.
		/// </summary>
		public class CheckForUpdatesCancelledException : Exception
		{
			public CheckForUpdatesCancelledException() { }
		}
		public class UserDeclinedFirewallWarningException : Exception
		{
			public UserDeclinedFirewallWarningException() { }
		}
	}
}
