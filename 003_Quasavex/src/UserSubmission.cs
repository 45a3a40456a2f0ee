/*
 * The form asks for a name, an e-mail address and a message, with its title and intro chosen by
 * submission type. ShowDialog fills the name and e-mail from Core.Config and shows the form. When
 * the user sends, it writes the trimmed values back to Core.Config and into the shared
 * Core.SupportTransmission* fields, then hands SendSupportTransmission to a ProcessDialog.
 * SendSupportTransmission reads only those shared fields, so they must be set before it runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Scaffold.Client;
using Valdeno.Client;

namespace Quasavex
{
	/// <summary>
	/// Help &gt; Contact Support: a question, bug report or feature request sent to Support
	/// through the web service. SendSupportTransmission also sends the fatal error report.
	/// </summary>
	public class UserSubmission : Form
	{
		#region Initialization
		private SupportTransmissionType Type;
		public UserSubmission(SupportTransmissionType type)
		{
			Type = type;
			InitializeComponent();
			// Inquiry, and any value other than Bug or Feature, falls to the default "Ask a
			// Question" text.
			switch (type)
			{
				case SupportTransmissionType.Bug:
					Text = "Report a Bug";
					intro.Text = "Please describe the bug: what you did, what you expected and what happened instead.";
					break;
				case SupportTransmissionType.Feature:
					Text = "Request a Feature";
					intro.Text = "Please describe the feature you would like and how you would use it.";
					break;
				default:
					Text = "Ask a Question";
					intro.Text = "Please type your question. Support will answer at the e-mail address you give.";
					break;
			}
		}
		#endregion
		#region Static Methods
		/// <summary>
		/// Shows the form for the kind of submission named by type ("Inquiry", "Bug" or "Feature")
		/// and sends it when the user clicks Send.
		/// </summary>
		public static void ShowDialog(IWin32Window owner, string type)
		{
			// Enum.Parse is case-sensitive here and throws for a name that is not a member, such
			// as "bug".
			using (UserSubmission wnd = new UserSubmission((SupportTransmissionType)Enum.Parse(typeof(SupportTransmissionType), type)))
			{
				if (Core.Config != null)
				{
					// The ?? "" keeps a missing saved value from reaching the text boxes as null.
					wnd.userName.Text = Core.Config.SupportUserName ?? "";
					wnd.userEmail.Text = Core.Config.SupportUserEmail ?? "";
				}
				// Cancel, the Escape key or closing the window saves and sends nothing.
				if (wnd.ShowDialog(owner) != DialogResult.OK)
					return;
				if (Core.Config != null)
				{
					Core.Config.SupportUserName = wnd.userName.Text.Trim();
					Core.Config.SupportUserEmail = wnd.userEmail.Text.Trim();
				}
				Core.SupportTransmissionType = wnd.Type;
				Core.SupportTransmissionUserName = wnd.userName.Text.Trim();
				Core.SupportTransmissionUserEmail = wnd.userEmail.Text.Trim();
				Core.SupportTransmissionText = wnd.text.Text.Trim();
				// The stack trace is cleared so that a trace left in the shared fields by an
				// earlier report is not sent with this message.
				Core.SupportTransmissionStackTrace = null;
				ProcessDialog.NewWindow(owner, "Contact Support", "Sending your message to Support...", SendSupportTransmission);
			}
		}
		/// <summary>
		/// The work of a ProcessDialog: sends what Core.SupportTransmission* hold and tells the
		/// user how it went.
		/// </summary>
		public static void SendSupportTransmission()
		{
			try
			{
				bool success = new ServiceClient<IGrindstone2>(Lib.VendorUrl(Core.Grindstone2ServiceUrl)).Invoke(svc => svc.SubmitSupportTransmission(Core.SupportTransmissionType, Core.SupportTransmissionUserName, Core.SupportTransmissionUserEmail, Core.SupportTransmissionText, Core.SupportTransmissionStackTrace));
				// With an empty e-mail the thank-you ends right after "your message", with no
				// reply clause.
				if (success)
					InfoDialog.ShowDialog(ProcessDialog.Window, "Support Transmission Complete", "Thank you! Support has received your message" + (Core.SupportTransmissionUserEmail != "" ? " and will reply to " + Core.SupportTransmissionUserEmail : "") + ".");
				else
					ErrorDialog.ShowDialog(ProcessDialog.Window, "Support Transmission Failed", "There was a problem processing your request on our servers. Please try again later.");
			}
			catch (Exception ex)
			{
				ErrorDialog.ShowDialog(ProcessDialog.Window, "Support Transmission Failed", "There was a problem sending your request to our servers: " + ex.Message);
			}
			finally
			{
				// The process window closes whether the call succeeded, was refused or threw.
				ProcessDialog.CloseWindow();
			}
		}
		#endregion
		#region Controls
		private PictureBox icon;
		private Label intro;
		private Label userNameLabel;
		private TextBox userName;
		private Label userEmailLabel;
		private TextBox userEmail;
		private TextBox text;
		private Button send;
		private Button cancel;
		private ToolTip validator;
		#endregion
		#region Events
		/// <summary>
		/// The e-mail address (for the answer) and the message are required; the first empty one
		/// gets a tooltip and the dialog stays open.
		/// </summary>
		private void send_Click(object sender, EventArgs e)
		{
			// The e-mail is checked first, so when both boxes are empty only the e-mail box gets
			// the tooltip. The name is optional.
			TextBox missing = userEmail.Text.Trim().Length == 0 ? userEmail : text.Text.Trim().Length == 0 ? text : null;
			if (missing == null)
			{
				DialogResult = DialogResult.OK;
				return;
			}
			missing.Focus();
			validator.ToolTipTitle = missing == userEmail ? "Your e-mail is required" : "A message is required";
			validator.ToolTipIcon = ToolTipIcon.Error;
			// The balloon appears at the lower-left corner of the empty box and disappears after
			// 3000 ms.
			validator.Show(missing == userEmail ? "Please enter your e-mail so that we can answer you." : "Please type your message in this box.", this, missing.Left, missing.Bottom, 3000);
		}
		/// <summary>
		/// While the message box has focus the form has no accept button, so pressing Enter is not
		/// taken as Send. Leaving the box restores Send.
		/// </summary>
		private void text_Enter(object sender, EventArgs e)
		{
			AcceptButton = null;
		}
		private void text_Leave(object sender, EventArgs e)
		{
			AcceptButton = send;
		}
		#endregion
		#region Methods
		/// <summary>
		/// Send has no DialogResult, so only send_Click can close the form with OK. Cancel closes
		/// it with Cancel. The icon image is set only when Core.ResourceDamage is false. The tab
		/// order runs name, e-mail, message, Send, Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			icon = new PictureBox { BackgroundImageLayout = ImageLayout.Center, Location = new Point(12, 12), Size = new Size(48, 48), TabStop = false };
			if (!Core.ResourceDamage)
				icon.BackgroundImage = GraphicsCache.Support;
			intro = new Label { Location = new Point(66, 12), Size = new Size(350, 48), TextAlign = ContentAlignment.MiddleLeft };
			userNameLabel = new Label { AutoSize = true, Location = new Point(9, 73), Text = "Your name:" };
			userName = new TextBox { Location = new Point(90, 70), Size = new Size(326, 21), TabIndex = 0 };
			userEmailLabel = new Label { AutoSize = true, Location = new Point(9, 100), Text = "Your e-mail:" };
			userEmail = new TextBox { Location = new Point(90, 97), Size = new Size(326, 21), TabIndex = 1 };
			text = new TextBox { AcceptsReturn = true, Location = new Point(12, 126), Multiline = true, ScrollBars = ScrollBars.Vertical, Size = new Size(404, 150), TabIndex = 2 };
			text.Enter += text_Enter;
			text.Leave += text_Leave;
			send = new Button { Location = new Point(260, 286), Size = new Size(75, 23), TabIndex = 3, Text = "Send", UseVisualStyleBackColor = true };
			send.Click += send_Click;
			cancel = new Button { DialogResult = DialogResult.Cancel, Location = new Point(341, 286), Size = new Size(75, 23), TabIndex = 4, Text = "Cancel", UseVisualStyleBackColor = true };
			validator = new ToolTip { IsBalloon = true };
			SuspendLayout();
			AcceptButton = send;
			CancelButton = cancel;
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(428, 321);
			Controls.AddRange(new Control[] { icon, intro, userNameLabel, userName, userEmailLabel, userEmail, text, send, cancel });
			Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion
	}
}
