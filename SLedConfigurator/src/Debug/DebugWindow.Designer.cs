namespace SLedConfigurator.Debug
{
    partial class DebugWindow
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
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lblDevRefreshTasksQueuedLow = new System.Windows.Forms.Label();
            this.lblDevRefreshTasksQueuedVeryLow = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblDevRefreshTasksQueuedBelowNormal = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblDevRefreshTasksQueuedNormal = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblDevRefreshTasksRunningVeryLow = new System.Windows.Forms.Label();
            this.lblDevRefreshTasksRunningLow = new System.Windows.Forms.Label();
            this.lblDevRefreshTasksRunningBelowNormal = new System.Windows.Forms.Label();
            this.lblDevRefreshTasksRunningNormal = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.lblDevRefreshTasksRunningVeryHigh = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.lblDevRefreshTasksRunningHigh = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.lblDevRefreshTasksRunningAboveNormal = new System.Windows.Forms.Label();
            this.lblDevRefreshTasksQueuedAboveNormal = new System.Windows.Forms.Label();
            this.lblDevRefreshTasksQueuedVeryHigh = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.lblDevRefreshTasksQueuedHigh = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblThreadPoolCurThreads = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.lblThreadPoolMaxThreads = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.lblThreadPoolMinThreads = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnDevRefreshQuotaLoadVeryAggressive = new System.Windows.Forms.Button();
            this.btnDevRefreshQuotaLoadSerialize = new System.Windows.Forms.Button();
            this.btnDevRefreshQuotaLoadSlow = new System.Windows.Forms.Button();
            this.btnDevRefreshQuotaLoadDefault = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnDevRefreshQuotaLoadAggressive = new System.Windows.Forms.Button();
            this.nudDevRefreshQuotaCostHop2 = new System.Windows.Forms.NumericUpDown();
            this.lblQuotaCostsHop2 = new System.Windows.Forms.Label();
            this.nudDevRefreshQuotaCostHop1 = new System.Windows.Forms.NumericUpDown();
            this.lblQuotaCostsHop1 = new System.Windows.Forms.Label();
            this.nudDevRefreshQuotaCostHop0 = new System.Windows.Forms.NumericUpDown();
            this.label42 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.lblDevRefreshWaitingForQuotaTasks = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.lblDevRefreshThreadCount = new System.Windows.Forms.Label();
            this.lblDevRefreshQuotaCounter = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblNetCurTokenTimoutRequests = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.lblNetTotalTokenTimoutRequests = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.lblNetCurMinReplyTime = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.lblNetTotalMinReplyTime = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.lblNetCurMaxReplyTime = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lblNetTotalMaxReplyTime = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.btnNetReset = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.lblNetCurAvgReplyTime = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lblNetCurSuccessfulRequestPerc = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lblNetCurSuccessfulRequests = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.lblNetCurRequests = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lblNetTotalAvgReplyTime = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lblNetTotalSuccessfulRequestPerc = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lblNetTotalSuccessfulRequests = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lblNetTotalRequests = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.lblDeviceNetQuality = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.lblDeviceNetReplyTimeStdDev = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.lblDeviceNetHopCount = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.ckbDeviceNetLockSelectedDevice = new System.Windows.Forms.CheckBox();
            this.chartDeviceNet = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.btnDeviceNetReset = new System.Windows.Forms.Button();
            this.lblSelectedDeviceName = new System.Windows.Forms.Label();
            this.lblDeviceNetDynTimeout = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.lblDeviceNetCurMinReplyTime = new System.Windows.Forms.Label();
            this.lblDeviceNetTotalMinReplyTime = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.lblDeviceNetCurMaxReplyTime = new System.Windows.Forms.Label();
            this.lblDeviceNetTotalMaxReplyTime = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.lblDeviceNetCurAvgReplyTime = new System.Windows.Forms.Label();
            this.lblDeviceNetCurLate = new System.Windows.Forms.Label();
            this.lblDeviceNetCurRecv = new System.Windows.Forms.Label();
            this.lblDeviceNetCurSent = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.lblDeviceNetTotalAvgReplyTime = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.lblDeviceNetTotalLate = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.lblDeviceNetTotalRecv = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.lblDeviceNetTotalSent = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.timRefresh = new System.Windows.Forms.Timer(this.components);
            this.ckbAutoRefresh = new System.Windows.Forms.CheckBox();
            this.label26 = new System.Windows.Forms.Label();
            this.lblDevRefreshQuotaHighCounter = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDevRefreshQuotaCostHop2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDevRefreshQuotaCostHop1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDevRefreshQuotaCostHop0)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartDeviceNet)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(479, 469);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox4);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(471, 443);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Workload";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lblDevRefreshTasksQueuedLow);
            this.groupBox4.Controls.Add(this.lblDevRefreshTasksQueuedVeryLow);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.lblDevRefreshTasksQueuedBelowNormal);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.lblDevRefreshTasksQueuedNormal);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.lblDevRefreshTasksRunningVeryLow);
            this.groupBox4.Controls.Add(this.lblDevRefreshTasksRunningLow);
            this.groupBox4.Controls.Add(this.lblDevRefreshTasksRunningBelowNormal);
            this.groupBox4.Controls.Add(this.lblDevRefreshTasksRunningNormal);
            this.groupBox4.Controls.Add(this.label35);
            this.groupBox4.Controls.Add(this.lblDevRefreshTasksRunningVeryHigh);
            this.groupBox4.Controls.Add(this.label38);
            this.groupBox4.Controls.Add(this.lblDevRefreshTasksRunningHigh);
            this.groupBox4.Controls.Add(this.label43);
            this.groupBox4.Controls.Add(this.lblDevRefreshTasksRunningAboveNormal);
            this.groupBox4.Controls.Add(this.lblDevRefreshTasksQueuedAboveNormal);
            this.groupBox4.Controls.Add(this.lblDevRefreshTasksQueuedVeryHigh);
            this.groupBox4.Controls.Add(this.label41);
            this.groupBox4.Controls.Add(this.label39);
            this.groupBox4.Controls.Add(this.lblDevRefreshTasksQueuedHigh);
            this.groupBox4.Location = new System.Drawing.Point(6, 164);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(459, 187);
            this.groupBox4.TabIndex = 23;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Queued Tasks";
            // 
            // lblDevRefreshTasksQueuedLow
            // 
            this.lblDevRefreshTasksQueuedLow.AutoSize = true;
            this.lblDevRefreshTasksQueuedLow.Location = new System.Drawing.Point(130, 60);
            this.lblDevRefreshTasksQueuedLow.Name = "lblDevRefreshTasksQueuedLow";
            this.lblDevRefreshTasksQueuedLow.Size = new System.Drawing.Size(161, 13);
            this.lblDevRefreshTasksQueuedLow.TabIndex = 15;
            this.lblDevRefreshTasksQueuedLow.Text = "lblDevRefreshTasksQueuedLow";
            // 
            // lblDevRefreshTasksQueuedVeryLow
            // 
            this.lblDevRefreshTasksQueuedVeryLow.AutoSize = true;
            this.lblDevRefreshTasksQueuedVeryLow.Location = new System.Drawing.Point(130, 40);
            this.lblDevRefreshTasksQueuedVeryLow.Name = "lblDevRefreshTasksQueuedVeryLow";
            this.lblDevRefreshTasksQueuedVeryLow.Size = new System.Drawing.Size(182, 13);
            this.lblDevRefreshTasksQueuedVeryLow.TabIndex = 14;
            this.lblDevRefreshTasksQueuedVeryLow.Text = "lblDevRefreshTasksQueuedVeryLow";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 100);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(43, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "Normal:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 80);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(75, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Below Normal:";
            // 
            // lblDevRefreshTasksQueuedBelowNormal
            // 
            this.lblDevRefreshTasksQueuedBelowNormal.AutoSize = true;
            this.lblDevRefreshTasksQueuedBelowNormal.Location = new System.Drawing.Point(130, 80);
            this.lblDevRefreshTasksQueuedBelowNormal.Name = "lblDevRefreshTasksQueuedBelowNormal";
            this.lblDevRefreshTasksQueuedBelowNormal.Size = new System.Drawing.Size(203, 13);
            this.lblDevRefreshTasksQueuedBelowNormal.TabIndex = 16;
            this.lblDevRefreshTasksQueuedBelowNormal.Text = "lblDevRefreshTasksQueuedBelowNormal";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 60);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(30, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Low:";
            // 
            // lblDevRefreshTasksQueuedNormal
            // 
            this.lblDevRefreshTasksQueuedNormal.AutoSize = true;
            this.lblDevRefreshTasksQueuedNormal.Location = new System.Drawing.Point(130, 100);
            this.lblDevRefreshTasksQueuedNormal.Name = "lblDevRefreshTasksQueuedNormal";
            this.lblDevRefreshTasksQueuedNormal.Size = new System.Drawing.Size(174, 13);
            this.lblDevRefreshTasksQueuedNormal.TabIndex = 17;
            this.lblDevRefreshTasksQueuedNormal.Text = "lblDevRefreshTasksQueuedNormal";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 40);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Very Low:";
            // 
            // lblDevRefreshTasksRunningVeryLow
            // 
            this.lblDevRefreshTasksRunningVeryLow.AutoSize = true;
            this.lblDevRefreshTasksRunningVeryLow.Location = new System.Drawing.Point(258, 40);
            this.lblDevRefreshTasksRunningVeryLow.Name = "lblDevRefreshTasksRunningVeryLow";
            this.lblDevRefreshTasksRunningVeryLow.Size = new System.Drawing.Size(184, 13);
            this.lblDevRefreshTasksRunningVeryLow.TabIndex = 21;
            this.lblDevRefreshTasksRunningVeryLow.Text = "lblDevRefreshTasksRunningVeryLow";
            // 
            // lblDevRefreshTasksRunningLow
            // 
            this.lblDevRefreshTasksRunningLow.AutoSize = true;
            this.lblDevRefreshTasksRunningLow.Location = new System.Drawing.Point(258, 60);
            this.lblDevRefreshTasksRunningLow.Name = "lblDevRefreshTasksRunningLow";
            this.lblDevRefreshTasksRunningLow.Size = new System.Drawing.Size(163, 13);
            this.lblDevRefreshTasksRunningLow.TabIndex = 22;
            this.lblDevRefreshTasksRunningLow.Text = "lblDevRefreshTasksRunningLow";
            // 
            // lblDevRefreshTasksRunningBelowNormal
            // 
            this.lblDevRefreshTasksRunningBelowNormal.AutoSize = true;
            this.lblDevRefreshTasksRunningBelowNormal.Location = new System.Drawing.Point(258, 80);
            this.lblDevRefreshTasksRunningBelowNormal.Name = "lblDevRefreshTasksRunningBelowNormal";
            this.lblDevRefreshTasksRunningBelowNormal.Size = new System.Drawing.Size(205, 13);
            this.lblDevRefreshTasksRunningBelowNormal.TabIndex = 23;
            this.lblDevRefreshTasksRunningBelowNormal.Text = "lblDevRefreshTasksRunningBelowNormal";
            // 
            // lblDevRefreshTasksRunningNormal
            // 
            this.lblDevRefreshTasksRunningNormal.AutoSize = true;
            this.lblDevRefreshTasksRunningNormal.Location = new System.Drawing.Point(258, 100);
            this.lblDevRefreshTasksRunningNormal.Name = "lblDevRefreshTasksRunningNormal";
            this.lblDevRefreshTasksRunningNormal.Size = new System.Drawing.Size(176, 13);
            this.lblDevRefreshTasksRunningNormal.TabIndex = 24;
            this.lblDevRefreshTasksRunningNormal.Text = "lblDevRefreshTasksRunningNormal";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(130, 20);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(48, 13);
            this.label35.TabIndex = 25;
            this.label35.Text = "Queued:";
            // 
            // lblDevRefreshTasksRunningVeryHigh
            // 
            this.lblDevRefreshTasksRunningVeryHigh.AutoSize = true;
            this.lblDevRefreshTasksRunningVeryHigh.Location = new System.Drawing.Point(258, 160);
            this.lblDevRefreshTasksRunningVeryHigh.Name = "lblDevRefreshTasksRunningVeryHigh";
            this.lblDevRefreshTasksRunningVeryHigh.Size = new System.Drawing.Size(186, 13);
            this.lblDevRefreshTasksRunningVeryHigh.TabIndex = 35;
            this.lblDevRefreshTasksRunningVeryHigh.Text = "lblDevRefreshTasksRunningVeryHigh";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(258, 20);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(50, 13);
            this.label38.TabIndex = 26;
            this.label38.Text = "Running:";
            // 
            // lblDevRefreshTasksRunningHigh
            // 
            this.lblDevRefreshTasksRunningHigh.AutoSize = true;
            this.lblDevRefreshTasksRunningHigh.Location = new System.Drawing.Point(258, 140);
            this.lblDevRefreshTasksRunningHigh.Name = "lblDevRefreshTasksRunningHigh";
            this.lblDevRefreshTasksRunningHigh.Size = new System.Drawing.Size(165, 13);
            this.lblDevRefreshTasksRunningHigh.TabIndex = 34;
            this.lblDevRefreshTasksRunningHigh.Text = "lblDevRefreshTasksRunningHigh";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(6, 160);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(56, 13);
            this.label43.TabIndex = 29;
            this.label43.Text = "Very High:";
            // 
            // lblDevRefreshTasksRunningAboveNormal
            // 
            this.lblDevRefreshTasksRunningAboveNormal.AutoSize = true;
            this.lblDevRefreshTasksRunningAboveNormal.Location = new System.Drawing.Point(258, 120);
            this.lblDevRefreshTasksRunningAboveNormal.Name = "lblDevRefreshTasksRunningAboveNormal";
            this.lblDevRefreshTasksRunningAboveNormal.Size = new System.Drawing.Size(207, 13);
            this.lblDevRefreshTasksRunningAboveNormal.TabIndex = 33;
            this.lblDevRefreshTasksRunningAboveNormal.Text = "lblDevRefreshTasksRunningAboveNormal";
            // 
            // lblDevRefreshTasksQueuedAboveNormal
            // 
            this.lblDevRefreshTasksQueuedAboveNormal.AutoSize = true;
            this.lblDevRefreshTasksQueuedAboveNormal.Location = new System.Drawing.Point(130, 120);
            this.lblDevRefreshTasksQueuedAboveNormal.Name = "lblDevRefreshTasksQueuedAboveNormal";
            this.lblDevRefreshTasksQueuedAboveNormal.Size = new System.Drawing.Size(205, 13);
            this.lblDevRefreshTasksQueuedAboveNormal.TabIndex = 30;
            this.lblDevRefreshTasksQueuedAboveNormal.Text = "lblDevRefreshTasksQueuedAboveNormal";
            // 
            // lblDevRefreshTasksQueuedVeryHigh
            // 
            this.lblDevRefreshTasksQueuedVeryHigh.AutoSize = true;
            this.lblDevRefreshTasksQueuedVeryHigh.Location = new System.Drawing.Point(130, 160);
            this.lblDevRefreshTasksQueuedVeryHigh.Name = "lblDevRefreshTasksQueuedVeryHigh";
            this.lblDevRefreshTasksQueuedVeryHigh.Size = new System.Drawing.Size(184, 13);
            this.lblDevRefreshTasksQueuedVeryHigh.TabIndex = 32;
            this.lblDevRefreshTasksQueuedVeryHigh.Text = "lblDevRefreshTasksQueuedVeryHigh";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(6, 140);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(32, 13);
            this.label41.TabIndex = 28;
            this.label41.Text = "High:";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(6, 120);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(77, 13);
            this.label39.TabIndex = 27;
            this.label39.Text = "Above Normal:";
            // 
            // lblDevRefreshTasksQueuedHigh
            // 
            this.lblDevRefreshTasksQueuedHigh.AutoSize = true;
            this.lblDevRefreshTasksQueuedHigh.Location = new System.Drawing.Point(130, 140);
            this.lblDevRefreshTasksQueuedHigh.Name = "lblDevRefreshTasksQueuedHigh";
            this.lblDevRefreshTasksQueuedHigh.Size = new System.Drawing.Size(163, 13);
            this.lblDevRefreshTasksQueuedHigh.TabIndex = 31;
            this.lblDevRefreshTasksQueuedHigh.Text = "lblDevRefreshTasksQueuedHigh";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.lblThreadPoolCurThreads);
            this.groupBox3.Controls.Add(this.label30);
            this.groupBox3.Controls.Add(this.lblThreadPoolMaxThreads);
            this.groupBox3.Controls.Add(this.label29);
            this.groupBox3.Controls.Add(this.lblThreadPoolMinThreads);
            this.groupBox3.Controls.Add(this.label27);
            this.groupBox3.Location = new System.Drawing.Point(6, 357);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(459, 80);
            this.groupBox3.TabIndex = 22;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = ".net ThreadPool";
            // 
            // lblThreadPoolCurThreads
            // 
            this.lblThreadPoolCurThreads.AutoSize = true;
            this.lblThreadPoolCurThreads.Location = new System.Drawing.Point(132, 60);
            this.lblThreadPoolCurThreads.Name = "lblThreadPoolCurThreads";
            this.lblThreadPoolCurThreads.Size = new System.Drawing.Size(127, 13);
            this.lblThreadPoolCurThreads.TabIndex = 15;
            this.lblThreadPoolCurThreads.Text = "lblThreadPoolCurThreads";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(6, 60);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(119, 13);
            this.label30.TabIndex = 14;
            this.label30.Text = "Current Active Threads:";
            // 
            // lblThreadPoolMaxThreads
            // 
            this.lblThreadPoolMaxThreads.AutoSize = true;
            this.lblThreadPoolMaxThreads.Location = new System.Drawing.Point(132, 40);
            this.lblThreadPoolMaxThreads.Name = "lblThreadPoolMaxThreads";
            this.lblThreadPoolMaxThreads.Size = new System.Drawing.Size(131, 13);
            this.lblThreadPoolMaxThreads.TabIndex = 13;
            this.lblThreadPoolMaxThreads.Text = "lblThreadPoolMaxThreads";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(6, 40);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(104, 13);
            this.label29.TabIndex = 12;
            this.label29.Text = "Max. Avail. Threads:";
            // 
            // lblThreadPoolMinThreads
            // 
            this.lblThreadPoolMinThreads.AutoSize = true;
            this.lblThreadPoolMinThreads.Location = new System.Drawing.Point(132, 20);
            this.lblThreadPoolMinThreads.Name = "lblThreadPoolMinThreads";
            this.lblThreadPoolMinThreads.Size = new System.Drawing.Size(128, 13);
            this.lblThreadPoolMinThreads.TabIndex = 11;
            this.lblThreadPoolMinThreads.Text = "lblThreadPoolMinThreads";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(6, 20);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(101, 13);
            this.label27.TabIndex = 10;
            this.label27.Text = "Min. Avail. Threads:";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.lblDevRefreshQuotaHighCounter);
            this.groupBox1.Controls.Add(this.label26);
            this.groupBox1.Controls.Add(this.btnDevRefreshQuotaLoadVeryAggressive);
            this.groupBox1.Controls.Add(this.btnDevRefreshQuotaLoadSerialize);
            this.groupBox1.Controls.Add(this.btnDevRefreshQuotaLoadSlow);
            this.groupBox1.Controls.Add(this.btnDevRefreshQuotaLoadDefault);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btnDevRefreshQuotaLoadAggressive);
            this.groupBox1.Controls.Add(this.nudDevRefreshQuotaCostHop2);
            this.groupBox1.Controls.Add(this.lblQuotaCostsHop2);
            this.groupBox1.Controls.Add(this.nudDevRefreshQuotaCostHop1);
            this.groupBox1.Controls.Add(this.lblQuotaCostsHop1);
            this.groupBox1.Controls.Add(this.nudDevRefreshQuotaCostHop0);
            this.groupBox1.Controls.Add(this.label42);
            this.groupBox1.Controls.Add(this.label40);
            this.groupBox1.Controls.Add(this.lblDevRefreshWaitingForQuotaTasks);
            this.groupBox1.Controls.Add(this.label31);
            this.groupBox1.Controls.Add(this.lblDevRefreshThreadCount);
            this.groupBox1.Controls.Add(this.lblDevRefreshQuotaCounter);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(459, 152);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Device Refresh Scheduler";
            // 
            // btnDevRefreshQuotaLoadVeryAggressive
            // 
            this.btnDevRefreshQuotaLoadVeryAggressive.Location = new System.Drawing.Point(133, 104);
            this.btnDevRefreshQuotaLoadVeryAggressive.Name = "btnDevRefreshQuotaLoadVeryAggressive";
            this.btnDevRefreshQuotaLoadVeryAggressive.Size = new System.Drawing.Size(59, 34);
            this.btnDevRefreshQuotaLoadVeryAggressive.TabIndex = 57;
            this.btnDevRefreshQuotaLoadVeryAggressive.Text = "Very Aggress.";
            this.btnDevRefreshQuotaLoadVeryAggressive.UseVisualStyleBackColor = true;
            this.btnDevRefreshQuotaLoadVeryAggressive.Click += new System.EventHandler(this.btnDevRefreshQuotaLoadVeryAggressive_Click);
            // 
            // btnDevRefreshQuotaLoadSerialize
            // 
            this.btnDevRefreshQuotaLoadSerialize.Location = new System.Drawing.Point(393, 104);
            this.btnDevRefreshQuotaLoadSerialize.Name = "btnDevRefreshQuotaLoadSerialize";
            this.btnDevRefreshQuotaLoadSerialize.Size = new System.Drawing.Size(59, 34);
            this.btnDevRefreshQuotaLoadSerialize.TabIndex = 56;
            this.btnDevRefreshQuotaLoadSerialize.Text = "Serialize";
            this.btnDevRefreshQuotaLoadSerialize.UseVisualStyleBackColor = true;
            this.btnDevRefreshQuotaLoadSerialize.Click += new System.EventHandler(this.btnDevRefreshQuotaLoadSerialize_Click);
            // 
            // btnDevRefreshQuotaLoadSlow
            // 
            this.btnDevRefreshQuotaLoadSlow.Location = new System.Drawing.Point(328, 104);
            this.btnDevRefreshQuotaLoadSlow.Name = "btnDevRefreshQuotaLoadSlow";
            this.btnDevRefreshQuotaLoadSlow.Size = new System.Drawing.Size(59, 34);
            this.btnDevRefreshQuotaLoadSlow.TabIndex = 55;
            this.btnDevRefreshQuotaLoadSlow.Text = "Slow";
            this.btnDevRefreshQuotaLoadSlow.UseVisualStyleBackColor = true;
            this.btnDevRefreshQuotaLoadSlow.Click += new System.EventHandler(this.btnDevRefreshQuotaLoadSlow_Click);
            // 
            // btnDevRefreshQuotaLoadDefault
            // 
            this.btnDevRefreshQuotaLoadDefault.Location = new System.Drawing.Point(263, 104);
            this.btnDevRefreshQuotaLoadDefault.Name = "btnDevRefreshQuotaLoadDefault";
            this.btnDevRefreshQuotaLoadDefault.Size = new System.Drawing.Size(59, 34);
            this.btnDevRefreshQuotaLoadDefault.TabIndex = 54;
            this.btnDevRefreshQuotaLoadDefault.Text = "Default";
            this.btnDevRefreshQuotaLoadDefault.UseVisualStyleBackColor = true;
            this.btnDevRefreshQuotaLoadDefault.Click += new System.EventHandler(this.btnDevRefreshQuotaLoadDefault_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 110);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 13);
            this.label2.TabIndex = 53;
            this.label2.Text = "Load Quota Settings:";
            // 
            // btnDevRefreshQuotaLoadAggressive
            // 
            this.btnDevRefreshQuotaLoadAggressive.Location = new System.Drawing.Point(198, 104);
            this.btnDevRefreshQuotaLoadAggressive.Name = "btnDevRefreshQuotaLoadAggressive";
            this.btnDevRefreshQuotaLoadAggressive.Size = new System.Drawing.Size(59, 34);
            this.btnDevRefreshQuotaLoadAggressive.TabIndex = 50;
            this.btnDevRefreshQuotaLoadAggressive.Text = "Aggress.";
            this.btnDevRefreshQuotaLoadAggressive.UseVisualStyleBackColor = true;
            this.btnDevRefreshQuotaLoadAggressive.Click += new System.EventHandler(this.btnDevRefreshQuotaLoadAggressive_Click);
            // 
            // nudDevRefreshQuotaCostHop2
            // 
            this.nudDevRefreshQuotaCostHop2.Location = new System.Drawing.Point(391, 78);
            this.nudDevRefreshQuotaCostHop2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudDevRefreshQuotaCostHop2.Name = "nudDevRefreshQuotaCostHop2";
            this.nudDevRefreshQuotaCostHop2.Size = new System.Drawing.Size(62, 20);
            this.nudDevRefreshQuotaCostHop2.TabIndex = 46;
            this.nudDevRefreshQuotaCostHop2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudDevRefreshQuotaCostHop2.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.nudDevRefreshQuotaCostHop2.ValueChanged += new System.EventHandler(this.nudDevRefreshQuotaCostHop2_ValueChanged);
            // 
            // lblQuotaCostsHop2
            // 
            this.lblQuotaCostsHop2.AutoSize = true;
            this.lblQuotaCostsHop2.Location = new System.Drawing.Point(340, 80);
            this.lblQuotaCostsHop2.Name = "lblQuotaCostsHop2";
            this.lblQuotaCostsHop2.Size = new System.Drawing.Size(45, 13);
            this.lblQuotaCostsHop2.TabIndex = 45;
            this.lblQuotaCostsHop2.Text = "Hop >1:";
            // 
            // nudDevRefreshQuotaCostHop1
            // 
            this.nudDevRefreshQuotaCostHop1.Location = new System.Drawing.Point(263, 78);
            this.nudDevRefreshQuotaCostHop1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudDevRefreshQuotaCostHop1.Name = "nudDevRefreshQuotaCostHop1";
            this.nudDevRefreshQuotaCostHop1.Size = new System.Drawing.Size(62, 20);
            this.nudDevRefreshQuotaCostHop1.TabIndex = 44;
            this.nudDevRefreshQuotaCostHop1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudDevRefreshQuotaCostHop1.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.nudDevRefreshQuotaCostHop1.ValueChanged += new System.EventHandler(this.nudDevRefreshQuotaCostHop1_ValueChanged);
            // 
            // lblQuotaCostsHop1
            // 
            this.lblQuotaCostsHop1.AutoSize = true;
            this.lblQuotaCostsHop1.Location = new System.Drawing.Point(218, 80);
            this.lblQuotaCostsHop1.Name = "lblQuotaCostsHop1";
            this.lblQuotaCostsHop1.Size = new System.Drawing.Size(39, 13);
            this.lblQuotaCostsHop1.TabIndex = 43;
            this.lblQuotaCostsHop1.Text = "Hop 1:";
            // 
            // nudDevRefreshQuotaCostHop0
            // 
            this.nudDevRefreshQuotaCostHop0.Location = new System.Drawing.Point(135, 78);
            this.nudDevRefreshQuotaCostHop0.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudDevRefreshQuotaCostHop0.Name = "nudDevRefreshQuotaCostHop0";
            this.nudDevRefreshQuotaCostHop0.Size = new System.Drawing.Size(62, 20);
            this.nudDevRefreshQuotaCostHop0.TabIndex = 42;
            this.nudDevRefreshQuotaCostHop0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudDevRefreshQuotaCostHop0.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.nudDevRefreshQuotaCostHop0.ValueChanged += new System.EventHandler(this.nudDevRefreshQuotaCostHop0_ValueChanged);
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(90, 80);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(39, 13);
            this.label42.TabIndex = 41;
            this.label42.Text = "Hop 0:";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(6, 80);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(68, 13);
            this.label40.TabIndex = 40;
            this.label40.Text = "Quota Costs:";
            // 
            // lblDevRefreshWaitingForQuotaTasks
            // 
            this.lblDevRefreshWaitingForQuotaTasks.AutoSize = true;
            this.lblDevRefreshWaitingForQuotaTasks.Location = new System.Drawing.Point(132, 60);
            this.lblDevRefreshWaitingForQuotaTasks.Name = "lblDevRefreshWaitingForQuotaTasks";
            this.lblDevRefreshWaitingForQuotaTasks.Size = new System.Drawing.Size(183, 13);
            this.lblDevRefreshWaitingForQuotaTasks.TabIndex = 37;
            this.lblDevRefreshWaitingForQuotaTasks.Text = "lblDevRefreshWaitingForQuotaTasks";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(6, 60);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(122, 13);
            this.label31.TabIndex = 36;
            this.label31.Text = "Waiting for QuotaTasks:";
            // 
            // lblDevRefreshThreadCount
            // 
            this.lblDevRefreshThreadCount.AutoSize = true;
            this.lblDevRefreshThreadCount.Location = new System.Drawing.Point(132, 20);
            this.lblDevRefreshThreadCount.Name = "lblDevRefreshThreadCount";
            this.lblDevRefreshThreadCount.Size = new System.Drawing.Size(136, 13);
            this.lblDevRefreshThreadCount.TabIndex = 9;
            this.lblDevRefreshThreadCount.Text = "lblDevRefreshThreadCount";
            // 
            // lblDevRefreshQuotaCounter
            // 
            this.lblDevRefreshQuotaCounter.AutoSize = true;
            this.lblDevRefreshQuotaCounter.Location = new System.Drawing.Point(132, 40);
            this.lblDevRefreshQuotaCounter.Name = "lblDevRefreshQuotaCounter";
            this.lblDevRefreshQuotaCounter.Size = new System.Drawing.Size(140, 13);
            this.lblDevRefreshQuotaCounter.TabIndex = 20;
            this.lblDevRefreshQuotaCounter.Text = "lblDevRefreshQuotaCounter";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Worker Thread Count:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 40);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 13);
            this.label3.TabIndex = 19;
            this.label3.Text = "Quota Counter:";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(471, 443);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Network";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.lblNetCurTokenTimoutRequests);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.lblNetTotalTokenTimoutRequests);
            this.groupBox2.Controls.Add(this.label24);
            this.groupBox2.Controls.Add(this.lblNetCurMinReplyTime);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.lblNetTotalMinReplyTime);
            this.groupBox2.Controls.Add(this.label25);
            this.groupBox2.Controls.Add(this.lblNetCurMaxReplyTime);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.lblNetTotalMaxReplyTime);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.btnNetReset);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.lblNetCurAvgReplyTime);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.lblNetCurSuccessfulRequestPerc);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.lblNetCurSuccessfulRequests);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.lblNetCurRequests);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.lblNetTotalAvgReplyTime);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.lblNetTotalSuccessfulRequestPerc);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.lblNetTotalSuccessfulRequests);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.lblNetTotalRequests);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Location = new System.Drawing.Point(6, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(457, 178);
            this.groupBox2.TabIndex = 23;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Overall Network";
            // 
            // lblNetCurTokenTimoutRequests
            // 
            this.lblNetCurTokenTimoutRequests.AutoSize = true;
            this.lblNetCurTokenTimoutRequests.Location = new System.Drawing.Point(354, 160);
            this.lblNetCurTokenTimoutRequests.Name = "lblNetCurTokenTimoutRequests";
            this.lblNetCurTokenTimoutRequests.Size = new System.Drawing.Size(158, 13);
            this.lblNetCurTokenTimoutRequests.TabIndex = 39;
            this.lblNetCurTokenTimoutRequests.Text = "lblNetCurTokenTimoutRequests";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(228, 160);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(127, 13);
            this.label18.TabIndex = 38;
            this.label18.Text = "TokenTimeout Requests:";
            // 
            // lblNetTotalTokenTimoutRequests
            // 
            this.lblNetTotalTokenTimoutRequests.AutoSize = true;
            this.lblNetTotalTokenTimoutRequests.Location = new System.Drawing.Point(132, 160);
            this.lblNetTotalTokenTimoutRequests.Name = "lblNetTotalTokenTimoutRequests";
            this.lblNetTotalTokenTimoutRequests.Size = new System.Drawing.Size(166, 13);
            this.lblNetTotalTokenTimoutRequests.TabIndex = 37;
            this.lblNetTotalTokenTimoutRequests.Text = "lblNetTotalTokenTimoutRequests";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(6, 160);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(130, 13);
            this.label24.TabIndex = 36;
            this.label24.Text = "Token Timeout Requests:";
            // 
            // lblNetCurMinReplyTime
            // 
            this.lblNetCurMinReplyTime.AutoSize = true;
            this.lblNetCurMinReplyTime.Location = new System.Drawing.Point(354, 140);
            this.lblNetCurMinReplyTime.Name = "lblNetCurMinReplyTime";
            this.lblNetCurMinReplyTime.Size = new System.Drawing.Size(117, 13);
            this.lblNetCurMinReplyTime.TabIndex = 35;
            this.lblNetCurMinReplyTime.Text = "lblNetCurMinReplyTime";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(228, 140);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(108, 13);
            this.label23.TabIndex = 34;
            this.label23.Text = "Min. Reply Time [ms]:";
            // 
            // lblNetTotalMinReplyTime
            // 
            this.lblNetTotalMinReplyTime.AutoSize = true;
            this.lblNetTotalMinReplyTime.Location = new System.Drawing.Point(132, 140);
            this.lblNetTotalMinReplyTime.Name = "lblNetTotalMinReplyTime";
            this.lblNetTotalMinReplyTime.Size = new System.Drawing.Size(125, 13);
            this.lblNetTotalMinReplyTime.TabIndex = 33;
            this.lblNetTotalMinReplyTime.Text = "lblNetTotalMinReplyTime";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(6, 140);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(108, 13);
            this.label25.TabIndex = 32;
            this.label25.Text = "Min. Reply Time [ms]:";
            // 
            // lblNetCurMaxReplyTime
            // 
            this.lblNetCurMaxReplyTime.AutoSize = true;
            this.lblNetCurMaxReplyTime.Location = new System.Drawing.Point(354, 120);
            this.lblNetCurMaxReplyTime.Name = "lblNetCurMaxReplyTime";
            this.lblNetCurMaxReplyTime.Size = new System.Drawing.Size(120, 13);
            this.lblNetCurMaxReplyTime.TabIndex = 31;
            this.lblNetCurMaxReplyTime.Text = "lblNetCurMaxReplyTime";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(228, 120);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(111, 13);
            this.label16.TabIndex = 30;
            this.label16.Text = "Max. Reply Time [ms]:";
            // 
            // lblNetTotalMaxReplyTime
            // 
            this.lblNetTotalMaxReplyTime.AutoSize = true;
            this.lblNetTotalMaxReplyTime.Location = new System.Drawing.Point(132, 120);
            this.lblNetTotalMaxReplyTime.Name = "lblNetTotalMaxReplyTime";
            this.lblNetTotalMaxReplyTime.Size = new System.Drawing.Size(128, 13);
            this.lblNetTotalMaxReplyTime.TabIndex = 29;
            this.lblNetTotalMaxReplyTime.Text = "lblNetTotalMaxReplyTime";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(6, 120);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(111, 13);
            this.label20.TabIndex = 28;
            this.label20.Text = "Max. Reply Time [ms]:";
            // 
            // btnNetReset
            // 
            this.btnNetReset.Location = new System.Drawing.Point(278, 16);
            this.btnNetReset.Name = "btnNetReset";
            this.btnNetReset.Size = new System.Drawing.Size(50, 21);
            this.btnNetReset.TabIndex = 27;
            this.btnNetReset.Text = "Reset";
            this.btnNetReset.UseVisualStyleBackColor = true;
            this.btnNetReset.Click += new System.EventHandler(this.btnNetReset_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(228, 20);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(44, 13);
            this.label9.TabIndex = 26;
            this.label9.Text = "Current:";
            // 
            // lblNetCurAvgReplyTime
            // 
            this.lblNetCurAvgReplyTime.AutoSize = true;
            this.lblNetCurAvgReplyTime.Location = new System.Drawing.Point(354, 100);
            this.lblNetCurAvgReplyTime.Name = "lblNetCurAvgReplyTime";
            this.lblNetCurAvgReplyTime.Size = new System.Drawing.Size(119, 13);
            this.lblNetCurAvgReplyTime.TabIndex = 25;
            this.lblNetCurAvgReplyTime.Text = "lblNetCurAvgReplyTime";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(228, 100);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(110, 13);
            this.label13.TabIndex = 24;
            this.label13.Text = "Avg. Reply Time [ms]:";
            // 
            // lblNetCurSuccessfulRequestPerc
            // 
            this.lblNetCurSuccessfulRequestPerc.AutoSize = true;
            this.lblNetCurSuccessfulRequestPerc.Location = new System.Drawing.Point(354, 80);
            this.lblNetCurSuccessfulRequestPerc.Name = "lblNetCurSuccessfulRequestPerc";
            this.lblNetCurSuccessfulRequestPerc.Size = new System.Drawing.Size(164, 13);
            this.lblNetCurSuccessfulRequestPerc.TabIndex = 23;
            this.lblNetCurSuccessfulRequestPerc.Text = "lblNetCurSuccessfulRequestPerc";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(228, 80);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(116, 13);
            this.label17.TabIndex = 22;
            this.label17.Text = "Successful Request %:";
            // 
            // lblNetCurSuccessfulRequests
            // 
            this.lblNetCurSuccessfulRequests.AutoSize = true;
            this.lblNetCurSuccessfulRequests.Location = new System.Drawing.Point(354, 60);
            this.lblNetCurSuccessfulRequests.Name = "lblNetCurSuccessfulRequests";
            this.lblNetCurSuccessfulRequests.Size = new System.Drawing.Size(147, 13);
            this.lblNetCurSuccessfulRequests.TabIndex = 21;
            this.lblNetCurSuccessfulRequests.Text = "lblNetCurSuccessfulRequests";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(228, 60);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(110, 13);
            this.label19.TabIndex = 20;
            this.label19.Text = "Successful Requests:";
            // 
            // lblNetCurRequests
            // 
            this.lblNetCurRequests.AutoSize = true;
            this.lblNetCurRequests.Location = new System.Drawing.Point(354, 40);
            this.lblNetCurRequests.Name = "lblNetCurRequests";
            this.lblNetCurRequests.Size = new System.Drawing.Size(95, 13);
            this.lblNetCurRequests.TabIndex = 19;
            this.lblNetCurRequests.Text = "lblNetCurRequests";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(228, 40);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(80, 13);
            this.label21.TabIndex = 18;
            this.label21.Text = "Sent Requests:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 20);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(34, 13);
            this.label15.TabIndex = 17;
            this.label15.Text = "Total:";
            // 
            // lblNetTotalAvgReplyTime
            // 
            this.lblNetTotalAvgReplyTime.AutoSize = true;
            this.lblNetTotalAvgReplyTime.Location = new System.Drawing.Point(132, 100);
            this.lblNetTotalAvgReplyTime.Name = "lblNetTotalAvgReplyTime";
            this.lblNetTotalAvgReplyTime.Size = new System.Drawing.Size(127, 13);
            this.lblNetTotalAvgReplyTime.TabIndex = 16;
            this.lblNetTotalAvgReplyTime.Text = "lblNetTotalAvgReplyTime";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 100);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(110, 13);
            this.label14.TabIndex = 15;
            this.label14.Text = "Avg. Reply Time [ms]:";
            // 
            // lblNetTotalSuccessfulRequestPerc
            // 
            this.lblNetTotalSuccessfulRequestPerc.AutoSize = true;
            this.lblNetTotalSuccessfulRequestPerc.Location = new System.Drawing.Point(132, 80);
            this.lblNetTotalSuccessfulRequestPerc.Name = "lblNetTotalSuccessfulRequestPerc";
            this.lblNetTotalSuccessfulRequestPerc.Size = new System.Drawing.Size(172, 13);
            this.lblNetTotalSuccessfulRequestPerc.TabIndex = 14;
            this.lblNetTotalSuccessfulRequestPerc.Text = "lblNetTotalSuccessfulRequestPerc";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 80);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(116, 13);
            this.label12.TabIndex = 13;
            this.label12.Text = "Successful Request %:";
            // 
            // lblNetTotalSuccessfulRequests
            // 
            this.lblNetTotalSuccessfulRequests.AutoSize = true;
            this.lblNetTotalSuccessfulRequests.Location = new System.Drawing.Point(132, 60);
            this.lblNetTotalSuccessfulRequests.Name = "lblNetTotalSuccessfulRequests";
            this.lblNetTotalSuccessfulRequests.Size = new System.Drawing.Size(155, 13);
            this.lblNetTotalSuccessfulRequests.TabIndex = 12;
            this.lblNetTotalSuccessfulRequests.Text = "lblNetTotalSuccessfulRequests";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 60);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(110, 13);
            this.label10.TabIndex = 11;
            this.label10.Text = "Successful Requests:";
            // 
            // lblNetTotalRequests
            // 
            this.lblNetTotalRequests.AutoSize = true;
            this.lblNetTotalRequests.Location = new System.Drawing.Point(132, 40);
            this.lblNetTotalRequests.Name = "lblNetTotalRequests";
            this.lblNetTotalRequests.Size = new System.Drawing.Size(103, 13);
            this.lblNetTotalRequests.TabIndex = 10;
            this.lblNetTotalRequests.Text = "lblNetTotalRequests";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 40);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 13);
            this.label8.TabIndex = 8;
            this.label8.Text = "Sent Requests:";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.lblDeviceNetQuality);
            this.tabPage3.Controls.Add(this.label34);
            this.tabPage3.Controls.Add(this.lblDeviceNetReplyTimeStdDev);
            this.tabPage3.Controls.Add(this.label33);
            this.tabPage3.Controls.Add(this.lblDeviceNetHopCount);
            this.tabPage3.Controls.Add(this.label22);
            this.tabPage3.Controls.Add(this.ckbDeviceNetLockSelectedDevice);
            this.tabPage3.Controls.Add(this.chartDeviceNet);
            this.tabPage3.Controls.Add(this.btnDeviceNetReset);
            this.tabPage3.Controls.Add(this.lblSelectedDeviceName);
            this.tabPage3.Controls.Add(this.lblDeviceNetDynTimeout);
            this.tabPage3.Controls.Add(this.label28);
            this.tabPage3.Controls.Add(this.lblDeviceNetCurMinReplyTime);
            this.tabPage3.Controls.Add(this.lblDeviceNetTotalMinReplyTime);
            this.tabPage3.Controls.Add(this.label32);
            this.tabPage3.Controls.Add(this.lblDeviceNetCurMaxReplyTime);
            this.tabPage3.Controls.Add(this.lblDeviceNetTotalMaxReplyTime);
            this.tabPage3.Controls.Add(this.label36);
            this.tabPage3.Controls.Add(this.label37);
            this.tabPage3.Controls.Add(this.lblDeviceNetCurAvgReplyTime);
            this.tabPage3.Controls.Add(this.lblDeviceNetCurLate);
            this.tabPage3.Controls.Add(this.lblDeviceNetCurRecv);
            this.tabPage3.Controls.Add(this.lblDeviceNetCurSent);
            this.tabPage3.Controls.Add(this.label45);
            this.tabPage3.Controls.Add(this.lblDeviceNetTotalAvgReplyTime);
            this.tabPage3.Controls.Add(this.label47);
            this.tabPage3.Controls.Add(this.lblDeviceNetTotalLate);
            this.tabPage3.Controls.Add(this.label49);
            this.tabPage3.Controls.Add(this.lblDeviceNetTotalRecv);
            this.tabPage3.Controls.Add(this.label51);
            this.tabPage3.Controls.Add(this.lblDeviceNetTotalSent);
            this.tabPage3.Controls.Add(this.label53);
            this.tabPage3.Controls.Add(this.label11);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(471, 443);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Device Network";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // lblDeviceNetQuality
            // 
            this.lblDeviceNetQuality.AutoSize = true;
            this.lblDeviceNetQuality.Location = new System.Drawing.Point(171, 230);
            this.lblDeviceNetQuality.Name = "lblDeviceNetQuality";
            this.lblDeviceNetQuality.Size = new System.Drawing.Size(100, 13);
            this.lblDeviceNetQuality.TabIndex = 78;
            this.lblDeviceNetQuality.Text = "lblDeviceNetQuality";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(8, 230);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(125, 13);
            this.label34.TabIndex = 77;
            this.label34.Text = "Dyn. network Quality [%]:";
            // 
            // lblDeviceNetReplyTimeStdDev
            // 
            this.lblDeviceNetReplyTimeStdDev.AutoSize = true;
            this.lblDeviceNetReplyTimeStdDev.Location = new System.Drawing.Point(171, 210);
            this.lblDeviceNetReplyTimeStdDev.Name = "lblDeviceNetReplyTimeStdDev";
            this.lblDeviceNetReplyTimeStdDev.Size = new System.Drawing.Size(154, 13);
            this.lblDeviceNetReplyTimeStdDev.TabIndex = 76;
            this.lblDeviceNetReplyTimeStdDev.Text = "lblDeviceNetReplyTimeStdDev";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(8, 210);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(151, 13);
            this.label33.TabIndex = 75;
            this.label33.Text = "Reply Time std. deviation [ms]:";
            // 
            // lblDeviceNetHopCount
            // 
            this.lblDeviceNetHopCount.AutoSize = true;
            this.lblDeviceNetHopCount.Location = new System.Drawing.Point(171, 190);
            this.lblDeviceNetHopCount.Name = "lblDeviceNetHopCount";
            this.lblDeviceNetHopCount.Size = new System.Drawing.Size(116, 13);
            this.lblDeviceNetHopCount.TabIndex = 74;
            this.lblDeviceNetHopCount.Text = "lblDeviceNetHopCount";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(8, 190);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(61, 13);
            this.label22.TabIndex = 73;
            this.label22.Text = "Hop-Count:";
            // 
            // ckbDeviceNetLockSelectedDevice
            // 
            this.ckbDeviceNetLockSelectedDevice.AutoSize = true;
            this.ckbDeviceNetLockSelectedDevice.Location = new System.Drawing.Point(25, 28);
            this.ckbDeviceNetLockSelectedDevice.Name = "ckbDeviceNetLockSelectedDevice";
            this.ckbDeviceNetLockSelectedDevice.Size = new System.Drawing.Size(132, 17);
            this.ckbDeviceNetLockSelectedDevice.TabIndex = 72;
            this.ckbDeviceNetLockSelectedDevice.Text = "Lock Selected Device";
            this.ckbDeviceNetLockSelectedDevice.UseVisualStyleBackColor = true;
            // 
            // chartDeviceNet
            // 
            this.chartDeviceNet.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            chartArea1.AxisX.Interval = 1D;
            chartArea1.Name = "ChartArea1";
            this.chartDeviceNet.ChartAreas.Add(chartArea1);
            legend1.Alignment = System.Drawing.StringAlignment.Center;
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            legend1.Name = "Legend1";
            this.chartDeviceNet.Legends.Add(legend1);
            this.chartDeviceNet.Location = new System.Drawing.Point(6, 243);
            this.chartDeviceNet.Margin = new System.Windows.Forms.Padding(0);
            this.chartDeviceNet.Name = "chartDeviceNet";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.StackedColumn;
            series1.IsXValueIndexed = true;
            series1.Legend = "Legend1";
            series1.Name = "Min";
            series1.YValueMembers = "MinPackageReplyTime";
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.StackedColumn;
            series2.IsXValueIndexed = true;
            series2.Legend = "Legend1";
            series2.Name = "Max";
            series2.YValueMembers = "MaxPackageReplyTime";
            series3.ChartArea = "ChartArea1";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series3.IsXValueIndexed = true;
            series3.Legend = "Legend1";
            series3.Name = "Dynamic Timeout";
            series3.YValueMembers = "DynPackageReplyTime";
            this.chartDeviceNet.Series.Add(series1);
            this.chartDeviceNet.Series.Add(series2);
            this.chartDeviceNet.Series.Add(series3);
            this.chartDeviceNet.Size = new System.Drawing.Size(457, 154);
            this.chartDeviceNet.TabIndex = 71;
            this.chartDeviceNet.Text = "chart1";
            // 
            // btnDeviceNetReset
            // 
            this.btnDeviceNetReset.Location = new System.Drawing.Point(279, 26);
            this.btnDeviceNetReset.Name = "btnDeviceNetReset";
            this.btnDeviceNetReset.Size = new System.Drawing.Size(51, 21);
            this.btnDeviceNetReset.TabIndex = 70;
            this.btnDeviceNetReset.Text = "Reset";
            this.btnDeviceNetReset.UseVisualStyleBackColor = true;
            this.btnDeviceNetReset.Click += new System.EventHandler(this.btnDeviceNetReset_Click);
            // 
            // lblSelectedDeviceName
            // 
            this.lblSelectedDeviceName.AutoSize = true;
            this.lblSelectedDeviceName.Location = new System.Drawing.Point(100, 8);
            this.lblSelectedDeviceName.Name = "lblSelectedDeviceName";
            this.lblSelectedDeviceName.Size = new System.Drawing.Size(121, 13);
            this.lblSelectedDeviceName.TabIndex = 69;
            this.lblSelectedDeviceName.Text = "lblSelectedDeviceName";
            // 
            // lblDeviceNetDynTimeout
            // 
            this.lblDeviceNetDynTimeout.AutoSize = true;
            this.lblDeviceNetDynTimeout.Location = new System.Drawing.Point(171, 170);
            this.lblDeviceNetDynTimeout.Name = "lblDeviceNetDynTimeout";
            this.lblDeviceNetDynTimeout.Size = new System.Drawing.Size(125, 13);
            this.lblDeviceNetDynTimeout.TabIndex = 66;
            this.lblDeviceNetDynTimeout.Text = "lblDeviceNetDynTimeout";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(8, 170);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(114, 13);
            this.label28.TabIndex = 65;
            this.label28.Text = "Dynamic Timeout [ms]:";
            // 
            // lblDeviceNetCurMinReplyTime
            // 
            this.lblDeviceNetCurMinReplyTime.AutoSize = true;
            this.lblDeviceNetCurMinReplyTime.Location = new System.Drawing.Point(231, 150);
            this.lblDeviceNetCurMinReplyTime.Name = "lblDeviceNetCurMinReplyTime";
            this.lblDeviceNetCurMinReplyTime.Size = new System.Drawing.Size(151, 13);
            this.lblDeviceNetCurMinReplyTime.TabIndex = 64;
            this.lblDeviceNetCurMinReplyTime.Text = "lblDeviceNetCurMinReplyTime";
            // 
            // lblDeviceNetTotalMinReplyTime
            // 
            this.lblDeviceNetTotalMinReplyTime.AutoSize = true;
            this.lblDeviceNetTotalMinReplyTime.Location = new System.Drawing.Point(171, 150);
            this.lblDeviceNetTotalMinReplyTime.Name = "lblDeviceNetTotalMinReplyTime";
            this.lblDeviceNetTotalMinReplyTime.Size = new System.Drawing.Size(159, 13);
            this.lblDeviceNetTotalMinReplyTime.TabIndex = 62;
            this.lblDeviceNetTotalMinReplyTime.Text = "lblDeviceNetTotalMinReplyTime";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(8, 150);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(108, 13);
            this.label32.TabIndex = 61;
            this.label32.Text = "Min. Reply Time [ms]:";
            // 
            // lblDeviceNetCurMaxReplyTime
            // 
            this.lblDeviceNetCurMaxReplyTime.AutoSize = true;
            this.lblDeviceNetCurMaxReplyTime.Location = new System.Drawing.Point(231, 130);
            this.lblDeviceNetCurMaxReplyTime.Name = "lblDeviceNetCurMaxReplyTime";
            this.lblDeviceNetCurMaxReplyTime.Size = new System.Drawing.Size(154, 13);
            this.lblDeviceNetCurMaxReplyTime.TabIndex = 60;
            this.lblDeviceNetCurMaxReplyTime.Text = "lblDeviceNetCurMaxReplyTime";
            // 
            // lblDeviceNetTotalMaxReplyTime
            // 
            this.lblDeviceNetTotalMaxReplyTime.AutoSize = true;
            this.lblDeviceNetTotalMaxReplyTime.Location = new System.Drawing.Point(171, 130);
            this.lblDeviceNetTotalMaxReplyTime.Name = "lblDeviceNetTotalMaxReplyTime";
            this.lblDeviceNetTotalMaxReplyTime.Size = new System.Drawing.Size(162, 13);
            this.lblDeviceNetTotalMaxReplyTime.TabIndex = 58;
            this.lblDeviceNetTotalMaxReplyTime.Text = "lblDeviceNetTotalMaxReplyTime";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(8, 130);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(111, 13);
            this.label36.TabIndex = 57;
            this.label36.Text = "Max. Reply Time [ms]:";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(231, 30);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(44, 13);
            this.label37.TabIndex = 56;
            this.label37.Text = "Current:";
            // 
            // lblDeviceNetCurAvgReplyTime
            // 
            this.lblDeviceNetCurAvgReplyTime.AutoSize = true;
            this.lblDeviceNetCurAvgReplyTime.Location = new System.Drawing.Point(231, 110);
            this.lblDeviceNetCurAvgReplyTime.Name = "lblDeviceNetCurAvgReplyTime";
            this.lblDeviceNetCurAvgReplyTime.Size = new System.Drawing.Size(153, 13);
            this.lblDeviceNetCurAvgReplyTime.TabIndex = 55;
            this.lblDeviceNetCurAvgReplyTime.Text = "lblDeviceNetCurAvgReplyTime";
            // 
            // lblDeviceNetCurLate
            // 
            this.lblDeviceNetCurLate.AutoSize = true;
            this.lblDeviceNetCurLate.Location = new System.Drawing.Point(231, 90);
            this.lblDeviceNetCurLate.Name = "lblDeviceNetCurLate";
            this.lblDeviceNetCurLate.Size = new System.Drawing.Size(105, 13);
            this.lblDeviceNetCurLate.TabIndex = 53;
            this.lblDeviceNetCurLate.Text = "lblDeviceNetCurLate";
            // 
            // lblDeviceNetCurRecv
            // 
            this.lblDeviceNetCurRecv.AutoSize = true;
            this.lblDeviceNetCurRecv.Location = new System.Drawing.Point(231, 70);
            this.lblDeviceNetCurRecv.Name = "lblDeviceNetCurRecv";
            this.lblDeviceNetCurRecv.Size = new System.Drawing.Size(110, 13);
            this.lblDeviceNetCurRecv.TabIndex = 51;
            this.lblDeviceNetCurRecv.Text = "lblDeviceNetCurRecv";
            // 
            // lblDeviceNetCurSent
            // 
            this.lblDeviceNetCurSent.AutoSize = true;
            this.lblDeviceNetCurSent.Location = new System.Drawing.Point(231, 50);
            this.lblDeviceNetCurSent.Name = "lblDeviceNetCurSent";
            this.lblDeviceNetCurSent.Size = new System.Drawing.Size(106, 13);
            this.lblDeviceNetCurSent.TabIndex = 50;
            this.lblDeviceNetCurSent.Text = "lblDeviceNetCurSent";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(171, 30);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(34, 13);
            this.label45.TabIndex = 48;
            this.label45.Text = "Total:";
            // 
            // lblDeviceNetTotalAvgReplyTime
            // 
            this.lblDeviceNetTotalAvgReplyTime.AutoSize = true;
            this.lblDeviceNetTotalAvgReplyTime.Location = new System.Drawing.Point(171, 110);
            this.lblDeviceNetTotalAvgReplyTime.Name = "lblDeviceNetTotalAvgReplyTime";
            this.lblDeviceNetTotalAvgReplyTime.Size = new System.Drawing.Size(161, 13);
            this.lblDeviceNetTotalAvgReplyTime.TabIndex = 47;
            this.lblDeviceNetTotalAvgReplyTime.Text = "lblDeviceNetTotalAvgReplyTime";
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(8, 110);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(110, 13);
            this.label47.TabIndex = 46;
            this.label47.Text = "Avg. Reply Time [ms]:";
            // 
            // lblDeviceNetTotalLate
            // 
            this.lblDeviceNetTotalLate.AutoSize = true;
            this.lblDeviceNetTotalLate.Location = new System.Drawing.Point(171, 90);
            this.lblDeviceNetTotalLate.Name = "lblDeviceNetTotalLate";
            this.lblDeviceNetTotalLate.Size = new System.Drawing.Size(113, 13);
            this.lblDeviceNetTotalLate.TabIndex = 45;
            this.lblDeviceNetTotalLate.Text = "lblDeviceNetTotalLate";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(8, 90);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(82, 13);
            this.label49.TabIndex = 44;
            this.label49.Text = "Late Packages:";
            // 
            // lblDeviceNetTotalRecv
            // 
            this.lblDeviceNetTotalRecv.AutoSize = true;
            this.lblDeviceNetTotalRecv.Location = new System.Drawing.Point(171, 70);
            this.lblDeviceNetTotalRecv.Name = "lblDeviceNetTotalRecv";
            this.lblDeviceNetTotalRecv.Size = new System.Drawing.Size(118, 13);
            this.lblDeviceNetTotalRecv.TabIndex = 43;
            this.lblDeviceNetTotalRecv.Text = "lblDeviceNetTotalRecv";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(8, 70);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(107, 13);
            this.label51.TabIndex = 42;
            this.label51.Text = "Received Packages:";
            // 
            // lblDeviceNetTotalSent
            // 
            this.lblDeviceNetTotalSent.AutoSize = true;
            this.lblDeviceNetTotalSent.Location = new System.Drawing.Point(171, 50);
            this.lblDeviceNetTotalSent.Name = "lblDeviceNetTotalSent";
            this.lblDeviceNetTotalSent.Size = new System.Drawing.Size(114, 13);
            this.lblDeviceNetTotalSent.TabIndex = 41;
            this.lblDeviceNetTotalSent.Text = "lblDeviceNetTotalSent";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(8, 50);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(83, 13);
            this.label53.TabIndex = 40;
            this.label53.Text = "Sent Packages:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(8, 8);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(89, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Selected Device:";
            // 
            // timRefresh
            // 
            this.timRefresh.Enabled = true;
            this.timRefresh.Interval = 1000;
            this.timRefresh.Tick += new System.EventHandler(this.timRefresh_Tick);
            // 
            // ckbAutoRefresh
            // 
            this.ckbAutoRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ckbAutoRefresh.AutoSize = true;
            this.ckbAutoRefresh.Checked = true;
            this.ckbAutoRefresh.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbAutoRefresh.Location = new System.Drawing.Point(4, 475);
            this.ckbAutoRefresh.Name = "ckbAutoRefresh";
            this.ckbAutoRefresh.Size = new System.Drawing.Size(88, 17);
            this.ckbAutoRefresh.TabIndex = 19;
            this.ckbAutoRefresh.Text = "Auto Refresh";
            this.ckbAutoRefresh.UseVisualStyleBackColor = true;
            this.ckbAutoRefresh.CheckedChanged += new System.EventHandler(this.ckbAutoRefresh_CheckedChanged);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(260, 40);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(32, 13);
            this.label26.TabIndex = 58;
            this.label26.Text = "High:";
            // 
            // lblDevRefreshQuotaHighCounter
            // 
            this.lblDevRefreshQuotaHighCounter.AutoSize = true;
            this.lblDevRefreshQuotaHighCounter.Location = new System.Drawing.Point(325, 40);
            this.lblDevRefreshQuotaHighCounter.Name = "lblDevRefreshQuotaHighCounter";
            this.lblDevRefreshQuotaHighCounter.Size = new System.Drawing.Size(162, 13);
            this.lblDevRefreshQuotaHighCounter.TabIndex = 59;
            this.lblDevRefreshQuotaHighCounter.Text = "lblDevRefreshQuotaHighCounter";
            // 
            // DebugWindow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(479, 495);
            this.Controls.Add(this.ckbAutoRefresh);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "DebugWindow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Debug Window - Statistics";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DebugWindow_FormClosed);
            this.Load += new System.EventHandler(this.DebugWindow_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDevRefreshQuotaCostHop2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDevRefreshQuotaCostHop1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDevRefreshQuotaCostHop0)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartDeviceNet)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label lblDevRefreshTasksQueuedNormal;
        private System.Windows.Forms.Label lblDevRefreshTasksQueuedBelowNormal;
        private System.Windows.Forms.Label lblDevRefreshTasksQueuedLow;
        private System.Windows.Forms.Label lblDevRefreshTasksQueuedVeryLow;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblDevRefreshThreadCount;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Timer timRefresh;
        private System.Windows.Forms.Label lblDevRefreshQuotaCounter;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblNetCurTokenTimoutRequests;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lblNetTotalTokenTimoutRequests;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label lblNetCurMinReplyTime;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label lblNetTotalMinReplyTime;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label lblNetCurMaxReplyTime;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lblNetTotalMaxReplyTime;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button btnNetReset;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblNetCurAvgReplyTime;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lblNetCurSuccessfulRequestPerc;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lblNetCurSuccessfulRequests;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lblNetCurRequests;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lblNetTotalAvgReplyTime;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblNetTotalSuccessfulRequestPerc;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblNetTotalSuccessfulRequests;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblNetTotalRequests;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox ckbAutoRefresh;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label lblDeviceNetDynTimeout;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label lblDeviceNetCurMinReplyTime;
        private System.Windows.Forms.Label lblDeviceNetTotalMinReplyTime;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label lblDeviceNetCurMaxReplyTime;
        private System.Windows.Forms.Label lblDeviceNetTotalMaxReplyTime;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label lblDeviceNetCurAvgReplyTime;
        private System.Windows.Forms.Label lblDeviceNetCurLate;
        private System.Windows.Forms.Label lblDeviceNetCurRecv;
        private System.Windows.Forms.Label lblDeviceNetCurSent;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label lblDeviceNetTotalAvgReplyTime;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label lblDeviceNetTotalLate;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label lblDeviceNetTotalRecv;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label lblDeviceNetTotalSent;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnDeviceNetReset;
        private System.Windows.Forms.Label lblSelectedDeviceName;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartDeviceNet;
        private System.Windows.Forms.CheckBox ckbDeviceNetLockSelectedDevice;
        private System.Windows.Forms.Label lblDeviceNetHopCount;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lblThreadPoolMinThreads;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label lblThreadPoolCurThreads;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label lblThreadPoolMaxThreads;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label lblDevRefreshTasksRunningNormal;
        private System.Windows.Forms.Label lblDevRefreshTasksRunningBelowNormal;
        private System.Windows.Forms.Label lblDevRefreshTasksRunningLow;
        private System.Windows.Forms.Label lblDevRefreshTasksRunningVeryLow;
        private System.Windows.Forms.Label lblDevRefreshTasksRunningVeryHigh;
        private System.Windows.Forms.Label lblDevRefreshTasksRunningHigh;
        private System.Windows.Forms.Label lblDevRefreshTasksRunningAboveNormal;
        private System.Windows.Forms.Label lblDevRefreshTasksQueuedVeryHigh;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label lblDevRefreshTasksQueuedHigh;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label lblDevRefreshTasksQueuedAboveNormal;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label lblDevRefreshWaitingForQuotaTasks;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label lblDeviceNetReplyTimeStdDev;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label lblDeviceNetQuality;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.NumericUpDown nudDevRefreshQuotaCostHop2;
        private System.Windows.Forms.Label lblQuotaCostsHop2;
        private System.Windows.Forms.NumericUpDown nudDevRefreshQuotaCostHop1;
        private System.Windows.Forms.Label lblQuotaCostsHop1;
        private System.Windows.Forms.NumericUpDown nudDevRefreshQuotaCostHop0;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnDevRefreshQuotaLoadSlow;
        private System.Windows.Forms.Button btnDevRefreshQuotaLoadDefault;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnDevRefreshQuotaLoadAggressive;
        private System.Windows.Forms.Button btnDevRefreshQuotaLoadSerialize;
        private System.Windows.Forms.Button btnDevRefreshQuotaLoadVeryAggressive;
        private System.Windows.Forms.Label lblDevRefreshQuotaHighCounter;
        private System.Windows.Forms.Label label26;
    }
}
