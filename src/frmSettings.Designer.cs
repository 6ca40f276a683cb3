namespace SupCom2_Mod_Manager
{
    partial class frmSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblModDataFolder;
        private System.Windows.Forms.TextBox txtModDataFolder;
        private System.Windows.Forms.Label lblSC2Folder;
        private System.Windows.Forms.TextBox txtSC2Folder;
        private System.Windows.Forms.CheckBox chkPersistentLoading;
        private System.Windows.Forms.CheckBox chkEnableLogging;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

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
            this.lblModDataFolder = new System.Windows.Forms.Label();
            this.txtModDataFolder = new System.Windows.Forms.TextBox();
            this.lblSC2Folder = new System.Windows.Forms.Label();
            this.txtSC2Folder = new System.Windows.Forms.TextBox();
            this.chkPersistentLoading = new System.Windows.Forms.CheckBox();
            this.chkEnableLogging = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblModDataFolder
            // 
            this.lblModDataFolder.Location = new System.Drawing.Point(12, 12);
            this.lblModDataFolder.Name = "lblModDataFolder";
            this.lblModDataFolder.Size = new System.Drawing.Size(400, 15);
            this.lblModDataFolder.TabIndex = 0;
            this.lblModDataFolder.Text = "模组数据文件夹 Mod Data Folder";
            // 
            // txtModDataFolder
            // 
            this.txtModDataFolder.Location = new System.Drawing.Point(12, 30);
            this.txtModDataFolder.Name = "txtModDataFolder";
            this.txtModDataFolder.Size = new System.Drawing.Size(400, 21);
            this.txtModDataFolder.TabIndex = 1;
            // 
            // lblSC2Folder
            // 
            this.lblSC2Folder.Location = new System.Drawing.Point(12, 60);
            this.lblSC2Folder.Name = "lblSC2Folder";
            this.lblSC2Folder.Size = new System.Drawing.Size(400, 15);
            this.lblSC2Folder.TabIndex = 2;
            this.lblSC2Folder.Text = "游戏文件夹 Game Folder";
            // 
            // txtSC2Folder
            // 
            this.txtSC2Folder.Location = new System.Drawing.Point(12, 78);
            this.txtSC2Folder.Name = "txtSC2Folder";
            this.txtSC2Folder.Size = new System.Drawing.Size(400, 21);
            this.txtSC2Folder.TabIndex = 3;
            // 
            // chkPersistentLoading
            // 
            this.chkPersistentLoading.Location = new System.Drawing.Point(12, 108);
            this.chkPersistentLoading.Name = "chkPersistentLoading";
            this.chkPersistentLoading.Size = new System.Drawing.Size(400, 19);
            this.chkPersistentLoading.TabIndex = 4;
            this.chkPersistentLoading.Text = "持续装载 &Persistent Loading";
            this.chkPersistentLoading.UseVisualStyleBackColor = true;
            // 
            // chkEnableLogging
            // 
            this.chkEnableLogging.Location = new System.Drawing.Point(12, 132);
            this.chkEnableLogging.Name = "chkEnableLogging";
            this.chkEnableLogging.Size = new System.Drawing.Size(400, 19);
            this.chkEnableLogging.TabIndex = 5;
            this.chkEnableLogging.Text = "启用日志 Enable &Logging";
            this.chkEnableLogging.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(242, 162);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 26);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "确定 &OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(332, 162);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消 &Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmSettings
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(424, 200);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkEnableLogging);
            this.Controls.Add(this.chkPersistentLoading);
            this.Controls.Add(this.txtSC2Folder);
            this.Controls.Add(this.lblSC2Folder);
            this.Controls.Add(this.txtModDataFolder);
            this.Controls.Add(this.lblModDataFolder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSettings";
            this.ShowInTaskbar = false;
            this.Text = "设置 Settings";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
