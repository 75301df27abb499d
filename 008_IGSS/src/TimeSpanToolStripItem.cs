/*
 * Hosts a label, a TimeSpanPicker and an Apply button in a TableLayoutPanel so the picker can sit
 * on a tool strip or menu. The static CreateControl builds the panel before the base constructor
 * runs, and the constructor then recovers the children by position. The item's own ValueChanged
 * fires only when Apply is pressed, not when the picker's value changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IGSS
{
	/// <summary>
	/// A toolstrip item for holding a TimespanPicker.
	/// </summary>
	[System.Windows.Forms.Design.ToolStripItemDesignerAvailability(System.Windows.Forms.Design.ToolStripItemDesignerAvailability.ToolStrip | System.Windows.Forms.Design.ToolStripItemDesignerAvailability.MenuStrip | System.Windows.Forms.Design.ToolStripItemDesignerAvailability.ContextMenuStrip)]
	[System.ComponentModel.DesignerCategory("code")]
	public class TimeSpanToolStripItem : ToolStripControlHost
	{
		private TableLayoutPanel panel;
		private Label lblText;
		private TimeSpanPicker timeSpanPicker;

		/// <summary>
		/// The casts rely on the add order in CreateControl: label, then picker, then button.
		/// </summary>
		public TimeSpanToolStripItem(string text) : base(CreateControl(text))
		{

			panel = (TableLayoutPanel)Control;
			lblText = (Label)panel.Controls[0];
			timeSpanPicker = (TimeSpanPicker)panel.Controls[1];
			Button cmdApply = (Button)panel.Controls[2];
			cmdApply.Click += new EventHandler(cmdApply_Click);
		}

		private static Control CreateControl(string text)
		{
			TableLayoutPanel panel = new TableLayoutPanel();
			panel.BackColor = Color.Transparent;
			Label label = new Label();
			label.AutoSize = false;
			label.Text = text;
			label.TextAlign = ContentAlignment.MiddleLeft;
			TimeSpanPicker timeSpan = new TimeSpanPicker();
			panel.Controls.Add(label, 0, 0);
			panel.Controls.Add(timeSpan, 1, 0);
			Button cmdApply = new Button();
			cmdApply.Text = "Apply";
			panel.Controls.Add(cmdApply, 2, 0);
			return panel;
		}

		/// <summary>
		/// ValueChanged listeners run before the Click handlers raised by PerformClick.
		/// </summary>
		private void cmdApply_Click(object sender, EventArgs e)
		{
			OnValueChanged();
			PerformClick();
		}

		/// <summary>
		/// Reads and writes go to the hosted picker, so its MinValue and MaxValue checks apply.
		/// </summary>
		public TimeSpan Value
		{
			get
			{
				return TimeSpanPicker.Value;
			}
			set
			{
				TimeSpanPicker.Value = value;
			}
		}

		public TimeSpanPicker TimeSpanPicker
		{
			get
			{
				return timeSpanPicker;
			}
		}

		protected override Size DefaultSize
		{
			get
			{
				return new Size(100, 16);
			}
		}

		/// <summary>
		/// Keeps the label showing the item's Text.
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			lblText.Text = Text;
		}

		public event EventHandler ValueChanged;

		protected void OnValueChanged()
		{
			if (ValueChanged != null)
			{
				ValueChanged(this, EventArgs.Empty);
			}
		}

	}
}
