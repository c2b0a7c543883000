/*
 * Splits a weekly LED dim schedule into tabs, where each tab owns a set of weekdays and a list of
 * dim steps shown in a graph and in an editable list. The tab control pushes shared settings (base
 * brightness, motion, color, calendar) to every page and listens to each page's property and list
 * events. Whenever a page's days change, the control keeps the pages' day sets disjoint, deletes
 * pages left with no days, and gathers uncovered days into a collector tab. LoadDimSteps groups
 * device items by weekday into pages, and SaveDimSteps flattens the pages back into one item per
 * step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using evraZo.WinForms.LedOperationMode.Shared;

using SLed48 = BridaLio;
using SLed48Cmd = BridaLio.TeltaDor.Commands;

namespace evraZo.WinForms.LedOperationMode.FourChannelDimGraph {
    /// <summary>
    /// One tab covering a set of weekdays; its graph and its step list share one step collection,
    /// and day changes made through the checkboxes are reported as a "Days" property change.
    /// </summary>
    internal class FourChannelDimGraphTabPage : evneRo.FlatTabPage, INotifyPropertyChanged {
        private FourChannelDimGraphEditorControl GraphControl;
        private FourChannelDimGraphStepListControl ListControl;

        /// <summary>
        /// Indexed by DayOfWeek value (0 = Sunday), not by the order on screen; each box's Tag
        /// holds the matching WeekDays flag.
        /// </summary>
        private evneRo.FlatCheckBox[] DayCheckBoxes = new evneRo.FlatCheckBox[7];

        /// <summary>
        /// The checkbox handler writes this field directly, which skips UpdateDayCheckBoxes so the
        /// boxes are not set again from inside their own event.
        /// </summary>
        private SLed48.WeekDays days;

        /// <summary>
        /// Only a real change updates the boxes, the tab text and PropertyChanged, so assigning the
        /// current value raises nothing.
        /// </summary>
        public SLed48.WeekDays Days {
            get => days;
            set {
                if (value != days) {
                    days = value;
                    UpdateDayCheckBoxes();
                    OnDaysChanged();
                }
            }
        }

        public byte BaseBrightness {
            get => GraphControl.BaseBrightness;
            set => GraphControl.BaseBrightness = value;
        }

        /// <summary>
        /// The graph and the list both hold their own copy of the base motion brightness, so both
        /// are set; the getter reads only the graph's copy.
        /// </summary>
        public byte BaseMotionBrightness {
            get => GraphControl.BaseMotionBrightness;
            set {
                GraphControl.BaseMotionBrightness = value;
                ListControl.BaseMotionBrightness = value;
            }
        }

        public bool ShowMotionSteps {
            set {
                GraphControl.ShowMotionGraph = value;
                ListControl.ShowMotionSteps = value;
            }
        }

        public bool ShowColor {
            get => ListControl.ShowColor;
            set => ListControl.ShowColor = value;
        }

        public evneRo.Colors.IColorDropDown ColorDropDown {
            get => ListControl.ColorDropDown;
            set => ListControl.ColorDropDown = value;
        }

        public SLed48.Calendar.CalendarConfig CalendarConfig {
            set => ListControl.CalendarConfig = value;
        }

        public bool ShowCalendar {
            set => ListControl.ShowCalendar = value;
        }

        /// <summary>
        /// This is the list control's own collection, which InitializeComponents also hands to the
        /// graph, so edits in either view act on the same steps.
        /// </summary>
        public FourChannelDimGraphStepList DimItems => ListControl.Items;

        public event PropertyChangedEventHandler PropertyChanged;

        public FourChannelDimGraphTabPage() {
            InitializeComponents();
        }

        private void InitializeComponents() {
            SuspendLayout();
            // Keeps the page at least 200 high so the layout below has room: the graph gets height
            // minus 164 and the list starts 155 above the bottom.
            if (ClientRectangle.Size.Height <= 128) {
                ClientSize = new System.Drawing.Size(ClientSize.Width, 200);
            }

            GraphControl = new FourChannelDimGraphEditorControl();
            GraphControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GraphControl.Location = new System.Drawing.Point(70, 8);
            // The graph starts 70 to the right of the day checkboxes (64 wide at x 6) and fills
            // the remaining width.
            GraphControl.Size = new System.Drawing.Size(ClientRectangle.Width - 70, ClientRectangle.Height - 164);
            GraphControl.PropertyChanged += GraphControl_PropertyChanged;
            Controls.Add(GraphControl);

            ListControl = new FourChannelDimGraphStepListControl();
            ListControl.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ListControl.Location = new System.Drawing.Point(0, ClientRectangle.Height - 155);
            ListControl.Size = new System.Drawing.Size(ClientRectangle.Width, 145);
            Controls.Add(ListControl);

            // Boxes are created in DayOfWeek order but placed by culture: with Monday first,
            // Monday gets (1+7-1)%7 = 0, so top 6, and Sunday gets (0+7-1)%7 = 6, so top 186.
            DayOfWeek firstWeekDay = Thread.CurrentThread.CurrentUICulture.DateTimeFormat.FirstDayOfWeek;
            for (int i = 0; i < 7; ++i) {
                var ckBox = new evneRo.FlatCheckBox();
                ckBox.Text = Thread.CurrentThread.CurrentUICulture.DateTimeFormat.GetShortestDayName((DayOfWeek)i);
                ckBox.Tag = ((DayOfWeek)i).ToWeekDays();
                ckBox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                ckBox.Size = new System.Drawing.Size(64, 24);
                ckBox.Left = 6;
                ckBox.Top = 6 + ((i + 7 - (int)firstWeekDay) % 7) * 30;
                ckBox.Checked = false;
                ckBox.AutoCheck = true;
                ckBox.CheckedChanged += ckBox_CheckedChanged;
                Controls.Add(ckBox);
                DayCheckBoxes[i] = ckBox;
            }

            this.BackColor = System.Drawing.Color.FromArgb(214, 223, 247);
            // The graph is given the list's step collection so both views work on the same steps.
            GraphControl.DimItems = ListControl.Items;

            ResumeLayout();
        }

        /// <summary>
        /// Each box is checked when its Tag flag is part of days; several flags per page are
        /// allowed.
        /// </summary>
        private void UpdateDayCheckBoxes() {
            foreach (var ckBox in DayCheckBoxes) {
                ckBox.Checked = ((days & (SLed48.WeekDays)ckBox.Tag) != 0);
            }
        }

        /// <summary>
        /// Builds the tab caption from runs of neighbouring selected days, each run written as one
        /// day or as "start - end", with runs joined by a comma and line break.
        /// </summary>
        private void UpdateTabText() {
            DayRange current = new DayRange();
            var ranges = new List<DayRange>();

            // Enum.GetValues returns the values in ascending numeric order; None and Everyday are
            // skipped, so only single-day flags build runs, and an unselected day closes the
            // current run.
            foreach (SLed48.WeekDays day in Enum.GetValues(typeof(SLed48.WeekDays))) {
                switch (day) {
                    case SLed48.WeekDays.None:
                    case SLed48.WeekDays.Everyday:
                        break;
                    default:
                        if ((days & day) > 0) {
                            current.AddDay(day);
                        } else if (!current.IsEmpty) {
                            ranges.Add(current);
                            current = new DayRange();
                        }
                        break;
                }
            }

            if (!current.IsEmpty) {
                ranges.Add(current);
            }

            // Joins a run holding Sunday with a run holding Saturday across the week's end: ranges
            // Sunday–Monday and Saturday become one range Saturday–Monday, whose start is then
            // numerically greater than its end.
            if (ranges.Count > 1 && ranges[0].Contains(SLed48.WeekDays.Sunday)
                && ranges[ranges.Count - 1].Contains(SLed48.WeekDays.Saturday)) {
                ranges[0].StartDay = ranges[ranges.Count - 1].StartDay;
                ranges.RemoveAt(ranges.Count - 1);
            }

            var format = Thread.CurrentThread.CurrentUICulture.DateTimeFormat;
            var builder = new System.Text.StringBuilder();
            foreach (var range in ranges) {
                if (builder.Length > 0) { builder.Append(",\n"); }

                DayOfWeek start = range.StartDay.ToSysDayOfWeek();
                DayOfWeek end = range.EndDay.ToSysDayOfWeek();
                string startName = format.GetDayName(start);
                string endName = format.GetDayName(end);
                // Counts the caption's characters, including " - " for a range; with English names
                // "Monday - Friday" gives 6+3+6 = 15 and keeps full names, while "Wednesday -
                // Saturday" gives 20, which is 18 or more, and switches to the shortest names.
                int wordCount = startName.Length;
                if (!range.IsSingleDay) {
                    wordCount += 3 + endName.Length;
                }

                if (wordCount >= 18) {
                    startName = format.GetShortestDayName(start);
                    endName = format.GetShortestDayName(end);
                }

                if (range.IsSingleDay) {
                    builder.Append(startName);
                } else {
                    builder.AppendFormat("{0} - {1}", startName, endName);
                }

            }
            // With no day selected there are no ranges and the caption is empty.
            Text = builder.ToString();
        }

        protected virtual void OnDaysChanged() {
            UpdateTabText();
            NotifyPropertyChanged("Days");
        }

        protected void NotifyPropertyChanged(string propertyName) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Sets or clears this box's flag in days and reports the change even if the flag was
        /// already in that state.
        /// </summary>
        private void ckBox_CheckedChanged(object sender, EventArgs e) {
            var ckBox = sender as evneRo.FlatCheckBox;
            if (ckBox != null) {
                if (ckBox.Checked) {
                    days |= (SLed48.WeekDays)ckBox.Tag;
                } else {
                    days &= ~(SLed48.WeekDays)ckBox.Tag;
                }
                OnDaysChanged();
            }
        }

        /// <summary>
        /// Passes the graph's brightness changes on under the same names so the owning tab control
        /// can pick them up; other graph properties are dropped.
        /// </summary>
        private void GraphControl_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            switch (e.PropertyName) {
                case "BaseBrightness":
                    NotifyPropertyChanged("BaseBrightness");
                    break;
                case "BaseMotionBrightness":
                    NotifyPropertyChanged("BaseMotionBrightness");
                    break;
            }
        }

        public void ListLoaded() {
            ListControl.UpdateControlStates(true);

        }

        /// <summary>
        /// A run of weekday flags; None in both fields means empty, and only the start and end are
        /// kept, not the days in between.
        /// </summary>
        private class DayRange {
            public SLed48.WeekDays StartDay;
            public SLed48.WeekDays EndDay;

            public bool IsEmpty =>
                StartDay == SLed48.WeekDays.None && EndDay == SLed48.WeekDays.None;

            public bool IsSingleDay => (StartDay == EndDay) && (StartDay != SLed48.WeekDays.None);

            /// <summary>
            /// The first day sets the start and every day moves the end, so adding Monday then
            /// Tuesday gives Monday–Tuesday.
            /// </summary>
            public void AddDay(SLed48.WeekDays day) {
                if (StartDay == SLed48.WeekDays.None) {
                    StartDay = day;
                }

                EndDay = day;
            }

            /// <summary>
            /// For a range wrapping past the week's end (start greater than end) a day matches when
            /// it is at or after the start, or at or before the end.
            /// </summary>
            public bool Contains(SLed48.WeekDays day) {
                if (StartDay <= EndDay) {
                    return (day >= StartDay) && (day <= EndDay);
                } else {
                    return (day >= StartDay) || (day <= EndDay);
                }
            }

        }
    }

    public partial class FourChannelDimGraphTabControl : UserControl,
        INotifyPropertyChanged, evraZo.WinForms.LedOperationMode.Shared.IColorGraphControl {
        /// <summary>
        /// Kept in tab order; LoadDimSteps reuses pages by this position before it adds or deletes
        /// any.
        /// </summary>
        private List<FourChannelDimGraphTabPage> tabPages = new List<FourChannelDimGraphTabPage>();
        /// <summary>
        /// The page that collects days no other page covers; HandleMissingDays adds more days to it
        /// only while it has no steps.
        /// </summary>
        private FourChannelDimGraphTabPage EmptyCollectorTab;

        private byte baseBrightness = 100;

        /// <summary>
        /// Stored here and copied to every page; the equality check ends the loop that starts when
        /// a page reports a brightness change that page_PropertyChanged writes back here.
        /// </summary>
        public byte BaseBrightness {
            get => baseBrightness;
            set {
                if (value != baseBrightness) {
                    baseBrightness = value;
                    foreach (var tabPage in tabPages) {
                        tabPage.BaseBrightness = value;
                    }
                    NotifyPropertyChanged("BaseBrightness");
                }
            }
        }

        private byte baseMotionBrightness = 100;

        public byte BaseMotionBrightness {
            get => baseMotionBrightness;
            set {
                if (value != baseMotionBrightness) {
                    baseMotionBrightness = value;
                    foreach (var tabPage in tabPages) {
                        tabPage.BaseMotionBrightness = value;
                    }
                    NotifyPropertyChanged("BaseMotionBrightness");
                }
            }
        }

        /// <summary>
        /// Setter only, with no equality check, so each assignment reaches all pages and raises
        /// PropertyChanged; the field is also applied to pages created later.
        /// </summary>
        [DefaultValue(false)]
        public bool ShowMotionSteps {
            set {
                showMotionSteps = value;
                foreach (var tabPage in tabPages) {
                    tabPage.ShowMotionSteps = value;
                }
                NotifyPropertyChanged("ShowMotionSteps");
            }
        }
        private bool showMotionSteps;

        [DefaultValue(false)]
        public bool ShowColor {
            get => showColor;
            set {
                showColor = value;
                foreach (var tabPage in tabPages) {
                    tabPage.ShowColor = value;
                }
                NotifyPropertyChanged("ShowColor");
            }
        }
        private bool showColor;

        [DefaultValue(null)]
        public evneRo.Colors.IColorDropDown ColorDropDown {
            get => colorDropDown;
            set {
                if (value == colorDropDown) {
                    return;
                }
                colorDropDown = value;
                foreach (var tabPage in tabPages) {
                    tabPage.ColorDropDown = value;
                }
                NotifyPropertyChanged("ColorDropDown");
            }
        }
        private evneRo.Colors.IColorDropDown colorDropDown;

        /// <summary>
        /// The step limit across all pages together; with the default 0, DimItemCount &lt; 0 never
        /// holds, so no page may add steps.
        /// </summary>
        [DefaultValue(0)]
        public int MaxStepsCount {
            get => maxDimItemCount;
            set {
                if (value != maxDimItemCount) {
                    maxDimItemCount = value;
                    UpdateCanAddNewDimItems();
                }
            }
        }
        private int maxDimItemCount;

        private int dimItemCount;
        public int DimItemCount {
            get => dimItemCount;
            private set {
                if (value != dimItemCount) {
                    dimItemCount = value;
                    NotifyPropertyChanged("DimItemCount");
                }
            }
        }

        /// <summary>
        /// Adds up the steps of all pages; for example, pages with 10 and 14 steps give 24.
        /// </summary>
        private void UpdateDimItemCount() {
            int sum = 0;
            foreach (var tabPage in tabPages) {
                sum += tabPage.DimItems.Count;
            }
            DimItemCount = sum;
        }

        /// <summary>
        /// Reads DimItemCount, so UpdateDimItemCount has to run first; with a limit of 24 and 24
        /// steps every page gets CanAddNewItem = false.
        /// </summary>
        private void UpdateCanAddNewDimItems() {
            bool canAdd = DimItemCount < maxDimItemCount;
            foreach (var tabPage in tabPages) {
                tabPage.DimItems.CanAddNewItem = canAdd;
            }
        }

        private SLed48.Calendar.CalendarConfig m_calendarConfig;
        public SLed48.Calendar.CalendarConfig CalendarConfig {
            get { return m_calendarConfig; }
            set {
                m_calendarConfig = value;
                foreach (var tabPage in tabPages) {
                    tabPage.CalendarConfig = value;
                }
            }
        }

        public bool ShowCalendar {
            set {
                showCalendar = value;
                foreach (var tabPage in tabPages) {
                    tabPage.ShowCalendar = value;
                }
            }
        }
        private bool showCalendar = true;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// At design time two sample pages are shown; at run time one page starts with every day.
        /// </summary>
        public FourChannelDimGraphTabControl() {
            InitializeComponent();
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) {
                AddTabPage(BridaLio.WeekDays.Sunday | BridaLio.WeekDays.Monday | BridaLio.WeekDays.Tuesday | BridaLio.WeekDays.Wednesday | BridaLio.WeekDays.Thursday);
                AddTabPage(BridaLio.WeekDays.Friday | BridaLio.WeekDays.Saturday);
            } else {
                AddTabPage(BridaLio.WeekDays.Everyday);
            }
        }

        /// <summary>
        /// Creates a page already carrying the control's current settings and event handlers, and
        /// appends it to the tabs.
        /// </summary>
        private FourChannelDimGraphTabPage AddTabPage(SLed48.WeekDays days) {
            var tabPage = new FourChannelDimGraphTabPage();
            // Days is assigned before PropertyChanged is subscribed, so the new page's starting
            // days do not run the duplicate and missing day handling.
            tabPage.Days = days;
            tabPage.BaseBrightness = BaseBrightness;
            tabPage.BaseMotionBrightness = BaseMotionBrightness;
            tabPage.PropertyChanged += page_PropertyChanged;
            tabPage.DimItems.ListChanged += page_DimItems_ListChanged;
            tabPage.DimItems.ItemPropertyChanged += page_DimItems_ItemPropertyChanged;
            tabPage.DimItems.NewItemCreated += DimItems_NewItemCreated;
            tabPage.DimItems.NewItemLoaded += DimItems_NewItemLoaded;
            tabPage.ShowMotionSteps = showMotionSteps;
            tabPage.ShowColor = showColor;
            tabPage.ColorDropDown = colorDropDown;
            tabPage.CalendarConfig = CalendarConfig;
            tabPage.ShowCalendar = showCalendar;

            this.tabControl.Controls.Add(tabPage);
            tabPages.Add(tabPage);
            return tabPage;
        }

        /// <summary>
        /// Unhooks every handler added in AddTabPage before disposing the page, clears the
        /// collector reference if it pointed here, then updates the count before the add limit,
        /// which depends on it.
        /// </summary>
        private void DeletePage(FourChannelDimGraphTabPage page) {
            tabPages.Remove(page);
            page.PropertyChanged -= page_PropertyChanged;
            page.DimItems.ListChanged -= page_DimItems_ListChanged;
            page.DimItems.ItemPropertyChanged -= page_DimItems_ItemPropertyChanged;
            page.DimItems.NewItemCreated -= DimItems_NewItemCreated;
            page.DimItems.NewItemLoaded -= DimItems_NewItemLoaded;
            tabControl.Controls.Remove(page);
            if (EmptyCollectorTab == page) {
                EmptyCollectorTab = null;
            }
            page.Dispose();
            UpdateDimItemCount();
            UpdateCanAddNewDimItems();
        }

        /// <summary>
        /// With motion steps hidden, a new step follows the base motion brightness instead of a
        /// value of its own.
        /// </summary>
        private void DimItems_NewItemCreated(FourChannelDimGraphStep item) {
            if (!showMotionSteps) {
                item.IsBaseMotionLedBrightness = true;
                item.MotionLedBrightness = BaseMotionBrightness;
            }
        }

        /// <summary>
        /// Steps flagged to use the base value are given the control's current base motion
        /// brightness when loaded.
        /// </summary>
        private void DimItems_NewItemLoaded(FourChannelDimGraphStep item) {
            if (item.IsBaseMotionLedBrightness) {
                item.MotionLedBrightness = BaseMotionBrightness;
            }
        }

        /// <summary>
        /// A page left with no days is deleted unless it is the only page; otherwise its days are
        /// removed from all other pages. Uncovered days are then collected, so the days stay
        /// covered once each.
        /// </summary>
        private void page_DaysChanged(object sender, EventArgs e) {
            var tabPage = sender as FourChannelDimGraphTabPage;
            if (tabPage != null) {
                // A lone page with no days stays, and HandleMissingDays then puts all seven days
                // on a collector page.
                if ((tabPages.Count > 1) && (tabPage.Days == BridaLio.WeekDays.None)) {
                    DeletePage(tabPage);
                } else {
                    HandleDuplicatedDays(tabPage);
                }
                HandleMissingDays(tabPage);
                NotifyPropertyChanged("Pages_Days");
            }
        }

        /// <summary>
        /// Brightness changes from one page go through this control's setters, which copy the value
        /// to every page.
        /// </summary>
        private void page_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            var tabPage = sender as FourChannelDimGraphTabPage;
            if (tabPage != null) {
                switch (e.PropertyName) {
                    case "BaseBrightness":
                        BaseBrightness = tabPage.BaseBrightness;
                        break;
                    case "BaseMotionBrightness":
                        BaseMotionBrightness = tabPage.BaseMotionBrightness;
                        break;
                    case "Days":
                        page_DaysChanged(sender, e);
                        break;
                }
            }
        }

        private void page_DimItems_ItemPropertyChanged(FourChannelDimGraphStep item, string propertyName) {
            NotifyPropertyChanged("DimItems_ItemProperty");
        }

        private void page_DimItems_ListChanged(object sender, ListChangedEventArgs e) {
            UpdateDimItemCount();
            UpdateCanAddNewDimItems();
            NotifyPropertyChanged("DimItems");
        }

        /// <summary>
        /// Takes the changed page's days away from every other page; a page trimmed down to no days
        /// raises its own Days change and may be deleted while this loop runs.
        /// </summary>
        private void HandleDuplicatedDays(FourChannelDimGraphTabPage changePage) {
            // Loops over a copy because the nested deletes change tabPages, and the Contains check
            // skips pages already removed.
            foreach (var tabPage in tabPages.ToArray()) {
                if (tabPage != changePage && tabPages.Contains(tabPage)) {
                    var daysToRemove = tabPage.Days & changePage.Days;
                    if (daysToRemove > 0) {
                        tabPage.Days &= ~daysToRemove;
                    }
                }
            }
        }

        /// <summary>
        /// Days no page covers go to the collector when it exists, has no steps and is not the page
        /// just changed; otherwise a new page becomes the collector. Without that last condition, a
        /// day just removed from the collector would be put straight back.
        /// </summary>
        private void HandleMissingDays(FourChannelDimGraphTabPage changePage) {
            BridaLio.WeekDays missingDays = BridaLio.WeekDays.Everyday;
            foreach (var tabPage in tabPages) {
                missingDays &= ~tabPage.Days;
            }

            if (missingDays > 0) {
                if (EmptyCollectorTab != null && EmptyCollectorTab.DimItems.Count == 0 && changePage != EmptyCollectorTab) {
                    EmptyCollectorTab.Days |= missingDays;
                } else {
                    EmptyCollectorTab = AddTabPage(missingDays);
                }
            }
        }

        private void NotifyPropertyChanged(string propertyName) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Reuses existing pages in order, adds or deletes pages so there is one page per group of
        /// days with identical steps plus a collector for days without steps, then lets every page
        /// refresh its controls.
        /// </summary>
        public void LoadDimSteps(IEnumerable<SLed48Cmd.LedOpModeDimItem> dimSteps) {
            // Slot i holds the items active on DayOfWeek i (0 = Sunday) in input order; a day
            // without items stays null, and a null input leaves every slot null.
            var expandedDimSteps = new List<SLed48Cmd.LedOpModeDimItem>[7];

            if (dimSteps != null) {
                foreach (var item in dimSteps) {
                    for (int i = 0; i < expandedDimSteps.Length; i++) {
                        if ((item.Days & ((DayOfWeek)i).ToLedOpModeWeekDays()) > 0) {
                            if (expandedDimSteps[i] == null) {
                                expandedDimSteps[i] = new List<SLed48Cmd.LedOpModeDimItem>();
                            }
                            expandedDimSteps[i].Add(item);
                        }
                    }
                }
            }

            int tabCounter = 0;
            BridaLio.WeekDays remainingDays = BridaLio.WeekDays.Everyday;

            // Each still-unassigned day with items starts a group. For example, with A on Mon|Tue
            // and B on Mon|Tue|Wed, Monday [A,B] takes Tuesday [A,B] into its group, and Wednesday
            // [B] forms its own group.
            for (int i = 0; i < expandedDimSteps.Length; i++) {
                if (expandedDimSteps[i] != null && ((remainingDays & ((DayOfWeek)i).ToWeekDays()) > 0)) {
                    // remove current day
                    var days = ((DayOfWeek)i).ToWeekDays();
                    remainingDays &= ~((DayOfWeek)i).ToWeekDays();

                    // search for another day with the same time ranges
                    for (int j = i + 1; j < expandedDimSteps.Length; j++) {
                        // Both lists come from the same item objects, so SequenceEqual with
                        // default equality matches days that hold the same items in the same
                        // order.
                        if ((expandedDimSteps[j] != null)
                            && ((remainingDays & ((DayOfWeek)j).ToWeekDays()) > 0)
                            && expandedDimSteps[i].SequenceEqual(expandedDimSteps[j])) {
                            days |= ((DayOfWeek)j).ToWeekDays();
                            remainingDays &= ~((DayOfWeek)j).ToWeekDays();
                        }
                    }

                    FourChannelDimGraphTabPage tabPage;
                    // Assigning Days to an existing page runs the page-days handling, which may
                    // trim, delete or add pages after this position; those later pages are reused
                    // or deleted further below.
                    if (tabCounter < tabPages.Count) {
                        tabPages[tabCounter].Days = days;
                        tabPage = tabPages[tabCounter];
                    } else {
                        tabPage = AddTabPage(days);
                    }

                    tabPage.DimItems.LoadItems(expandedDimSteps[i]);

                    tabCounter++;
                }
            }

            // Days with no items (Sunday, Thu, Fri and Sat in the example above) go to one
            // collector page, emptied of any old steps.
            if (remainingDays > 0) {
                if (tabCounter < tabPages.Count) {
                    EmptyCollectorTab = tabPages[tabCounter];
                    EmptyCollectorTab.Days = remainingDays;
                } else {
                    EmptyCollectorTab = AddTabPage(remainingDays);
                }
                EmptyCollectorTab.DimItems.Clear();
                tabCounter++;
            } else {
                EmptyCollectorTab = null;
            }

            // Deletes the pages left over from before the load; DeletePage removes each one from
            // tabPages, so the same index moves on to the next.
            while (tabCounter < tabPages.Count) {
                DeletePage(tabPages[tabCounter]);
            }

            UpdateCanAddNewDimItems();

            foreach (var tabPage in tabPages) {
                tabPage.ListLoaded();
            }

        }

        /// <summary>
        /// Writes one device item per step, carrying its page's days; pages without steps, such as
        /// the collector, add nothing.
        /// </summary>
        public IEnumerable<SLed48Cmd.LedOpModeDimItem> SaveDimSteps() {
            var result = new List<SLed48Cmd.LedOpModeDimItem>();

            foreach (var tabPage in tabPages) {
                if (tabPage.DimItems.Count > 0) {
                    foreach (var dimItem in tabPage.DimItems) {
                        var item = new SLed48Cmd.LedOpModeDimItem();
                        item.Days = tabPage.Days;
                        item.LedBrightness = dimItem.LedBrightness;
                        // Only the time of day of the step's start and end is kept.
                        item.TurnOnTime = dimItem.StartTime.TimeOfDay;
                        item.TurnOffTime = dimItem.EndTime.TimeOfDay;
                        item.DisableMotionDetection = dimItem.DisableMotionDetection;
                        // When motion detection is disabled, 254 is written in place of the step's
                        // motion brightness.
                        item.MotionLedBrightness = dimItem.DisableMotionDetection ? (byte)254 : dimItem.MotionLedBrightness;
                        item.ColorIndexBrightness = dimItem.ColorBrightness;
                        item.ColorIndexMotion = dimItem.ColorMotion;
                        item.CalendarId = dimItem.CalendarId;
                        result.Add(item);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The graph interface's Visible maps straight to the control's own Visible property.
        /// </summary>
        bool evraZo.WinForms.LedOperationMode.Shared.IGraphControl.Visible {
            get { return Visible; }
            set { Visible = value; }
        }

        public System.Windows.Forms.Control Control => this;
    }
}
