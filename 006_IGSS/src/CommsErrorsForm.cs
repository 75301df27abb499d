/*
 * Shows a dialog that lists the communication errors held by a packet manager, with optional help.
 * The constructor only builds the designer layout. Initialize must be called next: it binds the
 * list control to the manager's Errors collection and decides whether the help button appears.
 * Terminate passes on to the list control.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace IGSS {
	public class CommsErrorsForm : Form {
		#region Data Members

		CommsPacketMgr PacketMgr;
		string         HelpFile;

		private System.ComponentModel.IContainer components;
		private DevComponents.DotNetBar.PanelEx  commsListBorder;
		private CommsListCtrl                    commsListCtrl;
		private System.Windows.Forms.Button      buttonClose;
		private CultureManager                   cultureManager;

		#endregion

		#region Building & Destruction

		public CommsErrorsForm() {
			InitializeComponent();
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Call this before showing the form; a null helpFile hides the title-bar help button, and
		/// both help handlers then do nothing.
		/// </summary>
		public void Initialize(CommsPacketMgr packetMgr, string helpFile) {
			PacketMgr = packetMgr;
			HelpFile  = helpFile;

			commsListCtrl.ColorPackets = false;
			commsListCtrl.Initialize(PacketMgr, PacketMgr.Errors);
			HelpButton = (helpFile != null);
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Cancelling the event keeps the form out of its default context-help cursor mode once
		/// help has been shown.
		/// </summary>
		private void CommsErrorsForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e) {
			if (HelpFile != null) {
				IgssHelp.ShowFormHelp(this, Name, HelpFile);
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Marking the event handled stops an F1 request from bubbling up to parent controls.
		/// </summary>
		private void CommsErrorsForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent) {
			if (HelpFile != null) {
				IgssHelp.ShowFormHelp(this, Name, HelpFile);
				hlpevent.Handled = true;
			}
		}

		/// <summary>
		/// Neither closing the form nor Dispose calls this, so the owner must call it.
		/// </summary>
		public void Terminate() {
			commsListCtrl.Terminate();
		}

		#endregion

		#region Widget Event Handlers

		private void buttonClose_Click(object sender, System.EventArgs e) {
			Close();
		}

		#endregion

		#region Clean up

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// The close button is both AcceptButton and CancelButton, so Enter and Escape both close
		/// the dialog.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommsErrorsForm));
			this.commsListBorder = new DevComponents.DotNetBar.PanelEx();
			this.commsListCtrl   = new CommsListCtrl();
			this.buttonClose     = new System.Windows.Forms.Button();
			this.cultureManager  = new CultureManager(this.components);
			this.commsListBorder.SuspendLayout();
			this.SuspendLayout();
			// 
			// commsListBorder
			// 
			resources.ApplyResources(this.commsListBorder, "commsListBorder");
			this.commsListBorder.CanvasColor = System.Drawing.SystemColors.Control;
			this.commsListBorder.Controls.Add(this.commsListCtrl);
			this.commsListBorder.Name = "commsListBorder";
			this.commsListBorder.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.commsListBorder.Style.BackColor1.Color = System.Drawing.Color.Transparent;
			this.commsListBorder.Style.BackColor2.Color = System.Drawing.Color.Transparent;
			this.commsListBorder.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.commsListBorder.Style.BorderColor.Color = System.Drawing.SystemColors.ControlDark;
			this.commsListBorder.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.commsListBorder.Style.GradientAngle = 90;
			// 
			// commsListCtrl
			// 
			this.commsListCtrl.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.commsListCtrl, "commsListCtrl");
			this.commsListCtrl.Name = "commsListCtrl";
			// 
			// buttonClose
			// 
			resources.ApplyResources(this.buttonClose, "buttonClose");
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// cultureManager
			// 
			this.cultureManager.ManagedControl = this;
			// 
			// CommsErrorsForm
			// 
			this.AcceptButton = this.buttonClose;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonClose;
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.commsListBorder);
			this.MinimizeBox = false;
			this.Name = "CommsErrorsForm";
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.CommsErrorsForm_HelpButtonClicked);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.CommsErrorsForm_HelpRequested);
			this.commsListBorder.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
