/*
 * Shows a cross-fade of two images, blended pixel by pixel according to where Value sits between
 * MinValue and MaxValue, with optional centered Text drawn over it. Each setter of the images, the
 * range or Value calls RefreshBlendedImage, which rebuilds the cached curBlendedImage through
 * Blend, and then invalidates. OnPaint only draws that cached bitmap at its own size from the
 * top-left corner. While either image is null the cache is cleared, and only the background and
 * the text are drawn.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace evneRo
{
    public class ImageBlender : Control
    {
        private Image image1;
        public Image Image1
        {
            get
            {
                return this.image1;
            }
            set
            {
                this.image1 = value;
                RefreshBlendedImage();
                Invalidate();
            }
        }
        private Image image2;
        public Image Image2
        {
            get
            {
                return this.image2;
            }
            set
            {
                this.image2 = value;
                RefreshBlendedImage();
                Invalidate();
            }
        }
        private int maxValue = 100;
        [DefaultValue(100), Bindable(true)]
        public int MaxValue
        {
            get
            {
                return this.maxValue;
            }
            set
            {
                // Clamped so MaxValue never drops below MinValue; with MinValue 10, setting 5
                // stores 10.
                if (value < this.minValue)
                {
                    value = this.minValue;
                }
                this.maxValue = value;
                RefreshBlendedImage();
                Invalidate();
            }
        }
        private int minValue;
        [DefaultValue(0), Bindable(true)]
        public int MinValue
        {
            get
            {
                return this.minValue;
            }
            set
            {
                // Clamped so MinValue never exceeds MaxValue.
                if (value > this.maxValue)
                {
                    value = this.maxValue;
                }
                this.minValue = value;
                RefreshBlendedImage();
                Invalidate();
            }
        }
        private int value = 50;
        [DefaultValue(50), Bindable(true)]
        public int Value
        {
            get
            {
                return this.value;
            }
            set
            {
                // Clamped into MinValue..MaxValue; with the default range, 150 stores 100. A
                // stored Value is not re-clamped when the range changes, and Blend clamps the
                // resulting fraction to 0..1 instead.
                if (value < this.minValue)
                {
                    value = this.minValue;
                }
                else
                {
                    if (value > this.maxValue)
                    {
                        value = this.maxValue;
                    }
                }
                this.value = value;
                RefreshBlendedImage();
                Invalidate();
            }
        }
        [DefaultValue(""), Bindable(true), Localizable(true)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                Invalidate();
            }
        }
        public ImageBlender()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = Color.Transparent;
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // The background is filled only when it is not transparent; otherwise nothing is
            // painted behind the image here.
            if (BackColor != Color.Transparent)
            {
                e.Graphics.FillRectangle(new SolidBrush(this.BackColor), e.ClipRectangle);
            }
            e.Graphics.CompositingQuality = CompositingQuality.HighQuality;
            e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;//faster
            if (curBlendedImage != null)
            {
                e.Graphics.DrawImage(curBlendedImage, 0, 0, curBlendedImage.Width, curBlendedImage.Height);
            }
            if (!string.IsNullOrEmpty(this.Text) && ForeColor != Color.Transparent)
            {
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                e.Graphics.DrawString(Text, Font, new SolidBrush(ForeColor), ClientRectangle, format);
            }
            if (DesignMode)
            {
                ControlPaint.DrawFocusRectangle(e.Graphics, ClientRectangle, Color.Black, BackColor);
            }
            base.OnPaint(e);
        }
        private void RefreshBlendedImage()
        {
            if (image1 != null && image2 != null)
            {
                if (curBlendedImage != null)
                {
                    // The previous blend is disposed before it is replaced.
                    curBlendedImage.Dispose();
                }
                // Fraction of the way from image1 to image2; the defaults of 50 in 0..100 give
                // 0.5.
                float blend = (float)(value - minValue) / (float)(maxValue - minValue);
                curBlendedImage = this.Blend(image1, image2, blend);
                return;
            }
            curBlendedImage = null;
        }

        //drawing helper variables
        Bitmap curBlendedImage;
        //unsafe pixel blending function requiring /unsafe
        unsafe private Bitmap Blend(Image img1, Image img2, float blend)
        {
            // Works on copies, so the source images stay untouched; the first copy is overwritten
            // in place and returned as the result.
            Bitmap bmp1temp=new Bitmap(img1);
            Bitmap bmp2temp=new Bitmap(img2);
            // Both copies are locked as 32-bit ARGB, four bytes per pixel, so the byte loop treats
            // every channel, alpha included, the same way.
            BitmapData bData1 = bmp1temp.LockBits(new Rectangle(0, 0, bmp1temp.Width, bmp1temp.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);//8bit alpha
            BitmapData bData2 = bmp2temp.LockBits(new Rectangle(0, 0, bmp2temp.Width, bmp2temp.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);//8bit alpha
            int stride1 = bData1.Stride;
            int stride2 = bData2.Stride;
            IntPtr prt1 = bData1.Scan0;
            IntPtr prt2 = bData2.Scan0;
            if (blend < 0)
            {
                blend = 0;
            }
            else if (blend > 1)
            {
                blend = 1;
            }
            // Only the overlapping top-left region is blended; pixels of the first image outside
            // it keep their original values.
            int linewidth = Math.Min(bmp1temp.Width, bmp2temp.Width);
            int rows = Math.Min(bmp1temp.Height, bmp2temp.Height);
            byte* ptr1 = (byte*)(void*)prt1;
            byte* ptr2 = (byte*)(void*)prt2;
            for (int i = 0; i < rows; i++)
            {
                for (int p = 0; p < linewidth * 4; p ++)
                {
                    // Rows are addressed by their own stride, which can include padding beyond
                    // width × 4. Example: with blend 0.25, bytes 200 and 100 give 200 × 0.75 + 100
                    // × 0.25 = 175.
                    ptr1[p + (i * stride1)] = Lerp(ptr1[p + (i * stride1)], ptr2[p + (i * stride2)], blend);
                }
            }
            bmp1temp.UnlockBits(bData1);
            bmp2temp.UnlockBits(bData2);
            bmp2temp.Dispose();
            return bmp1temp;
        }
        private byte Lerp(byte v1, byte v2, float f)
        {
            // The cast to byte truncates, so a result of 127.9 becomes 127.
            return (byte)(v1 * (1 - f) + v2 * f);
        }
    }
}
