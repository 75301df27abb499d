using System;
using System.Drawing;
using System.Windows.Forms;

namespace IGSS
{
    /// <summary>
    /// Base of spin controls: an edit box with up and down buttons beside it. Derived classes step
    /// their value in UpButton and DownButton, show it in UpdateEditText and take typed text in
    /// ValidateEditText, which runs on Return (in the derived key handling) and when the edit box
    /// loses focus after the user typed.
    /// </summary>
    public abstract class SpinBase : ContainerControl
    {
        protected TextBox txtEdit;
        private SpinButtons spinButtons;
        private bool interceptArrowKeys = true;

        protected SpinBase()
        {
            txtEdit = new TextBox();
            txtEdit.Dock = DockStyle.Fill;
            txtEdit.TextChanged += txtEdit_TextChanged;
            txtEdit.KeyDown += (sender, e) => OnKeyDown(e);
            txtEdit.LostFocus += txtEdit_LostFocus;
            spinButtons = new SpinButtons(this);
            spinButtons.Dock = DockStyle.Right;
            spinButtons.Width = SystemInformation.VerticalScrollBarWidth;
            Controls.Add(txtEdit);
            Controls.Add(spinButtons);
            Size = new Size(120, txtEdit.PreferredHeight);
        }

        public abstract void UpButton();
        public abstract void DownButton();
        protected abstract void UpdateEditText();
        protected abstract void ValidateEditText();

        /// <summary>True once the user has typed in the edit box, until the text is validated.</summary>
        protected bool UserEdit { get; set; }

        /// <summary>Set by the control before it changes the text itself, so that the change does
        /// not count as user input.</summary>
        protected bool ChangingText { get; set; }

        /// <summary>When true, the up and down arrow keys step the value.</summary>
        public bool InterceptArrowKeys
        {
            get { return interceptArrowKeys; }
            set { interceptArrowKeys = value; }
        }

        public override string Text
        {
            get { return txtEdit.Text; }
            set
            {
                txtEdit.Text = value;
                ChangingText = false;
            }
        }

        public void Select(int start, int length)
        {
            txtEdit.Select(start, length);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (interceptArrowKeys && (e.KeyData == Keys.Up || e.KeyData == Keys.Down))
            {
                if (e.KeyData == Keys.Up)
                    UpButton();
                else
                    DownButton();
                e.Handled = true;
            }
        }

        private void txtEdit_TextChanged(object sender, EventArgs e)
        {
            if (ChangingText)
                ChangingText = false;
            else
                UserEdit = true;
            OnTextChanged(e);
        }

        private void txtEdit_LostFocus(object sender, EventArgs e)
        {
            if (UserEdit)
                ValidateEditText();
        }

        /// <summary>The two arrow buttons; a click on the upper half steps up, on the lower half
        /// down.</summary>
        private class SpinButtons : Control
        {
            private readonly SpinBase owner;

            public SpinButtons(SpinBase owner)
            {
                this.owner = owner;
                SetStyle(ControlStyles.Selectable, false);
                SetStyle(ControlStyles.ResizeRedraw, true);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                int half = Height / 2;
                ButtonState state = owner.Enabled ? ButtonState.Normal : ButtonState.Inactive;
                ControlPaint.DrawScrollButton(e.Graphics, new Rectangle(0, 0, Width, half), ScrollButton.Up, state);
                ControlPaint.DrawScrollButton(e.Graphics, new Rectangle(0, half, Width, Height - half), ScrollButton.Down, state);
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                if (e.Button != MouseButtons.Left)
                    return;
                owner.txtEdit.Focus();
                if (e.Y < Height / 2)
                    owner.UpButton();
                else
                    owner.DownButton();
            }
        }
    }
}
