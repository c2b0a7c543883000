/*
 * Runs an in-process drag between controls of one form, driven either by mouse events on the
 * source control or by pan gestures from a TouchScrollHelper. A public Start hooks the needed
 * events. Each move converts the pointer to screen coordinates, finds the deepest drop target
 * under it, sends DragLeave/DragEnter when the target changes, then DragOver and OnFeedback, and
 * moves the cursor image. Drop calls the target's DragDrop and then Finish, which unhooks
 * everything, clears the target, hides the cursor and raises OnFinished. Pressing Escape aborts
 * the drag.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using evneRo.DragDrop;

namespace evneRo.DragDrop
{
	public class DragDropOperation : IDisposable
	{
		private Form controlParentForm;
		private TouchScrollHelper touchScrollHelper = null;
		/// <summary>
		/// Only pan events carrying this gesture id are handled, so other gestures pass through
		/// untouched.
		/// </summary>
		private uint touchGestureId = 0;
		private bool isMouseDrag = false;

		private IDragDropTargetControl targetControl = null;
		public delegate void DragDropEventDelegate(DragDropOperation info);

		public event DragDropEventDelegate OnFinished;
		public event DragDropEventDelegate OnStrated;
		public event DragDropEventDelegate OnFeedback;

		public DragDropCursor Cursor { get; private set; }
		public Control SourceControl { get; private set; }

		public IDragDropTargetControl TargetControl
		{
			get
			{
				return targetControl;
			}
			// The old target receives DragLeave before the new one receives DragEnter. Setting
			// null in Finish sends a last DragLeave, which comes after DragDrop when a drop
			// happened.
			private set
			{
				if (value != targetControl)
				{
					if (targetControl != null)
					{
						targetControl.DragLeave(this);
					}
					targetControl = value;
					if (targetControl != null)
					{
						targetControl.DragEnter(this);
					}
				}
			}
		}

		public object Data { get; private set; }
		public DragDropEffects AllowedEffects { get; private set; }

		/// <summary>
		/// Dragdropeffect when the mouse pointer is above the target control. This can be set in the drag events from the target 
		/// </summary>
		public DragDropEffects Effect { get; set; }

		public bool IsStarted { get; private set; }

		/// <summary>
		/// The current position of the pointer
		/// </summary>
		public Point Location { get; private set; }

		public DragDropOperation(Control sourceControl, object data, DragDropEffects allowedEffects, DragDropCursor cursor)
		{
			if (sourceControl == null)
			{
				throw new ArgumentNullException("sourceControl");
			}

			// A form is required because target hit-testing starts from it. The cursor argument
			// may be null, in which case no drag image is shown.
			controlParentForm = sourceControl.FindForm();
			if (controlParentForm == null)
			{
				throw new ArgumentException("Control has no parent form", "control");
			}
			this.SourceControl = sourceControl;
			this.Data = data;
			this.AllowedEffects = allowedEffects;
			Effect = DragDropEffects.None;
			this.Cursor = cursor;
		}


		public DragDropOperation(Control sourceControl, object data, DragDropEffects allowedEffects): this(sourceControl, data, allowedEffects, null)
		{
		}

		private void touchScrollHelper_OnPanEnd(object sender, TouchHelperEventArgs e)
		{
			if (e.GestureId == touchGestureId)
			{
				// The final position is reported first, so the drop goes to the target under the
				// gesture's end point.
				NotifyMove(e.Location);
				Drop();
				e.Handled = true;
			}
		}

		private void touchScrollHelper_OnPan(object sender, TouchHelperEventArgs e)
		{
			if (e.GestureId == touchGestureId)
			{
				e.Handled = true;

				// Once the pan turns inertial, the drag ends without calling DragDrop on the
				// target.
				if (e.IsInertia)
				{
					Finish();
				}
				else
				{
					NotifyMove(e.Location);
				}
			}
		}

		void SourceControl_MouseUp(object sender, MouseEventArgs e)
		{
			// Only a left-button release drops the item; other buttons are ignored.
			if (isMouseDrag && e.Button == MouseButtons.Left)
			{
				NotifyMove(e.Location);
				Drop();
			}
		}

		void SourceControl_MouseMove(object sender, MouseEventArgs e)
		{
			if (isMouseDrag)
			{
				NotifyMove(e.Location);
			}
		}

		void SourceControl_KeyDown(object sender, KeyEventArgs e)
		{
			if (IsStarted && e.KeyCode == Keys.Escape)
			{
				Abort();
			}

		}

		/// <summary>
		/// Shared start logic that hooks only Escape handling. The public overloads add their mouse
		/// or touch hooks afterwards, and the mouse overload sets isMouseDrag once this has reset
		/// it.
		/// </summary>
		private bool Start(Point Location)
		{
			if (!IsStarted)
			{
				//Hook into various events
				SourceControl.KeyDown += SourceControl_KeyDown;

				IsStarted = true;
				isMouseDrag = false;

				return true;
			}
			return false;
		}

		private void Drop()
		{
			if (IsStarted)
			{
				if (TargetControl != null)
				{
					TargetControl.DragDrop(this);
				}
				Finish();
			}
		}

		private bool Finish()
		{
			// Returns false when nothing is running, so a later Dispose or Abort after a drop does
			// nothing.
			if (!IsStarted)
			{
				return false;
			}

			//Unhook events
			if (isMouseDrag)
			{
				SourceControl.MouseMove -= SourceControl_MouseMove;
				SourceControl.MouseUp -= SourceControl_MouseUp;
				isMouseDrag = false;
			}
			if (touchScrollHelper != null)
			{
				touchScrollHelper.OnPan -= touchScrollHelper_OnPan;
				touchScrollHelper.OnPanEnd -= touchScrollHelper_OnPanEnd;
				touchScrollHelper = null;
			}
			SourceControl.KeyDown -= SourceControl_KeyDown;

			TargetControl = null;

			//hide drag cursor
			if (Cursor != null)
			{
				Cursor.Hide();
			}

			IsStarted = false;
			if (OnFinished != null)
			{
				OnFinished(this);
			}
			return true;
		}

		private void NotifyMove(Point point)
		{
			// The point is treated as client coordinates of the source control.
			Location = SourceControl.PointToScreen(point);
			TargetControl = GetTargetControlAt(Location);
			if (TargetControl != null)
			{
				TargetControl.DragOver(this);
			}


			if (OnFeedback != null)
			{
				OnFeedback(this);
			}

			//Move cursor
			if (Cursor != null)
			{
				Cursor.Location = Location;
			}

			//Mask out effects not allowed
			Effect &= AllowedEffects;


		}

		/// <summary>
		/// Walks from the form down through GetChildAtPoint until no child is hit. The deepest
		/// control implementing IDragDropTargetControl wins, so a nested target takes priority over
		/// an outer one.
		/// </summary>
		private IDragDropTargetControl GetTargetControlAt(Point screenLocation)
		{
			Control controlTest = controlParentForm;
			IDragDropTargetControl target = null;
			while (controlTest != null)
			{
				if (controlTest is IDragDropTargetControl)
				{
					target = (IDragDropTargetControl)controlTest;
				}
				Point localLocation = controlTest.PointToClient(screenLocation);
				controlTest = controlTest.GetChildAtPoint(localLocation);
			}
			return target;
		}

		#region "public methods"

		/// <summary>
		/// Ends a running drag, which raises OnFinished, and then releases the cursor window.
		/// </summary>
		public void Dispose()
		{
			Finish();
			if (Cursor != null)
			{
				Cursor.Dispose();
				Cursor = null;
			}
		}

		/// <summary>
		/// starts a drag and drop operation by clicking on a control. The control needs to unter the cursor, to enable the drop notification while dragging
		/// </summary>
		/// <param name="ea"></param>
		/// <returns></returns>
		public bool Start(MouseEventArgs ea)
		{

			if (Start(ea.Location))
			{
				//Mousemove and mouseup on this control to procees
				SourceControl.MouseMove += SourceControl_MouseMove;
				SourceControl.MouseUp += SourceControl_MouseUp;
				// Capturing the mouse keeps moves and the release reaching the source control even
				// when the pointer leaves it.
				SourceControl.Capture = true;
				isMouseDrag = true;

				if (OnStrated != null)
				{
					OnStrated(this);
				}
				return true;
			}
			return false;
		}

		public bool Start(TouchHelperEventArgs ea)
		{
			if (Start(ea.Location))
			{
				// Remembers the helper and gesture id so that Finish can unhook them and other
				// gestures are ignored.
				touchScrollHelper = ea.Sender;
				touchGestureId = ea.GestureId;
				touchScrollHelper.OnPan += touchScrollHelper_OnPan;
				touchScrollHelper.OnPanEnd += touchScrollHelper_OnPanEnd;

				if (OnStrated != null)
				{
					OnStrated(this);
				}

				return true;
			}
			return false;
		}

		#endregion

		public bool Abort()
		{
			//Unhook mouse event with the source control
			Effect = DragDropEffects.None;
			return Finish();
		}
    }
}
