/*
 * Polls statistics on each tick of a 1000 ms timer that starts enabled and shows them on three
 * tabs: scheduler workload and thread-pool counts, network-wide request figures, and per-device
 * package figures with a rolling chart. The scheduler reference is fetched in the Load handler and
 * cleared on close, so every handler that uses it depends on that order. For the selected device,
 * totals are copied from each new snapshot, while the "Cur" figures are merged into curDeviceStats
 * until the next reset. The chart is data-bound to graphPoints, which acts as a fixed-length
 * sliding window. The quota-cost spinners both display scheduler costs and write edited costs back
 * to the scheduler.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BridaLio;
using BridaLio.DeviceManagement;
using BridaLio.Utils;

namespace SLedConfigurator.Debug
{
    public partial class DebugWindow : Form
    {
        /// <summary>
        /// Set in DebugWindow_Load and set to null in DebugWindow_FormClosed; the workload refresh
        /// and the quota handlers dereference it.
        /// </summary>
        private DeviceRefreshScheduler refreshManager;
        /// <summary>
        /// One chart sample; its property names match the YValueMembers of the "Max", "Min" and
        /// "Dynamic Timeout" series.
        /// </summary>
        private class GraphPoint
        {
            [Bindable(true)]
            public int MaxPackageReplyTime { get; set; }
            [Bindable(true)]
            public int MinPackageReplyTime { get; set; }
            [Bindable(true)]
            public int DynPackageReplyTime { get; set; }
            /// <summary>
            /// Zero sample used to pre-fill the chart window.
            /// </summary>
            public GraphPoint()
            {
                MaxPackageReplyTime = 0;
                MinPackageReplyTime = 0;
                DynPackageReplyTime = 0;
            }
            /// <summary>
            /// The Min and Max series are stacked columns, so Max stores the span above the minimum
            /// and the column top lands on the real maximum. Example: min 12 ms, max 30 ms gives
            /// Min 12 and Max 18, and the stacked top reaches 30. If no package was received, both
            /// are 0 and only the dynamic timeout line carries a value.
            /// </summary>
            public GraphPoint(slControlNetDeviceBase.NetStatistics stats)
            {
                DynPackageReplyTime = stats.DynPackageReplyTime;
                if(stats.CurRecvPackageCount > 0)
                {
                    MinPackageReplyTime = stats.CurMinPackageReplyTime;
                    MaxPackageReplyTime = stats.CurMaxPackageReplyTime - stats.CurMinPackageReplyTime;
                } else
                {
                    MinPackageReplyTime = 0;
                    MaxPackageReplyTime = 0;
                }
            }
        }
        private BindingList<GraphPoint> graphPoints = new BindingList<GraphPoint>();
        /// <summary>
        /// Window length in samples; at one sample per 1000 ms tick this covers about a minute.
        /// </summary>
        private int GraphPointCount = 60;

        private slControlDevice selectedDevice;
        public slControlDevice SelectedDevice
        {
            get
            {
                return selectedDevice;
            }
            set
            {
                // A change is ignored when the same device is assigned again or while the lock
                // checkbox is ticked. An accepted change clears the accumulated figures, refills
                // the graph with zeros and redraws at once instead of waiting for the next tick.
                if (value != selectedDevice && !ckbDeviceNetLockSelectedDevice.Checked)
                {
                    selectedDevice = value;
                    ResetCurDeviceStats();
                    InitDeviceGraph();
                    RefreshDeviceNetworkStatistics();
                }
            }
        }

        public DebugWindow()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Each tick redraws all three tabs in turn, whichever tab is visible.
        /// </summary>
        private void timRefresh_Tick(object sender, EventArgs e)
        {
            RefreshWorkloadStatistics();
            RefreshOverallNetworkStatistics();
            RefreshDeviceNetworkStatistics();
        }

        private void RefreshWorkloadStatistics()
        {
            DeviceRefreshScheduler.DebugInfo info = refreshManager.GetDebugInfo();

            lblDevRefreshThreadCount.Text = info.ThreadCount.ToString();
            lblDevRefreshQuotaCounter.Text = info.quotaCounter.ToString();
            lblDevRefreshQuotaHighCounter.Text = info.quotaHighCounter.ToString();
            lblDevRefreshWaitingForQuotaTasks.Text = info.waitingForQuotaTasks.ToString();

            // QueueLengths and RunningJobs must hold at least seven entries; indices 0 to 6 map to
            // the rows from Very Low to Very High.
            lblDevRefreshTasksQueuedVeryLow.Text = info.QueueLengths[0].ToString();
            lblDevRefreshTasksQueuedLow.Text = info.QueueLengths[1].ToString();
            lblDevRefreshTasksQueuedBelowNormal.Text = info.QueueLengths[2].ToString();
            lblDevRefreshTasksQueuedNormal.Text = info.QueueLengths[3].ToString();
            lblDevRefreshTasksQueuedAboveNormal.Text = info.QueueLengths[4].ToString();
            lblDevRefreshTasksQueuedHigh.Text = info.QueueLengths[5].ToString();
            lblDevRefreshTasksQueuedVeryHigh.Text = info.QueueLengths[6].ToString();

            lblDevRefreshTasksRunningVeryLow.Text = info.RunningJobs[0].ToString();
            lblDevRefreshTasksRunningLow.Text = info.RunningJobs[1].ToString();
            lblDevRefreshTasksRunningBelowNormal.Text = info.RunningJobs[2].ToString();
            lblDevRefreshTasksRunningNormal.Text = info.RunningJobs[3].ToString();
            lblDevRefreshTasksRunningAboveNormal.Text = info.RunningJobs[4].ToString();
            lblDevRefreshTasksRunningHigh.Text = info.RunningJobs[5].ToString();
            lblDevRefreshTasksRunningVeryHigh.Text = info.RunningJobs[6].ToString();

            // Assigning Value raises ValueChanged when the value differs, so the handlers below
            // write the same cost back to the scheduler. The cost must fall within the spinner
            // range, because Minimum is 1 and an out-of-range Value throws.
            nudDevRefreshQuotaCostHop0.Value = refreshManager.GetTaskQuotaCost(DeviceRefreshScheduler.TaskQuotaGroups.PingWithClockSyncAndRefresh);
            nudDevRefreshQuotaCostHop1.Value = refreshManager.GetTaskQuotaCost(DeviceRefreshScheduler.TaskQuotaGroups.PingWithClockSync);
            nudDevRefreshQuotaCostHop2.Value = refreshManager.GetTaskQuotaCost(DeviceRefreshScheduler.TaskQuotaGroups.Ping);

            int minWorkerThreads, minCompletionPortThreads;
            System.Threading.ThreadPool.GetMinThreads(out minWorkerThreads, out minCompletionPortThreads);
            int maxWorkerThreads, maxCompletionPortThreads;
            System.Threading.ThreadPool.GetMaxThreads(out maxWorkerThreads, out maxCompletionPortThreads);
            int curWorkerThreads, curCompletionPortThreads;
            System.Threading.ThreadPool.GetAvailableThreads(out curWorkerThreads, out curCompletionPortThreads);
            lblThreadPoolMinThreads.Text = minWorkerThreads.ToString();
            lblThreadPoolMaxThreads.Text = maxWorkerThreads.ToString();
            // Busy workers are the maximum minus the available count. Example: max 32767 and
            // available 32760 show 7. Completion-port counts are read but not shown.
            lblThreadPoolCurThreads.Text = (maxWorkerThreads - curWorkerThreads).ToString();
        }

        private void RefreshOverallNetworkStatistics()
        {
            slControlNetDeviceBase.DebugInfo info = slControlNetDeviceBase.GetDebugInfo();
            //Overall data
            lblNetTotalRequests.Text = info.TotalSentRequestCount.ToString();
            lblNetTotalSuccessfulRequests.Text = info.TotalSuccessfulRequestCount.ToString();
            // The "0.00%" format multiplies by 100, so 0.9512 displays as "95.12%".
            lblNetTotalSuccessfulRequestPerc.Text = info.TotalAvgSuccessfulRequestPrecentage.ToString("0.00%");
            lblNetTotalAvgReplyTime.Text = info.TotalAvgReplyTime.ToString() + " ms";
            lblNetTotalMaxReplyTime.Text = info.TotalMaxReplyTime.ToString() + " ms";
            lblNetTotalMinReplyTime.Text = info.TotalMinReplyTime.ToString() + " ms";
            lblNetTotalTokenTimoutRequests.Text = info.TotalTokenTimeoutRequestCount.ToString();

            //Current data
            lblNetCurRequests.Text = info.CurSentRequestCount.ToString();
            lblNetCurSuccessfulRequests.Text = info.CurSuccessfulRequestCount.ToString();
            lblNetCurSuccessfulRequestPerc.Text = info.CurAvgSuccessfulRequestPercentage.ToString("0.00%");
            lblNetCurAvgReplyTime.Text = info.CurAvgReplyTime.ToString() + " ms";
            lblNetCurMaxReplyTime.Text = info.CurMaxReplyTime.ToString() + " ms";
            lblNetCurMinReplyTime.Text = info.CurMinReplyTime.ToString() + " ms";
            lblNetCurTokenTimoutRequests.Text = info.CurTokenTimeoutRequestCount.ToString();


        }

        private void RefreshDeviceNetworkStatistics()
        {
            // The field is read once, so the whole refresh works on a single device.
            var device = selectedDevice;
            if (device != null)
            {
                lblSelectedDeviceName.Text = device.Name;
                // The cast throws InvalidCastException if the device is not an
                // slControlNetDeviceBase. After the merge, curDeviceStats holds the latest totals
                // plus the "Cur" values accumulated since the last reset.
                var stats = ((slControlNetDeviceBase)device).GetNetStatistics(true);
                UpdateCurDeviceStats(stats);

                lblDeviceNetTotalSent.Text = curDeviceStats.TotalSentPackageCount.ToString();
                lblDeviceNetTotalRecv.Text = curDeviceStats.TotalRecvPackageCount.ToString();
                lblDeviceNetTotalLate.Text = curDeviceStats.TotalLatePackageCount.ToString();
                lblDeviceNetTotalAvgReplyTime.Text = curDeviceStats.TotalAvgPackageReplyTime.ToString() + " ms";
                lblDeviceNetTotalMinReplyTime.Text = curDeviceStats.TotalMinPackageReplyTime.ToString() + " ms";
                lblDeviceNetTotalMaxReplyTime.Text = curDeviceStats.TotalMaxPackageReplyTime.ToString() + " ms";

                lblDeviceNetCurSent.Text = curDeviceStats.CurSentPackageCount.ToString();
                lblDeviceNetCurRecv.Text = curDeviceStats.CurRecvPackageCount.ToString();
                lblDeviceNetCurLate.Text = curDeviceStats.CurLatePackageCount.ToString();
                // Shows "-" until a package has been received since the reset, because the minimum
                // would otherwise still be int.MaxValue and the average has no samples.
                lblDeviceNetCurAvgReplyTime.Text = curDeviceStats.CurRecvPackageCount > 0 ? curDeviceStats.CurAvgPackageReplyTime.ToString() + " ms" : "-";
                lblDeviceNetCurMinReplyTime.Text = curDeviceStats.CurRecvPackageCount > 0 ? curDeviceStats.CurMinPackageReplyTime.ToString() + " ms" : "-";
                lblDeviceNetCurMaxReplyTime.Text = curDeviceStats.CurRecvPackageCount > 0 ? curDeviceStats.CurMaxPackageReplyTime.ToString() + " ms" : "-";

                    

                lblDeviceNetDynTimeout.Text = stats.DynPackageReplyTime.ToString() + " ms";
                // Hops are taken as the initial TTL minus the TTL seen on replies. Example: 64 and
                // 62 show 2.
                lblDeviceNetHopCount.Text = (device.InitialReplyTTL - stats.ReplyTTL).ToString();
                // A negative deviation is shown as "-" rather than as a number.
                lblDeviceNetReplyTimeStdDev.Text = stats.PackageReplyTimeDeviation >= 0 ? stats.PackageReplyTimeDeviation.ToString() + " ms" : "-";
                lblDeviceNetQuality.Text = ((int)stats.NetQuality).ToString() + " %";

                // Graph points are added only while a device is selected, so the chart pauses
                // without one.
                AddGraphPoint(stats);
            }
            else
            {
                lblSelectedDeviceName.Text = "No device selected";
                lblDeviceNetTotalSent.Text = "";
                lblDeviceNetTotalRecv.Text = "";
                lblDeviceNetTotalLate.Text = "";
                lblDeviceNetTotalAvgReplyTime.Text = "";
                lblDeviceNetTotalMinReplyTime.Text = "";
                lblDeviceNetTotalMaxReplyTime.Text = "";

                lblDeviceNetCurSent.Text = "";
                lblDeviceNetCurRecv.Text = "";
                lblDeviceNetCurLate.Text = "";
                lblDeviceNetCurAvgReplyTime.Text = "";
                lblDeviceNetCurMinReplyTime.Text = "";
                lblDeviceNetCurMaxReplyTime.Text = "";

                lblDeviceNetHopCount.Text = "";
                lblDeviceNetDynTimeout.Text = "";
                lblDeviceNetReplyTimeStdDev.Text = "";
                lblDeviceNetQuality.Text = "";
            }
        }

        /// <summary>
        /// Holds the total figures copied from the latest snapshot and the "Cur" figures merged
        /// since the last ResetCurDeviceStats.
        /// </summary>
        slControlNetDeviceBase.NetStatistics curDeviceStats;

        /// <summary>
        /// Totals and the dynamic timeout are overwritten. The "Cur" minimum and maximum are folded
        /// with Math.Min and Math.Max, and the "Cur" counts and sums are added. Example: 10 sent so
        /// far plus a snapshot reporting 5 gives 15.
        /// </summary>
        private void UpdateCurDeviceStats(slControlNetDeviceBase.NetStatistics stats)
        {
            curDeviceStats.TotalPackageReplyTimeSum = stats.TotalPackageReplyTimeSum;
            curDeviceStats.TotalMinPackageReplyTime = stats.TotalMinPackageReplyTime;
            curDeviceStats.TotalMaxPackageReplyTime = stats.TotalMaxPackageReplyTime;
            curDeviceStats.TotalLatePackageCount = stats.TotalLatePackageCount;
            curDeviceStats.TotalRecvPackageCount = stats.TotalRecvPackageCount;
            curDeviceStats.TotalSentPackageCount = stats.TotalSentPackageCount;
            curDeviceStats.DynPackageReplyTime = stats.DynPackageReplyTime;
            curDeviceStats.CurMinPackageReplyTime = Math.Min(curDeviceStats.CurMinPackageReplyTime, stats.CurMinPackageReplyTime);
            curDeviceStats.CurMaxPackageReplyTime = Math.Max(curDeviceStats.CurMaxPackageReplyTime, stats.CurMaxPackageReplyTime);
            curDeviceStats.CurSentPackageCount += stats.CurSentPackageCount;
            curDeviceStats.CurRecvPackageCount += stats.CurRecvPackageCount;
            curDeviceStats.CurLatePackageCount += stats.CurLatePackageCount;
            curDeviceStats.CurPackageReplyTimeSum += stats.CurPackageReplyTimeSum;
        }
        private void ResetCurDeviceStats()
        {
            curDeviceStats.TotalPackageReplyTimeSum = 0;
            curDeviceStats.TotalMinPackageReplyTime = 0;
            curDeviceStats.TotalMaxPackageReplyTime = 0;
            curDeviceStats.TotalLatePackageCount = 0;
            curDeviceStats.TotalRecvPackageCount = 0;
            curDeviceStats.TotalSentPackageCount = 0;
            curDeviceStats.DynPackageReplyTime = 0;
            // The minimum starts at int.MaxValue so the first Math.Min in UpdateCurDeviceStats
            // takes the snapshot value.
            curDeviceStats.CurMinPackageReplyTime = int.MaxValue;
            curDeviceStats.CurMaxPackageReplyTime = 0;
            curDeviceStats.CurSentPackageCount = 0;
            curDeviceStats.CurRecvPackageCount = 0;
            curDeviceStats.CurLatePackageCount = 0;
            curDeviceStats.CurPackageReplyTimeSum = 0;
        }

        /// <summary>
        /// Pre-filling GraphPointCount zero samples gives the chart its full width from the first
        /// redraw; DataBind then pushes the list to the chart.
        /// </summary>
        private void InitDeviceGraph()
        {
            graphPoints.Clear();
            for ( int i = 0; i < GraphPointCount; i++) {
                graphPoints.Add(new GraphPoint());
            }
            chartDeviceNet.DataBind();
        }

        /// <summary>
        /// The new sample is appended and the oldest is dropped, so after InitDeviceGraph the list
        /// stays at exactly GraphPointCount entries. A DataBind is needed after each change to
        /// redraw the chart.
        /// </summary>
        private void AddGraphPoint(slControlNetDeviceBase.NetStatistics stats)
        {
            GraphPoint p = new GraphPoint(stats);
            graphPoints.Add(p);
            if(graphPoints.Count > GraphPointCount)
            {
                graphPoints.RemoveAt(0);
            }
            chartDeviceNet.DataBind();
        }

        private void DebugWindow_Load(object sender, EventArgs e)
        {
            // The scheduler comes from the application singleton; the chart is bound to the same
            // list that InitDeviceGraph and AddGraphPoint modify.
            refreshManager = Singleton<SLedApplicationController>.Instance.KnownDevicesManager.RefreshManager;
            chartDeviceNet.DataSource = graphPoints;
        }

        private void ckbAutoRefresh_CheckedChanged(object sender, EventArgs e)
        {
            // Unticking stops polling; the quota buttons and reset buttons still refresh their own
            // sections.
            timRefresh.Enabled = ckbAutoRefresh.Checked;
        }

        private void DebugWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The timer is stopped before the reference is cleared so that no later tick uses a
            // null scheduler.
            timRefresh.Enabled = false;
            refreshManager = null;
        }

        private void btnNetReset_Click(object sender, EventArgs e)
        {
            // Clears only the network-wide "Cur" counters; the totals remain.
            slControlNetDeviceBase.ResetCurDebugInfo();
        }

        private void btnDeviceNetReset_Click(object sender, EventArgs e)
        {
            // Restarts only this window's accumulated figures for the device and redraws them at
            // once; the graph is not cleared.
            if(selectedDevice != null)
            {
                ResetCurDeviceStats();
                RefreshDeviceNetworkStatistics();
            }
        }

        private void nudDevRefreshQuotaCostHop0_ValueChanged(object sender, EventArgs e)
        {
            // The decimal value is cast to ushort; Minimum 1 keeps it positive. Spinner Hop0 maps
            // to PingWithClockSyncAndRefresh, Hop1 to PingWithClockSync and Hop >1 to Ping.
            refreshManager.SetTaskQuotaCost(DeviceRefreshScheduler.TaskQuotaGroups.PingWithClockSyncAndRefresh, (ushort)nudDevRefreshQuotaCostHop0.Value);
        }

        private void nudDevRefreshQuotaCostHop1_ValueChanged(object sender, EventArgs e)
        {
            refreshManager.SetTaskQuotaCost(DeviceRefreshScheduler.TaskQuotaGroups.PingWithClockSync, (ushort)nudDevRefreshQuotaCostHop1.Value);
        }

        private void nudDevRefreshQuotaCostHop2_ValueChanged(object sender, EventArgs e)
        {
            refreshManager.SetTaskQuotaCost(DeviceRefreshScheduler.TaskQuotaGroups.Ping, (ushort)nudDevRefreshQuotaCostHop2.Value);
        }

        private void btnDevRefreshQuotaLoadAggressive_Click(object sender, EventArgs e)
        {
            // Each preset button loads settings into the scheduler, then refreshes the tab so the
            // spinners show the new costs.
            refreshManager.LoadAggressiveQuotaSettings();
            RefreshWorkloadStatistics();
        }

        private void btnDevRefreshQuotaLoadSerialize_Click(object sender, EventArgs e)
        {
            refreshManager.LoadSerializeQuotaSettings();
            RefreshWorkloadStatistics();
        }

        private void btnDevRefreshQuotaLoadSlow_Click(object sender, EventArgs e)
        {
            refreshManager.LoadSlowQuotaSettings();
            RefreshWorkloadStatistics();
        }

        private void btnDevRefreshQuotaLoadDefault_Click(object sender, EventArgs e)
        {
            refreshManager.LoadDefaultQuotaSettings();
            RefreshWorkloadStatistics();
        }
        private void btnDevRefreshQuotaLoadVeryAggressive_Click(object sender, EventArgs e)
        {
            refreshManager.LoadVeryAggressiveQuotaSettings();
            RefreshWorkloadStatistics();
        }
    }
}
