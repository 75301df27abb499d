/*
 * Shows a TimeSpan in a spin box split into hour, minute, second and day fields, steps the
 * selected field with the up and down buttons, and rebuilds the value from typed text.
 * FormatTimeSpan produces the text, and ExtractRegions splits and measures it into per-field
 * character ranges and rectangles. The index into those arrays is the field number that
 * SelectedArea, the buttons, HitTest and the arrow keys all share. Every change passes through the
 * Value setter, which enforces MinValue and MaxValue and redraws the text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace IGSS
{
	public class TimeSpanPicker : SpinBase
	{
		#region Fields and accessors
		private TimeSpan _value;
		private int selectedArea;

		/// <summary>
		/// Both bounds default to TimeSpan.Zero, so until they are set the Value setter accepts
		/// only a zero span; both are inclusive.
		/// </summary>
		public TimeSpan MaxValue;
		public TimeSpan MinValue;

		[DllImport("user32.dll")]
		private static extern bool MessageBeep(int type);
		/// <summary>
		/// Parallel arrays filled by ExtractRegions, holding the character span and the measured
		/// bounds of each field, indexed by field number.
		/// </summary>
		private CharacterRange[] ranges;
		private RectangleF[] textRegions;

		public static string FormatTimeSpan(TimeSpan timeSpan)
		{
			// A day count of exactly one or minus one picks IDS_DAY, and any other count picks
			// IDS_DAYS. Hours come from TotalHours, so days are folded in: 1 day 2 h 5 min gives
			// 26, 5, 0 with day count 1. The sign is passed separately and the parts as absolute
			// values, so -1.5 h gives "-", 1, 30.
			if (Math.Abs(timeSpan.Days) > 1 || timeSpan.Days == 0)
			{
				return string.Format(IGSS.Properties.Resources.IDS_DAYS, (int) Math.Abs(timeSpan.TotalHours), Math.Abs(timeSpan.Minutes), Math.Abs(timeSpan.Seconds), timeSpan.TotalMilliseconds < 0 ? "-" : "", timeSpan.Days);
			}
			if (Math.Abs(timeSpan.Days) > 0)
			{
				return string.Format(IGSS.Properties.Resources.IDS_DAY, (int) Math.Abs(timeSpan.TotalHours), Math.Abs(timeSpan.Minutes), Math.Abs(timeSpan.Seconds), timeSpan.TotalMilliseconds < 0 ? "-" : "", timeSpan.Days);
			}
			return string.Format("{3}{0}:{1:00}:{2:00}", (int) Math.Abs(timeSpan.TotalHours), Math.Abs(timeSpan.Minutes), Math.Abs(timeSpan.Seconds), timeSpan.TotalMilliseconds < 0 ? "-" : "");
		}

		/// <summary>
		/// Writes the initial text once the control exists and hooks the inner edit box's mouse-up
		/// so a click can choose a field.
		/// </summary>
		protected override void OnCreateControl() { 
			base.OnCreateControl();
			UpdateEditText();
			txtEdit.MouseUp += new MouseEventHandler(txtEdit_MouseUp);
		}
		#endregion
		#region Inherited properties

		public TimeSpan Value
		{
			get
			{
				return _value;
			}
			set
			{
				// Out-of-range values are dropped without raising ValueChanged. Unless the text is
				// being changed, the text is redrawn so the rejected entry is replaced by the kept
				// value.
				if (IsValidNewValue(value))
				{
					_value = value;
					if (!ChangingText)
					{
						UpdateEditText();
					}
					OnValueChanged();
				}
				else
				{
					if (!ChangingText)
					{
						UpdateEditText();
					}
				}
			}
		}

		#endregion
		#region Properties

		protected int SelectedArea
		{
			get
			{
				return selectedArea;
			}
			set
			{
				selectedArea = value;
				OnSelectedAreaChanged();
			}
		}

		#endregion
		#region Methods
		private bool IsValidNewValue(TimeSpan newValue)
		{
			if (newValue > MaxValue)
			{
				return false;
			}
			if (newValue < MinValue)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Field 0 steps hours, 1 minutes, 2 seconds and 3 days, and other areas do nothing.
		/// Because the step goes through Value, a step that would leave the range is discarded and
		/// the text redrawn.
		/// </summary>
		public override void DownButton()
		{
			switch (SelectedArea)
			{
			case 0:
				Value = _value.Subtract(TimeSpan.FromHours(1));
				break;
			case 1:
				Value = _value.Subtract(TimeSpan.FromMinutes(1));
				break;
			case 2:
				Value = _value.Subtract(TimeSpan.FromSeconds(1));
				break;
			case 3:
				Value = _value.Subtract(TimeSpan.FromDays(1));
				break;
			default:
				break;
			}
		}

		public override void UpButton()
		{
			switch (SelectedArea)
			{
			case 0:
				Value = _value.Add(TimeSpan.FromHours(1));
				break;
			case 1:
				Value = _value.Add(TimeSpan.FromMinutes(1));
				break;
			case 2:
				Value = _value.Add(TimeSpan.FromSeconds(1));
				break;
			case 3:
				Value = _value.Add(TimeSpan.FromDays(1));
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// Pending typed text is parsed into Value first, so the redraw does not wipe the user's
		/// entry. ChangingText is raised before Text is assigned, so ValidateEditText and the Value
		/// setter skip reparsing and redrawing.
		/// </summary>
		protected override void UpdateEditText()
		{
			if (UserEdit)
			{
				Value = Parse(Text);
			}
			ChangingText = true;
			Text = FormatTimeSpan(_value);
			SetSelectArea();
		}

		protected override void ValidateEditText()
		{
			if (!ChangingText)
			{
				Value = Parse(Text);
			}
		}

		/// <summary>
		/// Only the control's Text up to the first space is parsed.
		/// </summary>
		protected virtual TimeSpan Parse(string text)
		{
			int indexSpace = Text.IndexOf(' ');
			var actualText = indexSpace == -1 ? Text : Text.Substring(0, indexSpace);
			try
			{
				return TimeSpan.Parse(actualText);
			}
			catch (OverflowException)
			{
				//Resort back to manual parsing.
				string[] parts = actualText.Split(':');
				// TimeSpan.Parse overflows when a field is outside its clock range, such as
				// "30:15:00". Here hours are taken as written and a leading minus is applied to
				// minutes and seconds too, so "-30:15:00" gives -30 h -15 min.
				if (parts.Length == 3)
				{
					int hours = Convert.ToInt32(parts[0]);
					int sign = parts[0].Trim().StartsWith("-", StringComparison.Ordinal) ? -1 : 1;
					int minutes = sign * Convert.ToInt32(parts[1]);
					int seconds = sign * Convert.ToInt32(parts[2]);
					return new TimeSpan(0, hours, minutes, seconds);
				}
				// Any other shape beeps and keeps the current value.
				MessageBeep(0);
				return Value;
			}
			catch (FormatException)
			{
				MessageBeep(0);
				return Value;
			}
			finally
			{
				// UserEdit is cleared whatever the outcome, which stops UpdateEditText from
				// reparsing when the Value setter calls it back.
				UserEdit = false;
			}
		}

		private void SetSelectArea()
		{
			// Skipped before the first measurement and while the user is typing, so the selection
			// is not moved under them.
			if (ranges != null && !UserEdit)
			{
				CharacterRange range = ranges[selectedArea];
				Select(range.First, range.Length);
			}
		}

		protected int HitTest(int x, int y)
		{
			if (textRegions != null)
			{
				for (int i = 0; i < textRegions.Length; i++)
				{
					if (textRegions[i].Contains(x, y))
					{
						return i;
					}
				}
			}
			return 0;
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// Measuring needs a window handle, so regions are built once it exists and again after
			// each text change.
			ExtractRegions();
			SetSelectArea();
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			ExtractRegions();
			SetSelectArea();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			// Left and Right first commit any typed text, then move one field, stopping at the
			// first and last fields without wrapping. They change the private field, so
			// OnSelectedAreaChanged is not raised.
			if (InterceptArrowKeys)
			{
				if (e.KeyData == Keys.Left)
				{
					if (UserEdit)
					{
						UserEdit = false;
						ValidateEditText();
					}
					if (selectedArea > 0)
					{
						selectedArea--;
					}
					SetSelectArea();
					e.Handled = true;
				}
				else if (e.KeyData == Keys.Right)
				{
					if (UserEdit)
					{
						UserEdit = false;
						ValidateEditText();
					}
					if (selectedArea < ranges.Length - 1)
					{
						selectedArea++;
					}
					SetSelectArea();
					e.Handled = true;
				}
			}
			// Reassigning Value with UserEdit cleared discards typed text; unless the text is
			// being changed, the stored value is redrawn.
			if (e.KeyData == Keys.Escape)
			{
				UserEdit = false;
				Value = Value;
				return;
			}
			if (e.KeyData == Keys.Return)
			{
				if (UserEdit)
				{
					ValidateEditText();
				}
			}
		}

		/// <summary>
		/// Each range starts one separator past the end of the previous part, so parts
		/// "12","05","30","x" give (0,2), (3,2), (6,2), (9,1). Empty text rebuilds nothing, so
		/// earlier ranges stay in place.
		/// </summary>
		private void ExtractRegions()
		{
			if (IsHandleCreated)
			{
				if (Text != "")
				{
					using (Graphics g = CreateGraphics())
					{
						using (StringFormat format = new StringFormat())
						{
							string[] parts = GetParts();
							int pos = 0;
							ranges = new CharacterRange[parts.Length];
							for (int i = 0; i < parts.Length; i++)
							{
								ranges[i] = new CharacterRange(pos, parts[i].Length);
								pos += parts[i].Length + 1;
							}

							format.SetMeasurableCharacterRanges(ranges);
							Region[] regions = g.MeasureCharacterRanges(Text, Font, ClientRectangle, format);
							textRegions = new RectangleF[regions.Length];
							for (int r = 0; r < regions.Length; r++)
							{
								textRegions[r] = regions[r].GetBounds(g);
							}
						}
					}
				}
			}
		}

		private string[] GetParts()
		{
			// A limit of four pieces keeps everything after the third separator in the last field.
			return Text.Split( new[] {':', ' '}, 4);
		}
		#endregion
		#region Events

		public event EventHandler ValueChanged;

		protected virtual void OnValueChanged()
		{
			if (ValueChanged != null)
			{
				ValueChanged(this, EventArgs.Empty);
			}
		}

		protected virtual void OnSelectedAreaChanged()
		{
			SetSelectArea();
		}

		/// <summary>
		/// Handles the MouseUp event of the txtEdit control.
		/// </summary>
		private void txtEdit_MouseUp(object sender, MouseEventArgs e)
		{
			// If we've got a selection within the time part of the string, we want to select the whole field and prevent normal text selection
			if (txtEdit.SelectionLength > 0 && txtEdit.SelectionStart >= Text.IndexOf(' '))
			{
				// Force the selection back to the field
				SetSelectArea();
				return;
			}
			// A plain click selects the field under the pointer. When the text has no space,
			// IndexOf returns -1, so the check above resets any dragged selection.
			if (txtEdit.SelectionLength == 0)
			{
				SelectedArea = HitTest(e.X, e.Y);
			}
		}
		#endregion
	}
}
