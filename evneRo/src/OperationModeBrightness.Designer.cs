using MediaSlider;
using evneRo.Colors;

namespace evneRo
{
    partial class OperationModeBrightness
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperationModeBrightness));
            this.tblMain = new DoubleBufferedTableLayoutPanel(this.components);
            this.color = new DisplayColor();
            this.lblCurrentDeviceBrightness = new System.Windows.Forms.Label();
            this.image = new ImageBlender();
            this.lblTitle = new System.Windows.Forms.Label();
            this.sliderBrightness = new MediaSlider.MediaSlider();
            this.tblMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sliderBrightness)).BeginInit();
            this.SuspendLayout();
            // 
            // tblMain
            // 
            resources.ApplyResources(this.tblMain, "tblMain");
            this.tblMain.Controls.Add(this.color, 3, 1);
            this.tblMain.Controls.Add(this.lblCurrentDeviceBrightness, 1, 1);
            this.tblMain.Controls.Add(this.image, 0, 1);
            this.tblMain.Controls.Add(this.lblTitle, 0, 0);
            this.tblMain.Controls.Add(this.sliderBrightness, 2, 1);
            this.tblMain.Name = "tblMain";
            // 
            // color
            // 
            this.color.AutoText = false;
            this.color.BackColor = System.Drawing.Color.Transparent;
            this.color.Clickable = false;
            this.tblMain.SetColumnSpan(this.color, 2);
            this.color.Cursor = System.Windows.Forms.Cursors.Default;
            this.color.DisabledForeColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.color, "color");
            this.color.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.color.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.color.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.color.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.color.Name = "color";
            this.color.TopOffset = 1;
            this.color.UseVisualStyleBackColor = false;
            // 
            // lblCurrentDeviceBrightness
            // 
            resources.ApplyResources(this.lblCurrentDeviceBrightness, "lblCurrentDeviceBrightness");
            this.lblCurrentDeviceBrightness.Name = "lblCurrentDeviceBrightness";
            // 
            // image
            // 
            this.image.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.image, "image");
            this.image.Image1 = ((System.Drawing.Image)(resources.GetObject("image.Image1")));
            this.image.Image2 = ((System.Drawing.Image)(resources.GetObject("image.Image2")));
            this.image.Name = "image";
            this.image.Value = 80;
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.tblMain.SetColumnSpan(this.lblTitle, 5);
            this.lblTitle.Name = "lblTitle";
            // 
            // sliderBrightness
            // 
            resources.ApplyResources(this.sliderBrightness, "sliderBrightness");
            this.sliderBrightness.Animated = false;
            this.sliderBrightness.AnimationSize = 0.2F;
            this.sliderBrightness.AnimationSpeed = ((MediaSlider.MediaSlider.AnimateSpeed)(5));
            this.sliderBrightness.BackColor = System.Drawing.Color.Transparent;
            this.sliderBrightness.BackGroundImage = null;
            this.sliderBrightness.ButtonAccentColor = System.Drawing.Color.DimGray;
            this.sliderBrightness.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.sliderBrightness.ButtonColor = System.Drawing.Color.DimGray;
            this.sliderBrightness.ButtonCornerRadius = 2U;
            this.sliderBrightness.ButtonSize = new System.Drawing.Size(10, 16);
            this.sliderBrightness.ButtonStyle = MediaSlider.MediaSlider.ButtonType.Rectangle;
            this.sliderBrightness.ContextMenuStrip = null;
            this.sliderBrightness.HideButtonIfDisabled = true;
            this.sliderBrightness.LargeChange = 10;
            this.sliderBrightness.Maximum = 100;
            this.sliderBrightness.Minimum = 0;
            this.sliderBrightness.Name = "sliderBrightness";
            this.sliderBrightness.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.sliderBrightness.ShowButtonOnHover = false;
            this.sliderBrightness.SliderFlyOut = MediaSlider.MediaSlider.FlyOutStyle.NoFlyOut;
            this.sliderBrightness.SmallChange = 1;
            this.sliderBrightness.SmoothScrolling = true;
            this.sliderBrightness.TickColor = System.Drawing.Color.RoyalBlue;
            this.sliderBrightness.TickStyle = System.Windows.Forms.TickStyle.BottomRight;
            this.sliderBrightness.TickType = ((MediaSlider.MediaSlider.TickMode)((MediaSlider.MediaSlider.TickMode.TickBoth | MediaSlider.MediaSlider.TickMode.TickHot)));
            this.sliderBrightness.TrackBorderColor = System.Drawing.Color.Gray;
            this.sliderBrightness.TrackDepth = 14;
            this.sliderBrightness.TrackFillColor = System.Drawing.Color.Transparent;
            this.sliderBrightness.TrackProgressColor = System.Drawing.Color.Gold;
            this.sliderBrightness.TrackShadow = true;
            this.sliderBrightness.TrackShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.sliderBrightness.TrackStyle = MediaSlider.MediaSlider.TrackType.Hard;
            this.sliderBrightness.Value = 10;
            this.sliderBrightness.WideTrackClickArea = true;
            this.sliderBrightness.ValueChanged += new System.EventHandler(this.SliderBrightness_ValueChanged);
            // 
            // OperationModeBrightness
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblMain);
            this.Name = "OperationModeBrightness";
            this.tblMain.ResumeLayout(false);
            this.tblMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sliderBrightness)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label lblTitle;
        private ImageBlender image;
        DoubleBufferedTableLayoutPanel tblMain;
        private System.Windows.Forms.Label lblCurrentDeviceBrightness;
        private DisplayColor color;
        private MediaSlider.MediaSlider sliderBrightness;
    }
}
