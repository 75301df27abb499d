/*
 * A password prompt dialog in which the OK button is enabled only while the typed text exactly
 * equals the static password field. Callers set password, and can fill labelActionDescription,
 * before showing the form. The Cancel button or Escape closes the form with DialogResult.Cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AlarmManagementSystem
{
    public class RequirePassForm : Form
    {
        // Static-Members

        /// <summary>
        /// The password which has to be entered.
        /// </summary>
        public static string password = "";

        // Controls
        private IContainer components;
        private Button buttonOK;
        private TextBox textBoxPassword;
        private Button buttonCancel;
        private Label labelEnterPass;
        /// <summary>
        /// Public, unlike the other controls, so code outside the form can set the description
        /// text.
        /// </summary>
        public Label labelActionDescription;
        private IGSS.CultureManager cultureManager;


        // Constructor(s)

        public RequirePassForm()
        {
            InitializeComponent();
        }


        // Private member function(s)

        private void RequirePassForm_Shown(object sender, EventArgs e)
        {
            // Runs the check once on display so the OK state matches the current text. For
            // example, with an empty password and an empty box, OK starts enabled.
            textBoxPassword_TextChanged(this, EventArgs.Empty);
            textBoxPassword.Focus();
        }

        private void textBoxPassword_TextChanged(object sender, EventArgs e)
        {
            // String == is an ordinal, case-sensitive comparison, so "Abc" does not match "abc".
            if (textBoxPassword.Text == password)
            {
                buttonOK.Enabled = true;
            }
            else
            {
                buttonOK.Enabled = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RequirePassForm));
            buttonOK = new Button();
            textBoxPassword = new TextBox();
            buttonCancel = new Button();
            labelEnterPass = new Label();
            labelActionDescription = new Label();
            cultureManager = new IGSS.CultureManager(components);
            SuspendLayout();
            //
            // buttonOK
            //
            buttonOK.DialogResult = DialogResult.OK;
            resources.ApplyResources(buttonOK, "buttonOK");
            buttonOK.Name = "buttonOK";
            buttonOK.UseVisualStyleBackColor = true;
            //
            // textBoxPassword
            //
            resources.ApplyResources(textBoxPassword, "textBoxPassword");
            textBoxPassword.Name = "textBoxPassword";
            textBoxPassword.UseSystemPasswordChar = true;
            textBoxPassword.TextChanged += new EventHandler(textBoxPassword_TextChanged);
            //
            // buttonCancel
            //
            buttonCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(buttonCancel, "buttonCancel");
            buttonCancel.Name = "buttonCancel";
            buttonCancel.UseVisualStyleBackColor = true;
            //
            // labelEnterPass
            //
            resources.ApplyResources(labelEnterPass, "labelEnterPass");
            labelEnterPass.Name = "labelEnterPass";
            //
            // labelActionDescription
            //
            resources.ApplyResources(labelActionDescription, "labelActionDescription");
            labelActionDescription.Name = "labelActionDescription";
            //
            // cultureManager
            //
            cultureManager.ManagedControl = this;
            //
            // RequirePassForm
            //
            AcceptButton = buttonOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            Controls.Add(labelActionDescription);
            Controls.Add(labelEnterPass);
            Controls.Add(buttonCancel);
            Controls.Add(textBoxPassword);
            Controls.Add(buttonOK);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "RequirePassForm";
            ShowIcon = false;
            Shown += new EventHandler(RequirePassForm_Shown);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
