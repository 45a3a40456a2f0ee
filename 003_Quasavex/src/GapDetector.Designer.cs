namespace Quasavex
{
    partial class GapDetector
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GapDetector));
            this.close = new System.Windows.Forms.Button();
            this.assignTime = new System.Windows.Forms.Button();
            this.gaps = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.setNotes = new System.Windows.Forms.CheckBox();
            this.lessThanHours = new System.Windows.Forms.NumericUpDown();
            this.lessThanMins = new System.Windows.Forms.NumericUpDown();
            this.lessThanSecs = new System.Windows.Forms.NumericUpDown();
            this.moreThanSecs = new System.Windows.Forms.NumericUpDown();
            this.moreThanMins = new System.Windows.Forms.NumericUpDown();
            this.moreThanHours = new System.Windows.Forms.NumericUpDown();
            this.lessThan = new System.Windows.Forms.CheckBox();
            this.moreThan = new System.Windows.Forms.CheckBox();
            this.refresh = new System.Windows.Forms.Button();
            this.sunday = new System.Windows.Forms.CheckBox();
            this.monday = new System.Windows.Forms.CheckBox();
            this.tuesday = new System.Windows.Forms.CheckBox();
            this.wednesday = new System.Windows.Forms.CheckBox();
            this.thursday = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.friday = new System.Windows.Forms.CheckBox();
            this.saturday = new System.Windows.Forms.CheckBox();
            this.starting = new System.Windows.Forms.DateTimePicker();
            this.ending = new System.Windows.Forms.DateTimePicker();
            this.startingEnding = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.lessThanHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lessThanMins)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lessThanSecs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.moreThanSecs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.moreThanMins)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.moreThanHours)).BeginInit();
            this.SuspendLayout();
            // 
            // close
            // 
            this.close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.close.Location = new System.Drawing.Point(472, 548);
            this.close.Name = "close";
            this.close.Size = new System.Drawing.Size(75, 23);
            this.close.TabIndex = 3;
            this.close.Text = "Close";
            this.close.UseVisualStyleBackColor = true;
            // 
            // assignTime
            // 
            this.assignTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.assignTime.Location = new System.Drawing.Point(12, 548);
            this.assignTime.Name = "assignTime";
            this.assignTime.Size = new System.Drawing.Size(174, 23);
            this.assignTime.TabIndex = 2;
            this.assignTime.Text = "Assign Selected Gaps to Task...";
            this.assignTime.UseVisualStyleBackColor = true;
            this.assignTime.Click += new System.EventHandler(this.assignTime_Click);
            // 
            // gaps
            // 
            this.gaps.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gaps.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.gaps.FullRowSelect = true;
            this.gaps.HideSelection = false;
            this.gaps.Location = new System.Drawing.Point(12, 192);
            this.gaps.Name = "gaps";
            this.gaps.Size = new System.Drawing.Size(535, 350);
            this.gaps.SmallImageList = this.imageList;
            this.gaps.TabIndex = 1;
            this.gaps.UseCompatibleStateImageBehavior = false;
            this.gaps.View = System.Windows.Forms.View.Details;
            this.gaps.DoubleClick += new System.EventHandler(this.assignTime_Click);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Start";
            this.columnHeader1.Width = 204;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "End";
            this.columnHeader2.Width = 185;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Length";
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader3.Width = 122;
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(535, 56);
            this.label1.TabIndex = 4;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // setNotes
            // 
            this.setNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.setNotes.AutoSize = true;
            this.setNotes.Location = new System.Drawing.Point(192, 552);
            this.setNotes.Name = "setNotes";
            this.setNotes.Size = new System.Drawing.Size(176, 17);
            this.setNotes.TabIndex = 5;
            this.setNotes.Text = "I want to set time notes as well";
            this.setNotes.UseVisualStyleBackColor = true;
            // 
            // lessThanHours
            // 
            this.lessThanHours.Enabled = false;
            this.lessThanHours.Location = new System.Drawing.Point(165, 138);
            this.lessThanHours.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.lessThanHours.Name = "lessThanHours";
            this.lessThanHours.Size = new System.Drawing.Size(56, 21);
            this.lessThanHours.TabIndex = 6;
            this.lessThanHours.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lessThanMins
            // 
            this.lessThanMins.Enabled = false;
            this.lessThanMins.Location = new System.Drawing.Point(259, 138);
            this.lessThanMins.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.lessThanMins.Name = "lessThanMins";
            this.lessThanMins.Size = new System.Drawing.Size(40, 21);
            this.lessThanMins.TabIndex = 7;
            this.lessThanMins.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lessThanMins.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // lessThanSecs
            // 
            this.lessThanSecs.Enabled = false;
            this.lessThanSecs.Location = new System.Drawing.Point(331, 138);
            this.lessThanSecs.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.lessThanSecs.Name = "lessThanSecs";
            this.lessThanSecs.Size = new System.Drawing.Size(40, 21);
            this.lessThanSecs.TabIndex = 8;
            this.lessThanSecs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // moreThanSecs
            // 
            this.moreThanSecs.Enabled = false;
            this.moreThanSecs.Location = new System.Drawing.Point(338, 165);
            this.moreThanSecs.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.moreThanSecs.Name = "moreThanSecs";
            this.moreThanSecs.Size = new System.Drawing.Size(40, 21);
            this.moreThanSecs.TabIndex = 12;
            this.moreThanSecs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // moreThanMins
            // 
            this.moreThanMins.Enabled = false;
            this.moreThanMins.Location = new System.Drawing.Point(266, 165);
            this.moreThanMins.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.moreThanMins.Name = "moreThanMins";
            this.moreThanMins.Size = new System.Drawing.Size(40, 21);
            this.moreThanMins.TabIndex = 11;
            this.moreThanMins.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // moreThanHours
            // 
            this.moreThanHours.Enabled = false;
            this.moreThanHours.Location = new System.Drawing.Point(172, 165);
            this.moreThanHours.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.moreThanHours.Name = "moreThanHours";
            this.moreThanHours.Size = new System.Drawing.Size(56, 21);
            this.moreThanHours.TabIndex = 10;
            this.moreThanHours.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.moreThanHours.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            // 
            // lessThan
            // 
            this.lessThan.AutoSize = true;
            this.lessThan.Location = new System.Drawing.Point(15, 139);
            this.lessThan.Name = "lessThan";
            this.lessThan.Size = new System.Drawing.Size(415, 17);
            this.lessThan.TabIndex = 14;
            this.lessThan.Text = "Don't show gaps less than                      hours                 mins                 secs long.";
            this.lessThan.UseVisualStyleBackColor = true;
            this.lessThan.CheckedChanged += new System.EventHandler(this.lessThan_CheckedChanged);
            // 
            // moreThan
            // 
            this.moreThan.AutoSize = true;
            this.moreThan.Location = new System.Drawing.Point(15, 166);
            this.moreThan.Name = "moreThan";
            this.moreThan.Size = new System.Drawing.Size(421, 17);
            this.moreThan.TabIndex = 15;
            this.moreThan.Text = "Don't show gaps more than                      hours                 mins                 secs long.";
            this.moreThan.UseVisualStyleBackColor = true;
            this.moreThan.CheckedChanged += new System.EventHandler(this.moreThan_CheckedChanged);
            // 
            // refresh
            // 
            this.refresh.Location = new System.Drawing.Point(472, 163);
            this.refresh.Name = "refresh";
            this.refresh.Size = new System.Drawing.Size(75, 23);
            this.refresh.TabIndex = 16;
            this.refresh.Text = "Refresh";
            this.refresh.UseVisualStyleBackColor = true;
            this.refresh.Click += new System.EventHandler(this.refresh_Click);
            // 
            // sunday
            // 
            this.sunday.AutoSize = true;
            this.sunday.Location = new System.Drawing.Point(15, 85);
            this.sunday.Name = "sunday";
            this.sunday.Size = new System.Drawing.Size(62, 17);
            this.sunday.TabIndex = 18;
            this.sunday.Text = "Sunday";
            this.sunday.UseVisualStyleBackColor = true;
            // 
            // monday
            // 
            this.monday.AutoSize = true;
            this.monday.Location = new System.Drawing.Point(83, 85);
            this.monday.Name = "monday";
            this.monday.Size = new System.Drawing.Size(64, 17);
            this.monday.TabIndex = 19;
            this.monday.Text = "Monday";
            this.monday.UseVisualStyleBackColor = true;
            // 
            // tuesday
            // 
            this.tuesday.AutoSize = true;
            this.tuesday.Location = new System.Drawing.Point(153, 85);
            this.tuesday.Name = "tuesday";
            this.tuesday.Size = new System.Drawing.Size(67, 17);
            this.tuesday.TabIndex = 20;
            this.tuesday.Text = "Tuesday";
            this.tuesday.UseVisualStyleBackColor = true;
            // 
            // wednesday
            // 
            this.wednesday.AutoSize = true;
            this.wednesday.Location = new System.Drawing.Point(226, 85);
            this.wednesday.Name = "wednesday";
            this.wednesday.Size = new System.Drawing.Size(83, 17);
            this.wednesday.TabIndex = 21;
            this.wednesday.Text = "Wednesday";
            this.wednesday.UseVisualStyleBackColor = true;
            // 
            // thursday
            // 
            this.thursday.AutoSize = true;
            this.thursday.Location = new System.Drawing.Point(315, 85);
            this.thursday.Name = "thursday";
            this.thursday.Size = new System.Drawing.Size(71, 17);
            this.thursday.TabIndex = 22;
            this.thursday.Text = "Thursday";
            this.thursday.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 13);
            this.label2.TabIndex = 23;
            this.label2.Text = "Show gaps on:";
            // 
            // friday
            // 
            this.friday.AutoSize = true;
            this.friday.Location = new System.Drawing.Point(392, 85);
            this.friday.Name = "friday";
            this.friday.Size = new System.Drawing.Size(56, 17);
            this.friday.TabIndex = 24;
            this.friday.Text = "Friday";
            this.friday.UseVisualStyleBackColor = true;
            // 
            // saturday
            // 
            this.saturday.AutoSize = true;
            this.saturday.Location = new System.Drawing.Point(454, 85);
            this.saturday.Name = "saturday";
            this.saturday.Size = new System.Drawing.Size(70, 17);
            this.saturday.TabIndex = 25;
            this.saturday.Text = "Saturday";
            this.saturday.UseVisualStyleBackColor = true;
            // 
            // starting
            // 
            this.starting.Enabled = false;
            this.starting.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.starting.Location = new System.Drawing.Point(143, 109);
            this.starting.Name = "starting";
            this.starting.ShowUpDown = true;
            this.starting.Size = new System.Drawing.Size(109, 21);
            this.starting.TabIndex = 27;
            // 
            // ending
            // 
            this.ending.Enabled = false;
            this.ending.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.ending.Location = new System.Drawing.Point(277, 109);
            this.ending.Name = "ending";
            this.ending.ShowUpDown = true;
            this.ending.Size = new System.Drawing.Size(109, 21);
            this.ending.TabIndex = 29;
            // 
            // startingEnding
            // 
            this.startingEnding.AutoSize = true;
            this.startingEnding.Location = new System.Drawing.Point(15, 112);
            this.startingEnding.Name = "startingEnding";
            this.startingEnding.Size = new System.Drawing.Size(266, 17);
            this.startingEnding.TabIndex = 30;
            this.startingEnding.Text = "Limit to gaps between                                       and";
            this.startingEnding.UseVisualStyleBackColor = true;
            this.startingEnding.CheckedChanged += new System.EventHandler(this.startingEnding_CheckedChanged);
            // 
            // GapDetector
            // 
            this.AcceptButton = this.assignTime;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.close;
            this.ClientSize = new System.Drawing.Size(559, 583);
            this.Controls.Add(this.ending);
            this.Controls.Add(this.starting);
            this.Controls.Add(this.saturday);
            this.Controls.Add(this.friday);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.thursday);
            this.Controls.Add(this.wednesday);
            this.Controls.Add(this.tuesday);
            this.Controls.Add(this.monday);
            this.Controls.Add(this.sunday);
            this.Controls.Add(this.refresh);
            this.Controls.Add(this.moreThanSecs);
            this.Controls.Add(this.moreThanMins);
            this.Controls.Add(this.moreThanHours);
            this.Controls.Add(this.lessThanSecs);
            this.Controls.Add(this.lessThanMins);
            this.Controls.Add(this.lessThanHours);
            this.Controls.Add(this.setNotes);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gaps);
            this.Controls.Add(this.assignTime);
            this.Controls.Add(this.close);
            this.Controls.Add(this.lessThan);
            this.Controls.Add(this.moreThan);
            this.Controls.Add(this.startingEnding);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GapDetector";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Gap Detector";
            this.Load += new System.EventHandler(this.GapDetector_Load);
            this.Shown += new System.EventHandler(this.GapDetector_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.lessThanHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lessThanMins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lessThanSecs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.moreThanSecs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.moreThanMins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.moreThanHours)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button close;
        private System.Windows.Forms.Button assignTime;
        private System.Windows.Forms.ListView gaps;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox setNotes;
        private System.Windows.Forms.NumericUpDown lessThanHours;
        private System.Windows.Forms.NumericUpDown lessThanMins;
        private System.Windows.Forms.NumericUpDown lessThanSecs;
        private System.Windows.Forms.NumericUpDown moreThanSecs;
        private System.Windows.Forms.NumericUpDown moreThanMins;
        private System.Windows.Forms.NumericUpDown moreThanHours;
        private System.Windows.Forms.CheckBox lessThan;
        private System.Windows.Forms.CheckBox moreThan;
        private System.Windows.Forms.Button refresh;
        private System.Windows.Forms.CheckBox sunday;
        private System.Windows.Forms.CheckBox monday;
        private System.Windows.Forms.CheckBox tuesday;
        private System.Windows.Forms.CheckBox wednesday;
        private System.Windows.Forms.CheckBox thursday;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox friday;
        private System.Windows.Forms.CheckBox saturday;
        private System.Windows.Forms.DateTimePicker starting;
        private System.Windows.Forms.DateTimePicker ending;
        private System.Windows.Forms.CheckBox startingEnding;
    }
}
