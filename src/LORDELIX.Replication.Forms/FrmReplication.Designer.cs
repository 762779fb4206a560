namespace LORDELIX.Replication.Forms
{
    partial class FrmReplication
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
            Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel1 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmReplication));
            this.pnlDown = new System.Windows.Forms.Panel();
            this.grpBtn = new Janus.Windows.EditControls.UIGroupBox();
            this.btnThoat = new Janus.Windows.EditControls.UIButton();
            this.pnlFill = new System.Windows.Forms.Panel();
            this.tablepanel = new System.Windows.Forms.TableLayoutPanel();
            this.grpMaster = new Janus.Windows.EditControls.UIGroupBox();
            this.grpMasterDB = new Janus.Windows.EditControls.UIGroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtMasterPass = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtMasterUser = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtMasterPort = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtMasterIP = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtMasterFolder = new Janus.Windows.GridEX.EditControls.EditBox();
            this.grpMasterBtn = new Janus.Windows.EditControls.UIGroupBox();
            this.btnMasterConfig2 = new Janus.Windows.EditControls.UIButton();
            this.btnMasterConfig = new Janus.Windows.EditControls.UIButton();
            this.grpSlave = new Janus.Windows.EditControls.UIGroupBox();
            this.grpSlaveDB = new Janus.Windows.EditControls.UIGroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtSlavePort = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtSlaveFolder = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtSlaverIP = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtSlaveUser = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtSlavePass = new Janus.Windows.GridEX.EditControls.EditBox();
            this.grpSlaveBtn = new Janus.Windows.EditControls.UIGroupBox();
            this.btnSlaveConfig2 = new Janus.Windows.EditControls.UIButton();
            this.btnSlaveConfig = new Janus.Windows.EditControls.UIButton();
            this.uiStatusBar1 = new Janus.Windows.UI.StatusBar.UIStatusBar();
            this.pnlDown.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpBtn)).BeginInit();
            this.grpBtn.SuspendLayout();
            this.pnlFill.SuspendLayout();
            this.tablepanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpMaster)).BeginInit();
            this.grpMaster.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpMasterDB)).BeginInit();
            this.grpMasterDB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpMasterBtn)).BeginInit();
            this.grpMasterBtn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpSlave)).BeginInit();
            this.grpSlave.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpSlaveDB)).BeginInit();
            this.grpSlaveDB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpSlaveBtn)).BeginInit();
            this.grpSlaveBtn.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDown
            // 
            this.pnlDown.BackColor = System.Drawing.Color.Transparent;
            this.pnlDown.Controls.Add(this.grpBtn);
            this.pnlDown.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDown.Location = new System.Drawing.Point(0, 203);
            this.pnlDown.Name = "pnlDown";
            this.pnlDown.Size = new System.Drawing.Size(659, 51);
            this.pnlDown.TabIndex = 0;
            // 
            // grpBtn
            // 
            this.grpBtn.BackColor = System.Drawing.Color.Transparent;
            this.grpBtn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpBtn.BackgroundImage")));
            this.grpBtn.Controls.Add(this.btnThoat);
            this.grpBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBtn.Location = new System.Drawing.Point(0, 0);
            this.grpBtn.Name = "grpBtn";
            this.grpBtn.Size = new System.Drawing.Size(659, 51);
            this.grpBtn.TabIndex = 0;
            // 
            // btnThoat
            // 
            this.btnThoat.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnThoat.Location = new System.Drawing.Point(292, 17);
            this.btnThoat.Name = "btnThoat";
            this.btnThoat.Size = new System.Drawing.Size(75, 23);
            this.btnThoat.TabIndex = 0;
            this.btnThoat.Text = "Thoát";
            this.btnThoat.Click += new System.EventHandler(this.btnClick);
            // 
            // pnlFill
            // 
            this.pnlFill.BackColor = System.Drawing.Color.Transparent;
            this.pnlFill.Controls.Add(this.tablepanel);
            this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFill.Location = new System.Drawing.Point(0, 0);
            this.pnlFill.Name = "pnlFill";
            this.pnlFill.Size = new System.Drawing.Size(659, 203);
            this.pnlFill.TabIndex = 1;
            // 
            // tablepanel
            // 
            this.tablepanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tablepanel.ColumnCount = 2;
            this.tablepanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablepanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablepanel.Controls.Add(this.grpMaster, 0, 0);
            this.tablepanel.Controls.Add(this.grpSlave, 1, 0);
            this.tablepanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablepanel.Location = new System.Drawing.Point(0, 0);
            this.tablepanel.Name = "tablepanel";
            this.tablepanel.RowCount = 1;
            this.tablepanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablepanel.Size = new System.Drawing.Size(659, 203);
            this.tablepanel.TabIndex = 0;
            // 
            // grpMaster
            // 
            this.grpMaster.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpMaster.BackgroundImage")));
            this.grpMaster.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.grpMaster.Controls.Add(this.grpMasterDB);
            this.grpMaster.Controls.Add(this.grpMasterBtn);
            this.grpMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpMaster.FormatStyle.FontBold = Janus.Windows.UI.TriState.True;
            this.grpMaster.Location = new System.Drawing.Point(3, 3);
            this.grpMaster.Name = "grpMaster";
            this.grpMaster.Size = new System.Drawing.Size(323, 197);
            this.grpMaster.TabIndex = 0;
            this.grpMaster.TextAlignment = Janus.Windows.EditControls.TextAlignment.Center;
            // 
            // grpMasterDB
            // 
            this.grpMasterDB.Controls.Add(this.label5);
            this.grpMasterDB.Controls.Add(this.label4);
            this.grpMasterDB.Controls.Add(this.label3);
            this.grpMasterDB.Controls.Add(this.label2);
            this.grpMasterDB.Controls.Add(this.label1);
            this.grpMasterDB.Controls.Add(this.txtMasterPass);
            this.grpMasterDB.Controls.Add(this.txtMasterUser);
            this.grpMasterDB.Controls.Add(this.txtMasterPort);
            this.grpMasterDB.Controls.Add(this.txtMasterIP);
            this.grpMasterDB.Controls.Add(this.txtMasterFolder);
            this.grpMasterDB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpMasterDB.Location = new System.Drawing.Point(3, 8);
            this.grpMasterDB.Name = "grpMasterDB";
            this.grpMasterDB.Size = new System.Drawing.Size(317, 142);
            this.grpMasterDB.TabIndex = 0;
            this.grpMasterDB.Text = "Thông tin dữ liệu";
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(75, 121);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Mật khẩu :";
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(72, 95);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(61, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Tài khoản :";
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(95, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Cổng :";
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(66, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "IP Máy chủ :";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(122, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Thư mục data postgres :";
            // 
            // txtMasterPass
            // 
            this.txtMasterPass.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMasterPass.Location = new System.Drawing.Point(136, 118);
            this.txtMasterPass.Name = "txtMasterPass";
            this.txtMasterPass.PasswordChar = '*';
            this.txtMasterPass.Size = new System.Drawing.Size(175, 20);
            this.txtMasterPass.TabIndex = 0;
            // 
            // txtMasterUser
            // 
            this.txtMasterUser.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMasterUser.Location = new System.Drawing.Point(136, 92);
            this.txtMasterUser.Name = "txtMasterUser";
            this.txtMasterUser.Size = new System.Drawing.Size(175, 20);
            this.txtMasterUser.TabIndex = 0;
            this.txtMasterUser.Text = "postgres";
            // 
            // txtMasterPort
            // 
            this.txtMasterPort.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMasterPort.Location = new System.Drawing.Point(136, 66);
            this.txtMasterPort.Name = "txtMasterPort";
            this.txtMasterPort.Size = new System.Drawing.Size(175, 20);
            this.txtMasterPort.TabIndex = 0;
            this.txtMasterPort.Text = "5432";
            // 
            // txtMasterIP
            // 
            this.txtMasterIP.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMasterIP.ButtonStyle = Janus.Windows.GridEX.EditControls.EditButtonStyle.TextButton;
            this.txtMasterIP.ButtonText = "Lấy IP";
            this.txtMasterIP.Location = new System.Drawing.Point(136, 40);
            this.txtMasterIP.Name = "txtMasterIP";
            this.txtMasterIP.Size = new System.Drawing.Size(175, 20);
            this.txtMasterIP.TabIndex = 0;
            this.txtMasterIP.ButtonClick += new System.EventHandler(this.btnClick);
            // 
            // txtMasterFolder
            // 
            this.txtMasterFolder.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMasterFolder.ButtonStyle = Janus.Windows.GridEX.EditControls.EditButtonStyle.Ellipsis;
            this.txtMasterFolder.Location = new System.Drawing.Point(136, 14);
            this.txtMasterFolder.Name = "txtMasterFolder";
            this.txtMasterFolder.Size = new System.Drawing.Size(175, 20);
            this.txtMasterFolder.TabIndex = 0;
            this.txtMasterFolder.ButtonClick += new System.EventHandler(this.btnClick);
            // 
            // grpMasterBtn
            // 
            this.grpMasterBtn.Controls.Add(this.btnMasterConfig2);
            this.grpMasterBtn.Controls.Add(this.btnMasterConfig);
            this.grpMasterBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpMasterBtn.Location = new System.Drawing.Point(3, 150);
            this.grpMasterBtn.Name = "grpMasterBtn";
            this.grpMasterBtn.Size = new System.Drawing.Size(317, 44);
            this.grpMasterBtn.TabIndex = 1;
            // 
            // btnMasterConfig2
            // 
            this.btnMasterConfig2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnMasterConfig2.Location = new System.Drawing.Point(159, 14);
            this.btnMasterConfig2.Name = "btnMasterConfig2";
            this.btnMasterConfig2.Size = new System.Drawing.Size(150, 23);
            this.btnMasterConfig2.TabIndex = 2;
            this.btnMasterConfig2.Text = "3. Hoàn thành Master server";
            this.btnMasterConfig2.Click += new System.EventHandler(this.btnClick);
            // 
            // btnMasterConfig
            // 
            this.btnMasterConfig.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnMasterConfig.Location = new System.Drawing.Point(6, 14);
            this.btnMasterConfig.Name = "btnMasterConfig";
            this.btnMasterConfig.Size = new System.Drawing.Size(150, 23);
            this.btnMasterConfig.TabIndex = 1;
            this.btnMasterConfig.Text = "1. Cấu hình Master server";
            this.btnMasterConfig.Click += new System.EventHandler(this.btnClick);
            // 
            // grpSlave
            // 
            this.grpSlave.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpSlave.BackgroundImage")));
            this.grpSlave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.grpSlave.Controls.Add(this.grpSlaveDB);
            this.grpSlave.Controls.Add(this.grpSlaveBtn);
            this.grpSlave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpSlave.FormatStyle.FontBold = Janus.Windows.UI.TriState.True;
            this.grpSlave.Location = new System.Drawing.Point(332, 3);
            this.grpSlave.Name = "grpSlave";
            this.grpSlave.Size = new System.Drawing.Size(324, 197);
            this.grpSlave.TabIndex = 1;
            this.grpSlave.TextAlignment = Janus.Windows.EditControls.TextAlignment.Center;
            // 
            // grpSlaveDB
            // 
            this.grpSlaveDB.Controls.Add(this.label10);
            this.grpSlaveDB.Controls.Add(this.txtSlavePort);
            this.grpSlaveDB.Controls.Add(this.label9);
            this.grpSlaveDB.Controls.Add(this.txtSlaveFolder);
            this.grpSlaveDB.Controls.Add(this.label8);
            this.grpSlaveDB.Controls.Add(this.txtSlaverIP);
            this.grpSlaveDB.Controls.Add(this.label7);
            this.grpSlaveDB.Controls.Add(this.txtSlaveUser);
            this.grpSlaveDB.Controls.Add(this.label6);
            this.grpSlaveDB.Controls.Add(this.txtSlavePass);
            this.grpSlaveDB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpSlaveDB.Location = new System.Drawing.Point(3, 8);
            this.grpSlaveDB.Name = "grpSlaveDB";
            this.grpSlaveDB.Size = new System.Drawing.Size(318, 142);
            this.grpSlaveDB.TabIndex = 2;
            this.grpSlaveDB.Text = "Thông tin dữ liệu";
            // 
            // label10
            // 
            this.label10.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(78, 121);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(58, 13);
            this.label10.TabIndex = 1;
            this.label10.Text = "Mật khẩu :";
            // 
            // txtSlavePort
            // 
            this.txtSlavePort.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtSlavePort.Location = new System.Drawing.Point(138, 66);
            this.txtSlavePort.Name = "txtSlavePort";
            this.txtSlavePort.Size = new System.Drawing.Size(175, 20);
            this.txtSlavePort.TabIndex = 0;
            this.txtSlavePort.Text = "5432";
            // 
            // label9
            // 
            this.label9.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(75, 95);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(61, 13);
            this.label9.TabIndex = 1;
            this.label9.Text = "Tài khoản :";
            // 
            // txtSlaveFolder
            // 
            this.txtSlaveFolder.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtSlaveFolder.ButtonStyle = Janus.Windows.GridEX.EditControls.EditButtonStyle.Ellipsis;
            this.txtSlaveFolder.Location = new System.Drawing.Point(138, 14);
            this.txtSlaveFolder.Name = "txtSlaveFolder";
            this.txtSlaveFolder.Size = new System.Drawing.Size(175, 20);
            this.txtSlaveFolder.TabIndex = 0;
            this.txtSlaveFolder.ButtonClick += new System.EventHandler(this.btnClick);
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(98, 69);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(38, 13);
            this.label8.TabIndex = 1;
            this.label8.Text = "Cổng :";
            // 
            // txtSlaverIP
            // 
            this.txtSlaverIP.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtSlaverIP.ButtonStyle = Janus.Windows.GridEX.EditControls.EditButtonStyle.TextButton;
            this.txtSlaverIP.ButtonText = "Lấy IP";
            this.txtSlaverIP.Location = new System.Drawing.Point(138, 40);
            this.txtSlaverIP.Name = "txtSlaverIP";
            this.txtSlaverIP.Size = new System.Drawing.Size(175, 20);
            this.txtSlaverIP.TabIndex = 0;
            this.txtSlaverIP.ButtonClick += new System.EventHandler(this.btnClick);
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(69, 43);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(67, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "IP Máy chủ :";
            // 
            // txtSlaveUser
            // 
            this.txtSlaveUser.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtSlaveUser.Location = new System.Drawing.Point(138, 92);
            this.txtSlaveUser.Name = "txtSlaveUser";
            this.txtSlaveUser.Size = new System.Drawing.Size(175, 20);
            this.txtSlaveUser.TabIndex = 0;
            this.txtSlaveUser.Text = "postgres";
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label6.Location = new System.Drawing.Point(14, 17);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(122, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Thư mục data postgres :";
            // 
            // txtSlavePass
            // 
            this.txtSlavePass.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtSlavePass.Location = new System.Drawing.Point(138, 118);
            this.txtSlavePass.Name = "txtSlavePass";
            this.txtSlavePass.PasswordChar = '*';
            this.txtSlavePass.Size = new System.Drawing.Size(175, 20);
            this.txtSlavePass.TabIndex = 0;
            // 
            // grpSlaveBtn
            // 
            this.grpSlaveBtn.Controls.Add(this.btnSlaveConfig2);
            this.grpSlaveBtn.Controls.Add(this.btnSlaveConfig);
            this.grpSlaveBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpSlaveBtn.Location = new System.Drawing.Point(3, 150);
            this.grpSlaveBtn.Name = "grpSlaveBtn";
            this.grpSlaveBtn.Size = new System.Drawing.Size(318, 44);
            this.grpSlaveBtn.TabIndex = 3;
            // 
            // btnSlaveConfig2
            // 
            this.btnSlaveConfig2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSlaveConfig2.Location = new System.Drawing.Point(162, 14);
            this.btnSlaveConfig2.Name = "btnSlaveConfig2";
            this.btnSlaveConfig2.Size = new System.Drawing.Size(150, 23);
            this.btnSlaveConfig2.TabIndex = 3;
            this.btnSlaveConfig2.Text = "4. Hoàn thành Slave server";
            this.btnSlaveConfig2.Click += new System.EventHandler(this.btnClick);
            // 
            // btnSlaveConfig
            // 
            this.btnSlaveConfig.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSlaveConfig.Location = new System.Drawing.Point(6, 14);
            this.btnSlaveConfig.Name = "btnSlaveConfig";
            this.btnSlaveConfig.Size = new System.Drawing.Size(150, 23);
            this.btnSlaveConfig.TabIndex = 2;
            this.btnSlaveConfig.Text = "2. Cấu hình Slave server";
            this.btnSlaveConfig.Click += new System.EventHandler(this.btnClick);
            // 
            // uiStatusBar1
            // 
            this.uiStatusBar1.Location = new System.Drawing.Point(0, 254);
            this.uiStatusBar1.Name = "uiStatusBar1";
            uiStatusBarPanel1.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            uiStatusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            uiStatusBarPanel1.BorderColor = System.Drawing.Color.Empty;
            uiStatusBarPanel1.Key = "version";
            uiStatusBarPanel1.ProgressBarValue = 0;
            uiStatusBarPanel1.Text = "Phiên bản: 1.15.0707.0";
            uiStatusBarPanel1.Width = 638;
            this.uiStatusBar1.Panels.AddRange(new Janus.Windows.UI.StatusBar.UIStatusBarPanel[] {
            uiStatusBarPanel1});
            this.uiStatusBar1.Size = new System.Drawing.Size(659, 17);
            this.uiStatusBar1.TabIndex = 1;
            this.uiStatusBar1.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
            // 
            // FrmReplication
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(659, 271);
            this.Controls.Add(this.pnlFill);
            this.Controls.Add(this.pnlDown);
            this.Controls.Add(this.uiStatusBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(675, 310);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(675, 310);
            this.Name = "FrmReplication";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LORDELIX Solutions - Cấu hình sao lưu tự động PostgreSQL Server 9.4";
            this.Load += new System.EventHandler(this.FrmReplication_Load);
            this.pnlDown.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpBtn)).EndInit();
            this.grpBtn.ResumeLayout(false);
            this.pnlFill.ResumeLayout(false);
            this.tablepanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpMaster)).EndInit();
            this.grpMaster.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpMasterDB)).EndInit();
            this.grpMasterDB.ResumeLayout(false);
            this.grpMasterDB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpMasterBtn)).EndInit();
            this.grpMasterBtn.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpSlave)).EndInit();
            this.grpSlave.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpSlaveDB)).EndInit();
            this.grpSlaveDB.ResumeLayout(false);
            this.grpSlaveDB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpSlaveBtn)).EndInit();
            this.grpSlaveBtn.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlDown;
        private System.Windows.Forms.Panel pnlFill;
        private Janus.Windows.EditControls.UIGroupBox grpBtn;
        private System.Windows.Forms.TableLayoutPanel tablepanel;
        private Janus.Windows.EditControls.UIGroupBox grpMaster;
        private Janus.Windows.EditControls.UIGroupBox grpSlave;
        private Janus.Windows.EditControls.UIButton btnThoat;
        private Janus.Windows.EditControls.UIGroupBox grpMasterDB;
        private Janus.Windows.EditControls.UIGroupBox grpMasterBtn;
        private Janus.Windows.EditControls.UIGroupBox grpSlaveDB;
        private Janus.Windows.EditControls.UIGroupBox grpSlaveBtn;
        private Janus.Windows.GridEX.EditControls.EditBox txtMasterFolder;
        private Janus.Windows.GridEX.EditControls.EditBox txtMasterPass;
        private Janus.Windows.GridEX.EditControls.EditBox txtMasterUser;
        private Janus.Windows.GridEX.EditControls.EditBox txtMasterPort;
        private Janus.Windows.GridEX.EditControls.EditBox txtMasterIP;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label10;
        private Janus.Windows.GridEX.EditControls.EditBox txtSlavePort;
        private System.Windows.Forms.Label label9;
        private Janus.Windows.GridEX.EditControls.EditBox txtSlaveFolder;
        private System.Windows.Forms.Label label8;
        private Janus.Windows.GridEX.EditControls.EditBox txtSlaverIP;
        private System.Windows.Forms.Label label7;
        private Janus.Windows.GridEX.EditControls.EditBox txtSlaveUser;
        private System.Windows.Forms.Label label6;
        private Janus.Windows.GridEX.EditControls.EditBox txtSlavePass;
        private Janus.Windows.EditControls.UIButton btnMasterConfig;
        private Janus.Windows.EditControls.UIButton btnSlaveConfig;
        private Janus.Windows.EditControls.UIButton btnMasterConfig2;
        private Janus.Windows.EditControls.UIButton btnSlaveConfig2;
        private Janus.Windows.UI.StatusBar.UIStatusBar uiStatusBar1;
    }
}
