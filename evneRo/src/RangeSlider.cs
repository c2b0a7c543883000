/*
 * A two-handle range slider that picks a start and an end DateTime inside a fixed one-day window,
 * moving in whole minutes. Five child PictureBoxes make up the control: two outer track segments,
 * the two handles, and the highlighted segment between them. Every value change goes through the
 * tick setters, which clamp the value, move the matching handle to the x that PosFromValue
 * computes, and raise PropertyChanged. Each handle move then resizes the track segments through
 * Slider_LocationChanged. Arrow keys move whichever handle was pressed or set last, and a resize
 * places both handles again from their stored values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace evneRo
{
    public class RangeSlider : UserControl, INotifyPropertyChanged
    {
		/// <summary>
		/// The handle that arrow keys act on. It is null until a handle is pressed or a value
		/// setter picks one, and while it is null KeyDown does nothing.
		/// </summary>
		private System.Windows.Forms.PictureBox _lastSlider;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// OA date 1.5 is exactly one day after Minimum, so the full range is 864,000,000,000
		/// ticks.
		/// </summary>
		private static long Maximum
		{
			get
			{
				// Using OA Date eliminates precision issues, since the base value is an integer.
				return DateTime.FromOADate(1.5).Ticks;
			}
		}
		private static long Minimum
		{
			get
			{
				return DateTime.FromOADate(.5).Ticks;
			}
		}
		/// <summary>
		/// One minute, or 600,000,000 ticks, so the range holds 1,440 steps. It is the unit for key
		/// presses and short drags, and the smallest gap kept between the handles.
		/// </summary>
		private static long Step
		{
			get
			{
				return new TimeSpan(0, 1, 0).Ticks;
			}
		}

		#region Other fields
		/// <summary>
		/// Both values start at the ends of the range, so a new control selects the whole day.
		/// </summary>
		private long _leftValue = Minimum;
		private long _rightValue = Maximum;


		/// <summary>
		/// These are added to Controls in this order. Slider_LocationChanged resizes the three line
		/// segments to fill the gaps around the two handles.
		/// </summary>
		private System.Windows.Forms.PictureBox leftLine = new PictureBox();
		private System.Windows.Forms.PictureBox leftSlider = new PictureBox();
		private System.Windows.Forms.PictureBox middleLine = new PictureBox();
		private System.Windows.Forms.PictureBox rightSlider = new PictureBox();
		private System.Windows.Forms.PictureBox rightLine = new PictureBox();

		#endregion Other fields

		#region Foreground Colors

		[Category("Misc")]
		[Localizable(true)]
		[Bindable(true)]
		public Color ForegroundEnabled { get; set; } = Color.LimeGreen;
		[Category("Misc")]
		[Localizable(true)]
		[Bindable(true)]
		public Color ForegroundDisabled { get; set; } = Color.DarkGray;

		#endregion Foreground Colors

		#region Track Height

		[Category("Misc")]
		[Localizable(true)]
		[Bindable(true)]
		public int TrackHeight { get; set; } = 4;
		
		#endregion Track Height

		#region Slider dimentions

		/// <summary>
		/// The stored handle size, which the public SliderHeight and SliderWidth properties check
		/// and apply to both handles.
		/// </summary>
		[Category("Misc")]
		[Localizable(true)]
		[Bindable(true)]
		private int _sliderHeight = 20;
		[Category("Misc")]
		[Localizable(true)]
		[Bindable(true)]
		private int _sliderWidth = 10;

		#endregion Slider dimentions

		/// <summary>
		/// Gets or sets the slider that was used last and brings it to the front.
		/// </summary>
		private PictureBox LastSlider
		{
			get
			{
				return _lastSlider;
			}
			// Child index 0 is the top of the z-order, so this handle is drawn over the other and
			// gets the mouse where the two overlap.
			set
			{
				_lastSlider = value;
				Controls.SetChildIndex(_lastSlider, 0);
			}
		}

		#region Left RangeValue

		private long LeftValueTicks
		{
			get
			{
				return _leftValue;
			}

			set
			{
				// Values above Maximum - Step stop one minute short of the top, which leaves room
				// for the right handle. A value at or below Minimum while the right value sits at
				// Maximum becomes Minimum + Step, so this setter never widens the selection to the
				// full range. Other values below Minimum stop at Minimum. The right value is not
				// checked here, so callers compare against it themselves.
				if (value != _leftValue)
				{
					// Keep it within range
					long newValue;

					if (value > Maximum - Step)
					{
						newValue = Maximum - Step;
					}
					else if (value <= Minimum && RightValueTicks >= Maximum)
					{
						newValue = Minimum + Step;
					}
					else if (value < Minimum)
					{
						newValue = Minimum;
					}
					else
					{
						newValue = value;
					}
					// Clamping can land on the current value, for example any value below Minimum
					// when already at Minimum. In that case the move and both notifications are
					// skipped.
					if (_leftValue != newValue)
					{
						_leftValue = newValue;
						// Setting Location raises LocationChanged, which lays out the track
						// segments again.
						leftSlider.Location = new Point((int)Math.Round(PosFromValue(_leftValue)), leftSlider.Location.Y);
						// Both names are raised because LeftValue and LeftValueTicks read the same
						// field.
						NotifyPropertyChanged("LeftValue");  //generic handler
						NotifyPropertyChanged("LeftValueTicks");  //generic handler
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the left range value.
		/// </summary>
		[DefaultValue(null)]
		[Category("Data")]
		[Localizable(true)]
		[Bindable(true)]
		public DateTime LeftValue
		{
			get
			{
				return new DateTime(LeftValueTicks);
			}
			set
			{
				LeftValueTicks = value.Ticks;
				// A value past the midpoint puts the left handle on top and makes it the target of
				// arrow keys. If both handles crowd the right end, the left one can then still be
				// grabbed and dragged back.
				if (LeftValueTicks > (Maximum - Minimum) / 2 + Minimum)
				{
					LastSlider = leftSlider;
				}
			}
		}

		#endregion Left RangeValue

		#region Right RangeValue

		
		private long RightValueTicks
		{
			get
			{
				return _rightValue;
			}
			set
			{
				if (value != _rightValue)
				{
					// Keep it within range
					long newValue;

					// This mirrors the left clamp. A value at or past Maximum while the left value
					// is at or below Minimum becomes Maximum - Step. Other values past Maximum
					// become Maximum, and anything below Minimum + Step is raised to it so the
					// left handle keeps room.
					if (value >= Maximum && LeftValueTicks <= Minimum)
					{
						newValue = Maximum - Step;
					}
					else if (value > Maximum)
					{
						newValue = Maximum;
					}
					else if (value < Minimum + Step)
					{
						newValue = Minimum + Step;
					}
					else
					{
						newValue = value;
					}

					if (_rightValue != newValue)
					{
						_rightValue = newValue;
						rightSlider.Location = new Point((int)Math.Round(PosFromValue(_rightValue)), rightSlider.Location.Y);
						NotifyPropertyChanged("RightValue");  //generic handler
						NotifyPropertyChanged("RightValueTicks");  //generic handler
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the right range value.
		/// </summary>
		[DefaultValue(null)]
		[Category("Data")]
		[Localizable(true)]
		[Bindable(true)]
		public DateTime RightValue
		{
			get
			{
				return new DateTime(RightValueTicks);
			}

			set
			{
				RightValueTicks = value.Ticks;
				// This mirrors LeftValue: a right value in the lower half puts the right handle on
				// top, so handles crowded at the left end can still be pulled apart.
				if (RightValueTicks < (Maximum - Minimum) / 2 + Minimum)
				{
					
					LastSlider = rightSlider;
				}
			}
		}

		#endregion Right RangeValue

		#region Slider Properties

		/// <summary>
		/// Gets or sets the slider height;
		/// </summary>
		public int SliderHeight
		{
			get
			{
				return _sliderHeight;
			}
			set
			{
				// Values not below the control's Height are ignored, but both handles are resized
				// and centred vertically either way. For example, Height 20 with SliderHeight 12
				// places them at y = 4.
				if (value < Height)
				{
					_sliderHeight = value;
				}

				leftSlider.Location = new Point(leftSlider.Location.X, (Height - SliderHeight) / 2);
				leftSlider.Size = new Size(SliderWidth, SliderHeight);

				rightSlider.Location = new Point(rightSlider.Location.X, (Height - SliderHeight) / 2);
				rightSlider.Size = new Size(SliderWidth, SliderHeight);
			}
		}

		/// <summary>
		/// Gets or sets the slider width;
		/// </summary>
		public int SliderWidth
		{
			get { return _sliderWidth; }
			set
			{
				// Widths above 20 are ignored, and both handles are laid out again regardless.
				// Increment reads the right handle's width, so handle x positions follow a new
				// width only after the next resize or value change.
				if (value <= 20)
				{
					_sliderWidth = value;
				}

				leftSlider.Location = new Point(leftSlider.Location.X, (Height - SliderHeight) / 2);
				leftSlider.Size = new Size(SliderWidth, SliderHeight);

				rightSlider.Location = new Point(rightSlider.Location.X, (Height - SliderHeight) / 2);
				rightSlider.Size = new Size(SliderWidth, SliderHeight);
			}
		}

		#endregion Slider Properties

		/// <summary>
		/// Initializes a new instance of the <see cref="RangeSlider" /> class.
		/// </summary>
		public RangeSlider()
		{
			// InitializeComponent must run first: it sets the 200 by 20 size and hooks
			// SizeChanged, and InitializeMyComponents lays out the children from that size.
			InitializeComponent();
			InitializeMyComponents();
		}

		private void Slider_MouseDown(object sender, MouseEventArgs e)
		{
			PictureBox currSlider = (PictureBox)sender;
			// A pressed handle shows the gray image, and Slider_MouseUp puts back the blue one.
			if (currSlider.Image != Properties.Resources.slider_gray)
			{
				currSlider.Image = Properties.Resources.slider_gray;
			}

			// Becoming LastSlider sends later arrow keys to this handle, and Focus lets the
			// control's own KeyDown fire.
			LastSlider = currSlider;
			Focus();
		}

		private void Slider_MouseUp(object sender, MouseEventArgs e)
		{
			PictureBox currSlider = (PictureBox)sender;
			if (currSlider.Image != Properties.Resources.slider_blue)
			{
				currSlider.Image = Properties.Resources.slider_blue;
			}
		}

		private void RangeSlider_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Left:
				case Keys.Right:
					// Without IsInputKey, Left and Right would be taken as navigation keys and
					// never reach RangeSlider_KeyDown.
					e.IsInputKey = true;
					break;
			}
		}

		void RangeSlider_KeyDown(object sender, KeyEventArgs e)
		{
			// Each key press moves the last-used handle one minute. The conditions keep at least
			// one step between the handles. For example, with left at 10:00 and right at 10:02,
			// one Right press reaches 10:01, and the next is refused because 10:02 is not below
			// 10:02. Moves toward the ends rely on the setters' clamping.
			if (LastSlider == leftSlider)
			{
				if (e.KeyCode == Keys.Left)
				{
					LeftValueTicks -= Step;
				}
				else if (e.KeyCode == Keys.Right && LeftValueTicks + Step < RightValueTicks)
				{
					LeftValueTicks += Step;
				}
			}
			else if (LastSlider == rightSlider)
			{
				if (e.KeyCode == Keys.Right)
				{
					RightValueTicks += Step;
				}
				else if (e.KeyCode == Keys.Left && LeftValueTicks < RightValueTicks - Step)
				{
					RightValueTicks -= Step;
				}
			}
		}

		private void leftSlider_MouseMove(object sender, MouseEventArgs e)
		{
			// e.X is measured from the handle's own left edge. Beyond 20 pixels the handle jumps
			// e.X minutes at once, so e.X = 30 moves it 30 minutes; within 20 pixels each move
			// event nudges it one minute. Rightward moves are refused if they would reach the
			// right value.
			if (e.Button == MouseButtons.Left)
			{
				if (e.X > 0)
				{
					if (Math.Abs(e.X) > 20 && LeftValueTicks + e.X * Step < RightValueTicks)
					{
						LeftValueTicks += e.X * Step;
					}
					else if (LeftValueTicks + Step < RightValueTicks)
					{
						LeftValueTicks += Step;
					}
				}
				else
				{
					// An e.X of zero also lands here and moves the handle one minute left.
					// Leftward moves need no gap check because the setter clamps at Minimum.
					if (Math.Abs(e.X) > 20)
					{
						LeftValueTicks += e.X * Step;
					}
					else
					{
						LeftValueTicks -= Step;
					}
				}
			}
		}

		private void rightSlider_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// This mirrors the left handle's drag. Rightward moves rely on the setter's clamp
				// at Maximum, and leftward moves are refused if they would reach the left value.
				if (e.X > 0)
				{
					if (Math.Abs(e.X) > 20)
					{
						RightValueTicks += e.X * Step;
					}
					else
					{
						RightValueTicks += Step;
					}
				}
				else
				{
					if (Math.Abs(e.X) > 20 && LeftValueTicks < RightValueTicks + e.X * Step)
					{
						RightValueTicks += e.X * Step;
					}
					else if (LeftValueTicks < RightValueTicks - Step)
					{
						RightValueTicks -= Step;
					}
				}
			}
		}

		private void Slider_LocationChanged(object sender, EventArgs e)
		{
			// leftLine spans from 0 to the left handle, and middleLine from the left handle's
			// right edge to the right handle. For example, handles at x 50 and 120 with width 10
			// give leftLine a width of 50 and a middleLine starting at 60 with width 60.
			leftLine.Location = new Point(0, 0);
			leftLine.Size = new Size(leftSlider.Location.X, leftLine.Size.Height);
			middleLine.Location = new Point(leftSlider.Location.X + leftSlider.Size.Width, 0);
			middleLine.Size = new Size(rightSlider.Location.X - leftSlider.Location.X - leftSlider.Size.Width, middleLine.Size.Height);
			rightLine.Location = new Point(rightSlider.Location.X + rightSlider.Size.Width, 0);
			rightLine.Size = new Size(Size.Width - rightSlider.Location.X + rightSlider.Size.Width, rightLine.Size.Height);
		}

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		private void NotifyPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion

		#region Painting

		private void outterLine_Paint(object sender, PaintEventArgs e)
		{
			PictureBox pb = (PictureBox)sender;
			// Outer segments use the disabled color whatever Enabled is; only the middle segment
			// changes color with Enabled.
			SolidBrush backgroundBrush = new SolidBrush(ForegroundDisabled);
			// The strip is centred vertically, so a 20-pixel-high box with TrackHeight 4 fills
			// rows 8 to 11.
			Rectangle strip = new Rectangle(0, (pb.Height - TrackHeight) / 2, pb.Width, TrackHeight);
			e.Graphics.FillRectangle(backgroundBrush, strip);
		}

		private void innerLine_Paint(object sender, PaintEventArgs e)
		{
			PictureBox pb = (PictureBox)sender;
			SolidBrush backgroundBrush = Enabled ? new SolidBrush(ForegroundEnabled) : new SolidBrush(ForegroundDisabled);
			Rectangle strip = new Rectangle(0, (pb.Height - TrackHeight) / 2, pb.Width, TrackHeight);
			e.Graphics.FillRectangle(backgroundBrush, strip);
		}

		private void Slider_Paint(object sender, PaintEventArgs e)
		{
			PictureBox sl = (PictureBox)sender;
			SolidBrush backgroundBrush = Enabled ? new SolidBrush(ForegroundEnabled) : new SolidBrush(ForegroundDisabled);
			Rectangle main = new Rectangle(0, 0, sl.Width, sl.Height);

			// filled rounded rectangle
			e.Graphics.FillRectangle(backgroundBrush, main);

			// paint corners with background color to round them
			if (sl.Width >= 5 && sl.Height >= 5)
			{
				// Handles at least 5 by 5 get three background-colored pixels at each corner to
				// cut it off. Handles of at least 3 pixels lose one pixel per corner, and smaller
				// ones stay square.
				e.Graphics.DrawLines(new Pen(BackColor), new Point[] // top left
											   {
												   new Point(0, 1),
												   new Point(0, 0),
												   new Point(1, 0)
											   });
				e.Graphics.DrawLines(new Pen(BackColor), new Point[] // top right
											   {
												   new Point(main.Right - 2, 0),
												   new Point(main.Right - 1, 0),
												   new Point(main.Right - 1, 1)
											   });
				e.Graphics.DrawLines(new Pen(BackColor), new Point[] // bottom left
											   {
												   new Point(0, main.Bottom - 2),
												   new Point(0, main.Bottom - 1),
												   new Point(1, main.Bottom - 1)
											   });
				e.Graphics.DrawLines(new Pen(BackColor), new Point[] // bottom right
											   {
												   new Point(main.Right - 2, main.Bottom - 1),
												   new Point(main.Right - 1, main.Bottom - 1),
												   new Point(main.Right - 1, main.Bottom - 2)
											   });
			}
			else if (sl.Width >= 3 && sl.Height >= 3)
			{ // paint corners with background color to 1px round them
				e.Graphics.FillRectangle(new SolidBrush(BackColor), 0, 0, 1, 1);
				e.Graphics.FillRectangle(new SolidBrush(BackColor), main.Right - 1, 0, 1, 1);
				e.Graphics.FillRectangle(new SolidBrush(BackColor), 0, main.Bottom - 1, 1, 1);
				e.Graphics.FillRectangle(new SolidBrush(BackColor), main.Right - 1, main.Bottom - 1, 1, 1);
			}
		}

		#endregion Painting

		private void RangeSlider_SizeChanged(object sender, EventArgs e)
		{
			// Update internal dimensions
			leftSlider.Location = new Point((int)Math.Round(PosFromValue(_leftValue)), leftSlider.Location.Y);
			rightSlider.Location = new Point((int)Math.Round(PosFromValue(_rightValue)), rightSlider.Location.Y);
		}
		
		private void InitializeMyComponents()
		{
			// Initialize Controls
			Controls.Add(leftLine);
			Controls.Add(leftSlider);
			Controls.Add(middleLine);
			Controls.Add(rightSlider);
			Controls.Add(rightLine);

			// Add some Events
			leftLine.Paint += new PaintEventHandler(outterLine_Paint);
			// Handlers are attached before the layout below, so setting the handle locations
			// already runs Slider_LocationChanged.
			leftSlider.LocationChanged += new EventHandler(Slider_LocationChanged);
			leftSlider.MouseDown += new MouseEventHandler(Slider_MouseDown);
			leftSlider.MouseMove += new MouseEventHandler(leftSlider_MouseMove);
			leftSlider.MouseUp += new MouseEventHandler(Slider_MouseUp);
			leftSlider.Paint += new PaintEventHandler(Slider_Paint);
			middleLine.Paint += new PaintEventHandler(innerLine_Paint);
			rightSlider.LocationChanged += new EventHandler(Slider_LocationChanged);
			rightSlider.MouseDown += new MouseEventHandler(Slider_MouseDown);
			rightSlider.MouseMove += new MouseEventHandler(rightSlider_MouseMove);
			rightSlider.MouseUp += new MouseEventHandler(Slider_MouseUp);
			rightSlider.Paint += new PaintEventHandler(Slider_Paint);
			rightLine.Paint += new PaintEventHandler(outterLine_Paint);

			// Initialize Locations and Sizes
			leftLine.Location = new Point(0, 0);
			// These are placeholder positions. Handles reach their value positions once sized
			// below and again on a value change or resize, and the segments size themselves in
			// Slider_LocationChanged.
			leftLine.Size = new Size(1, Height);

			leftSlider.Location = new Point(1, (Height - SliderHeight) / 2);
			leftSlider.Size = new Size(SliderWidth, SliderHeight);

			middleLine.Location = new Point(2, 0);
			middleLine.Size = new Size(1, Height);

			rightSlider.Location = new Point(3, (Height - SliderHeight) / 2);
			rightSlider.Size = new Size(SliderWidth, SliderHeight);

			rightLine.Location = new Point(4, 0);
			rightLine.Size = new Size(1, Height);

			// This moves both handles from the initial x values above to the positions of their
			// initial values.
			RangeSlider_SizeChanged(this, EventArgs.Empty);
		}

		private decimal Increment()
		{
			// This gives pixels per tick. The travel is the control width minus one handle width,
			// so a handle at Maximum ends flush with the right edge.
			return (decimal)(Size.Width - rightSlider.Size.Width) / IncrementScale();
		}

		private long IncrementScale()
		{
			return Math.Abs(Maximum - Minimum);
		}


		/// <summary>
		/// Calculates the ViewPort position of our slider given a value.
		/// </summary>
		/// <param name="val">Value to convert to position.</param>
		/// <returns>A decimal containing the ViewPort translated to the val position of this control.</returns>
		private decimal PosFromValue(long val)
		{
			// This is the offset from Minimum times pixels per tick. For example, a width of 200
			// and handle width of 10 give 190 pixels per day, so a value twelve hours past Minimum
			// lands at x = 95 before the callers round it.
			return Increment() * Math.Abs(val - Minimum);
		}

		#region Component Designer generated code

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

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// RangeSlider
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.DoubleBuffered = true;
			this.Name = "RangeSlider";
			this.Size = new System.Drawing.Size(200, 20);
			this.SizeChanged += new System.EventHandler(this.RangeSlider_SizeChanged);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RangeSlider_KeyDown);
			this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.RangeSlider_PreviewKeyDown);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
