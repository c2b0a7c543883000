/*
 * Tests the custom controls and colour types by building them off-screen and checking what they
 * draw, hold or raise. Painting is checked by rendering a control into a bitmap and sampling one
 * pixel. Private handlers and setters are reached by reflection. Modal dialogs are answered by a
 * WinForms timer that polls the open forms until the expected one appears. That timer must be
 * armed before the call that blocks.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BridaLio;
using BridaLio.OperationMode;
using evneRo;
using evneRo.Colors;
using Xunit;

namespace evneRo.Tests
{
    public class ControlsTests
    {
        [Fact]
        public void FlatCheckBox_PaintsTheImageOfItsCheckedState()
        {
            // CanvasWidth 0 puts the image at the left edge, where PixelOfImage samples.
            using (var box = new FlatCheckBox { Size = new Size(120, 32), CanvasWidth = 0, BackColor = Color.White })
            using (var on = Filled(Color.Red))
            using (var off = Filled(Color.Blue))
            {
                box.CheckedImage = on;
                box.UncheckedImage = off;
                // A new box is unchecked, so the blue image is painted until Checked changes.
                Assert.Equal(Color.Blue.ToArgb(), PixelOfImage(box));

                box.Checked = true;

                Assert.Equal(Color.Red.ToArgb(), PixelOfImage(box));
            }
        }

        private static Bitmap Filled(Color color)
        {
            // 16 by 16, so x = 8 in PixelOfImage falls mid-image when the image starts at the left
            // edge.
            var bmp = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bmp)) g.Clear(color);
            return bmp;
        }

        /// <summary>The image sits at the left edge, centred vertically.</summary>
        private static int PixelOfImage(Control control)
        {
            using (var bmp = new Bitmap(control.Width, control.Height))
            {
                control.DrawToBitmap(bmp, new Rectangle(Point.Empty, control.Size));
                // For the 120 by 32 box this samples the pixel at (8, 16).
                return bmp.GetPixel(8, control.Height / 2).ToArgb();
            }
        }

        [Fact]
        public void RGBWAFColor_ColorDefinitionRoundTripsThroughRgbAndWaf()
        {
            // The uint carries R, G, B and W from its high byte to its low byte, and the ushort
            // carries A and F. So 0x11223344 with 0x5566 gives RGB 11,22,33 and WAF 44,55,66.
            RGBWAFColor color = RGBWAFColor.FromColorDefinition(0x11223344u, 0x5566);

            Assert.Equal(new RGB(0x11, 0x22, 0x33), color.RGB);
            Assert.Equal(new WAF(0x44, 0x55, 0x66), color.WAF);
            // Cast to uint, WAF packs W, A and F into the low three bytes: 0x445566.
            Assert.Equal(0x445566u, (uint)color.WAF);
            Assert.Equal(Color.FromArgb(0x11, 0x22, 0x33), (Color)color.RGB);
            Assert.Equal(color.RGB, (RGB)Color.FromArgb(0x11, 0x22, 0x33));
            Tuple<uint, ushort> back = RGBWAFColor.ToColorDefinition(color);
            Assert.Equal(0x11223344u, back.Item1);
            Assert.Equal((ushort)0x5566, back.Item2);
            // Equality includes WAF, so the same RGB with WAF.Off differs.
            Assert.NotEqual(color, new RGBWAFColor(color.RGB, WAF.Off));
        }

        [Fact]
        public void RGBWAFPicker_ShowsTheRemainingCustomColorWhenTheFirstIsRemoved()
        {
            var first = new RGBWAFColor(new RGB(1, 2, 3), WAF.Off);
            var second = new RGBWAFColor(new RGB(4, 5, 6), WAF.Off);
            using (var picker = new RGBWAFPicker { DefaultColors = ColorHelper.DefaultColors, CustomColors = new System.Collections.Generic.List<RGBWAFColor> { first, second } })
            {
                picker.ColorIndex = 0x80;
                // Answers the question whether to remove the colour with Yes.
                AnswerOnceShown<Form>(box => box.DialogResult = DialogResult.Yes);

                // The private click handler is invoked with a null sender. The timer armed above
                // must answer its confirmation box, or this call would wait on the modal question.
                typeof(RGBWAFPicker).GetMethod("BtnRemove_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(picker, new object[] { null, EventArgs.Empty });

                // After the first is removed, the picker must show the second.
                Assert.Equal(second, picker.CurrentColor);
            }
        }

        [Fact]
        public void ColorHelper_NamesIndicesAndConvertsKelvin()
        {
            Assert.Equal("C3", ColorHelper.GetShortText(130));
            Assert.Equal("D6", ColorHelper.GetShortText(5));
            // 6600 K maps to pure white.
            Assert.Equal(Color.FromArgb(255, 255, 255), ColorHelper.KelvinToColor(6600));
            // Warm light has no blue; 0 K counts as 1000 K.
            Assert.Equal(0, ColorHelper.KelvinToColor(1500).B);
            Assert.Equal(ColorHelper.KelvinToColor(1000), ColorHelper.KelvinToColor(0));
            // The default palette starts with red and ends with white plus cold white.
            Assert.Equal(new RGBWAFColor(RGB.Red, WAF.Off), ColorHelper.DefaultColors.Values.First());
            Assert.Equal(new RGBWAFColor(RGB.White, WAF.ColdWhite), ColorHelper.DefaultColors.Values.Last());
        }

        [Fact]
        public void OperationModePreview_ShowsTheChannelsOfTheDevicesOperationMode()
        {
            var device = new slControlDevice(0x1234u, HWDeviceTypes.Unknown, "lamp", null);
            var opMode = new LedOperationMode { Mode = OperationModes.Manual };
            // The mode is set through the private setter, reached by reflection.
            typeof(slControlDevice).GetMethod("InternalSetLedOperationMode", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(device, new object[] { opMode });
            using (var preview = new evneRo.OperationModePreview.OperationModePreview())
            {
                int heightChanges = 0;
                // Counts DisplayHeightChanged so the test can check that assigning Device raises
                // it exactly once.
                preview.DisplayHeightChanged += (s, e) => heightChanges++;

                preview.Device = device;

                // Only the first channel has a mode: one brightness row of 60 pixels.
                Assert.Equal(60, preview.DisplayHeight);
                Assert.Equal(1, heightChanges);
                // Several rows hold a label named lblTitle, so the one whose grandparent is
                // brightness1 is chosen.
                var title = preview.Controls.Find("lblTitle", true).First(c => c.Parent.Parent.Name == "brightness1");
                // The title puts the 1-based channel number and the channel's text inside the
                // quotation marks shown.
                Assert.Equal(string.Format("„{0}: {1}“", 1, opMode.ChannelString(0)), title.Text);
            }
        }

        [Fact]
        public void OperationModePreview_TakesASliderMoveBeforeAnyDevice()
        {
            using (var preview = new evneRo.OperationModePreview.OperationModePreview())
            {
                var slider = (MediaSlider.MediaSlider)preview.Controls.Find("sliderBrightness", true).First();

                // Moving the slider with no device assigned must not throw or create a device.
                slider.Value = 50;

                Assert.Null(preview.Device);
            }
        }

        [Fact]
        public void InputBox_ReturnsTheValueTypedWhenOkIsPressed()
        {
            string value = "old";
            // Armed before ShowDialog because that call blocks until the box closes; the Tick
            // handler runs inside the modal message loop.
            AnswerOnceShown<InputBox>(box =>
            {
                box.Value = "new name";
                ((Button)box.AcceptButton).PerformClick();
            });

            // The ref argument brings the start value in and carries the typed value out.
            DialogResult result = InputBox.ShowDialog("Rename", "Name:", ref value);

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("new name", value);
        }

        /// <summary>
        /// Answers the first open window of the type once it shows (a modal dialog about to be opened).
        /// </summary>
        static void AnswerOnceShown<TForm>(Action<TForm> answer) where TForm : Form
        {
            // A WinForms Timer ticks through the thread's message loop, so it fires once a modal
            // dialog is pumping messages. It checks every 50 ms.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.OfType<TForm>().FirstOrDefault();
                if (box == null) return;
                // Stopped before answering, so the form is answered only once even if answering
                // outlasts a tick.
                timer.Stop();
                answer(box);
            };
            timer.Start();
        }
    }
}
