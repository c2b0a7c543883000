/*
 * A WinForms user control for picking and editing colours with red, green, blue, white, A and F
 * channels. A selector lists named default colours and a capped list of custom colours. An editor
 * changes the current colour through a wheel, a screen picker, sliders, per-channel numeric fields
 * and two hexadecimal fields. Each value control routes its change event into Color_ValueChanged,
 * which dispatches on the sender, writes into the shared _color and pushes the result back to the
 * other controls while _updating swallows the echoed events. ColorIndex chooses which stored
 * colour is loaded, and CurrentMode switches between browsing (View, SingleColor) and editing
 * (Add, Edit), where Save writes back into CustomColors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using evneRo.Properties;
using Cyotek.Windows.Forms;

namespace evneRo.Colors {
    public class RGBWAFPicker : UserControl, INotifyPropertyChanged {
        /// <summary>
        /// View and SingleColor are both treated as browsing by ModeChanged, with the selector
        /// usable and the editor disabled. Add and Edit enable the editor and the Save and Cancel
        /// buttons.
        /// </summary>
        public enum Mode {
            View, Edit, Add, SingleColor
        }
        
        /// <summary>
        /// Reentrancy guard: while true, Color_ValueChanged returns at once, so values written into
        /// controls during an update do not start a second update.
        /// </summary>
        private bool _updating;
        /// <summary>
        /// Set once the screen picker has reported a colour, so the next mode change rebuilds the
        /// picker through ResetColorPicker.
        /// </summary>
        private bool _colorPickerChanged;

        /// <summary>
        /// Senders whose change makes Color_ValueChanged rebuild the RGB part from the red, green
        /// and blue fields and refresh the sliders, wheel and RGBW hex field.
        /// </summary>
        private readonly Control[] _rgbwControls;
        /// <summary>
        /// Senders whose change makes Color_ValueChanged rebuild W, A and F from their numeric
        /// fields. The white controls and the selector sit in both arrays, so they refresh both
        /// halves.
        /// </summary>
        private readonly Control[] _afControls;


        #region Property Changed Event

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// In the code shown, this is raised only for CustomColors, after a save or a removal.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region CurrentMode Property

        private Mode _mode;

        public Mode CurrentMode {
            get => _mode;
            set {
                // Equal assignments are ignored, so ModeChanged runs only on a real change.
                if (value == _mode) {
                    return;
                }
                _mode = value;
                ModeChanged();
            }
        }

        #endregion

        #region Current Color Properties

        private RGBWAFColor _color;
        /// <summary>
        /// The total selected color
        /// </summary>
        public RGBWAFColor CurrentColor {
            get => _color;
            set {
                // Assigning a colour equal to the current one skips UpdateCurrentColor, so the
                // numeric fields are not rewritten.
                if (value == _color) {
                    return;
                }
                _color = value;
                UpdateCurrentColor();
            }
        }

        #endregion

        #region Index Properties

        private byte _colorIndex;

        /// <summary>
        /// Index of selected color. Its high bit (0x80) marks a custom color.
        /// </summary>
        public byte ColorIndex {
            get => _colorIndex;
            set {
                if (value == _colorIndex) {
                    return;
                }
                // The field is stored before the selector is told. If the selector echoes the
                // change back through ProcessSelectorChanged, the setter then meets an equal value
                // and returns.
                _colorIndex = value;
                colorSelector.ColorIndex = value;
                ColorIndexChanged();
            }
        }

        public int MaxCustomColors {
            get => _maxCustomColors;
            set {
                if (value == _maxCustomColors) {
                    return;
                }
                _maxCustomColors = value;
                colorSelector.MaxCustomColors = value;
                // With no custom list the lifted comparison null < MaxCustomColors is false, so
                // Add stays disabled. It is enabled only in View mode and while fewer than
                // MaxCustomColors custom colours exist.
                btnAdd.Enabled = CurrentMode == Mode.View && _customColors?.Count() < MaxCustomColors;
            }
        }
        private int _maxCustomColors = 16;

        #endregion

        #region UpdateCurrentColor Method

        /// <summary>
        /// Updates the numeric fields on <see cref="CurrentColor"/> change
        /// </summary>
        private void UpdateCurrentColor() {
            // Writes only the six per-channel numeric fields. Sliders, wheel and hex fields are
            // refreshed separately by UpdateRGBWFields and UpdateAFields.
            nudRed.Value = _color.RGB.R;
            nudGreen.Value = _color.RGB.G;
            nudBlue.Value = _color.RGB.B;
            nudWhite.Value = _color.WAF.W;
            nudA.Value = _color.WAF.A;
            nudF.Value = _color.WAF.F;
        }
        #endregion

        #region Color Collections

        private Dictionary<string, RGBWAFColor> _defaultColors;

        public Dictionary<string, RGBWAFColor> DefaultColors {
            get => _defaultColors;
            set {
                if (value == _defaultColors) {
                    return;
                }
                _defaultColors = value;
                // The selector gets the same dictionary instance. Its enumeration order gives the
                // default indices 0 to 0x7F used by ColorIndexChanged.
                colorSelector.DefaultColors = value;
            }
        }

        private List<RGBWAFColor> _customColors;

        public List<RGBWAFColor> CustomColors {
            get => _customColors;
            set {
                if (value == _customColors) {
                    return;
                }
                _customColors = value;
                // The selector gets the same list instance, so in-place edits made here reach it
                // only after NotifyCustomColorsChanged is called.
                colorSelector.CustomColors = value;
            }
        }

        #endregion

        #region Constructor

        public RGBWAFPicker() {
            InitializeComponent();

            // colorPicker is stored here by reference. ResetColorPicker must put the new instance
            // back into this slot, or Color_ValueChanged would stop recognising it.
            _rgbwControls = new Control[] {
                colorWheel,
                colorPicker,
                nudRGBW,
                nudRed,
                sldRed,
                nudGreen,
                sldGreen,
                nudBlue,
                sldBlue,
                nudWhite,
                sldWhite,
                colorSelector
            };

            _afControls = new Control[] {
                nudAF,
                nudA,
                sldA,
                nudF,
                sldF,
                sldWhite,
                nudWhite,
                colorSelector
            };

            // The A and F controls and their labels start hidden, so only RGB and white editing is
            // visible. They still take part in every update.
            foreach (Control c in new Control[] {nudAF, nudA, sldA, nudF, sldF, lblA, lblF, lblAF}) {
                c.Visible = false;
            }
        }

        #endregion

        #region Reset Color Picker

        /// <summary>
        /// Replaces the screen picker with a new one that has an empty colour, is disabled and is
        /// wired to Color_ValueChanged. It first finds the picker's slot in _rgbwControls so the
        /// array entry can be swapped afterwards.
        /// </summary>
        private void ResetColorPicker() {
            // Remove current color pickers, which is first matching indicies in _rgbwControls with colorPicker.
            var ind = 0;
            for (; ind < _rgbwControls.Length; ind++) {
                if (_rgbwControls[ind] == colorPicker) {
                    break;
                }
            }
            // The picker is removed from grpEditor and, if it ended up under another parent, from
            // that parent too, before it is disposed.
            grpEditor.Controls.Remove(colorPicker);
            colorPicker.Parent?.Controls.Remove(colorPicker);
            colorPicker.Dispose();
            
            colorPicker = null;

            // Recreate the color picker
            colorPicker = new ScreenColorPicker();
            grpEditor.Controls.Add(colorPicker);
            colorPicker.Color = Color.Empty;
            colorPicker.Enabled = false;
            colorPicker.Font = new Font("Microsoft Sans Serif", 8.25F);
            colorPicker.Image = Resources.eyedropper;
            colorPicker.Location = new Point(6, 160);
            colorPicker.Name = "colorPicker";
            colorPicker.Size = new Size(65, 56);
            // After the new picker is wired to Color_ValueChanged, the following line swaps it
            // into the slot found above. Without that swap, _rgbwControls.Contains(sender) would
            // be false for the new picker and its colour would never reach _color.
            colorPicker.ColorChanged += Color_ValueChanged;

            // Fix the collections.
            _rgbwControls[ind] = colorPicker;
        }

        #endregion

        #region Preview Events

        private void PreviewPanel_Paint(object sender, PaintEventArgs e) {
            // Color is RGB only
            Rectangle r = previewPanel.ClientRectangle;

            // Only the RGB part is shown, with alpha forced to 255. White, A and F do not change
            // the preview.
            using (Brush b = new SolidBrush(Color.FromArgb(255, _color.RGB))) {
                e.Graphics.FillRectangle(b, r);
            }

            // Width and height are reduced by one because DrawRectangle covers one pixel more than
            // its size, which keeps the right and bottom edges inside the panel.
            e.Graphics.DrawRectangle(SystemPens.ControlText, r.Left, r.Top, r.Width - 1, r.Height - 1);
        }

        #endregion

        #region Value Changed Events

        /// <summary>
        /// Processes all the changes in the UI.
        /// It determines which component raised the update and acts accordingly.
        /// </summary>
        private void Color_ValueChanged(object sender, EventArgs e) {
            // Ignores events raised by this method's own writes into other controls, and events
            // raised while ColorIndexChanged is loading a colour.
            if (_updating) {
                return;
            }

            try {
                _updating = true;

                // The first step brings the per-channel numeric fields up to date from whichever
                // control changed. The two blocks below then rebuild _color from those fields and
                // refresh everything else.
                if (sender is RGBWAFColorSelector) {
                    ProcessSelectorChanged();
                }
                else if (sender == nudRGBW || sender == nudAF) {
                    ProcessHexChanged();
                }
                else if (sender is ColorSlider) {
                    ProcessSliderUpdate();
                }
                else if (sender is ColorWheel) {
                    ProcessWheelChanged();
                }
                else if (sender is ScreenColorPicker) {
                    ProcessScreenPickerChanged();
                }

                // A numeric or slider sender may not match any branch above; its own field already
                // holds the new value, so the rebuild still picks it up.
                if (_rgbwControls.Contains(sender)) {
                    _color.RGB = (RGB)Color.FromArgb((byte)nudRed.Value, (byte)nudGreen.Value, (byte)nudBlue.Value);
                    // The preview is repainted unless the sender is a white control, because the
                    // preview shows RGB only.
                    UpdateRGBWFields(sender != sldWhite && sender != nudWhite);
                }

                // The WAF part is rebuilt from nudWhite, nudA and nudF, so a white change reaches
                // _color even though white is also part of the RGBW hex value.
                if (_afControls.Contains(sender)) {
                    _color.WAF = new WAF((byte)nudWhite.Value, (byte)nudA.Value, (byte)nudF.Value);
                    UpdateAFields();
                }

            } finally {
                _updating = false;
            }
        }

        /// <summary>
        /// Updates UI for color index change
        /// </summary>
        private void ColorIndexChanged() {
            // Holds _updating so that setting CurrentColor and refreshing the sliders and hex
            // fields does not feed back through Color_ValueChanged. The finally block clears it
            // even on the early returns.
            _updating = true;
            
            try {
                // Example: 0x83 gives index 3 of CustomColors, while 0x03 gives the fourth entry
                // of DefaultColors in enumeration order.
                int index = ColorIndex & 0x7F; // Hide MSB
                bool isCustomColor = ColorIndex >= 0x80;


                if (isCustomColor) {
                    // Custom Color
                    if (_customColors?.Count() <= index) { 
                        return; 
                    }

                    // The stored colour object is assigned directly. Channel edits made later
                    // through _color act on the value the list holds, which is why Cancel reloads
                    // it.
                    CurrentColor = _customColors.ElementAt(index);
                }
                else {
                    // Default Color
                    if (_defaultColors?.Count() <= index) {
                        return; 
                    }

                    CurrentColor = _defaultColors.ElementAt(index).Value;
                }

                // Edit and Remove are enabled only for custom colours. ModeChanged uses the test
                // ColorIndex >= 8 for the same buttons.
                btnRemove.Enabled = isCustomColor;
                btnEdit.Enabled = isCustomColor;
                // UpdateCurrentColor set only the per-channel fields, so sliders, wheel and hex
                // fields are refreshed here, with a repaint.
                UpdateRGBWFields();
                UpdateAFields();
            }
            finally {
                _updating = false;
            }
        }

        private void ProcessSelectorChanged() {
            // Goes through the ColorIndex setter, so the chosen stored colour is loaded into
            // _color and the fields.
            ColorIndex = colorSelector.ColorIndex;
        }

        /// <summary>
        /// Copies all six sliders, not only the one that moved. The nested ValueChanged events are
        /// swallowed by _updating.
        /// </summary>
        private void ProcessSliderUpdate() {
            nudRed.Value = (int)sldRed.Value;
            nudGreen.Value = (int)sldGreen.Value;
            nudBlue.Value = (int)sldBlue.Value;
            nudWhite.Value = (int)sldWhite.Value;
            nudA.Value = (int)sldA.Value;
            nudF.Value = (int)sldF.Value;
        }

        private void ProcessWheelChanged() {
            // Replaces only the RGB part; white, A and F are kept.
            _color.RGB = (RGB)colorWheel.Color;
            UpdateCurrentColor();
        }

        private void ProcessScreenPickerChanged() {
            // Records that the screen picker was used, so ModeChanged rebuilds it afterwards.
            _colorPickerChanged = true;
            _color.RGB = (RGB)colorPicker.Color;
            UpdateCurrentColor();
        }

        private void ProcessHexChanged() {
            // nudRGBW packs red, green and blue in its upper 24 bits and white in the low 8.
            // Example: 0x11223344 gives RGB 0x112233.
            _color.RGB = (RGB) ((uint) nudRGBW.Value >> 8);
            // With the same example, white 0x44 is moved to bits 16 to 23, giving 0x440000.
            var whiteBits = ((uint) nudRGBW.Value & 0xFF) << 16;
            // A and F come from the 16-bit nudAF and are joined with the shifted white, so the WAF
            // value carries W in bits 16 to 23 and A and F in bits 0 to 15.
            _color.WAF = (WAF) ((uint)nudAF.Value | whiteBits);
            UpdateCurrentColor();
        }


        #endregion

        #region Field Update Methods

        /// <summary>
        /// Updates the RGBW fields.
        /// </summary>
        /// <param name="repaint"></param>
        private void UpdateRGBWFields(bool repaint = true) {
            // Pushes _color out to the RGBW sliders, the wheel and the RGBW hex field. It leaves
            // the per-channel numeric fields alone because they are either the source of the
            // change or already set by UpdateCurrentColor.
            sldRed.Value = _color.RGB.R;
            sldGreen.Value = _color.RGB.G;
            sldBlue.Value = _color.RGB.B;
            sldWhite.Value = _color.WAF.W;
            colorWheel.Color = _color.RGB;
            // This is the inverse of ProcessHexChanged. Example: RGB 0x112233 and white 0x44 give
            // 0x11223344.
            nudRGBW.Value = ((uint)_color.RGB << 8) | (uint)_color.WAF.W;

            // The repaint flag is false only when white changed, since the preview does not show
            // white.
            if (repaint) {
                previewPanel.Invalidate();
            }
        }

        /// <summary>
        /// Updates the AF fields.
        /// </summary>
        private void UpdateAFields() {
            sldA.Value = _color.WAF.A;
            sldF.Value = _color.WAF.F;
            // The mask keeps bits 0 to 15 (A and F) and drops the white held in bits 16 to 23,
            // matching nudAF's 0xFFFF maximum.
            nudAF.Value = 0xFFFF & (uint)_color.WAF;
        }

        #endregion

        #region Mode Changed

        private void ModeChanged() {
            // SingleColor counts as browsing: the selector works and every editing control is
            // disabled.
            bool viewMode = CurrentMode == Mode.View || CurrentMode == Mode.SingleColor;
            colorSelector.InteractionEnabled = viewMode;
            btnAdd.Enabled = viewMode && _customColors?.Count() < MaxCustomColors;
            // Edit and Remove need index 8 or above. With custom colours starting at 0x80, this is
            // true for every custom index.
            btnEdit.Enabled = viewMode && ColorIndex >= 8;
            btnRemove.Enabled = viewMode && ColorIndex >= 8;
            btnSaveColor.Enabled = !viewMode;
            btnCancelColor.Enabled = !viewMode;
            colorPicker.Enabled = !viewMode;
            colorWheel.Enabled = !viewMode;
            sldRed.Enabled = !viewMode;
            nudRed.Enabled = !viewMode;
            sldGreen.Enabled = !viewMode;
            nudGreen.Enabled = !viewMode;
            sldBlue.Enabled = !viewMode;
            nudBlue.Enabled = !viewMode;
            sldWhite.Enabled = !viewMode;
            nudWhite.Enabled = !viewMode;
            nudRGBW.Enabled = !viewMode;
            nudAF.Enabled = !viewMode;
            sldA.Enabled = !viewMode;
            nudA.Enabled = !viewMode;
            sldF.Enabled = !viewMode;
            nudF.Enabled = !viewMode;
            // The group that currently accepts input gets the highlight border and the other gets
            // the normal border.
            grpChoose.BorderColor = viewMode ? SystemColors.Highlight : SystemColors.ActiveBorder;
            grpEditor.BorderColor = !viewMode ? SystemColors.Highlight : SystemColors.ActiveBorder;


            // The picker is rebuilt on every mode change after a pick, so the next Add or Edit
            // starts with an empty picker and the flag is cleared.
            if (_colorPickerChanged) {
                ResetColorPicker();
                _colorPickerChanged = false;
            }
        }


        private void BtnAdd_Click(object sender, EventArgs e) {
            CurrentMode = Mode.Add;
        }

        private void BtnEdit_Click(object sender, EventArgs e) {
            CurrentMode = Mode.Edit;
        }

        private void BtnRemove_Click(object sender, EventArgs e) {
            var removeColor =
                MessageBox.Show(Strings.RemoveColorMessage,
                    Strings.RemoveColorCaption,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question
                    );

            if (removeColor != DialogResult.Yes) {
                return;
            }

            // Removes the selected entry by its low seven bits, on the assumption that a custom
            // colour is selected, as btnRemove is enabled only then.
            var colorInd = ColorIndex & 0x7F;
            CustomColors.RemoveAt(colorInd);
            var newInd = ColorIndex - 1;

            // If the list is now empty, selection falls back to index 0, the first default colour.
            if (!CustomColors.Any()) {
                ColorIndex = 0;
            }
            else if (newInd >= 0x80) {
                // If a later entry was removed, the previous custom colour is selected. Example:
                // removing 0x82 selects 0x81.
                ColorIndex = (byte)newInd;
            }
            else {
                // This branch is reached when the first custom colour (0x80) was removed, so
                // newInd is 0x7F and selection moves to the last remaining custom colour.
                // Subtraction binds before |, so with 2 left this is 1 | 0x80 = 0x81.
                var lastInd = (byte) (CustomColors.Count - 1 | 0x80);
                // If exactly one colour remains, lastInd is 0x80, the same as the current index,
                // and the setter would skip the reload. The call loads the colour that now sits at
                // that slot.
                if (lastInd == ColorIndex) {
                    ColorIndexChanged();
                }
                ColorIndex = lastInd;
            }

            // Re-runs the button enabling for the new count and index, which also re-enables Add
            // below the cap.
            ModeChanged();
            NotifyPropertyChanged(nameof(CustomColors));
            colorSelector.NotifyCustomColorsChanged();
        }

        private void BtnSaveColor_Click(object sender, EventArgs e) {
            // Saving stops if the colour duplicates a default or custom colour and the user does
            // not confirm.
            if (CheckColorDefaultExists()) {
                return;
            }

            // Add appends the colour and selects it. Example: the first custom colour gets index 0
            // | 0x80 = 0x80. The selector is notified before the index is set so that it already
            // holds the new entry.
            if (CurrentMode == Mode.Add) {
                if (CustomColors == null) {
                    CustomColors = new List<RGBWAFColor>();
                }
                CustomColors.Add(CurrentColor);
                colorSelector.NotifyCustomColorsChanged();
                ColorIndex = (byte)(CustomColors.Count - 1 | 0x80);
            }
            else if (CurrentMode == Mode.Edit) {
                // Edit overwrites the selected custom entry in place.
                _customColors[ColorIndex & 0x7F] = CurrentColor;
                colorSelector.NotifyCustomColorsChanged();
            }

            // Switching to View disables the editor and re-evaluates Add against the new count
            // through ModeChanged.
            CurrentMode = Mode.View;
            NotifyPropertyChanged(nameof(CustomColors));
        }

        /// <summary>
        /// Checks the color to see if it's already saved as a default color (or already in custom colors).
        /// Prints a warning message if it is, asking if the user wants to proceed regardless
        /// </summary>
        /// <returns>True if the warning was not agreed, false if can proceed</returns>
        private bool CheckColorDefaultExists() {
            // FirstOrDefault returns a default pair with a null key when no default colour
            // matches, which is what the null test below relies on.
            var match =
                DefaultColors.FirstOrDefault(pair => pair.Value == CurrentColor);
            var key = match.Key;

            if (key != null) {
                var defaultColorPosition =
                    DefaultColors.Keys.ToList().IndexOf(key);

                return MessageBox.Show(
                        string.Format(Strings.DefaultColorExistsFormat, 
                            string.Format(Strings.DefaultColorFormat, defaultColorPosition + 1, key)
                            ), 
                        Strings.ColorExistsCaption,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning
                        )
                       != DialogResult.Yes;
            }

            // A missing custom list counts as no match.
            var index = CustomColors?.IndexOf(CurrentColor) ?? -1;

            // Returns true, meaning stop, only when a duplicate exists and the user did not answer
            // Yes. With no duplicate the dialog is never shown.
            return index != -1 && MessageBox.Show(
                string.Format(Strings.CustomColorExistsFormat, 
                    string.Format(Strings.CustomColorFormat, index + 1)
                    ),
                Strings.ColorExistsCaption,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning
            )
            != DialogResult.Yes;

        }

        private void BtnCancelColor_Click(object sender, EventArgs e) {
            // Reloads the stored colour for the current index into _color and every field,
            // dropping the edits, before leaving edit mode.
            ColorIndexChanged();
            CurrentMode = Mode.View;
        }

        #endregion

        #region Component Designer generated code

        private IContainer components;
        private ColoredGroupBox grpEditor;
        private Button btnSaveColor;
        private Button btnCancelColor;
        private ScreenColorPicker colorPicker;
        private ColorWheel colorWheel;
        private DoubleBufferedTableLayoutPanel tblSliders;
        private NumericUpDown nudF;
        private RgbaColorSlider sldF;
        private NumericUpDown nudA;
        private RgbaColorSlider sldA;
        private Label lblF;
        private Label lblA;
        private Label lblHex;
        private NumericUpDown nudWhite;
        private NumericUpDown nudBlue;
        private NumericUpDown nudGreen;
        private Label lblWhite;
        private Label lblBlue;
        private Label lblGreen;
        private RgbaColorSlider sldRed;
        private RgbaColorSlider sldWhite;
        private RgbaColorSlider sldGreen;
        private RgbaColorSlider sldBlue;
        private Label lblRed;
        private NumericUpDown nudRed;
        private DoubleBufferedTableLayoutPanel tblHex;
        private Label lblAF;
        /// <summary>
        /// The AF hex field holds up to four hex digits (maximum 65535), with A and F packed as
        /// described in ProcessHexChanged.
        /// </summary>
        private NumericUpDown nudAF;
        /// <summary>
        /// The RGBW hex field holds up to eight hex digits: 24 bits of RGB followed by 8 bits of
        /// white.
        /// </summary>
        private NumericUpDown nudRGBW;
        private Label lblRGBW;
        private Panel previewPanel;
        private ColoredGroupBox grpChoose;
        private Button btnRemove;
        private Button btnEdit;
        private Button btnAdd;
        private ToolTip pickerToolTip;
        /// <summary>
        /// Its ColorIndexChanged event is wired to Color_ValueChanged, which reaches
        /// ProcessSelectorChanged through the type test on the sender.
        /// </summary>
        private RGBWAFColorSelector colorSelector;

        /// <summary>
        /// Frees the designer's component container, which owns the tooltip and the two table
        /// layouts, then lets the base class dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Every numeric field, slider, the wheel, the screen picker and the
        /// selector are wired to Color_ValueChanged here. The nudRGBW maximum built from the int
        /// array {-1,0,0,0} is 4294967295 (0xFFFFFFFF).
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RGBWAFPicker));
            pickerToolTip = new ToolTip(components);
            colorPicker = new ScreenColorPicker();
            grpEditor = new ColoredGroupBox();
            btnSaveColor = new Button();
            btnCancelColor = new Button();
            colorWheel = new ColorWheel();
            tblSliders = new DoubleBufferedTableLayoutPanel(components);
            nudF = new NumericUpDown();
            sldF = new RgbaColorSlider();
            nudA = new NumericUpDown();
            sldA = new RgbaColorSlider();
            lblF = new Label();
            lblA = new Label();
            lblHex = new Label();
            nudWhite = new NumericUpDown();
            nudBlue = new NumericUpDown();
            nudGreen = new NumericUpDown();
            lblWhite = new Label();
            lblBlue = new Label();
            lblGreen = new Label();
            sldRed = new RgbaColorSlider();
            sldWhite = new RgbaColorSlider();
            sldGreen = new RgbaColorSlider();
            sldBlue = new RgbaColorSlider();
            lblRed = new Label();
            nudRed = new NumericUpDown();
            tblHex = new DoubleBufferedTableLayoutPanel(components);
            lblAF = new Label();
            nudAF = new NumericUpDown();
            nudRGBW = new NumericUpDown();
            lblRGBW = new Label();
            previewPanel = new Panel();
            grpChoose = new ColoredGroupBox();
            colorSelector = new RGBWAFColorSelector();
            btnRemove = new Button();
            btnEdit = new Button();
            btnAdd = new Button();
            grpEditor.SuspendLayout();
            tblSliders.SuspendLayout();
            ((ISupportInitialize)nudF).BeginInit();
            ((ISupportInitialize)nudA).BeginInit();
            ((ISupportInitialize)nudWhite).BeginInit();
            ((ISupportInitialize)nudBlue).BeginInit();
            ((ISupportInitialize)nudGreen).BeginInit();
            ((ISupportInitialize)nudRed).BeginInit();
            tblHex.SuspendLayout();
            ((ISupportInitialize)nudAF).BeginInit();
            ((ISupportInitialize)nudRGBW).BeginInit();
            grpChoose.SuspendLayout();
            SuspendLayout();
            // 
            // colorPicker
            // 
            colorPicker.Color = Color.Empty;
            resources.ApplyResources(colorPicker, "colorPicker");
            colorPicker.Image = Resources.eyedropper;
            colorPicker.Name = "colorPicker";
            pickerToolTip.SetToolTip(colorPicker, resources.GetString("colorPicker.ToolTip"));
            colorPicker.ColorChanged += Color_ValueChanged;
            // 
            // grpEditor
            // 
            grpEditor.BorderColor = SystemColors.ActiveBorder;
            grpEditor.Controls.Add(btnSaveColor);
            grpEditor.Controls.Add(btnCancelColor);
            grpEditor.Controls.Add(colorPicker);
            grpEditor.Controls.Add(colorWheel);
            grpEditor.Controls.Add(tblSliders);
            grpEditor.Controls.Add(previewPanel);
            resources.ApplyResources(grpEditor, "grpEditor");
            grpEditor.Name = "grpEditor";
            grpEditor.TabStop = false;
            // 
            // btnSaveColor
            // 
            resources.ApplyResources(btnSaveColor, "btnSaveColor");
            btnSaveColor.Name = "btnSaveColor";
            btnSaveColor.UseVisualStyleBackColor = true;
            btnSaveColor.Click += BtnSaveColor_Click;
            // 
            // btnCancelColor
            // 
            resources.ApplyResources(btnCancelColor, "btnCancelColor");
            btnCancelColor.Name = "btnCancelColor";
            btnCancelColor.UseVisualStyleBackColor = true;
            btnCancelColor.Click += BtnCancelColor_Click;
            // 
            // colorWheel
            // 
            colorWheel.Alpha = 1D;
            colorWheel.Color = Color.FromArgb(0, 0, 0);
            colorWheel.DisplayLightness = true;
            resources.ApplyResources(colorWheel, "colorWheel");
            colorWheel.Name = "colorWheel";
            colorWheel.ColorChanged += Color_ValueChanged;
            // 
            // tblSliders
            // 
            resources.ApplyResources(tblSliders, "tblSliders");
            tblSliders.Controls.Add(nudF, 2, 6);
            tblSliders.Controls.Add(sldF, 1, 6);
            tblSliders.Controls.Add(nudA, 2, 5);
            tblSliders.Controls.Add(sldA, 1, 5);
            tblSliders.Controls.Add(lblF, 0, 6);
            tblSliders.Controls.Add(lblA, 0, 5);
            tblSliders.Controls.Add(lblHex, 0, 4);
            tblSliders.Controls.Add(nudWhite, 2, 3);
            tblSliders.Controls.Add(nudBlue, 2, 2);
            tblSliders.Controls.Add(nudGreen, 2, 1);
            tblSliders.Controls.Add(lblWhite, 0, 3);
            tblSliders.Controls.Add(lblBlue, 0, 2);
            tblSliders.Controls.Add(lblGreen, 0, 1);
            tblSliders.Controls.Add(sldRed, 1, 0);
            tblSliders.Controls.Add(sldWhite, 1, 3);
            tblSliders.Controls.Add(sldGreen, 1, 1);
            tblSliders.Controls.Add(sldBlue, 1, 2);
            tblSliders.Controls.Add(lblRed, 0, 0);
            tblSliders.Controls.Add(nudRed, 2, 0);
            tblSliders.Controls.Add(tblHex, 1, 4);
            tblSliders.Name = "tblSliders";
            // 
            // nudF
            // 
            resources.ApplyResources(nudF, "nudF");
            nudF.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudF.Name = "nudF";
            nudF.ValueChanged += Color_ValueChanged;
            // 
            // sldF
            // 
            sldF.Channel = RgbaChannel.Alpha;
            resources.ApplyResources(sldF, "sldF");
            sldF.Name = "sldF";
            sldF.ValueChanged += Color_ValueChanged;
            // 
            // nudA
            // 
            resources.ApplyResources(nudA, "nudA");
            nudA.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudA.Name = "nudA";
            nudA.ValueChanged += Color_ValueChanged;
            // 
            // sldA
            // 
            sldA.Channel = RgbaChannel.Alpha;
            resources.ApplyResources(sldA, "sldA");
            sldA.Name = "sldA";
            sldA.ValueChanged += Color_ValueChanged;
            // 
            // lblF
            // 
            resources.ApplyResources(lblF, "lblF");
            lblF.BackColor = Color.Transparent;
            lblF.Name = "lblF";
            // 
            // lblA
            // 
            resources.ApplyResources(lblA, "lblA");
            lblA.BackColor = Color.Transparent;
            lblA.Name = "lblA";
            // 
            // lblHex
            // 
            resources.ApplyResources(lblHex, "lblHex");
            lblHex.BackColor = Color.Transparent;
            lblHex.Name = "lblHex";
            // 
            // nudWhite
            // 
            resources.ApplyResources(nudWhite, "nudWhite");
            nudWhite.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudWhite.Name = "nudWhite";
            nudWhite.ValueChanged += Color_ValueChanged;
            // 
            // nudBlue
            // 
            resources.ApplyResources(nudBlue, "nudBlue");
            nudBlue.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudBlue.Name = "nudBlue";
            nudBlue.ValueChanged += Color_ValueChanged;
            // 
            // nudGreen
            // 
            resources.ApplyResources(nudGreen, "nudGreen");
            nudGreen.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudGreen.Name = "nudGreen";
            nudGreen.ValueChanged += Color_ValueChanged;
            // 
            // lblWhite
            // 
            resources.ApplyResources(lblWhite, "lblWhite");
            lblWhite.BackColor = Color.Transparent;
            lblWhite.Name = "lblWhite";
            // 
            // lblBlue
            // 
            resources.ApplyResources(lblBlue, "lblBlue");
            lblBlue.BackColor = Color.Transparent;
            lblBlue.Name = "lblBlue";
            // 
            // lblGreen
            // 
            resources.ApplyResources(lblGreen, "lblGreen");
            lblGreen.BackColor = Color.Transparent;
            lblGreen.Name = "lblGreen";
            // 
            // sldRed
            // 
            resources.ApplyResources(sldRed, "sldRed");
            sldRed.Name = "sldRed";
            sldRed.ValueChanged += Color_ValueChanged;
            // 
            // sldWhite
            // 
            sldWhite.Channel = RgbaChannel.Alpha;
            sldWhite.Color = Color.Wheat;
            resources.ApplyResources(sldWhite, "sldWhite");
            sldWhite.Name = "sldWhite";
            sldWhite.ValueChanged += Color_ValueChanged;
            // 
            // sldGreen
            // 
            sldGreen.Channel = RgbaChannel.Green;
            resources.ApplyResources(sldGreen, "sldGreen");
            sldGreen.Name = "sldGreen";
            sldGreen.ValueChanged += Color_ValueChanged;
            // 
            // sldBlue
            // 
            sldBlue.Channel = RgbaChannel.Blue;
            resources.ApplyResources(sldBlue, "sldBlue");
            sldBlue.Name = "sldBlue";
            sldBlue.ValueChanged += Color_ValueChanged;
            // 
            // lblRed
            // 
            resources.ApplyResources(lblRed, "lblRed");
            lblRed.BackColor = Color.Transparent;
            lblRed.Name = "lblRed";
            // 
            // nudRed
            // 
            resources.ApplyResources(nudRed, "nudRed");
            nudRed.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudRed.Name = "nudRed";
            nudRed.ValueChanged += Color_ValueChanged;
            // 
            // tblHex
            // 
            resources.ApplyResources(tblHex, "tblHex");
            tblSliders.SetColumnSpan(tblHex, 2);
            tblHex.Controls.Add(lblAF, 2, 0);
            tblHex.Controls.Add(nudAF, 3, 0);
            tblHex.Controls.Add(nudRGBW, 1, 0);
            tblHex.Controls.Add(lblRGBW, 0, 0);
            tblHex.Name = "tblHex";
            // 
            // lblAF
            // 
            resources.ApplyResources(lblAF, "lblAF");
            lblAF.Name = "lblAF";
            // 
            // nudAF
            // 
            resources.ApplyResources(nudAF, "nudAF");
            nudAF.Hexadecimal = true;
            nudAF.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            nudAF.Name = "nudAF";
            nudAF.Value = new decimal(new int[] { 65535, 0, 0, 0 });
            nudAF.ValueChanged += Color_ValueChanged;
            // 
            // nudRGBW
            // 
            resources.ApplyResources(nudRGBW, "nudRGBW");
            nudRGBW.Hexadecimal = true;
            nudRGBW.Maximum = new decimal(new int[] { -1, 0, 0, 0 });
            nudRGBW.Name = "nudRGBW";
            nudRGBW.Value = new decimal(new int[] { -1, 0, 0, 0 });
            nudRGBW.ValueChanged += Color_ValueChanged;
            // 
            // lblRGBW
            // 
            resources.ApplyResources(lblRGBW, "lblRGBW");
            lblRGBW.Name = "lblRGBW";
            // 
            // previewPanel
            // 
            resources.ApplyResources(previewPanel, "previewPanel");
            previewPanel.Name = "previewPanel";
            previewPanel.Paint += PreviewPanel_Paint;
            // 
            // grpChoose
            // 
            grpChoose.BorderColor = SystemColors.Highlight;
            grpChoose.Controls.Add(colorSelector);
            grpChoose.Controls.Add(btnRemove);
            grpChoose.Controls.Add(btnEdit);
            grpChoose.Controls.Add(btnAdd);
            resources.ApplyResources(grpChoose, "grpChoose");
            grpChoose.Name = "grpChoose";
            grpChoose.TabStop = false;
            // 
            // colorSelector
            // 
            colorSelector.ColorIndex = 0;
            colorSelector.CustomColors = null;
            colorSelector.DefaultColors = null;
            resources.ApplyResources(colorSelector, "colorSelector");
            colorSelector.MaxCustomColors = 16;
            colorSelector.Name = "colorSelector";
            colorSelector.ShowMaxCustomColors = true;
            colorSelector.ColorIndexChanged += Color_ValueChanged;
            // 
            // btnRemove
            // 
            resources.ApplyResources(btnRemove, "btnRemove");
            btnRemove.Image = Resources.cross;
            btnRemove.Name = "btnRemove";
            btnRemove.UseVisualStyleBackColor = true;
            btnRemove.Click += BtnRemove_Click;
            // 
            // btnEdit
            // 
            resources.ApplyResources(btnEdit, "btnEdit");
            btnEdit.Image = Resources.edit;
            btnEdit.Name = "btnEdit";
            btnEdit.UseVisualStyleBackColor = true;
            btnEdit.Click += BtnEdit_Click;
            // 
            // btnAdd
            // 
            resources.ApplyResources(btnAdd, "btnAdd");
            btnAdd.Image = Resources.add;
            btnAdd.Name = "btnAdd";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += BtnAdd_Click;
            // 
            // RGBWAFPicker
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(grpEditor);
            Controls.Add(grpChoose);
            Name = "RGBWAFPicker";
            grpEditor.ResumeLayout(false);
            tblSliders.ResumeLayout(false);
            tblSliders.PerformLayout();
            ((ISupportInitialize)nudF).EndInit();
            ((ISupportInitialize)nudA).EndInit();
            ((ISupportInitialize)nudWhite).EndInit();
            ((ISupportInitialize)nudBlue).EndInit();
            ((ISupportInitialize)nudGreen).EndInit();
            ((ISupportInitialize)nudRed).EndInit();
            tblHex.ResumeLayout(false);
            tblHex.PerformLayout();
            ((ISupportInitialize)nudAF).EndInit();
            ((ISupportInitialize)nudRGBW).EndInit();
            grpChoose.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
