namespace evraZo.WinForms.LedOperationMode.Calendar
{
    partial class CalendarControl
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalendarControl));
            this.calendarItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.grpEditor = new evneRo.Colors.ColoredGroupBox();
            this.yearlyDatePicker = new YearlyRepeatDatePicker();
            this.noRepeatDatePicker = new NoRepeatDatePicker();
            this.chkYearly = new evneRo.FlatCheckBox();
            this.cbxMode = new PopupControl.ComboBox();
            this.lblMode = new System.Windows.Forms.Label();
            this.btnHelp = new evneRo.FlatButton();
            this.grpCalendars = new evneRo.Colors.ColoredGroupBox();
            this.dataGrid = new System.Windows.Forms.DataGridView();
            this.idDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.startDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.endDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.modeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RepeatYearly = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.calendarItemBindingSource)).BeginInit();
            this.grpEditor.SuspendLayout();
            this.grpCalendars.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // calendarItemBindingSource
            // 
            this.calendarItemBindingSource.DataSource = typeof(BridaLio.Calendar.CalendarItem);
            // 
            // grpEditor
            // 
            this.grpEditor.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.grpEditor.Controls.Add(this.yearlyDatePicker);
            this.grpEditor.Controls.Add(this.noRepeatDatePicker);
            this.grpEditor.Controls.Add(this.chkYearly);
            this.grpEditor.Controls.Add(this.cbxMode);
            this.grpEditor.Controls.Add(this.lblMode);
            this.grpEditor.Controls.Add(this.btnHelp);
            resources.ApplyResources(this.grpEditor, "grpEditor");
            this.grpEditor.Name = "grpEditor";
            this.grpEditor.TabStop = false;
            // 
            // yearlyDatePicker
            // 
            this.yearlyDatePicker.End = new System.DateTime(0L);
            resources.ApplyResources(this.yearlyDatePicker, "yearlyDatePicker");
            this.yearlyDatePicker.Name = "yearlyDatePicker";
            this.yearlyDatePicker.Start = new System.DateTime(0L);
            // 
            // noRepeatDatePicker
            // 
            resources.ApplyResources(this.noRepeatDatePicker, "noRepeatDatePicker");
            this.noRepeatDatePicker.End = new System.DateTime(0L);
            this.noRepeatDatePicker.Name = "noRepeatDatePicker";
            this.noRepeatDatePicker.Start = new System.DateTime(0L);
            // 
            // chkYearly
            // 
            this.chkYearly.BackColor = System.Drawing.Color.Transparent;
            this.chkYearly.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            resources.ApplyResources(this.chkYearly, "chkYearly");
            this.chkYearly.DisabledForeColor = System.Drawing.Color.Gray;
            this.chkYearly.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.chkYearly.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.chkYearly.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.chkYearly.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.chkYearly.Name = "chkYearly";
            this.chkYearly.UseVisualStyleBackColor = false;
            this.chkYearly.CheckedChanged += new System.EventHandler(this.ChkYearly_CheckedChanged);
            // 
            // cbxMode
            // 
            this.cbxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbxMode, "cbxMode");
            this.cbxMode.FormattingEnabled = true;
            this.cbxMode.Name = "cbxMode";
            this.cbxMode.SelectedIndexChanged += new System.EventHandler(this.CbxMode_SelectedIndexChanged);
            // 
            // lblMode
            // 
            resources.ApplyResources(this.lblMode, "lblMode");
            this.lblMode.Name = "lblMode";
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.Color.Transparent;
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelp.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnHelp.Image = Pictures.Undefined;
            this.btnHelp.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnHelp.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.btnHelp.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnHelp.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
            // 
            // grpCalendars
            // 
            this.grpCalendars.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.grpCalendars.Controls.Add(this.dataGrid);
            this.grpCalendars.Controls.Add(this.btnAdd);
            this.grpCalendars.Controls.Add(this.btnRemove);
            resources.ApplyResources(this.grpCalendars, "grpCalendars");
            this.grpCalendars.Name = "grpCalendars";
            this.grpCalendars.TabStop = false;
            // 
            // dataGrid
            // 
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.AllowUserToDeleteRows = false;
            this.dataGrid.AllowUserToResizeColumns = false;
            this.dataGrid.AllowUserToResizeRows = false;
            this.dataGrid.AutoGenerateColumns = false;
            this.dataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.idDataGridViewTextBoxColumn,
            this.startDataGridViewTextBoxColumn,
            this.endDataGridViewTextBoxColumn,
            this.modeDataGridViewTextBoxColumn,
            this.RepeatYearly});
            this.dataGrid.DataSource = this.calendarItemBindingSource;
            resources.ApplyResources(this.dataGrid, "dataGrid");
            this.dataGrid.MultiSelect = false;
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.ReadOnly = true;
            this.dataGrid.RowHeadersVisible = false;
            this.dataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGrid.SelectionChanged += new System.EventHandler(this.DataGrid_SelectionChanged);
            // 
            // idDataGridViewTextBoxColumn
            // 
            this.idDataGridViewTextBoxColumn.DataPropertyName = "Id";
            resources.ApplyResources(this.idDataGridViewTextBoxColumn, "idDataGridViewTextBoxColumn");
            this.idDataGridViewTextBoxColumn.Name = "idDataGridViewTextBoxColumn";
            this.idDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // startDataGridViewTextBoxColumn
            // 
            this.startDataGridViewTextBoxColumn.DataPropertyName = "Start";
            this.startDataGridViewTextBoxColumn.FillWeight = 150F;
            resources.ApplyResources(this.startDataGridViewTextBoxColumn, "startDataGridViewTextBoxColumn");
            this.startDataGridViewTextBoxColumn.Name = "startDataGridViewTextBoxColumn";
            this.startDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // endDataGridViewTextBoxColumn
            // 
            this.endDataGridViewTextBoxColumn.DataPropertyName = "End";
            this.endDataGridViewTextBoxColumn.FillWeight = 150F;
            resources.ApplyResources(this.endDataGridViewTextBoxColumn, "endDataGridViewTextBoxColumn");
            this.endDataGridViewTextBoxColumn.Name = "endDataGridViewTextBoxColumn";
            this.endDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // modeDataGridViewTextBoxColumn
            // 
            this.modeDataGridViewTextBoxColumn.DataPropertyName = "Mode";
            this.modeDataGridViewTextBoxColumn.FillWeight = 150F;
            resources.ApplyResources(this.modeDataGridViewTextBoxColumn, "modeDataGridViewTextBoxColumn");
            this.modeDataGridViewTextBoxColumn.Name = "modeDataGridViewTextBoxColumn";
            this.modeDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // RepeatYearly
            // 
            this.RepeatYearly.DataPropertyName = "RepeatYearly";
            resources.ApplyResources(this.RepeatYearly, "RepeatYearly");
            this.RepeatYearly.Name = "RepeatYearly";
            this.RepeatYearly.ReadOnly = true;
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Image = Pictures.add;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Image = Pictures.cross;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.BtnRemove_Click);
            // 
            // CalendarControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpEditor);
            this.Controls.Add(this.grpCalendars);
            this.Name = "CalendarControl";
            ((System.ComponentModel.ISupportInitialize)(this.calendarItemBindingSource)).EndInit();
            this.grpEditor.ResumeLayout(false);
            this.grpEditor.PerformLayout();
            this.grpCalendars.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dataGrid;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnAdd;
        private evneRo.Colors.ColoredGroupBox grpCalendars;
        private evneRo.Colors.ColoredGroupBox grpEditor;
        private System.Windows.Forms.BindingSource calendarItemBindingSource;
        private evneRo.FlatButton btnHelp;
        private System.Windows.Forms.Label lblMode;
        private PopupControl.ComboBox cbxMode;
        private System.Windows.Forms.DataGridViewTextBoxColumn idDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn startDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn endDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn modeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn RepeatYearly;
        private evneRo.FlatCheckBox chkYearly;
        private NoRepeatDatePicker noRepeatDatePicker;
        private YearlyRepeatDatePicker yearlyDatePicker;
    }
}
