namespace evraZo.WinForms.LedOperationMode.SwitchesGraph
{
    partial class SwitchGraphStepListControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SwitchGraphStepListControl));
            this.btnMoveItemDown = new System.Windows.Forms.Button();
            this.btnDeleteItem = new System.Windows.Forms.Button();
            this.btnAddItem = new System.Windows.Forms.Button();
            this.btnMoveItemUp = new System.Windows.Forms.Button();
            this.lblSelectedItem = new evneRo.SplitLine();
            this.label17 = new System.Windows.Forms.Label();
            this.dtpStepStartTime = new System.Windows.Forms.DateTimePicker();
            this.dtpStepEndTime = new System.Windows.Forms.DateTimePicker();
            this.tableLayoutWhole = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.tableLayoutStates = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.fcbMotionDetection = new evneRo.FlatCheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblMotionState = new System.Windows.Forms.Label();
            this.lblBaseState = new System.Windows.Forms.Label();
            this.tableState = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.btnBaseStateOff = new evneRo.FlatRadioButton();
            this.btnBaseStateOn = new evneRo.FlatRadioButton();
            this.doubleBufferedTableLayoutPanel1 = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.btnMotionOff = new evneRo.FlatRadioButton();
            this.btnMotionOn = new evneRo.FlatRadioButton();
            this.tableLayoutTime = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.lblTimeTo = new System.Windows.Forms.Label();
            this.lstItems = new System.Windows.Forms.ListBox();
            this.calendarPicker = new evraZo.WinForms.LedOperationMode.Calendar.CalendarPicker();
            this.tableLayoutWhole.SuspendLayout();
            this.tableLayoutStates.SuspendLayout();
            this.tableState.SuspendLayout();
            this.doubleBufferedTableLayoutPanel1.SuspendLayout();
            this.tableLayoutTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnMoveItemDown
            // 
            resources.ApplyResources(this.btnMoveItemDown, "btnMoveItemDown");
            this.btnMoveItemDown.Image = Pictures.down;
            this.btnMoveItemDown.Name = "btnMoveItemDown";
            this.btnMoveItemDown.UseVisualStyleBackColor = true;
            this.btnMoveItemDown.Click += new System.EventHandler(this.BtnMoveItemDown_Click);
            // 
            // btnDeleteItem
            // 
            resources.ApplyResources(this.btnDeleteItem, "btnDeleteItem");
            this.btnDeleteItem.Image = Pictures.remove;
            this.btnDeleteItem.Name = "btnDeleteItem";
            this.btnDeleteItem.UseVisualStyleBackColor = true;
            this.btnDeleteItem.Click += new System.EventHandler(this.BtnDeleteItem_Click);
            // 
            // btnAddItem
            // 
            resources.ApplyResources(this.btnAddItem, "btnAddItem");
            this.btnAddItem.Image = Pictures.add;
            this.btnAddItem.Name = "btnAddItem";
            this.btnAddItem.UseVisualStyleBackColor = true;
            this.btnAddItem.Click += new System.EventHandler(this.BtnAddItem_Click);
            // 
            // btnMoveItemUp
            // 
            resources.ApplyResources(this.btnMoveItemUp, "btnMoveItemUp");
            this.btnMoveItemUp.Image = Pictures.up;
            this.btnMoveItemUp.Name = "btnMoveItemUp";
            this.btnMoveItemUp.UseVisualStyleBackColor = true;
            this.btnMoveItemUp.Click += new System.EventHandler(this.BtnMoveItemUp_Click);
            // 
            // lblSelectedItem
            // 
            this.lblSelectedItem.LineColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this.lblSelectedItem, "lblSelectedItem");
            this.lblSelectedItem.Name = "lblSelectedItem";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // dtpStepStartTime
            // 
            resources.ApplyResources(this.dtpStepStartTime, "dtpStepStartTime");
            this.dtpStepStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStepStartTime.MaxDate = new System.DateTime(1899, 12, 31, 0, 0, 0, 0);
            this.dtpStepStartTime.MinDate = new System.DateTime(1899, 12, 30, 0, 0, 0, 0);
            this.dtpStepStartTime.Name = "dtpStepStartTime";
            this.dtpStepStartTime.ShowUpDown = true;
            this.dtpStepStartTime.Value = new System.DateTime(1899, 12, 31, 0, 0, 0, 0);
            this.dtpStepStartTime.ValueChanged += new System.EventHandler(this.DtpStepStartTime_ValueChanged);
            // 
            // dtpStepEndTime
            // 
            resources.ApplyResources(this.dtpStepEndTime, "dtpStepEndTime");
            this.dtpStepEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStepEndTime.MaxDate = new System.DateTime(1899, 12, 31, 0, 0, 0, 0);
            this.dtpStepEndTime.MinDate = new System.DateTime(1899, 12, 30, 0, 0, 0, 0);
            this.dtpStepEndTime.Name = "dtpStepEndTime";
            this.dtpStepEndTime.ShowUpDown = true;
            this.dtpStepEndTime.Value = new System.DateTime(1899, 12, 31, 0, 0, 0, 0);
            this.dtpStepEndTime.ValueChanged += new System.EventHandler(this.DtpStepEndTime_ValueChanged);
            // 
            // tableLayoutWhole
            // 
            resources.ApplyResources(this.tableLayoutWhole, "tableLayoutWhole");
            this.tableLayoutWhole.Controls.Add(this.lblSelectedItem, 0, 0);
            this.tableLayoutWhole.Controls.Add(this.label17, 0, 1);
            this.tableLayoutWhole.Controls.Add(this.tableLayoutStates, 0, 3);
            this.tableLayoutWhole.Controls.Add(this.tableLayoutTime, 1, 1);
            this.tableLayoutWhole.Name = "tableLayoutWhole";
            // 
            // tableLayoutStates
            // 
            resources.ApplyResources(this.tableLayoutStates, "tableLayoutStates");
            this.tableLayoutWhole.SetColumnSpan(this.tableLayoutStates, 4);
            this.tableLayoutStates.Controls.Add(this.fcbMotionDetection, 0, 3);
            this.tableLayoutStates.Controls.Add(this.label6, 1, 0);
            this.tableLayoutStates.Controls.Add(this.label7, 2, 0);
            this.tableLayoutStates.Controls.Add(this.lblMotionState, 0, 4);
            this.tableLayoutStates.Controls.Add(this.lblBaseState, 0, 1);
            this.tableLayoutStates.Controls.Add(this.tableState, 1, 1);
            this.tableLayoutStates.Controls.Add(this.doubleBufferedTableLayoutPanel1, 1, 4);
            this.tableLayoutStates.Name = "tableLayoutStates";
            // 
            // fcbMotionDetection
            // 
            this.fcbMotionDetection.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutStates.SetColumnSpan(this.fcbMotionDetection, 4);
            this.fcbMotionDetection.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            resources.ApplyResources(this.fcbMotionDetection, "fcbMotionDetection");
            this.fcbMotionDetection.DisabledForeColor = System.Drawing.Color.Gray;
            this.fcbMotionDetection.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.fcbMotionDetection.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.fcbMotionDetection.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.fcbMotionDetection.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.fcbMotionDetection.Name = "fcbMotionDetection";
            this.fcbMotionDetection.UseVisualStyleBackColor = false;
            this.fcbMotionDetection.CheckedChanged += new System.EventHandler(this.FcbMotionDetection_CheckedChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // lblMotionState
            // 
            resources.ApplyResources(this.lblMotionState, "lblMotionState");
            this.lblMotionState.Name = "lblMotionState";
            // 
            // lblBaseState
            // 
            resources.ApplyResources(this.lblBaseState, "lblBaseState");
            this.lblBaseState.Name = "lblBaseState";
            // 
            // tableState
            // 
            resources.ApplyResources(this.tableState, "tableState");
            this.tableLayoutStates.SetColumnSpan(this.tableState, 2);
            this.tableState.Controls.Add(this.btnBaseStateOff, 1, 0);
            this.tableState.Controls.Add(this.btnBaseStateOn, 0, 0);
            this.tableState.Name = "tableState";
            // 
            // btnBaseStateOff
            // 
            resources.ApplyResources(this.btnBaseStateOff, "btnBaseStateOff");
            this.btnBaseStateOff.BackColor = System.Drawing.Color.Transparent;
            this.btnBaseStateOff.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBaseStateOff.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnBaseStateOff.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnBaseStateOff.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.btnBaseStateOff.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnBaseStateOff.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.btnBaseStateOff.Name = "btnBaseStateOff";
            this.btnBaseStateOff.TabStop = true;
            this.btnBaseStateOff.TextImageSpace = 0;
            this.btnBaseStateOff.UseVisualStyleBackColor = false;
            this.btnBaseStateOff.Click += new System.EventHandler(this.BtnBaseStateOff_Click);
            // 
            // btnBaseStateOn
            // 
            resources.ApplyResources(this.btnBaseStateOn, "btnBaseStateOn");
            this.btnBaseStateOn.BackColor = System.Drawing.Color.Transparent;
            this.btnBaseStateOn.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBaseStateOn.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnBaseStateOn.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnBaseStateOn.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.btnBaseStateOn.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnBaseStateOn.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.btnBaseStateOn.Name = "btnBaseStateOn";
            this.btnBaseStateOn.TabStop = true;
            this.btnBaseStateOn.TextImageSpace = 0;
            this.btnBaseStateOn.UseVisualStyleBackColor = false;
            this.btnBaseStateOn.Click += new System.EventHandler(this.BtnBaseStateOn_Click);
            // 
            // doubleBufferedTableLayoutPanel1
            // 
            resources.ApplyResources(this.doubleBufferedTableLayoutPanel1, "doubleBufferedTableLayoutPanel1");
            this.tableLayoutStates.SetColumnSpan(this.doubleBufferedTableLayoutPanel1, 2);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.btnMotionOff, 1, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.btnMotionOn, 0, 0);
            this.doubleBufferedTableLayoutPanel1.Name = "doubleBufferedTableLayoutPanel1";
            // 
            // btnMotionOff
            // 
            resources.ApplyResources(this.btnMotionOff, "btnMotionOff");
            this.btnMotionOff.BackColor = System.Drawing.Color.Transparent;
            this.btnMotionOff.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMotionOff.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnMotionOff.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnMotionOff.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.btnMotionOff.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnMotionOff.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.btnMotionOff.Name = "btnMotionOff";
            this.btnMotionOff.TabStop = true;
            this.btnMotionOff.TextImageSpace = 0;
            this.btnMotionOff.UseVisualStyleBackColor = false;
            this.btnMotionOff.Click += new System.EventHandler(this.BtnMotionOff_Click);
            // 
            // btnMotionOn
            // 
            resources.ApplyResources(this.btnMotionOn, "btnMotionOn");
            this.btnMotionOn.BackColor = System.Drawing.Color.Transparent;
            this.btnMotionOn.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMotionOn.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnMotionOn.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnMotionOn.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.btnMotionOn.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnMotionOn.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.btnMotionOn.Name = "btnMotionOn";
            this.btnMotionOn.TabStop = true;
            this.btnMotionOn.TextImageSpace = 0;
            this.btnMotionOn.UseVisualStyleBackColor = false;
            this.btnMotionOn.Click += new System.EventHandler(this.BtnMotionOn_Click);
            // 
            // tableLayoutTime
            // 
            resources.ApplyResources(this.tableLayoutTime, "tableLayoutTime");
            this.tableLayoutWhole.SetColumnSpan(this.tableLayoutTime, 3);
            this.tableLayoutTime.Controls.Add(this.dtpStepStartTime, 0, 0);
            this.tableLayoutTime.Controls.Add(this.lblTimeTo, 1, 0);
            this.tableLayoutTime.Controls.Add(this.dtpStepEndTime, 2, 0);
            this.tableLayoutTime.Name = "tableLayoutTime";
            // 
            // lblTimeTo
            // 
            resources.ApplyResources(this.lblTimeTo, "lblTimeTo");
            this.lblTimeTo.Name = "lblTimeTo";
            // 
            // lstItems
            // 
            this.lstItems.FormattingEnabled = true;
            resources.ApplyResources(this.lstItems, "lstItems");
            this.lstItems.Name = "lstItems";
            this.lstItems.SelectedIndexChanged += new System.EventHandler(this.LstItems_SelectedIndexChanged);
            // 
            // calendarPicker
            // 
            this.calendarPicker.CalendarConfig = null;
            this.calendarPicker.CalendarId = null;
            resources.ApplyResources(this.calendarPicker, "calendarPicker");
            this.calendarPicker.Name = "calendarPicker";
            this.calendarPicker.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.CalendarPicker_PropertyChanged);
            // 
            // SwitchGraphStepListControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.calendarPicker);
            this.Controls.Add(this.lstItems);
            this.Controls.Add(this.btnMoveItemDown);
            this.Controls.Add(this.btnDeleteItem);
            this.Controls.Add(this.btnAddItem);
            this.Controls.Add(this.btnMoveItemUp);
            this.Controls.Add(this.tableLayoutWhole);
            this.Name = "SwitchGraphStepListControl";
            resources.ApplyResources(this, "$this");
            this.tableLayoutWhole.ResumeLayout(false);
            this.tableLayoutWhole.PerformLayout();
            this.tableLayoutStates.ResumeLayout(false);
            this.tableLayoutStates.PerformLayout();
            this.tableState.ResumeLayout(false);
            this.doubleBufferedTableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutTime.ResumeLayout(false);
            this.tableLayoutTime.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private evneRo.DoubleBufferedTableLayoutPanel tableLayoutWhole;
        private evneRo.SplitLine lblSelectedItem;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.DateTimePicker dtpStepStartTime;
        private System.Windows.Forms.DateTimePicker dtpStepEndTime;
        private System.Windows.Forms.Button btnMoveItemDown;
        private System.Windows.Forms.Button btnDeleteItem;
        private System.Windows.Forms.Button btnAddItem;
        private System.Windows.Forms.Button btnMoveItemUp;
        private evneRo.DoubleBufferedTableLayoutPanel tableLayoutStates;
        private evneRo.FlatRadioButton btnBaseStateOn;
        private evneRo.FlatRadioButton btnBaseStateOff;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblBaseState;
        private System.Windows.Forms.ListBox lstItems;
        private System.Windows.Forms.Label lblMotionState;
        private evneRo.FlatRadioButton btnMotionOn;
        private evneRo.FlatRadioButton btnMotionOff;
        private evneRo.FlatCheckBox fcbMotionDetection;
        private evneRo.DoubleBufferedTableLayoutPanel tableLayoutTime;
        private System.Windows.Forms.Label lblTimeTo;
        private evneRo.DoubleBufferedTableLayoutPanel tableState;
        private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel1;
        private evraZo.WinForms.LedOperationMode.Calendar.CalendarPicker calendarPicker;
    }
}
