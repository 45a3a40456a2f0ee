/*
 * A modal dialog that collects the sender's name and e-mail, up to six friend addresses, a subject
 * and a message, then sends them through an asynchronous service call. ShowFriendDialog fills the
 * fields from Core.Config when it exists and shows the form. On OK it writes the non-blank fields
 * back to the config and builds the address list. It then shows a progress dialog whose Shown
 * handler starts the call; the success and failure callbacks report the outcome and close it.
 * send_Click is the only path that sets DialogResult.OK, and it does so only after every required
 * field passes its check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;

namespace Quasavex {
	public class TellAFriend : Form {
		#region Initialization
		private System.ComponentModel.IContainer components;
		public TellAFriend() {
			InitializeComponent();
		}
		/// <summary>
		/// components owns the validator tooltip, so disposing it here also releases the tooltip.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}
		#endregion
		#region Static Methods
		public static void ShowFriendDialog(IWin32Window owner) {
			// The using block disposes the form only after process.ShowDialog at the end returns.
			// The callbacks that read wnd's fields run while that blocking call is still open.
			using (TellAFriend wnd = new TellAFriend()) {
				if (Core.Config != null) {
					if (Core.Config.SupportUserName != null)
						wnd.fromName.Text = Core.Config.SupportUserName;
					if (Core.Config.SupportUserEmail != null)
						wnd.fromEmail.Text = Core.Config.SupportUserEmail;
					if (Core.Config.TellAFriendSubject != null)
						wnd.subject.Text = Core.Config.TellAFriendSubject;
					if (Core.Config.TellAFriendCustomMessage != null)
						wnd.customMessage.Text = Core.Config.TellAFriendCustomMessage;
				}
				if (wnd.ShowDialog(owner) == DialogResult.OK) {
					if (Core.Config != null) {
						// A blank field leaves the saved config value unchanged rather than
						// clearing it.
						if(wnd.fromName.Text.Trim() != "")
							Core.Config.SupportUserName = wnd.fromName.Text;
						if(wnd.fromEmail.Text.Trim() != "")
							Core.Config.SupportUserEmail = wnd.fromEmail.Text;
						if(wnd.subject.Text.Trim() != "")
							Core.Config.TellAFriendSubject = wnd.subject.Text;
						if(wnd.customMessage.Text.Trim() != "")
							Core.Config.TellAFriendCustomMessage = wnd.customMessage.Text;
					}
					// Trimmed addresses are collected in box order; blank boxes are skipped and
					// duplicates are kept, so the array holds between one and six entries.
					List<string> toEmailList = new List<string>();
					if (wnd.toEmail1.Text.Trim().Length > 0) toEmailList.Add(wnd.toEmail1.Text.Trim());
					if (wnd.toEmail2.Text.Trim().Length > 0) toEmailList.Add(wnd.toEmail2.Text.Trim());
					if (wnd.toEmail3.Text.Trim().Length > 0) toEmailList.Add(wnd.toEmail3.Text.Trim());
					if (wnd.toEmail4.Text.Trim().Length > 0) toEmailList.Add(wnd.toEmail4.Text.Trim());
					if (wnd.toEmail5.Text.Trim().Length > 0) toEmailList.Add(wnd.toEmail5.Text.Trim());
					if (wnd.toEmail6.Text.Trim().Length > 0) toEmailList.Add(wnd.toEmail6.Text.Trim());
					ProcessDialog process = new ProcessDialog();
					process.Text = "Please Wait...";
					process.ChangeStatus("Sending e-mails to your friends...");
					// Starting the call in Shown means the progress dialog is already on screen
					// when a callback closes it. That Close ends the blocking ShowDialog below.
					process.Shown += delegate(object sender, EventArgs e) {
						new Scaffold.Client.ServiceClient<Valdeno.Client.IGrindstone2>(Lib.VendorUrl("https://www.valdeno.com/API/Grindstone2.aspx")).AsyncInvoke(svc => svc.TellAFriend(wnd.fromName.Text.Trim(), wnd.fromEmail.Text.Trim(), toEmailList.ToArray(), wnd.subject.Text, wnd.customMessage.Text.Trim()), (bool success) => {
							if (success)
								InfoDialog.ShowDialog(process, "Tell A Friend Transmission Complete", "Your friends should receive your e-mail shortly. Thanks again for helping to get the word out about Grindstone!");
							else
								ErrorDialog.ShowDialog(process, "Tell A Friend Transmission Failed", "There was a problem processing your request on our servers. Please try again later.");
							process.Close();
						}, (Exception ex) => {
							ErrorDialog.ShowDialog(process, "Tell A Friend Transmission Failed", "There was a sending your request on our servers: " + ex.Message);
							process.Close();
						});
					};
					process.ShowDialog(owner);
				}
			}
		}
		#endregion
		#region Controls
		private Label label1;
		private GroupBox aboutYou;
		private GroupBox emailsOfYourFriends;
		private GroupBox customMessageToYourFriends;
		private Label label2;
		private TextBox fromEmail;
		private TextBox fromName;
		private Label label3;
		private Label label4;
		private TextBox toEmail2;
		private TextBox toEmail1;
		private TextBox toEmail6;
		private TextBox toEmail5;
		private TextBox toEmail4;
		private TextBox toEmail3;
		private TextBox customMessage;
		private Button cancel;
		private Button send;
		private TextBox subject;
		private Label label5;
		private ToolTip validator;
		#endregion
		#region Events
		/// <summary>
		/// With no AcceptButton, pressing Enter inside the multiline message box no longer triggers
		/// the send button; leaving the box restores send as the default.
		/// </summary>
		private void customMessage_Enter(object sender, EventArgs e) {
			AcceptButton = null;
		}
		private void customMessage_Leave(object sender, EventArgs e) {
			AcceptButton = send;
		}
		/// <summary>
		/// The checks run in a fixed order and stop at the first empty field: name, e-mail, friend
		/// addresses, subject, then message. Each failed check focuses the field and shows a
		/// three-second error tooltip under it.
		/// </summary>
		private void send_Click(object sender, EventArgs e) {
			if (fromName.Text.Trim().Length == 0) {
				fromName.Focus();
				fromName.SelectAll();
				validator.ToolTipTitle = "Your name is required";
				validator.ToolTipIcon = ToolTipIcon.Error;
				// The group box's screen origin minus the form's Left and Top gives the box's
				// offset from the form. For example, an origin of (520, 90) on a form at (500, 40)
				// gives (20, 50), so fromName at (76, 20) with height 21 puts the tooltip at (96,
				// 91).
				Point location = aboutYou.PointToScreen(new Point(0, 0));
				validator.Show("Please enter your name in this box so that your\r\nfriends recognize the e-mail being sent to them.", this, fromName.Left + (location.X - Left), fromName.Top + fromName.Height + (location.Y - Top), 3000);
			}
			else if (fromEmail.Text.Trim().Length == 0) {
				fromEmail.Focus();
				fromEmail.SelectAll();
				validator.ToolTipTitle = "Your e-mail is required";
				validator.ToolTipIcon = ToolTipIcon.Error;
				Point location = aboutYou.PointToScreen(new Point(0, 0));
				validator.Show("Please enter your e-mail in this box so that your\r\nfriends recognize the e-mail being sent to them.", this, fromEmail.Left + (location.X - Left), fromEmail.Top + fromEmail.Height + (location.Y - Top), 3000);
			}
			else if (toEmail1.Text.Trim().Length == 0 && toEmail2.Text.Trim().Length == 0 && toEmail3.Text.Trim().Length == 0 &&
			         toEmail4.Text.Trim().Length == 0 && toEmail5.Text.Trim().Length == 0 && toEmail6.Text.Trim().Length == 0) {
				toEmail1.Focus();
				toEmail1.SelectAll();
				validator.ToolTipTitle = "Your friends e-mails are required";
				validator.ToolTipIcon = ToolTipIcon.Error;
				// emailsOfYourFriends sits directly on the form, so the form's own origin is used
				// instead of a group box's.
				Point location = PointToScreen(new Point(0, 0));
				validator.Show("Please enter at least one e-mail of a friend.", this, emailsOfYourFriends.Left + (location.X - Left), emailsOfYourFriends.Top + emailsOfYourFriends.Height + (location.Y - Top), 3000);
			}
			else if (subject.Text.Trim().Length == 0) {
				subject.Focus();
				subject.SelectAll();
				validator.ToolTipTitle = "A subject is required";
				validator.ToolTipIcon = ToolTipIcon.Error;
				Point location = customMessageToYourFriends.PointToScreen(new Point(0, 0));
				validator.Show("Please enter a subject in this box so that your\r\nfriends recognize the e-mail being sent to them.", this, subject.Left + (location.X - Left), subject.Top + subject.Height + (location.Y - Top), 3000);
			}
			else if (customMessage.Text.Trim().Length == 0) {
				customMessage.Focus();
				customMessage.SelectAll();
				validator.ToolTipTitle = "A custom message is required";
				validator.ToolTipIcon = ToolTipIcon.Error;
				Point location = customMessageToYourFriends.PointToScreen(new Point(0, 0));
				validator.Show("Please enter a custom message in this box so that your\r\nfriends recognize the e-mail being sent to them.", this, customMessage.Left + (location.X - Left), customMessage.Top + customMessage.Height + (location.Y - Top), 3000);
			}
			else
				DialogResult = DialogResult.OK;
		}
		/// <summary>
		/// Activated fires on every activation, so focus returns to the first empty sender field,
		/// or to the first friend box.
		/// </summary>
		private void TellAFriend_Activated(object sender, EventArgs e) {
			if (fromName.Text.Trim() == "")
				fromName.Focus();
			else if (fromEmail.Text.Trim() == "")
				fromEmail.Focus();
			else
				toEmail1.Focus();
		}
		private void TellAFriend_Load(object sender, EventArgs e) {
			Icon = Lib.GetResourceSmallIcon("Graphics.TellAFriend.ico");
		}
		#endregion
		#region Methods
		/// <summary>
		/// The cancel button carries DialogResult.Cancel and is the CancelButton, so Escape closes
		/// the form as Cancel. The send button has no DialogResult, so OK comes only from
		/// send_Click.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.label1 = new System.Windows.Forms.Label();
			this.aboutYou = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.fromEmail = new System.Windows.Forms.TextBox();
			this.fromName = new System.Windows.Forms.TextBox();
			this.emailsOfYourFriends = new System.Windows.Forms.GroupBox();
			this.toEmail6 = new System.Windows.Forms.TextBox();
			this.toEmail5 = new System.Windows.Forms.TextBox();
			this.toEmail4 = new System.Windows.Forms.TextBox();
			this.toEmail3 = new System.Windows.Forms.TextBox();
			this.toEmail2 = new System.Windows.Forms.TextBox();
			this.toEmail1 = new System.Windows.Forms.TextBox();
			this.customMessageToYourFriends = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.subject = new System.Windows.Forms.TextBox();
			this.customMessage = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.cancel = new System.Windows.Forms.Button();
			this.send = new System.Windows.Forms.Button();
			this.validator = new System.Windows.Forms.ToolTip(this.components);
			this.aboutYou.SuspendLayout();
			this.emailsOfYourFriends.SuspendLayout();
			this.customMessageToYourFriends.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(384, 30);
			this.label1.TabIndex = 0;
			this.label1.Text = "Thank you for choosing to help get the word out about Grindstone! If you give us" +
				" just a few details, we\'ll send your friends an e-mail letting them know.";
			// 
			// aboutYou
			// 
			this.aboutYou.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.aboutYou.Controls.Add(this.label3);
			this.aboutYou.Controls.Add(this.label2);
			this.aboutYou.Controls.Add(this.fromEmail);
			this.aboutYou.Controls.Add(this.fromName);
			this.aboutYou.Location = new System.Drawing.Point(12, 42);
			this.aboutYou.Name = "aboutYou";
			this.aboutYou.Size = new System.Drawing.Size(384, 81);
			this.aboutYou.TabIndex = 1;
			this.aboutYou.TabStop = false;
			this.aboutYou.Text = "About you";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 50);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 13);
			this.label3.TabIndex = 3;
			this.label3.Text = "Your e-mail:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 23);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(62, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Your name:";
			// 
			// fromEmail
			// 
			this.fromEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.fromEmail.Location = new System.Drawing.Point(76, 47);
			this.fromEmail.Name = "fromEmail";
			this.fromEmail.Size = new System.Drawing.Size(302, 21);
			this.fromEmail.TabIndex = 1;
			// 
			// fromName
			// 
			this.fromName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.fromName.Location = new System.Drawing.Point(76, 20);
			this.fromName.Name = "fromName";
			this.fromName.Size = new System.Drawing.Size(302, 21);
			this.fromName.TabIndex = 0;
			// 
			// emailsOfYourFriends
			// 
			this.emailsOfYourFriends.Controls.Add(this.toEmail6);
			this.emailsOfYourFriends.Controls.Add(this.toEmail5);
			this.emailsOfYourFriends.Controls.Add(this.toEmail4);
			this.emailsOfYourFriends.Controls.Add(this.toEmail3);
			this.emailsOfYourFriends.Controls.Add(this.toEmail2);
			this.emailsOfYourFriends.Controls.Add(this.toEmail1);
			this.emailsOfYourFriends.Location = new System.Drawing.Point(12, 129);
			this.emailsOfYourFriends.Name = "emailsOfYourFriends";
			this.emailsOfYourFriends.Size = new System.Drawing.Size(384, 108);
			this.emailsOfYourFriends.TabIndex = 2;
			this.emailsOfYourFriends.TabStop = false;
			this.emailsOfYourFriends.Text = "E-mails of your friends";
			// 
			// toEmail6
			// 
			this.toEmail6.Location = new System.Drawing.Point(195, 74);
			this.toEmail6.Name = "toEmail6";
			this.toEmail6.Size = new System.Drawing.Size(183, 21);
			this.toEmail6.TabIndex = 7;
			// 
			// toEmail5
			// 
			this.toEmail5.Location = new System.Drawing.Point(6, 74);
			this.toEmail5.Name = "toEmail5";
			this.toEmail5.Size = new System.Drawing.Size(183, 21);
			this.toEmail5.TabIndex = 6;
			// 
			// toEmail4
			// 
			this.toEmail4.Location = new System.Drawing.Point(195, 47);
			this.toEmail4.Name = "toEmail4";
			this.toEmail4.Size = new System.Drawing.Size(183, 21);
			this.toEmail4.TabIndex = 5;
			// 
			// toEmail3
			// 
			this.toEmail3.Location = new System.Drawing.Point(6, 47);
			this.toEmail3.Name = "toEmail3";
			this.toEmail3.Size = new System.Drawing.Size(183, 21);
			this.toEmail3.TabIndex = 4;
			// 
			// toEmail2
			// 
			this.toEmail2.Location = new System.Drawing.Point(195, 20);
			this.toEmail2.Name = "toEmail2";
			this.toEmail2.Size = new System.Drawing.Size(183, 21);
			this.toEmail2.TabIndex = 3;
			// 
			// toEmail1
			// 
			this.toEmail1.Location = new System.Drawing.Point(6, 20);
			this.toEmail1.Name = "toEmail1";
			this.toEmail1.Size = new System.Drawing.Size(183, 21);
			this.toEmail1.TabIndex = 2;
			// 
			// customMessageToYourFriends
			// 
			this.customMessageToYourFriends.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.customMessageToYourFriends.Controls.Add(this.label5);
			this.customMessageToYourFriends.Controls.Add(this.subject);
			this.customMessageToYourFriends.Controls.Add(this.customMessage);
			this.customMessageToYourFriends.Location = new System.Drawing.Point(12, 243);
			this.customMessageToYourFriends.Name = "customMessageToYourFriends";
			this.customMessageToYourFriends.Size = new System.Drawing.Size(384, 137);
			this.customMessageToYourFriends.TabIndex = 8;
			this.customMessageToYourFriends.TabStop = false;
			this.customMessageToYourFriends.Text = "Custom message to your friends";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(6, 23);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(77, 13);
			this.label5.TabIndex = 10;
			this.label5.Text = "E-mail subject:";
			// 
			// subject
			// 
			this.subject.Location = new System.Drawing.Point(89, 20);
			this.subject.Name = "subject";
			this.subject.Size = new System.Drawing.Size(289, 21);
			this.subject.TabIndex = 9;
			this.subject.Text = "Check out this new free software I found";
			// 
			// customMessage
			// 
			this.customMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.customMessage.Location = new System.Drawing.Point(6, 47);
			this.customMessage.Multiline = true;
			this.customMessage.Name = "customMessage";
			this.customMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.customMessage.Size = new System.Drawing.Size(372, 84);
			this.customMessage.TabIndex = 8;
			this.customMessage.Text = "Hey, just sending you an e-mail through the Tell a Friend option in this program" +
				" called Grindstone. You really might want to check it out for yourself. :)";
			this.customMessage.Enter += new System.EventHandler(this.customMessage_Enter);
			this.customMessage.Leave += new System.EventHandler(this.customMessage_Leave);
			// 
			// label4
			// 
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.label4.Location = new System.Drawing.Point(12, 387);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(384, 30);
			this.label4.TabIndex = 4;
			this.label4.Text = "We promise this information won\'t be shared with any third party and that each of" +
				" your friends will receive a separate e-mail sent only to them.";
			// 
			// cancel
			// 
			this.cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(321, 423);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(75, 23);
			this.cancel.TabIndex = 10;
			this.cancel.Text = "Cancel";
			this.cancel.UseVisualStyleBackColor = true;
			// 
			// send
			// 
			this.send.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.send.Location = new System.Drawing.Point(240, 423);
			this.send.Name = "send";
			this.send.Size = new System.Drawing.Size(75, 23);
			this.send.TabIndex = 9;
			this.send.Text = "Send E-mail";
			this.send.UseVisualStyleBackColor = true;
			this.send.Click += new System.EventHandler(this.send_Click);
			// 
			// validator
			// 
			this.validator.UseAnimation = false;
			this.validator.UseFading = false;
			// 
			// TellAFriend
			// 
			this.AcceptButton = this.send;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.cancel;
			this.ClientSize = new System.Drawing.Size(408, 458);
			this.Controls.Add(this.send);
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.customMessageToYourFriends);
			this.Controls.Add(this.emailsOfYourFriends);
			this.Controls.Add(this.aboutYou);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TellAFriend";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Tell friends about Grindstone";
			this.Activated += new System.EventHandler(this.TellAFriend_Activated);
			this.Load += new System.EventHandler(this.TellAFriend_Load);
			this.aboutYou.ResumeLayout(false);
			this.aboutYou.PerformLayout();
			this.emailsOfYourFriends.ResumeLayout(false);
			this.emailsOfYourFriends.PerformLayout();
			this.customMessageToYourFriends.ResumeLayout(false);
			this.customMessageToYourFriends.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
