namespace RMS
{
    partial class DataServerEdit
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataServerEdit));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.editName = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.butTest2 = new System.Windows.Forms.Button();
            this.EditAddr2 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.butTest1 = new System.Windows.Forms.Button();
            this.EditAddr1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.butOK = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.editName);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // editName
            // 
            resources.ApplyResources(this.editName, "editName");
            this.editName.Name = "editName";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.butTest2);
            this.groupBox2.Controls.Add(this.EditAddr2);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.butTest1);
            this.groupBox2.Controls.Add(this.EditAddr1);
            this.groupBox2.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // butTest2
            // 
            resources.ApplyResources(this.butTest2, "butTest2");
            this.butTest2.Name = "butTest2";
            this.butTest2.UseVisualStyleBackColor = true;
            this.butTest2.Click += new System.EventHandler(this.butTest2_Click);
            // 
            // EditAddr2
            // 
            resources.ApplyResources(this.EditAddr2, "EditAddr2");
            this.EditAddr2.Name = "EditAddr2";
            this.EditAddr2.TextChanged += new System.EventHandler(this.EditAddr2_TextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // butTest1
            // 
            resources.ApplyResources(this.butTest1, "butTest1");
            this.butTest1.Name = "butTest1";
            this.butTest1.UseVisualStyleBackColor = true;
            this.butTest1.Click += new System.EventHandler(this.butTest1_Click);
            // 
            // EditAddr1
            // 
            resources.ApplyResources(this.EditAddr1, "EditAddr1");
            this.EditAddr1.Name = "EditAddr1";
            this.EditAddr1.TextChanged += new System.EventHandler(this.EditAddr1_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // butOK
            // 
            resources.ApplyResources(this.butOK, "butOK");
            this.butOK.Name = "butOK";
            this.butOK.UseVisualStyleBackColor = true;
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // butCancel
            // 
            resources.ApplyResources(this.butCancel, "butCancel");
            this.butCancel.Name = "butCancel";
            this.butCancel.UseVisualStyleBackColor = true;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // DataServerEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataServerEdit";
            this.Load += new System.EventHandler(this.DataServerEdit_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DataServerEdit_HelpButtonClicked);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox editName;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button butTest2;
        private System.Windows.Forms.TextBox EditAddr2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button butTest1;
        private System.Windows.Forms.TextBox EditAddr1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.Button butCancel;
    }
}
