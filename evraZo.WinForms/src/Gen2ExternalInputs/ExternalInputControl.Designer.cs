namespace evraZo.WinForms.Gen2ExternalInputs
{
    partial class ExternalInputControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.table = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.tableRelay2 = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.cbxScene2 = new PopupControl.ComboBox();
            this.btnRelayOff2 = new evneRo.FlatRadioButton();
            this.btnRelayOn2 = new evneRo.FlatRadioButton();
            this.lblOnRelay2 = new System.Windows.Forms.Label();
            this.lblOffRelay2 = new System.Windows.Forms.Label();
            this.tableRelay3 = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.cbxScene3 = new PopupControl.ComboBox();
            this.btnRelayOff3 = new evneRo.FlatRadioButton();
            this.btnRelayOn3 = new evneRo.FlatRadioButton();
            this.lblOnRelay3 = new System.Windows.Forms.Label();
            this.lblOffRelay3 = new System.Windows.Forms.Label();
            this.fcbRelay3 = new evneRo.FlatCheckBox();
            this.tableRelay1 = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.lblOnRelay1 = new System.Windows.Forms.Label();
            this.btnRelayOn1 = new evneRo.FlatRadioButton();
            this.cbxScene1 = new PopupControl.ComboBox();
            this.btnRelayOff1 = new evneRo.FlatRadioButton();
            this.lblOffRelay1 = new System.Windows.Forms.Label();
            this.fcbRelay2 = new evneRo.FlatCheckBox();
            this.fcbRelay1 = new evneRo.FlatCheckBox();
            this.table.SuspendLayout();
            this.tableRelay2.SuspendLayout();
            this.tableRelay3.SuspendLayout();
            this.tableRelay1.SuspendLayout();
            this.SuspendLayout();
            // 
            // table
            // 
            this.table.ColumnCount = 4;
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.table.Controls.Add(this.tableRelay2, 2, 1);
            this.table.Controls.Add(this.tableRelay3, 2, 2);
            this.table.Controls.Add(this.fcbRelay3, 0, 2);
            this.table.Controls.Add(this.tableRelay1, 2, 0);
            this.table.Controls.Add(this.fcbRelay2, 0, 1);
            this.table.Controls.Add(this.fcbRelay1, 0, 0);
            this.table.Location = new System.Drawing.Point(0, 0);
            this.table.Margin = new System.Windows.Forms.Padding(0);
            this.table.Name = "table";
            this.table.RowCount = 3;
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.table.Size = new System.Drawing.Size(310, 90);
            this.table.TabIndex = 7;
            // 
            // tableRelay2
            // 
            this.tableRelay2.ColumnCount = 4;
            this.tableRelay2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableRelay2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableRelay2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableRelay2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableRelay2.Controls.Add(this.cbxScene2, 0, 1);
            this.tableRelay2.Controls.Add(this.btnRelayOff2, 2, 0);
            this.tableRelay2.Controls.Add(this.btnRelayOn2, 0, 0);
            this.tableRelay2.Controls.Add(this.lblOnRelay2, 1, 0);
            this.tableRelay2.Controls.Add(this.lblOffRelay2, 3, 0);
            this.tableRelay2.Location = new System.Drawing.Point(150, 30);
            this.tableRelay2.Margin = new System.Windows.Forms.Padding(0);
            this.tableRelay2.Name = "tableRelay2";
            this.tableRelay2.RowCount = 2;
            this.tableRelay2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableRelay2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableRelay2.Size = new System.Drawing.Size(160, 30);
            this.tableRelay2.TabIndex = 63;
            // 
            // cbxScene2
            // 
            this.tableRelay2.SetColumnSpan(this.cbxScene2, 4);
            this.cbxScene2.FormattingEnabled = true;
            this.cbxScene2.Location = new System.Drawing.Point(3, 33);
            this.cbxScene2.Name = "cbxScene2";
            this.cbxScene2.Size = new System.Drawing.Size(130, 21);
            this.cbxScene2.TabIndex = 13;
            this.cbxScene2.SelectedIndexChanged += new System.EventHandler(this.CbxScene_SelectedIndexChanged);
            // 
            // btnRelayOff2
            // 
            this.btnRelayOff2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRelayOff2.BackColor = System.Drawing.Color.Transparent;
            this.btnRelayOff2.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRelayOff2.DescriptionForeColor = System.Drawing.Color.Gray;
            this.btnRelayOff2.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnRelayOff2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRelayOff2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnRelayOff2.Location = new System.Drawing.Point(80, 0);
            this.btnRelayOff2.Margin = new System.Windows.Forms.Padding(0);
            this.btnRelayOff2.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnRelayOff2.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnRelayOff2.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnRelayOff2.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnRelayOff2.Name = "btnRelayOff2";
            this.btnRelayOff2.Size = new System.Drawing.Size(30, 30);
            this.btnRelayOff2.TabIndex = 9;
            this.btnRelayOff2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRelayOff2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRelayOff2.TextImageSpace = 0;
            this.btnRelayOff2.UseVisualStyleBackColor = false;
            // 
            // btnRelayOn2
            // 
            this.btnRelayOn2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRelayOn2.BackColor = System.Drawing.Color.Transparent;
            this.btnRelayOn2.Checked = true;
            this.btnRelayOn2.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRelayOn2.DescriptionForeColor = System.Drawing.Color.Gray;
            this.btnRelayOn2.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnRelayOn2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRelayOn2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnRelayOn2.Location = new System.Drawing.Point(0, 0);
            this.btnRelayOn2.Margin = new System.Windows.Forms.Padding(0);
            this.btnRelayOn2.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnRelayOn2.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnRelayOn2.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnRelayOn2.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnRelayOn2.Name = "btnRelayOn2";
            this.btnRelayOn2.Size = new System.Drawing.Size(30, 30);
            this.btnRelayOn2.TabIndex = 9;
            this.btnRelayOn2.TabStop = true;
            this.btnRelayOn2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRelayOn2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRelayOn2.TextImageSpace = 0;
            this.btnRelayOn2.UseVisualStyleBackColor = false;
            this.btnRelayOn2.CheckedChanged += new System.EventHandler(this.BtnRelayOn_CheckedChanged);
            // 
            // lblOnRelay2
            // 
            this.lblOnRelay2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOnRelay2.AutoSize = true;
            this.lblOnRelay2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblOnRelay2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblOnRelay2.Location = new System.Drawing.Point(33, 0);
            this.lblOnRelay2.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblOnRelay2.Name = "lblOnRelay2";
            this.lblOnRelay2.Size = new System.Drawing.Size(47, 30);
            this.lblOnRelay2.TabIndex = 59;
            this.lblOnRelay2.Text = "ON";
            this.lblOnRelay2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOffRelay2
            // 
            this.lblOffRelay2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOffRelay2.AutoSize = true;
            this.lblOffRelay2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblOffRelay2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblOffRelay2.Location = new System.Drawing.Point(113, 0);
            this.lblOffRelay2.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblOffRelay2.Name = "lblOffRelay2";
            this.lblOffRelay2.Size = new System.Drawing.Size(47, 30);
            this.lblOffRelay2.TabIndex = 62;
            this.lblOffRelay2.Text = "OFF";
            this.lblOffRelay2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableRelay3
            // 
            this.tableRelay3.ColumnCount = 4;
            this.tableRelay3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableRelay3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableRelay3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableRelay3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableRelay3.Controls.Add(this.cbxScene3, 0, 1);
            this.tableRelay3.Controls.Add(this.btnRelayOff3, 2, 0);
            this.tableRelay3.Controls.Add(this.btnRelayOn3, 0, 0);
            this.tableRelay3.Controls.Add(this.lblOnRelay3, 1, 0);
            this.tableRelay3.Controls.Add(this.lblOffRelay3, 3, 0);
            this.tableRelay3.Location = new System.Drawing.Point(150, 60);
            this.tableRelay3.Margin = new System.Windows.Forms.Padding(0);
            this.tableRelay3.Name = "tableRelay3";
            this.tableRelay3.RowCount = 2;
            this.tableRelay3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableRelay3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableRelay3.Size = new System.Drawing.Size(160, 30);
            this.tableRelay3.TabIndex = 62;
            // 
            // cbxScene3
            // 
            this.tableRelay3.SetColumnSpan(this.cbxScene3, 4);
            this.cbxScene3.FormattingEnabled = true;
            this.cbxScene3.Location = new System.Drawing.Point(3, 33);
            this.cbxScene3.Name = "cbxScene3";
            this.cbxScene3.Size = new System.Drawing.Size(130, 21);
            this.cbxScene3.TabIndex = 12;
            this.cbxScene3.SelectedIndexChanged += new System.EventHandler(this.CbxScene_SelectedIndexChanged);
            // 
            // btnRelayOff3
            // 
            this.btnRelayOff3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRelayOff3.BackColor = System.Drawing.Color.Transparent;
            this.btnRelayOff3.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRelayOff3.DescriptionForeColor = System.Drawing.Color.Gray;
            this.btnRelayOff3.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnRelayOff3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRelayOff3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnRelayOff3.Location = new System.Drawing.Point(80, 0);
            this.btnRelayOff3.Margin = new System.Windows.Forms.Padding(0);
            this.btnRelayOff3.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnRelayOff3.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnRelayOff3.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnRelayOff3.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnRelayOff3.Name = "btnRelayOff3";
            this.btnRelayOff3.Size = new System.Drawing.Size(30, 30);
            this.btnRelayOff3.TabIndex = 9;
            this.btnRelayOff3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRelayOff3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRelayOff3.TextImageSpace = 0;
            this.btnRelayOff3.UseVisualStyleBackColor = false;
            // 
            // btnRelayOn3
            // 
            this.btnRelayOn3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRelayOn3.BackColor = System.Drawing.Color.Transparent;
            this.btnRelayOn3.Checked = true;
            this.btnRelayOn3.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRelayOn3.DescriptionForeColor = System.Drawing.Color.Gray;
            this.btnRelayOn3.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnRelayOn3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRelayOn3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnRelayOn3.Location = new System.Drawing.Point(0, 0);
            this.btnRelayOn3.Margin = new System.Windows.Forms.Padding(0);
            this.btnRelayOn3.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnRelayOn3.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnRelayOn3.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnRelayOn3.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnRelayOn3.Name = "btnRelayOn3";
            this.btnRelayOn3.Size = new System.Drawing.Size(30, 30);
            this.btnRelayOn3.TabIndex = 9;
            this.btnRelayOn3.TabStop = true;
            this.btnRelayOn3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRelayOn3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRelayOn3.TextImageSpace = 0;
            this.btnRelayOn3.UseVisualStyleBackColor = false;
            this.btnRelayOn3.CheckedChanged += new System.EventHandler(this.BtnRelayOn_CheckedChanged);
            // 
            // lblOnRelay3
            // 
            this.lblOnRelay3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOnRelay3.AutoSize = true;
            this.lblOnRelay3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblOnRelay3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblOnRelay3.Location = new System.Drawing.Point(33, 0);
            this.lblOnRelay3.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblOnRelay3.Name = "lblOnRelay3";
            this.lblOnRelay3.Size = new System.Drawing.Size(47, 30);
            this.lblOnRelay3.TabIndex = 60;
            this.lblOnRelay3.Text = "ON";
            this.lblOnRelay3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOffRelay3
            // 
            this.lblOffRelay3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOffRelay3.AutoSize = true;
            this.lblOffRelay3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblOffRelay3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblOffRelay3.Location = new System.Drawing.Point(113, 0);
            this.lblOffRelay3.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblOffRelay3.Name = "lblOffRelay3";
            this.lblOffRelay3.Size = new System.Drawing.Size(47, 30);
            this.lblOffRelay3.TabIndex = 63;
            this.lblOffRelay3.Text = "OFF";
            this.lblOffRelay3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fcbRelay3
            // 
            this.fcbRelay3.BackColor = System.Drawing.Color.Transparent;
            this.fcbRelay3.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fcbRelay3.DescriptionForeColor = System.Drawing.Color.Gray;
            this.fcbRelay3.DisabledForeColor = System.Drawing.Color.Gray;
            this.fcbRelay3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.fcbRelay3.Location = new System.Drawing.Point(3, 63);
            this.fcbRelay3.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.fcbRelay3.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.fcbRelay3.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.fcbRelay3.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.fcbRelay3.Name = "fcbRelay3";
            this.fcbRelay3.Size = new System.Drawing.Size(114, 24);
            this.fcbRelay3.TabIndex = 30;
            this.fcbRelay3.Text = "Relay 3";
            this.fcbRelay3.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.fcbRelay3.UseVisualStyleBackColor = false;
            this.fcbRelay3.CheckedChanged += new System.EventHandler(this.FcbRelay_CheckedChanged);
            // 
            // tableRelay1
            // 
            this.tableRelay1.ColumnCount = 4;
            this.tableRelay1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableRelay1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableRelay1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableRelay1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableRelay1.Controls.Add(this.lblOnRelay1, 1, 0);
            this.tableRelay1.Controls.Add(this.btnRelayOn1, 0, 0);
            this.tableRelay1.Controls.Add(this.cbxScene1, 0, 1);
            this.tableRelay1.Controls.Add(this.btnRelayOff1, 2, 0);
            this.tableRelay1.Controls.Add(this.lblOffRelay1, 3, 0);
            this.tableRelay1.Location = new System.Drawing.Point(150, 0);
            this.tableRelay1.Margin = new System.Windows.Forms.Padding(0);
            this.tableRelay1.Name = "tableRelay1";
            this.tableRelay1.RowCount = 2;
            this.tableRelay1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableRelay1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableRelay1.Size = new System.Drawing.Size(160, 30);
            this.tableRelay1.TabIndex = 10;
            // 
            // lblOnRelay1
            // 
            this.lblOnRelay1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOnRelay1.AutoSize = true;
            this.lblOnRelay1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblOnRelay1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblOnRelay1.Location = new System.Drawing.Point(33, 0);
            this.lblOnRelay1.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblOnRelay1.Name = "lblOnRelay1";
            this.lblOnRelay1.Size = new System.Drawing.Size(47, 30);
            this.lblOnRelay1.TabIndex = 58;
            this.lblOnRelay1.Text = "ON";
            this.lblOnRelay1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRelayOn1
            // 
            this.btnRelayOn1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRelayOn1.BackColor = System.Drawing.Color.Transparent;
            this.btnRelayOn1.Checked = true;
            this.btnRelayOn1.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRelayOn1.DescriptionForeColor = System.Drawing.Color.Gray;
            this.btnRelayOn1.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnRelayOn1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRelayOn1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnRelayOn1.Location = new System.Drawing.Point(0, 0);
            this.btnRelayOn1.Margin = new System.Windows.Forms.Padding(0);
            this.btnRelayOn1.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnRelayOn1.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnRelayOn1.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnRelayOn1.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnRelayOn1.Name = "btnRelayOn1";
            this.btnRelayOn1.Size = new System.Drawing.Size(30, 30);
            this.btnRelayOn1.TabIndex = 8;
            this.btnRelayOn1.TabStop = true;
            this.btnRelayOn1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRelayOn1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRelayOn1.TextImageSpace = 0;
            this.btnRelayOn1.UseVisualStyleBackColor = false;
            this.btnRelayOn1.CheckedChanged += new System.EventHandler(this.BtnRelayOn_CheckedChanged);
            // 
            // cbxScene1
            // 
            this.tableRelay1.SetColumnSpan(this.cbxScene1, 4);
            this.cbxScene1.FormattingEnabled = true;
            this.cbxScene1.Location = new System.Drawing.Point(3, 33);
            this.cbxScene1.Name = "cbxScene1";
            this.cbxScene1.Size = new System.Drawing.Size(130, 21);
            this.cbxScene1.TabIndex = 11;
            this.cbxScene1.SelectedIndexChanged += new System.EventHandler(this.CbxScene_SelectedIndexChanged);
            // 
            // btnRelayOff1
            // 
            this.btnRelayOff1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRelayOff1.BackColor = System.Drawing.Color.Transparent;
            this.btnRelayOff1.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRelayOff1.DescriptionForeColor = System.Drawing.Color.Gray;
            this.btnRelayOff1.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnRelayOff1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRelayOff1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnRelayOff1.Location = new System.Drawing.Point(80, 0);
            this.btnRelayOff1.Margin = new System.Windows.Forms.Padding(0);
            this.btnRelayOff1.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnRelayOff1.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnRelayOff1.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnRelayOff1.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnRelayOff1.Name = "btnRelayOff1";
            this.btnRelayOff1.Size = new System.Drawing.Size(30, 30);
            this.btnRelayOff1.TabIndex = 9;
            this.btnRelayOff1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRelayOff1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRelayOff1.TextImageSpace = 0;
            this.btnRelayOff1.UseVisualStyleBackColor = false;
            // 
            // lblOffRelay1
            // 
            this.lblOffRelay1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOffRelay1.AutoSize = true;
            this.lblOffRelay1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblOffRelay1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblOffRelay1.Location = new System.Drawing.Point(113, 0);
            this.lblOffRelay1.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblOffRelay1.Name = "lblOffRelay1";
            this.lblOffRelay1.Size = new System.Drawing.Size(47, 30);
            this.lblOffRelay1.TabIndex = 61;
            this.lblOffRelay1.Text = "OFF";
            this.lblOffRelay1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fcbRelay2
            // 
            this.fcbRelay2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.fcbRelay2.BackColor = System.Drawing.Color.Transparent;
            this.fcbRelay2.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fcbRelay2.DescriptionForeColor = System.Drawing.Color.Gray;
            this.fcbRelay2.DisabledForeColor = System.Drawing.Color.Gray;
            this.fcbRelay2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.fcbRelay2.Location = new System.Drawing.Point(3, 33);
            this.fcbRelay2.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.fcbRelay2.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.fcbRelay2.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.fcbRelay2.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.fcbRelay2.Name = "fcbRelay2";
            this.fcbRelay2.Size = new System.Drawing.Size(114, 24);
            this.fcbRelay2.TabIndex = 30;
            this.fcbRelay2.Text = "Relay 2";
            this.fcbRelay2.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.fcbRelay2.UseVisualStyleBackColor = false;
            this.fcbRelay2.CheckedChanged += new System.EventHandler(this.FcbRelay_CheckedChanged);
            // 
            // fcbRelay1
            // 
            this.fcbRelay1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.fcbRelay1.BackColor = System.Drawing.Color.Transparent;
            this.fcbRelay1.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fcbRelay1.DescriptionForeColor = System.Drawing.Color.Gray;
            this.fcbRelay1.DisabledForeColor = System.Drawing.Color.Gray;
            this.fcbRelay1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.fcbRelay1.Location = new System.Drawing.Point(3, 3);
            this.fcbRelay1.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.fcbRelay1.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.fcbRelay1.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.fcbRelay1.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.fcbRelay1.Name = "fcbRelay1";
            this.fcbRelay1.Size = new System.Drawing.Size(114, 24);
            this.fcbRelay1.TabIndex = 29;
            this.fcbRelay1.Text = "Relay 1";
            this.fcbRelay1.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.fcbRelay1.UseVisualStyleBackColor = false;
            this.fcbRelay1.CheckedChanged += new System.EventHandler(this.FcbRelay_CheckedChanged);
            // 
            // ExternalInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.table);
            this.Name = "ExternalInputControl";
            this.Size = new System.Drawing.Size(310, 90);
            this.table.ResumeLayout(false);
            this.tableRelay2.ResumeLayout(false);
            this.tableRelay2.PerformLayout();
            this.tableRelay3.ResumeLayout(false);
            this.tableRelay3.PerformLayout();
            this.tableRelay1.ResumeLayout(false);
            this.tableRelay1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private evneRo.DoubleBufferedTableLayoutPanel table;
        private evneRo.FlatCheckBox fcbRelay1;
        private evneRo.FlatCheckBox fcbRelay3;
        private evneRo.FlatCheckBox fcbRelay2;
        private evneRo.FlatRadioButton btnRelayOff3;
        private evneRo.FlatRadioButton btnRelayOff2;
        private evneRo.FlatRadioButton btnRelayOff1;
        private evneRo.FlatRadioButton btnRelayOn3;
        private evneRo.FlatRadioButton btnRelayOn2;
        private evneRo.FlatRadioButton btnRelayOn1;
        private System.Windows.Forms.Label lblOnRelay1;
        private System.Windows.Forms.Label lblOnRelay2;
        private System.Windows.Forms.Label lblOnRelay3;
        private System.Windows.Forms.Label lblOffRelay1;
        private System.Windows.Forms.Label lblOffRelay2;
        private System.Windows.Forms.Label lblOffRelay3;
        private evneRo.DoubleBufferedTableLayoutPanel tableRelay1;
        private evneRo.DoubleBufferedTableLayoutPanel tableRelay3;
        private evneRo.DoubleBufferedTableLayoutPanel tableRelay2;
        private PopupControl.ComboBox cbxScene2;
        private PopupControl.ComboBox cbxScene3;
        private PopupControl.ComboBox cbxScene1;
    }
}
