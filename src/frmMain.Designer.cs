namespace SupCom2_Mod_Manager
{
    partial class frmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblModList;
        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuSettings;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripMenuItem selectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.OpenFileDialog filedialog;
        private System.Windows.Forms.StatusStrip StatusBar;
        private System.Windows.Forms.Button btnAddMod;
        private System.Windows.Forms.Button btnRemoveMod;
        private System.Windows.Forms.Button btnLaunch;
        private System.Windows.Forms.CheckedListBox chklbModList;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.RichTextBox txtLongDesc;
        private System.Windows.Forms.ToolStripMenuItem mnuAbout;
        private System.Windows.Forms.SplitContainer spltcMain;
        private System.Windows.Forms.ToolStripMenuItem mnuForumThread;
        public static double Version = 1.02;
        private System.Windows.Forms.TextBox txtMD5;
        private System.Windows.Forms.Button btnLaunchLocal;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.lblModList = new System.Windows.Forms.Label();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.selectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuForumThread = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.filedialog = new System.Windows.Forms.OpenFileDialog();
            this.StatusBar = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnAddMod = new System.Windows.Forms.Button();
            this.btnRemoveMod = new System.Windows.Forms.Button();
            this.btnLaunch = new System.Windows.Forms.Button();
            this.chklbModList = new System.Windows.Forms.CheckedListBox();
            this.txtLongDesc = new System.Windows.Forms.RichTextBox();
            this.spltcMain = new System.Windows.Forms.SplitContainer();
            this.txtMD5 = new System.Windows.Forms.TextBox();
            this.btnLaunchLocal = new System.Windows.Forms.Button();
            this.mnuMain.SuspendLayout();
            this.StatusBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spltcMain)).BeginInit();
            this.spltcMain.Panel1.SuspendLayout();
            this.spltcMain.Panel2.SuspendLayout();
            this.spltcMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblModList
            // 
            this.lblModList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblModList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblModList.Location = new System.Drawing.Point(2, 4);
            this.lblModList.MinimumSize = new System.Drawing.Size(162, 19);
            this.lblModList.Name = "lblModList";
            this.lblModList.Size = new System.Drawing.Size(198, 19);
            this.lblModList.TabIndex = 1;
            this.lblModList.Text = "Mods";
            this.lblModList.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.selectionToolStripMenuItem,
            this.mnuHelp});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(635, 25);
            this.mnuMain.TabIndex = 0;
            this.mnuMain.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSettings,
            this.mnuExit});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(67, 21);
            this.fileToolStripMenuItem.Text = "文件 &File";
            // 
            // mnuSettings
            // 
            this.mnuSettings.Name = "mnuSettings";
            this.mnuSettings.Size = new System.Drawing.Size(150, 22);
            this.mnuSettings.Text = "设置 &Settings";
            this.mnuSettings.Click += new System.EventHandler(this.mnuSettings_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new System.Drawing.Size(150, 22);
            this.mnuExit.Text = "离开 E&xit";
            this.mnuExit.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // selectionToolStripMenuItem
            // 
            this.selectionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuForumThread});
            this.selectionToolStripMenuItem.Name = "selectionToolStripMenuItem";
            this.selectionToolStripMenuItem.Size = new System.Drawing.Size(100, 21);
            this.selectionToolStripMenuItem.Text = "选择 &Selection";
            // 
            // mnuForumThread
            // 
            this.mnuForumThread.Enabled = false;
            this.mnuForumThread.Name = "mnuForumThread";
            this.mnuForumThread.Size = new System.Drawing.Size(186, 22);
            this.mnuForumThread.Text = "论坛 Forum &Thread";
            this.mnuForumThread.Click += new System.EventHandler(this.mnuForumThread_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAbout});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(75, 21);
            this.mnuHelp.Text = "帮助 &Help";
            // 
            // mnuAbout
            // 
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.Size = new System.Drawing.Size(139, 22);
            this.mnuAbout.Text = "关于 &About";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // filedialog
            // 
            this.filedialog.Filter = "SCD Files |*.scd";
            this.filedialog.RestoreDirectory = true;
            this.filedialog.Title = "Add Mod...";
            // 
            // StatusBar
            // 
            this.StatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.StatusBar.Location = new System.Drawing.Point(0, 371);
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Size = new System.Drawing.Size(635, 22);
            this.StatusBar.TabIndex = 5;
            this.StatusBar.Text = "statusStrip1";
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // btnAddMod
            // 
            this.btnAddMod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddMod.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddMod.Location = new System.Drawing.Point(12, 334);
            this.btnAddMod.Name = "btnAddMod";
            this.btnAddMod.Size = new System.Drawing.Size(70, 21);
            this.btnAddMod.TabIndex = 2;
            this.btnAddMod.Text = "添加 &Add";
            this.btnAddMod.UseVisualStyleBackColor = true;
            this.btnAddMod.Click += new System.EventHandler(this.btnAddMod_Click);
            // 
            // btnRemoveMod
            // 
            this.btnRemoveMod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemoveMod.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRemoveMod.Location = new System.Drawing.Point(91, 334);
            this.btnRemoveMod.Name = "btnRemoveMod";
            this.btnRemoveMod.Size = new System.Drawing.Size(80, 21);
            this.btnRemoveMod.TabIndex = 3;
            this.btnRemoveMod.Text = "移除 &Remove";
            this.btnRemoveMod.UseVisualStyleBackColor = true;
            this.btnRemoveMod.Click += new System.EventHandler(this.btnRemoveMod_Click);
            // 
            // btnLaunch
            // 
            this.btnLaunch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLaunch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnLaunch.Location = new System.Drawing.Point(501, 334);
            this.btnLaunch.Name = "btnLaunch";
            this.btnLaunch.Size = new System.Drawing.Size(60, 36);
            this.btnLaunch.TabIndex = 4;
            this.btnLaunch.Text = "从 Steam 发射 ～";
            this.btnLaunch.UseVisualStyleBackColor = false;
            this.btnLaunch.Click += new System.EventHandler(this.btnLaunch_Click);
            // 
            // chklbModList
            // 
            this.chklbModList.AllowDrop = true;
            this.chklbModList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chklbModList.FormattingEnabled = true;
            this.chklbModList.Location = new System.Drawing.Point(2, 17);
            this.chklbModList.MinimumSize = new System.Drawing.Size(162, 198);
            this.chklbModList.Name = "chklbModList";
            this.chklbModList.Size = new System.Drawing.Size(198, 276);
            this.chklbModList.TabIndex = 0;
            this.chklbModList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chklbModList_ItemCheck);
            this.chklbModList.SelectedIndexChanged += new System.EventHandler(this.chklbModList_SelectedIndexChanged);
            this.chklbModList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chklbModList_MouseDown);
            // 
            // txtLongDesc
            // 
            this.txtLongDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLongDesc.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtLongDesc.Location = new System.Drawing.Point(0, 5);
            this.txtLongDesc.Name = "txtLongDesc";
            this.txtLongDesc.ReadOnly = true;
            this.txtLongDesc.Size = new System.Drawing.Size(366, 293);
            this.txtLongDesc.TabIndex = 0;
            this.txtLongDesc.Text = "";
            this.txtLongDesc.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.txtLongDesc_LinkClicked);
            // 
            // spltcMain
            // 
            this.spltcMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.spltcMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.spltcMain.Location = new System.Drawing.Point(12, 27);
            this.spltcMain.Name = "spltcMain";
            // 
            // spltcMain.Panel1
            // 
            this.spltcMain.Panel1.Controls.Add(this.chklbModList);
            this.spltcMain.Panel1.Controls.Add(this.lblModList);
            this.spltcMain.Panel1MinSize = 200;
            // 
            // spltcMain.Panel2
            // 
            this.spltcMain.Panel2.Controls.Add(this.txtLongDesc);
            this.spltcMain.Panel2MinSize = 0;
            this.spltcMain.Size = new System.Drawing.Size(611, 302);
            this.spltcMain.SplitterDistance = 200;
            this.spltcMain.SplitterWidth = 8;
            this.spltcMain.TabIndex = 1;
            this.spltcMain.TabStop = false;
            this.spltcMain.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.spltcMain_SplitterMoved);
            // 
            // txtMD5
            // 
            this.txtMD5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMD5.Location = new System.Drawing.Point(220, 334);
            this.txtMD5.Name = "txtMD5";
            this.txtMD5.ReadOnly = true;
            this.txtMD5.Size = new System.Drawing.Size(275, 21);
            this.txtMD5.TabIndex = 6;
            this.txtMD5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnLaunchLocal
            // 
            this.btnLaunchLocal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLaunchLocal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnLaunchLocal.Location = new System.Drawing.Point(563, 334);
            this.btnLaunchLocal.Name = "btnLaunchLocal";
            this.btnLaunchLocal.Size = new System.Drawing.Size(60, 36);
            this.btnLaunchLocal.TabIndex = 4;
            this.btnLaunchLocal.Text = "本地装载发射 ->";
            this.btnLaunchLocal.UseVisualStyleBackColor = false;
            this.btnLaunchLocal.Click += new System.EventHandler(this.btnLaunchLocal_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(635, 393);
            this.Controls.Add(this.txtMD5);
            this.Controls.Add(this.spltcMain);
            this.Controls.Add(this.btnLaunchLocal);
            this.Controls.Add(this.btnLaunch);
            this.Controls.Add(this.btnRemoveMod);
            this.Controls.Add(this.btnAddMod);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.mnuMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mnuMain;
            this.MinimumSize = new System.Drawing.Size(358, 337);
            this.Name = "frmMain";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "最高指挥官2 模组管理器 - Supreme Commander 2 Mod Manager";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.StatusBar.ResumeLayout(false);
            this.StatusBar.PerformLayout();
            this.spltcMain.Panel1.ResumeLayout(false);
            this.spltcMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spltcMain)).EndInit();
            this.spltcMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
