/*
 * Edits an ordered list of dim steps through a list box and a detail panel of time pickers,
 * brightness sliders and a motion check box. The Items setter binds the list box and subscribes to
 * the list's change events, so edits made elsewhere select the changed step and refresh the
 * matching control. Control events write back into the step selected in the list box, and every
 * selection change runs UpdateControlStates, which sets enabled and visible states, loads the
 * step's values and records the step in prevSelectedItem.
 */
using System;
using System.Windows.Forms;
using System.Collections.Concurrent;
using System.Collections.Generic;
// A time-window dim step with brightness and motion brightness: the four channel dim step.
using DimGraphStep = evraZo.WinForms.LedOperationMode.FourChannelDimGraph.FourChannelDimGraphStep;
using GraphDimStepList = evraZo.WinForms.LedOperationMode.FourChannelDimGraph.FourChannelDimGraphStepList;


namespace evraZo.WinForms.LedOperationMode.DimGraph {
    /// <summary>
    /// Liste von Elementen für den DimGraph-Modus (Start-/Endzeit, Led- und MotionLed-Helligkeit).
    /// </summary>
    public partial class DimGraphStepListControl : UserControl {

        /// <summary>
        /// Letzter eingestellter/gewählter Schritt.
        /// </summary>
        DimGraphStep prevSelectedItem;
        /// <summary>
        /// Aktuell gewählter Schritt.
        /// </summary>
        private DimGraphStep SelectedItem {
            get {
                if (items == null) return null;
                // Any list box entry that is not a DimGraphStep yields null, as does a missing
                // list.
                return lstItems.SelectedItem as DimGraphStep;
            }

        }
        /// <summary>
        /// Alle Schritte.
        /// </summary>
        private GraphDimStepList items;
        /// <summary>
        /// Alle Schritte.
        /// </summary>
        public GraphDimStepList Items {

            get {
                return items;
            }

            // Assigning the same list again does nothing; otherwise the handlers move from the old
            // list to the new one so the control never reacts to a list it no longer shows.
            set {
                if (items != value) {
                    if (items != null) {
                        items.ItemPropertyChanged -= items_ItemPropertyChanged;
                        items.CanAddNewItemChanged -= items_CanAddNewItemChanged;
                    }
                    items = value;
                    if (items != null) {
                        items.ItemPropertyChanged += items_ItemPropertyChanged;
                        items.CanAddNewItemChanged += items_CanAddNewItemChanged;
                    }

                    lstItems.DataSource = items;
                    // Not forced, so with a non-empty list and no selection the control states
                    // stay as they were.
                    UpdateControlStates(false);
                }
            }

        }

        /// <summary>
        /// Wenn false, dann wird Schaltfläche zum Deaktivieren der Bewegungserkennung ausgeblendet (und der Schieberegler für die Bewegungs-Helligkeit ebenfalls).
        /// </summary>
        public bool ShowDisableMotionDetectionCheckBox {
            get { return ckbStepMotionDetection.Visible; }
            set {
                ckbStepMotionDetection.Visible = value;
                UpdateMotionControlVisibility(value);
            }
        }

        /// <summary>
        /// Ist der Wert false, werden alle Steuerelemente zum Aktivieren/Deaktivieren der Bewegungserkennung deaktiviert (Checkboxen, Helligkeit bei Bewegung).
        /// </summary>
        public bool MotionStepsEnabled {
            get { return motionStepsEnabled; }
            set {
                if (value != motionStepsEnabled) {
                    motionStepsEnabled = value;
                    UpdateControlStates(true);
                }
            }
        }
        /// <summary>
        /// Ist der Wert false, werden alle Steuerelemente zum Aktivieren/Deaktivieren der Bewegungserkennung deaktiviert (Checkboxen, Helligkeit bei Bewegung).
        /// </summary>
        private bool motionStepsEnabled = true;

        /// <summary>
        /// Basis-Helligkeit bei Bewegung.
        /// </summary>
        public byte BaseMotionBrightness { get; set; } = 100;

