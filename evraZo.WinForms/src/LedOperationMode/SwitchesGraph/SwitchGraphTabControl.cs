/*
 * Manages a set of tab pages that together split the seven days of the week, and each page holds
 * its own list of switch steps. Day sets are kept disjoint and complete. When a page's days
 * change, those days are removed from the other pages, a page left with none is deleted, and
 * uncovered days go to a collector page that has no steps. Shared settings set here are pushed to
 * every page, and a base-state change made on one page comes back through its PropertyChanged and
 * is spread to all pages. LoadDimSteps builds pages from saved items by grouping days with
 * identical item lists, and SaveDimSteps flattens the pages back into one item per step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using evneRo;
using BridaLio;
using BridaLio.TeltaDor.Commands;
using evraZo.WinForms.LedOperationMode.GenericGraph;
using evraZo.WinForms.LedOperationMode.Shared;
using BridaLio.Calendar;

namespace evraZo.WinForms.LedOperationMode.SwitchesGraph
{
    public class SwitchGraphTabControl : UserControl, INotifyPropertyChanged, IGraphControl
    {
        #region Properties

        /// <summary>
        /// Pages in the order they were added. AddTabPage and DeletePage update this list and
        /// tabControl together, and LoadDimSteps reuses pages by their index here.
        /// </summary>
        private List<SwitchGraphTabPage> tabPages = new List<SwitchGraphTabPage>();

        /// <summary>
        /// The page that received days no other page covered. It is reused for further uncovered
        /// days only while it has no steps, and it is reset to null when deleted or when a load
        /// leaves no day uncovered.
        /// </summary>
        private SwitchGraphTabPage EmptyCollectorTab;

        private byte baseStates = 64;
        public byte BaseStates
        {
            get { return baseStates; }
            set
            {
                // Pages are updated only on a real change. If a page raises BaseStates again when
                // given the value, this setter is re-entered with the stored value and stops here.
                if (value != baseStates)
                {
                    baseStates = value;
                    foreach (var page in tabPages)
                    {
                        page.BaseStates = value;
                    }
                    NotifyPropertyChanged("BaseStates");
                }
            }
        }

        /// <summary>
        /// Alternate name that reads and writes BaseStates.
        /// </summary>
        public byte BaseBrightness
        {
            get { return this.BaseStates; }
            set { this.BaseStates = value; }
        }

        private byte baseMotionStates = 64;
        public byte BaseMotionStates
        {
            get { return baseMotionStates; }
            set
            {
                if (value != baseMotionStates)
                {
                    baseMotionStates = value;
                }
                // Unlike BaseStates, the pages are updated and the notification is raised on every
                // assignment, even when the value is unchanged.
                foreach (var page in tabPages)
                {
                    page.BaseMotionStates = value;
                }
                NotifyPropertyChanged("BaseMotionStates");
            }
        }

        /// <summary>
        /// Alternate name that reads and writes BaseMotionStates.
        /// </summary>
        public byte BaseMotionBrightness
        {
            get { return this.BaseMotionStates; }
            set { this.BaseMotionStates = value; }
        }

        private bool showMotionSteps = false;
        public bool ShowMotionSteps
        {
            get { return showMotionSteps; }
            set
            {
                if (showMotionSteps != value)
                {
                    showMotionSteps = value;                    
                }
                // Pushed to every page on each assignment. Pages created later copy the stored
                // value in AddTabPage.
                foreach (var page in tabPages)
                {
                    page.ShowMotionSteps = value;
                }
                NotifyPropertyChanged("ShowMotionSteps");
            }
        }

        /// <summary>
        /// Total step count over all pages, kept by UpdateRelayItemCount and exposed as
        /// DimItemCount.
        /// </summary>
        private int relayItemCount;

        /// <summary>
        /// Limit on the total number of steps across all pages, not per page;
        /// UpdateCanAddNewRelayItems applies it.
        /// </summary>
        private int maxRelayItemCount;
        public int MaxStepsCount
        {
            get { return maxRelayItemCount; }
            set
            {
                if (value != maxRelayItemCount)
                {
                    maxRelayItemCount = value;
                    UpdateCanAddNewRelayItems();
                }
            }
        }

        /// <summary>
        /// Older name of MaxStepsCount.
        /// </summary>
        public int MaxRelayItemCount
        {
            get { return MaxStepsCount; }
            set { MaxStepsCount = value; }
        }

        /// <summary>
        /// Older name of ShowMotionSteps: the steps' motion check box shows with the motion steps.
        /// </summary>
        public bool ShowDisableRelayStepMotionCheckbox
        {
            get { return ShowMotionSteps; }
            set { ShowMotionSteps = value; }
        }

        /// <summary>
        /// Read-only outside this class. It is recomputed whenever any page's step list changes or
        /// a page is deleted.
        /// </summary>
        public int DimItemCount
        {
            get { return relayItemCount; }
            private set
            {
                if (value != relayItemCount)
                {
                    relayItemCount = value;
                    NotifyPropertyChanged("DimItemCount");
                }
            }
        }

        private int maxNumberOfRelays = 0;
        public int MaxNumberOfRelays
        {
            get { return maxNumberOfRelays; }
            // Forwards a changed value to every existing page; new pages copy it in AddTabPage.
            internal set
            {
                if (maxNumberOfRelays != value)
                {
                    maxNumberOfRelays = value;
                    UpdateNumberOfRelays();
                }
            }
        }

        /// <summary>
        /// Passed to each page's step list; the default 0xff leaves all bits set.
        /// </summary>
        private byte stateVisibilityMasks = 0xff;
        public byte StateVisibilityMask
        {
            get { return stateVisibilityMasks; }
            set
            {
                if (value != stateVisibilityMasks)
                {
                    stateVisibilityMasks = value;
                    foreach (var page in tabPages)
                    {
                        page.StateVisibilityMask = value;
                    }
                    NotifyPropertyChanged("StateVisibilityMask");
                }
            }
        }

        /// <summary>
        /// Stored so pages created later get the same calendar configuration. It is assigned to
        /// every page on each set, without a change check.
        /// </summary>
        CalendarConfig m_calendarConfig;
        public CalendarConfig CalendarConfig
        {
            get { return m_calendarConfig; }
            set
            {
                m_calendarConfig = value;
                foreach (var page in tabPages)
                {
                    page.CalendarConfig = value;
                }
            }
        }
        private bool showCalendar = true;
        public bool ShowCalendar
        {
            // Write-only; the stored value is copied to pages created later by AddTabPage.
            set
            {
                showCalendar = value;
                foreach (var page in tabPages)
                {
                    page.ShowCalendar = value;
                }
            }
        }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// At design time two sample pages (weekdays and weekend) are created so the designer shows
        /// tabs. At run time one page covers every day, which keeps the rule that the pages
        /// together cover the whole week.
        /// </summary>
        public SwitchGraphTabControl()
        {
            InitializeComponent();

            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                // add some tab pages for the designer
                this.AddTabPage(WeekDays.Tuesday | WeekDays.Wednesday | WeekDays.Thursday | WeekDays.Friday | WeekDays.Monday);
                this.AddTabPage(WeekDays.Saturday | WeekDays.Sunday);
            }
            else
            {
                // add one tab page that accepts all days by default
                this.AddTabPage(WeekDays.Everyday);
            }
        }

        private void NotifyPropertyChanged(String propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #region Event Handler

        /// <summary>
        /// Keeps the day sets disjoint and complete after one page's days change. Example: with
        /// pages Mon–Fri and Sat–Sun, checking Saturday on the first page strips Saturday from the
        /// second, leaving it Sunday. Unchecking Monday instead leaves Monday uncovered, and
        /// HandleMissingDays places it on a collector page.
        /// </summary>
        private void page_DaysChanged(object sender, EventArgs e)
        {
            SwitchGraphTabPage page = sender as SwitchGraphTabPage;
            if (page != null)
            {
                // handle page with no remaining days
                if (this.tabPages.Count > 1 && page.Days == WeekDays.None)
                {
                    // A page with no days is removed unless it is the last page, so at least one
                    // tab always remains.
                    this.DeletePage(page);
                }
                // handle new duplicated days
                else
                {
                    this.HandleDuplicatedDays(page);
                }
                // handle new missing days
                this.HandleMissingDays(page);

                this.NotifyPropertyChanged("Pages_Days");
            }
        }

        /// <summary>
        /// A base-state change from one page becomes the control-wide value, and the setters push
        /// it back to all pages. A Days change is routed to the day rebalancing.
        /// </summary>
        private void page_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var page = sender as SwitchGraphTabPage;
            if (page != null)
            {
                switch (e.PropertyName)
                {
                    case "BaseStates":
                        this.BaseStates = page.BaseStates;
                        break;

                    case "BaseMotionStates":
                        this.BaseMotionStates = page.BaseMotionStates;
                        break;

                    case "Days":
                        this.page_DaysChanged(sender, e);
                        break;
                }
            }
        }

        private void page_RelayItems_ItemPropertyChanged(SwitchGraphStep item, string propertyName)
        {
            // Any edit to a single step is reported as one control-level notification.
            this.NotifyPropertyChanged("RelayItems_ItemProperty");
        }

        private void page_RelayItems_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Adding or removing steps on any page changes the shared total, so the add limit is
            // recalculated for all pages.
            this.UpdateRelayItemCount();
            this.UpdateCanAddNewRelayItems();

            this.NotifyPropertyChanged("RelayItems");
        }

        private void RelayItems_NewItemCreated(SwitchGraphStep item)
        {
            // While motion steps are hidden their motion states cannot be edited per step, so new
            // steps are tied to the base motion value.
            if (!ShowMotionSteps)
            {
                item.IsBaseMotionStates = true;
                item.MotionStates = BaseMotionStates;
            }
        }

        private void RelayItems_NewItemLoaded(SwitchGraphStep item)
        {
            // Loaded steps flagged to use the base motion value take the current one rather than
            // the value they were stored with.
            if (item.IsBaseMotionStates)
            {
                item.MotionStates = BaseMotionStates;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Copies the current settings to the new page before it joins tabPages. Days is set before
        /// the handlers are attached, so the page's own Days notification does not reach
        /// page_DaysChanged. The handlers attached here must match those DeletePage removes.
        /// </summary>
        private SwitchGraphTabPage AddTabPage(WeekDays days)
        {
            var page = new SwitchGraphTabPage();
            page.MaxNumberOfRelays = MaxNumberOfRelays;
            page.Days = days;
            page.BaseStates = BaseStates;
            page.BaseMotionStates = BaseMotionStates;
            page.PropertyChanged += page_PropertyChanged;
            page.RelayItems.ListChanged += page_RelayItems_ListChanged;
            page.RelayItems.ItemPropertyChanged += page_RelayItems_ItemPropertyChanged;
            page.RelayItems.NewItemCreated += RelayItems_NewItemCreated;
            page.RelayItems.NewItemLoaded += RelayItems_NewItemLoaded;
            page.ShowMotionSteps = ShowMotionSteps;
            page.StateVisibilityMask = StateVisibilityMask;
            page.CalendarConfig = CalendarConfig;
            page.ShowCalendar = showCalendar;

            this.tabControl.Controls.Add(page);
            this.tabPages.Add(page);

            return page;
        }

        /// <summary>
        /// Detaches every handler AddTabPage attached before disposing the page. It then recomputes
        /// the total, since the removed steps no longer count toward the limit.
        /// </summary>
        private void DeletePage(SwitchGraphTabPage page)
        {
            this.tabPages.Remove(page);
            page.PropertyChanged -= page_PropertyChanged;
            page.RelayItems.ListChanged -= page_RelayItems_ListChanged;
            page.RelayItems.ItemPropertyChanged -= page_RelayItems_ItemPropertyChanged;
            page.RelayItems.NewItemCreated -= RelayItems_NewItemCreated;
            page.RelayItems.NewItemLoaded -= RelayItems_NewItemLoaded;
            this.tabControl.Controls.Remove(page);

            if (object.ReferenceEquals(this.EmptyCollectorTab, page))
            {
                this.EmptyCollectorTab = null;
            }

            page.Dispose();

            this.UpdateRelayItemCount();

            this.UpdateCanAddNewRelayItems();
        }

        private void HandleDuplicatedDays(SwitchGraphTabPage changePage)
        {
            // Iterates over a snapshot because narrowing a page's Days re-enters page_DaysChanged,
            // which can delete that page from tabPages; the Contains check skips pages already
            // deleted that way. Example: the changed page gains Saturday and another page had only
            // Saturday, so that page drops to None and is removed.
            foreach (var page in tabPages.ToArray())
            {
                if (!object.ReferenceEquals(page, changePage) &&
                    tabPages.Contains(page))
                {
                    WeekDays duplicatedDays = page.Days & changePage.Days;
                    if (duplicatedDays > 0)
                    {
                        page.Days &= ~duplicatedDays;
                    }
                }
            }
        }

        private void HandleMissingDays(SwitchGraphTabPage changePage)
        {
            // Starts from all days and clears each page's days, so what is left is uncovered.
            // Example: pages Mon–Fri and Sun leave Saturday. Saturday goes to the existing
            // collector if that page is empty and is not the page that changed; otherwise it goes
            // to a new collector page.
            var missingDays = WeekDays.Everyday;
            foreach (var page in tabPages)
            {
                missingDays &= ~page.Days;
            }

            if (missingDays > 0)
            {
                if (this.EmptyCollectorTab != null &&
                    this.EmptyCollectorTab.RelayItems.Count == 0 &&
                    !object.ReferenceEquals(changePage, this.EmptyCollectorTab))
                {
                    EmptyCollectorTab.Days |= missingDays;
                }
                else
                {
                    this.EmptyCollectorTab = this.AddTabPage(missingDays);
                }
            }
        }

        private void UpdateRelayItemCount()
        {
            // Sums the step counts of all pages. DimItemCount notifies only when the sum differs.
            int newItemCount = 0;
            foreach (var page in tabPages)
            {
                newItemCount += page.RelayItems.Count;
            }

            this.DimItemCount = newItemCount;
        }

        private void UpdateCanAddNewRelayItems()
        {
            // Example: with a limit of 8 and pages holding 5 and 3 steps, the total of 8 is not
            // below the limit, so no page can add a step. A limit of 0 blocks adding on every
            // page.
            var canAddNewItem = this.DimItemCount < this.maxRelayItemCount;
            foreach (var page in tabPages)
            {
                page.RelayItems.CanAddNewItem = canAddNewItem;
            }
        }

        private void UpdateNumberOfRelays()
        {
            foreach (var page in tabPages)
            {
                page.MaxNumberOfRelays = this.MaxNumberOfRelays;
            }
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// Rebuilds the pages from saved items. Each item is listed under every day index 0–6
        /// (DayOfWeek order, Sunday first) whose bit it has, and then days whose lists match
        /// element by element are merged onto one page. Example: items A and B both flagged Monday
        /// to Friday give each of those five days the list [A, B], so one page covers all five.
        /// Existing pages are reused in order, days without items go to an empty collector page,
        /// and leftover pages are deleted.
        /// </summary>
        public void LoadDimSteps(IEnumerable<LedOpModeDimItem> dimSteps)
        {
            var dimItems = new List<LedOpModeDimItem>[7];

            if (dimSteps != null)
            {
                foreach (var item in dimSteps)
                {
                    for (int i = 0; i < dimItems.Length; i++)
                    {
                        if ((item.Days & ((DayOfWeek)i).ToLedOpModeWeekDays()) > 0)
                        {
                            if (dimItems[i] == null)
                            {
                                dimItems[i] = new List<LedOpModeDimItem>();
                            }
                            dimItems[i].Add(item);
                        }
                    }
                }
            }

            int numUsedPages = 0;
            var remainingDays = WeekDays.Everyday;
            for (int dayIndex = 0; dayIndex < dimItems.Length; dayIndex++)
            {
                // A day already merged into an earlier page is cleared from remainingDays and is
                // skipped here.
                if (dimItems[dayIndex] != null && 
                    (remainingDays & ((DayOfWeek)dayIndex).ToWeekDays()) > 0)
                {
                    var days = ((DayOfWeek)dayIndex).ToWeekDays();
                    remainingDays &= ~((DayOfWeek)dayIndex).ToWeekDays();

                    for (int dayIndex2 = dayIndex + 1; dayIndex2 < dimItems.Length; dayIndex2++)
                    {
                        // Lists are compared in the order items were added for each day, using the
                        // item type's default equality.
                        if (dimItems[dayIndex2] != null && 
                            (remainingDays & ((DayOfWeek)dayIndex2).ToWeekDays()) > 0 &&
                            dimItems[dayIndex].SequenceEqual(dimItems[dayIndex2]))
                        {
                            days |= ((DayOfWeek)dayIndex2).ToWeekDays();
                            remainingDays &= ~((DayOfWeek)dayIndex2).ToWeekDays();
                        }
                    }

                    // Reusing a page by assigning Days raises its Days notification. That runs the
                    // duplicate-day and missing-day handling against the other pages while the
                    // load is still in progress.
                    if (numUsedPages >= this.tabPages.Count)
                    {
                        _ = this.AddTabPage(days);
                    }
                    else
                    {
                        this.tabPages[numUsedPages].Days = days;
                    }
                    
                    var tabPage = this.tabPages[numUsedPages];

                    tabPage.RelayItems.LoadItems(dimItems[dayIndex]);

                    numUsedPages++;
                }
            }
            // Days with no items get a step-free collector page. If every day is covered, no
            // collector is kept.
            if (remainingDays > 0)
            {
                if (numUsedPages >= this.tabPages.Count)
                {
                    this.EmptyCollectorTab = this.AddTabPage(remainingDays);
                }
                else
                {
                    this.EmptyCollectorTab = this.tabPages[numUsedPages];
                    this.EmptyCollectorTab.Days = remainingDays;
                }
                this.EmptyCollectorTab.RelayItems.Clear();

                numUsedPages++;
            }
            else
            {
                this.EmptyCollectorTab = null;
            }

            // DeletePage removes the page from tabPages, so the index stays fixed while the list
            // shrinks.
            while (numUsedPages < this.tabPages.Count)
            {
                this.DeletePage(this.tabPages[numUsedPages]);
            }

            this.UpdateCanAddNewRelayItems();
        }

        /// <summary>
        /// Emits one item per step, and each item carries the whole day set of its page, so a page
        /// covering five days yields items that each list all five. Pages with no steps contribute
        /// nothing. When motion detection is disabled, the motion brightness is written as 254
        /// instead of the step's motion states.
        /// </summary>
        public IEnumerable<LedOpModeDimItem> SaveDimSteps()
        {
            List<LedOpModeDimItem> dimItems = new List<LedOpModeDimItem>();
            foreach (var page in this.tabPages)
            {
                if (page.RelayItems.Count > 0)
                {
                    foreach (var relayItem in page.RelayItems)
                    {
                        var dimItem = new LedOpModeDimItem();
                        dimItem.Days = page.Days;
                        dimItem.LedBrightness = relayItem.States;
                        dimItem.TurnOnTime = relayItem.StartTime.TimeOfDay;
                        dimItem.TurnOffTime = relayItem.EndTime.TimeOfDay;
                        dimItem.DisableMotionDetection = relayItem.DisableMotionDetection;
                        dimItem.MotionLedBrightness = dimItem.DisableMotionDetection ? (byte)254 : relayItem.MotionStates;
                        dimItem.CalendarId = relayItem.CalendarId;

                        dimItems.Add(dimItem);
                    }
                }
            }
            return dimItems;
        }
        #endregion

        /// <summary>
        /// Returns this control itself as the hosted control for IGraphControl.
        /// </summary>
        public Control Control
        { get { return this; } }

        bool IGraphControl.Visible
        {
            get => Visible;
            set => Visible = value;
        }

        #region Component Designer generated code

        private IContainer components = null;
        private FlatTabControl tabControl;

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
            this.tabControl = new FlatTabControl();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Alignment = TabAlignment.Left;
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.tabControl.ItemSize = new Size(48, 110);
            this.tabControl.Location = new Point(0, 0);
            this.tabControl.Margin = new Padding(4);
            this.tabControl.Multiline = true;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new Size(510, 343);
            this.tabControl.SizeMode = TabSizeMode.Fixed;
            this.tabControl.TabDescriptionFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tabControl.TabDescriptionForeColor = Color.Gray;
            this.tabControl.TabHeight = 48;
            this.tabControl.TabIndex = 33;
            this.tabControl.TabMouseDownBorderColor = Color.DarkGray;
            this.tabControl.TabMouseOverBorderColor = Color.Gray;
            this.tabControl.TabWidth = 110;
            // 
            // SwitchGraphTabControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.tabControl);
            this.Name = "SwitchGraphTabControl";
            this.Size = new Size(510, 343);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
