namespace Quasavex {
	partial class Stopwatch {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.currentTime = new System.Windows.Forms.Label();
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.recentlyTimedTasksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showTaskListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.modifyTaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.modifyTimeSegmentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.toggleTimingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.engageAutopilotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.hideStopwatchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.customizeAppearanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.taskLabel = new System.Windows.Forms.Label();
			this.stop = new System.Windows.Forms.PictureBox();
			this.start = new System.Windows.Forms.PictureBox();
			this.icon = new System.Windows.Forms.PictureBox();
			this.focusCatcher = new System.Windows.Forms.TextBox();
			this.updateTimeSums = new System.Windows.Forms.Timer(this.components);
			this.slidingNameBox = new System.Windows.Forms.Panel();
			this.slidingName = new System.Windows.Forms.Label();
			this.slide = new System.Windows.Forms.Timer(this.components);
			this.keepTopmost = new System.Windows.Forms.Timer(this.components);
			this.breaker1 = new System.Windows.Forms.Panel();
			this.breaker2 = new System.Windows.Forms.Panel();
			this.recentlyTimedTasks = new System.Windows.Forms.PictureBox();
			this.contextMenuRTT = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.task = new CustomComboBox();
			this.contextMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.stop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.start)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.icon)).BeginInit();
			this.slidingNameBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.recentlyTimedTasks)).BeginInit();
			this.SuspendLayout();
			// 
			// currentTime
			// 
			this.currentTime.AllowDrop = true;
			this.currentTime.AutoSize = true;
			this.currentTime.ContextMenuStrip = this.contextMenu;
			this.currentTime.Location = new System.Drawing.Point(0, 0);
			this.currentTime.Name = "currentTime";
			this.currentTime.Size = new System.Drawing.Size(0, 13);
			this.currentTime.TabIndex = 0;
			this.currentTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.currentTime.MouseLeave += new System.EventHandler(this.Stopwatch_MouseLeave);
			this.currentTime.DoubleClick += new System.EventHandler(this.Stopwatch_DoubleClick);
			this.currentTime.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Stopwatch_MouseMove);
			this.currentTime.DragDrop += new System.Windows.Forms.DragEventHandler(this.Stopwatch_DragDrop);
			this.currentTime.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Stopwatch_MouseDown);
			this.currentTime.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Stopwatch_MouseUp);
			this.currentTime.DragEnter += new System.Windows.Forms.DragEventHandler(this.Stopwatch_DragEnter);
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.showTaskListToolStripMenuItem,
				this.toolStripMenuItem1,
				this.modifyTaskToolStripMenuItem,
				this.modifyTimeSegmentToolStripMenuItem,
				this.toolStripMenuItem2,
				this.toggleTimingToolStripMenuItem,
				this.recentlyTimedTasksToolStripMenuItem,
				this.engageAutopilotToolStripMenuItem,
				this.toolStripMenuItem3,
				this.hideStopwatchToolStripMenuItem,
				this.customizeAppearanceToolStripMenuItem});
			this.contextMenu.Name = "contextMenu";
			this.contextMenu.Size = new System.Drawing.Size(230, 220);
			this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
			// 
			// recentlyTimedTasksToolStripMenuItem
			// 
			this.recentlyTimedTasksToolStripMenuItem.Name = "recentlyTimedTasksToolStripMenuItem";
			this.recentlyTimedTasksToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
			this.recentlyTimedTasksToolStripMenuItem.Text = "Recently Timed Tasks";
			// 
			// showTaskListToolStripMenuItem
			// 
			this.showTaskListToolStripMenuItem.Name = "showTaskListToolStripMenuItem";
			this.showTaskListToolStripMenuItem.ShortcutKeyDisplayString = "Double-Click";
			this.showTaskListToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
			this.showTaskListToolStripMenuItem.Text = "Show Task List";
			this.showTaskListToolStripMenuItem.Click += new System.EventHandler(this.showTaskListToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(226, 6);
			// 
			// modifyTaskToolStripMenuItem
			// 
			this.modifyTaskToolStripMenuItem.Name = "modifyTaskToolStripMenuItem";
			this.modifyTaskToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
			this.modifyTaskToolStripMenuItem.Text = "Modify current task";
			this.modifyTaskToolStripMenuItem.Click += new System.EventHandler(this.modifyTaskToolStripMenuItem_Click);
			// 
			// modifyTimeSegmentToolStripMenuItem
			// 
			this.modifyTimeSegmentToolStripMenuItem.Name = "modifyTimeSegmentToolStripMenuItem";
			this.modifyTimeSegmentToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
			this.modifyTimeSegmentToolStripMenuItem.Text = "Modify current time segment";
			this.modifyTimeSegmentToolStripMenuItem.Click += new System.EventHandler(this.modifyTimeSegmentToolStripMenuItem_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(226, 6);
			// 
			// toggleTimingToolStripMenuItem
			// 
			this.toggleTimingToolStripMenuItem.Name = "toggleTimingToolStripMenuItem";
			this.toggleTimingToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
			this.toggleTimingToolStripMenuItem.Text = "Toggle Timing";
			this.toggleTimingToolStripMenuItem.Click += new System.EventHandler(this.toggleTimingToolStripMenuItem_Click);
			// 
			// engageAutopilotToolStripMenuItem
			// 
			this.engageAutopilotToolStripMenuItem.Name = "engageAutopilotToolStripMenuItem";
			this.engageAutopilotToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
			this.engageAutopilotToolStripMenuItem.Text = "Engage Autopilot";
			this.engageAutopilotToolStripMenuItem.Click += new System.EventHandler(this.engageAutopilotToolStripMenuItem_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(226, 6);
			// 
			// hideStopwatchToolStripMenuItem
			// 
			this.hideStopwatchToolStripMenuItem.Name = "hideStopwatchToolStripMenuItem";
			this.hideStopwatchToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
			this.hideStopwatchToolStripMenuItem.Text = "Hide Stopwatch";
			this.hideStopwatchToolStripMenuItem.Click += new System.EventHandler(this.hideStopwatchToolStripMenuItem_Click);
			// 
			// customizeAppearanceToolStripMenuItem
			// 
			this.customizeAppearanceToolStripMenuItem.Name = "customizeAppearanceToolStripMenuItem";
			this.customizeAppearanceToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
			this.customizeAppearanceToolStripMenuItem.Text = "Customize appearance";
			this.customizeAppearanceToolStripMenuItem.Click += new System.EventHandler(this.customizeAppearanceToolStripMenuItem_Click);
			// 
			// taskLabel
			// 
			this.taskLabel.AllowDrop = true;
			this.taskLabel.AutoSize = true;
			this.taskLabel.ContextMenuStrip = this.contextMenu;
			this.taskLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.taskLabel.Location = new System.Drawing.Point(63, 3);
			this.taskLabel.Name = "taskLabel";
			this.taskLabel.Size = new System.Drawing.Size(33, 13);
			this.taskLabel.TabIndex = 1;
			this.taskLabel.Text = "Task:";
			this.taskLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.taskLabel.MouseLeave += new System.EventHandler(this.Stopwatch_MouseLeave);
			this.taskLabel.DoubleClick += new System.EventHandler(this.Stopwatch_DoubleClick);
			this.taskLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Stopwatch_MouseMove);
			this.taskLabel.DragDrop += new System.Windows.Forms.DragEventHandler(this.Stopwatch_DragDrop);
			this.taskLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Stopwatch_MouseDown);
			this.taskLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Stopwatch_MouseUp);
			this.taskLabel.DragEnter += new System.Windows.Forms.DragEventHandler(this.Stopwatch_DragEnter);
			// 
			// stop
			// 
			this.stop.ContextMenuStrip = this.contextMenu;
			this.stop.Cursor = System.Windows.Forms.Cursors.Hand;
			this.stop.Location = new System.Drawing.Point(682, 0);
			this.stop.Name = "stop";
			this.stop.Size = new System.Drawing.Size(30, 22);
			this.stop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.stop.TabIndex = 3;
			this.stop.TabStop = false;
			this.stop.Click += new System.EventHandler(this.stop_Click);
			// 
			// start
			// 
			this.start.ContextMenuStrip = this.contextMenu;
			this.start.Cursor = System.Windows.Forms.Cursors.Hand;
			this.start.Location = new System.Drawing.Point(646, 0);
			this.start.Name = "start";
			this.start.Size = new System.Drawing.Size(30, 22);
			this.start.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.start.TabIndex = 4;
			this.start.TabStop = false;
			this.start.Click += new System.EventHandler(this.start_Click);
			// 
			// icon
			// 
			this.icon.ContextMenuStrip = this.contextMenu;
			this.icon.Location = new System.Drawing.Point(556, 3);
			this.icon.Name = "icon";
			this.icon.Size = new System.Drawing.Size(30, 22);
			this.icon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.icon.TabIndex = 5;
			this.icon.TabStop = false;
			this.icon.DoubleClick += new System.EventHandler(this.Stopwatch_DoubleClick);
			this.icon.MouseLeave += new System.EventHandler(this.Stopwatch_MouseLeave);
			this.icon.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Stopwatch_MouseMove);
			this.icon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Stopwatch_MouseDown);
			this.icon.Paint += new System.Windows.Forms.PaintEventHandler(this.icon_Paint);
			this.icon.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Stopwatch_MouseUp);
			// 
			// focusCatcher
			// 
			this.focusCatcher.Location = new System.Drawing.Point(433, 0);
			this.focusCatcher.Name = "focusCatcher";
			this.focusCatcher.Size = new System.Drawing.Size(100, 21);
			this.focusCatcher.TabIndex = 6;
			this.focusCatcher.Visible = false;
			// 
			// updateTimeSums
			// 
			this.updateTimeSums.Interval = 5000;
			this.updateTimeSums.Tick += new System.EventHandler(this.updateTimeSums_Tick);
			// 
			// slidingNameBox
			// 
			this.slidingNameBox.AllowDrop = true;
			this.slidingNameBox.ContextMenuStrip = this.contextMenu;
			this.slidingNameBox.Controls.Add(this.slidingName);
			this.slidingNameBox.Location = new System.Drawing.Point(214, 0);
			this.slidingNameBox.Name = "slidingNameBox";
			this.slidingNameBox.Size = new System.Drawing.Size(89, 31);
			this.slidingNameBox.TabIndex = 7;
			this.slidingNameBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.Stopwatch_DragDrop);
			this.slidingNameBox.DragEnter += new System.Windows.Forms.DragEventHandler(this.Stopwatch_DragEnter);
			// 
			// slidingName
			// 
			this.slidingName.AllowDrop = true;
			this.slidingName.AutoSize = true;
			this.slidingName.ContextMenuStrip = this.contextMenu;
			this.slidingName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.slidingName.Location = new System.Drawing.Point(21, 9);
			this.slidingName.Name = "slidingName";
			this.slidingName.Size = new System.Drawing.Size(165, 13);
			this.slidingName.TabIndex = 0;
			this.slidingName.Text = "(No task is currently being timed)";
			this.slidingName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.slidingName.UseMnemonic = false;
			this.slidingName.DragDrop += new System.Windows.Forms.DragEventHandler(this.Stopwatch_DragDrop);
			this.slidingName.DragEnter += new System.Windows.Forms.DragEventHandler(this.Stopwatch_DragEnter);
			// 
			// slide
			// 
			this.slide.Enabled = true;
			this.slide.Interval = 50;
			this.slide.Tick += new System.EventHandler(this.slide_Tick);
			// 
			// keepTopmost
			// 
			this.keepTopmost.Enabled = true;
			this.keepTopmost.Interval = 30000;
			this.keepTopmost.Tick += new System.EventHandler(this.keepTopmost_Tick);
			// 
			// breaker1
			// 
			this.breaker1.BackColor = System.Drawing.Color.Black;
			this.breaker1.Location = new System.Drawing.Point(103, -85);
			this.breaker1.Name = "breaker1";
			this.breaker1.Size = new System.Drawing.Size(200, 100);
			this.breaker1.TabIndex = 8;
			this.breaker1.Visible = false;
			// 
			// breaker2
			// 
			this.breaker2.BackColor = System.Drawing.Color.Black;
			this.breaker2.Location = new System.Drawing.Point(260, -36);
			this.breaker2.Name = "breaker2";
			this.breaker2.Size = new System.Drawing.Size(200, 100);
			this.breaker2.TabIndex = 9;
			this.breaker2.Visible = false;
			// 
			// recentlyTimedTasks
			// 
			this.recentlyTimedTasks.ContextMenuStrip = this.contextMenu;
			this.recentlyTimedTasks.Cursor = System.Windows.Forms.Cursors.Hand;
			this.recentlyTimedTasks.Location = new System.Drawing.Point(610, 3);
			this.recentlyTimedTasks.Name = "recentlyTimedTasks";
			this.recentlyTimedTasks.Size = new System.Drawing.Size(30, 22);
			this.recentlyTimedTasks.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.recentlyTimedTasks.TabIndex = 10;
			this.recentlyTimedTasks.TabStop = false;
			this.recentlyTimedTasks.Click += new System.EventHandler(this.recentlyTimedTasks_Click);
			this.recentlyTimedTasks.Paint += new System.Windows.Forms.PaintEventHandler(this.recentlyTimedTasks_Paint);
			// 
			// contextMenuRTT
			// 
			this.contextMenuRTT.Name = "contextMenuRTT";
			this.contextMenuRTT.Size = new System.Drawing.Size(61, 4);
			// 
			// task
			// 
			this.task.AllowDrop = true;
			this.task.AllowResizeDropDown = false;
			this.task.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.task.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.task.ControlSize = new System.Drawing.Size(1, 1);
			this.task.DropDownControl = null;
			this.task.DropDownSizeMode = CustomComboBox.SizeMode.UseDropDownSize;
			this.task.DropSize = new System.Drawing.Size(410, 400);
			this.task.ForeColor = System.Drawing.SystemColors.WindowText;
			this.task.FormattingEnabled = true;
			this.task.Location = new System.Drawing.Point(116, 0);
			this.task.Name = "task";
			this.task.Size = new System.Drawing.Size(64, 21);
			this.task.TabIndex = 2;
			this.task.SelectionChangeCommitted += new System.EventHandler(this.task_SelectionChangeCommitted);
			this.task.DragDrop += new System.Windows.Forms.DragEventHandler(this.Stopwatch_DragDrop);
			this.task.DragEnter += new System.Windows.Forms.DragEventHandler(this.Stopwatch_DragEnter);
			this.task.KeyUp += new System.Windows.Forms.KeyEventHandler(this.task_KeyUp);
			this.task.DropDownClosed += new System.EventHandler(this.task_DropDownClosed);
			this.task.DropDown += new System.EventHandler(this.task_DropDown);
			// 
			// Stopwatch
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(721, 28);
			this.ContextMenuStrip = this.contextMenu;
			this.ControlBox = false;
			this.Controls.Add(this.recentlyTimedTasks);
			this.Controls.Add(this.slidingNameBox);
			this.Controls.Add(this.focusCatcher);
			this.Controls.Add(this.start);
			this.Controls.Add(this.icon);
			this.Controls.Add(this.stop);
			this.Controls.Add(this.taskLabel);
			this.Controls.Add(this.currentTime);
			this.Controls.Add(this.task);
			this.Controls.Add(this.breaker1);
			this.Controls.Add(this.breaker2);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(16, 24);
			this.Name = "Stopwatch";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.Stopwatch_Load);
			this.ResizeBegin += new System.EventHandler(this.Stopwatch_ResizeBegin);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Stopwatch_MouseUp);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Stopwatch_Paint);
			this.Shown += new System.EventHandler(this.Stopwatch_Shown);
			this.MouseEnter += new System.EventHandler(this.Stopwatch_MouseEnter);
			this.DoubleClick += new System.EventHandler(this.Stopwatch_DoubleClick);
			this.Activated += new System.EventHandler(this.Stopwatch_Activated);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Stopwatch_DragDrop);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Stopwatch_FormClosed);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Stopwatch_MouseDown);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Stopwatch_DragEnter);
			this.MouseLeave += new System.EventHandler(this.Stopwatch_MouseLeave);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Stopwatch_FormClosing);
			this.Resize += new System.EventHandler(this.Stopwatch_Resize);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Stopwatch_MouseMove);
			this.ResizeEnd += new System.EventHandler(this.Stopwatch_ResizeEnd);
			this.DragOver += new System.Windows.Forms.DragEventHandler(this.Stopwatch_DragEnter);
			this.contextMenu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.stop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.start)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.icon)).EndInit();
			this.slidingNameBox.ResumeLayout(false);
			this.slidingNameBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.recentlyTimedTasks)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label currentTime;
		private System.Windows.Forms.Label taskLabel;
		private CustomComboBox task;
		private System.Windows.Forms.PictureBox stop;
		private System.Windows.Forms.PictureBox start;
		private System.Windows.Forms.PictureBox icon;
		private System.Windows.Forms.TextBox focusCatcher;
		private System.Windows.Forms.Timer updateTimeSums;
		private System.Windows.Forms.Panel slidingNameBox;
		private System.Windows.Forms.Label slidingName;
		private System.Windows.Forms.Timer slide;
		private System.Windows.Forms.ContextMenuStrip contextMenu;
		private System.Windows.Forms.ToolStripMenuItem showTaskListToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem modifyTimeSegmentToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem modifyTaskToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem customizeAppearanceToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem hideStopwatchToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toggleTimingToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem engageAutopilotToolStripMenuItem;
		private System.Windows.Forms.Timer keepTopmost;
		private System.Windows.Forms.Panel breaker1;
		private System.Windows.Forms.Panel breaker2;
		private System.Windows.Forms.ToolStripMenuItem recentlyTimedTasksToolStripMenuItem;
		private System.Windows.Forms.PictureBox recentlyTimedTasks;
		private System.Windows.Forms.ContextMenuStrip contextMenuRTT;
	}
}