        public DimGraphStepListControl() {
            InitializeComponent();
            // Starts with an empty list so Items is non-null from construction on.
            Items = new GraphDimStepList();
        }
        /// <summary>
        /// Updatet Enabled-Zustände der Steuerelemente anhand des aktuell gewählten Elements/Schritts.
        /// </summary>
        private void UpdateControlStates(bool force = false) {
            // Unless forced, the update is skipped when the list has entries but none is selected,
            // or when the selection equals the step recorded last time; for example, re-selecting
            // the same step keeps its current control values instead of reloading them.
            if (!force && ((SelectedItem == null && Items != null && Items.Count > 0) || (this.prevSelectedItem == this.SelectedItem && SelectedItem != null))) return;

            bool itemsNotNull = (items != null);
            bool selectedItemNotNull = itemsNotNull && (SelectedItem != null);


            btnAddItem.Enabled = itemsNotNull && Items.CanAddNewItem;
            btnDeleteItem.Enabled = selectedItemNotNull;
            btnMoveItemUp.Enabled = selectedItemNotNull && lstItems.SelectedIndex > 0;
            // With three steps, Down is enabled only for indices 0 and 1, Up only for indices 1
            // and 2.
            btnMoveItemDown.Enabled = selectedItemNotNull && lstItems.SelectedIndex < Items.Count - 1;

            dtpStepStartTime.Enabled = selectedItemNotNull;
            dtpStepEndTime.Enabled = selectedItemNotNull;
            tbStepLedPower.Enabled = selectedItemNotNull;
            // The motion slider is enabled only while motion detection is on for the selected
            // step.
            tbStepMotionPower.Enabled = selectedItemNotNull && SelectedItem?.DisableMotionDetection == false;
            ckbStepMotionDetection.Enabled = selectedItemNotNull && MotionStepsEnabled;


            // Visibility uses the check box's own Visible state, so hiding the check box also
            // hides the motion slider and its label.
            UpdateMotionControlVisibility(ckbStepMotionDetection.Visible);

            UpdateValues();

            // Recorded last, so the early-return test compares against the step whose values were
            // just loaded.
            this.prevSelectedItem = SelectedItem;

        }
        /// <summary>
        /// Updatet Sichtbarkeit der Steuerelemente zum Bestimmen der Bewegungs-Helligkeit.
        /// </summary>
        /// <param name="tryMakeVisible">Wenn false, werden die Steuerlemente grundsätzlich unsichtbar gemacht.</param>
        private void UpdateMotionControlVisibility(bool tryMakeVisible) {
            // All conditions must hold: caller allows it, a step is selected, motion detection is
            // on for it and motion steps are enabled.
            lblMotionPower.Visible = tbStepMotionPower.Visible = tryMakeVisible && items != null && SelectedItem != null && SelectedItem.DisableMotionDetection == false && MotionStepsEnabled;
        }


        /// <summary>
        /// Updatet Werte der Steuerlemente anhand des aktuell gewählten Elements/Schritts.
        /// </summary>
        private void UpdateValues() {
            var selectedItem = SelectedItem;
            if (selectedItem != null) {
                // The pickers only accept 1899-12-30 to 1899-12-31, so only the time of day is
                // kept and placed on MinDate; a start of 07:30 on any date becomes 1899-12-30
                // 07:30.
                dtpStepStartTime.Value = dtpStepStartTime.MinDate.Add(selectedItem.StartTime.TimeOfDay);
                dtpStepEndTime.Value = dtpStepEndTime.MinDate.Add(selectedItem.EndTime.TimeOfDay);


                // Setting these values raises the controls' ValueChanged handlers, which write the
                // same values back into the selected step.
                tbStepLedPower.Value = selectedItem.LedBrightness;
                tbStepMotionPower.Value = selectedItem.MotionLedBrightness;
                ckbStepMotionDetection.Checked = !selectedItem.DisableMotionDetection;

            }

        }
        /// <summary>
        /// Fügt neuen Schritt hinzu.
        /// </summary>
        private void AddNewItem() {
            if (items != null && items.CanAddNewItem) {
                // The new step is selected right away so the detail panel shows it.
                var item = items.AddNew() as DimGraphStep;

                lstItems.SelectedItem = item;

                UpdateControlStates();
            }
        }

        /// <summary>
        /// Löscht aktuell gewählten Schritt.
        /// </summary>
        private void DeleteItem() {
            if (SelectedItem != null) {
                // The list box picks the new selection; UpdateControlStates then reloads the panel
                // if that selection differs from the one recorded.
                items.Remove(SelectedItem);
                UpdateControlStates();
            }
        }
        /// <summary>
        /// Verschiebt aktuell gewählten Schritt um eine Position nach oben (dadurch wird er früher ausgeführt).
        /// </summary>
        private void MoveItemUp() {
            var selectedItem = SelectedItem;
            if (selectedItem != null) {
                var idx = items.IndexOf(selectedItem);
                if (idx > 0) {
                    // After Move the same step is selected again so the selection follows it to
                    // its new position.
                    items.Move(idx, idx - 1);
                    lstItems.SelectedItem = selectedItem;
                    UpdateControlStates();
                }
            }
        }
        /// <summary>
        /// Verschiebt aktuell gewählten Schritt um eine Position nach unten (dadurch wird er später ausgeführt).
        /// </summary>
        private void MoveItemDown() {
            var selectedItem = SelectedItem;
            if (selectedItem != null) {
                var idx = items.IndexOf(selectedItem);
                // The last step has idx equal to Count - 1 and is left in place.
                if (idx < items.Count - 1) {
                    items.Move(idx, idx + 1);
                    lstItems.SelectedItem = selectedItem;
                    UpdateControlStates();
                }
            }
        }
        #region Eventhandling
        private void items_CanAddNewItemChanged(GraphDimStepList sender) {
            // Events from a list that is no longer bound leave the button disabled.
            btnAddItem.Enabled = items == sender && sender.CanAddNewItem;
        }

