namespace evraZo.WinForms.LedOperationMode.SwitchesGraph
{
    partial class SwitchGraphEditorControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SwitchGraphEditorControl));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series motionSeries = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint motionPoint1 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(36526D, 100D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint motionPoint2 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(36527D, 100D);
            System.Windows.Forms.DataVisualization.Charting.Series relaySeries = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint relayPoint1 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(36526D, 100D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint relayPoint2 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(36526.208333333336D, 0D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint relayPoint3 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(36526.354166666664D, 100D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint relayPoint4 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(36526.625D, 0D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint relayPoint5 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(36526.979166666664D, 100D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint relayPoint6 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(36527D, 100D);
            this.chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            this.SuspendLayout();
            // 
            // chart
            // 
            this.chart.BackColor = System.Drawing.Color.Transparent;
            this.chart.Dock = System.Windows.Forms.DockStyle.Fill;
            chartArea.AxisX.IsStartedFromZero = false;
            chartArea.AxisX.LabelStyle.Format = "HH:mm";
            chartArea.AxisX.LabelStyle.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea.AxisX.MinorGrid.Enabled = true;
            chartArea.AxisX.MinorGrid.Interval = 1D;
            chartArea.AxisX.MinorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Hours;
            chartArea.AxisX.MinorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea.AxisX.ScaleView.MinSize = 60D;
            chartArea.AxisX.ScaleView.MinSizeType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Minutes;
            chartArea.AxisX.ScaleView.Position = 0D;
            chartArea.AxisX.ScaleView.SmallScrollMinSizeType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Minutes;
            chartArea.AxisX.ScaleView.SmallScrollSize = 10D;
            chartArea.AxisX.ScaleView.SmallScrollSizeType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Minutes;
            chartArea.AxisX.ScrollBar.Enabled = false;
            chartArea.AxisY.LabelStyle.Enabled = false;
            chartArea.AxisY.MajorGrid.Enabled = false;
            chartArea.AxisY.MajorTickMark.Enabled = false;
            chartArea.AxisY.Maximum = 100D;
            chartArea.AxisY.Minimum = 0D;
            chartArea.Name = "ChartArea";
            chartArea.Position.Auto = false;
            chartArea.Position.Height = 100F;
            chartArea.Position.Width = 100F;
            this.chart.ChartAreas.Add(chartArea);
            legend.Enabled = false;
            legend.Name = "Legend";
            this.chart.Legends.Add(legend);
            resources.ApplyResources(this.chart, "chart");
            this.chart.Name = "chart";
            motionSeries.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            motionSeries.BorderWidth = 3;
            motionSeries.ChartArea = "ChartArea";
            motionSeries.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.StepLine;
            motionSeries.Color = System.Drawing.Color.Red;
            motionSeries.Legend = "Legend";
            motionSeries.Name = "Motion";
            motionSeries.Points.Add(motionPoint1);
            motionSeries.Points.Add(motionPoint2);
            motionSeries.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Time;
            relaySeries.BorderWidth = 4;
            relaySeries.ChartArea = "ChartArea";
            relaySeries.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.StepLine;
            relaySeries.Color = System.Drawing.Color.Red;
            relaySeries.Legend = "Legend";
            relaySeries.Name = "Relay";
            relayPoint1.IsVisibleInLegend = true;
            relayPoint6.IsValueShownAsLabel = false;
            relayPoint6.IsVisibleInLegend = true;
            relaySeries.Points.Add(relayPoint1);
            relaySeries.Points.Add(relayPoint2);
            relaySeries.Points.Add(relayPoint3);
            relaySeries.Points.Add(relayPoint4);
            relaySeries.Points.Add(relayPoint5);
            relaySeries.Points.Add(relayPoint6);
            relaySeries.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Time;
            this.chart.Series.Add(relaySeries);
            this.chart.Series.Add(motionSeries);
            // 
            // SwitchGraphEditorControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.chart);
            this.Name = "SwitchGraphEditorControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataVisualization.Charting.Chart chart;
    }
}