        private void btnAddItem_Click(object sender, EventArgs e) {
            AddNewItem();
        }

        private void btnDeleteItem_Click(object sender, EventArgs e) {
            DeleteItem();
        }
        private void btnMoveItemUp_Click(object sender, EventArgs e) {
            MoveItemUp();
        }

        private void btnMoveItemDown_Click(object sender, EventArgs e) {
            MoveItemDown();
        }
        private void lstItems_SelectedIndexChanged(object sender, EventArgs e) {
            UpdateControlStates();
        }

        private void dtpStepStartTime_ValueChanged(object sender, EventArgs e) {
            if (SelectedItem != null) {
                // The picker value carries the 1899 date; only its time of day is read back when
                // the panel is loaded again.
                SelectedItem.StartTime = dtpStepStartTime.Value;
            }
        }

        private void dtpStepEndTime_ValueChanged(object sender, EventArgs e) {
            if (SelectedItem != null) {
                SelectedItem.EndTime = dtpStepEndTime.Value;
            }
        }

        private void tbStepLedPower_ValueChanged(object sender, EventArgs e) {
            if (SelectedItem != null) {
                // The slider range is 0 to 100, so the cast to byte cannot overflow.
                SelectedItem.LedBrightness = (byte)tbStepLedPower.Value;
            }

        }

        private void tbStepMotionPower_ValueChanged(object sender, EventArgs e) {
            if (SelectedItem != null) {
                SelectedItem.MotionLedBrightness = (byte)tbStepMotionPower.Value;
                // The flag is true only when the value equals BaseMotionBrightness; with the
                // default of 100, moving the slider to 100 sets it and any other value clears it.
                SelectedItem.IsBaseMotionLedBrightness = SelectedItem.MotionLedBrightness == BaseMotionBrightness;
            }
        }

        private void ckbStepMotionDetection_CheckedChanged(object sender, EventArgs e) {
            if (SelectedItem != null) {
                // The check box shows motion detection as on, while the step stores the inverse.
                SelectedItem.DisableMotionDetection = !ckbStepMotionDetection.Checked;
            }

            // Forced because the selection has not changed, so a normal update would return early
            // and the motion slider's enabled and visible states would not follow the new setting.
            UpdateControlStates(true);
        }


        private void items_ItemPropertyChanged(DimGraphStep item, string propertyName) {
            if (item == null) {
                return;
            }

            // Selecting the changed step first makes the list box show the step whose control is
            // about to be updated.
            lstItems.SelectedItem = item;



            // Property names not listed here change no control.
            switch (propertyName) {
                case "LedBrightness":
                    tbStepLedPower.Value = item.LedBrightness;
                    break;
                case "MotionLedBrightness":
                    tbStepMotionPower.Value = item.MotionLedBrightness;
                    break;
                case "StartTime":
                    // Same date mapping as in UpdateValues, so the picker stays within its allowed
                    // range.
                    dtpStepStartTime.Value = dtpStepStartTime.MinDate.Add(item.StartTime.TimeOfDay);
                    break;
                case "EndTime":
                    dtpStepEndTime.Value = dtpStepEndTime.MinDate.Add(item.EndTime.TimeOfDay);
                    break;
                case "DisableMotionDetection":
                    ckbStepMotionDetection.Checked = !item.DisableMotionDetection;
                    // Sets the slider's enabled state directly from the check box rather than
                    // through UpdateControlStates.
                    tbStepMotionPower.Enabled = ckbStepMotionDetection.Checked;
                    break;
            }
        }

        private void DimGraphStepListControl_SizeChanged(object sender, EventArgs e) {
            // The list box stretches to end 2 pixels left of the move-up button.
            lstItems.Width = btnMoveItemUp.Left - lstItems.Left - 2;
        }
        #endregion


    }
}
