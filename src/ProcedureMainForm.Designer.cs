namespace RemoteDataLog
{
    partial class ProcedureMainForm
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
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("");
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcedureMainForm));
            this.gpbTable = new System.Windows.Forms.GroupBox();
            this.btEditTable = new System.Windows.Forms.Button();
            this.btDelTable = new System.Windows.Forms.Button();
            this.btNewTable = new System.Windows.Forms.Button();
            this.lvTable = new System.Windows.Forms.ListView();
            this.gpbColumn = new System.Windows.Forms.GroupBox();
            this.lvColumn = new System.Windows.Forms.ListView();
            this.columnHeader5 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader6 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.label5 = new System.Windows.Forms.Label();
            this.txtTagUnit = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtTagDescrip = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTagName = new System.Windows.Forms.TextBox();
            this.btNewColumn = new System.Windows.Forms.Button();
            this.lstTagView = new System.Windows.Forms.ListView();
            this.colTagName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colTagAddr = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colTagDescrip = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colTagUnit = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.btEditColName = new System.Windows.Forms.Button();
            this.btDelColumn = new System.Windows.Forms.Button();
            this.cmbTagType = new System.Windows.Forms.ComboBox();
            this.chkSQLEnable = new System.Windows.Forms.CheckBox();
            this.gpbSQLConfig = new System.Windows.Forms.GroupBox();
            this.btSetSetting = new System.Windows.Forms.Button();
            this.btCopy = new System.Windows.Forms.Button();
            this.btDBQuerytoWeb = new System.Windows.Forms.Button();
            this.txtScanInter = new Iocomp.Instrumentation.Standard.EditInteger();
            this.btSQLCheck = new System.Windows.Forms.Button();
            this.txtDBName = new System.Windows.Forms.TextBox();
            this.txtUserPwd = new System.Windows.Forms.TextBox();
            this.txtUserID = new System.Windows.Forms.TextBox();
            this.txtServerIP = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btHelp = new System.Windows.Forms.Button();
            this.gbFilePreview = new System.Windows.Forms.GroupBox();
            this.dgvPreview = new System.Windows.Forms.DataGridView();
            this.gpbTable.SuspendLayout();
            this.gpbColumn.SuspendLayout();
            this.gpbSQLConfig.SuspendLayout();
            this.gbFilePreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // gpbTable
            // 
            this.gpbTable.Controls.Add(this.btEditTable);
            this.gpbTable.Controls.Add(this.btDelTable);
            this.gpbTable.Controls.Add(this.btNewTable);
            this.gpbTable.Controls.Add(this.lvTable);
            this.gpbTable.Enabled = false;
            this.gpbTable.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpbTable.Location = new System.Drawing.Point(12, 169);
            this.gpbTable.Name = "gpbTable";
            this.gpbTable.Size = new System.Drawing.Size(170, 340);
            this.gpbTable.TabIndex = 0;
            this.gpbTable.TabStop = false;
            this.gpbTable.Text = "Step2. Table List";
            // 
            // btEditTable
            // 
            this.btEditTable.Location = new System.Drawing.Point(6, 250);
            this.btEditTable.Name = "btEditTable";
            this.btEditTable.Size = new System.Drawing.Size(158, 35);
            this.btEditTable.TabIndex = 3;
            this.btEditTable.Text = "Edit Table";
            this.btEditTable.UseVisualStyleBackColor = true;
            this.btEditTable.Click += new System.EventHandler(this.btEditTable_Click);
            // 
            // btDelTable
            // 
            this.btDelTable.Location = new System.Drawing.Point(6, 292);
            this.btDelTable.Name = "btDelTable";
            this.btDelTable.Size = new System.Drawing.Size(158, 35);
            this.btDelTable.TabIndex = 2;
            this.btDelTable.Text = "Delete";
            this.btDelTable.UseVisualStyleBackColor = true;
            this.btDelTable.Click += new System.EventHandler(this.btDelTable_Click);
            // 
            // btNewTable
            // 
            this.btNewTable.Location = new System.Drawing.Point(6, 209);
            this.btNewTable.Name = "btNewTable";
            this.btNewTable.Size = new System.Drawing.Size(158, 35);
            this.btNewTable.TabIndex = 1;
            this.btNewTable.Text = "New";
            this.btNewTable.UseVisualStyleBackColor = true;
            this.btNewTable.Click += new System.EventHandler(this.btNewTable_Click);
            // 
            // lvTable
            // 
            this.lvTable.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvTable.HideSelection = false;
            this.lvTable.Location = new System.Drawing.Point(6, 28);
            this.lvTable.MultiSelect = false;
            this.lvTable.Name = "lvTable";
            this.lvTable.Size = new System.Drawing.Size(158, 175);
            this.lvTable.TabIndex = 0;
            this.lvTable.TileSize = new System.Drawing.Size(150, 44);
            this.lvTable.UseCompatibleStateImageBehavior = false;
            this.lvTable.View = System.Windows.Forms.View.List;
            this.lvTable.SelectedIndexChanged += new System.EventHandler(this.lvTable_SelectedIndexChanged);
            // 
            // gpbColumn
            // 
            this.gpbColumn.Controls.Add(this.lvColumn);
            this.gpbColumn.Controls.Add(this.label5);
            this.gpbColumn.Controls.Add(this.txtTagUnit);
            this.gpbColumn.Controls.Add(this.label4);
            this.gpbColumn.Controls.Add(this.txtTagDescrip);
            this.gpbColumn.Controls.Add(this.label3);
            this.gpbColumn.Controls.Add(this.txtTagName);
            this.gpbColumn.Controls.Add(this.btNewColumn);
            this.gpbColumn.Controls.Add(this.lstTagView);
            this.gpbColumn.Controls.Add(this.btEditColName);
            this.gpbColumn.Controls.Add(this.btDelColumn);
            this.gpbColumn.Controls.Add(this.cmbTagType);
            this.gpbColumn.Enabled = false;
            this.gpbColumn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpbColumn.Location = new System.Drawing.Point(191, 169);
            this.gpbColumn.Name = "gpbColumn";
            this.gpbColumn.Size = new System.Drawing.Size(805, 340);
            this.gpbColumn.TabIndex = 1;
            this.gpbColumn.TabStop = false;
            this.gpbColumn.Text = "Step3. Column List";
            // 
            // lvColumn
            // 
            this.lvColumn.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader6});
            this.lvColumn.HideSelection = false;
            this.lvColumn.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2});
            this.lvColumn.Location = new System.Drawing.Point(7, 28);
            this.lvColumn.Name = "lvColumn";
            this.lvColumn.Size = new System.Drawing.Size(265, 216);
            this.lvColumn.TabIndex = 14;
            this.lvColumn.UseCompatibleStateImageBehavior = false;
            this.lvColumn.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Header";
            this.columnHeader5.Width = 120;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Tag";
            this.columnHeader6.Width = 120;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(731, 15);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 15);
            this.label5.TabIndex = 12;
            this.label5.Text = "Unit";
            this.label5.Visible = false;
            // 
            // txtTagUnit
            // 
            this.txtTagUnit.Location = new System.Drawing.Point(701, 38);
            this.txtTagUnit.Name = "txtTagUnit";
            this.txtTagUnit.Size = new System.Drawing.Size(84, 21);
            this.txtTagUnit.TabIndex = 11;
            this.txtTagUnit.Visible = false;
            this.txtTagUnit.TextChanged += new System.EventHandler(this.txtTagUnit_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(588, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 30);
            this.label4.TabIndex = 10;
            this.label4.Text = "Description\r\n(Column Name)";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.label4.Visible = false;
            // 
            // txtTagDescrip
            // 
            this.txtTagDescrip.Location = new System.Drawing.Point(572, 38);
            this.txtTagDescrip.Name = "txtTagDescrip";
            this.txtTagDescrip.Size = new System.Drawing.Size(123, 21);
            this.txtTagDescrip.TabIndex = 9;
            this.txtTagDescrip.Visible = false;
            this.txtTagDescrip.TextChanged += new System.EventHandler(this.txtTagDescrip_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(498, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 15);
            this.label3.TabIndex = 8;
            this.label3.Text = "Name";
            this.label3.Visible = false;
            // 
            // txtTagName
            // 
            this.txtTagName.Location = new System.Drawing.Point(462, 38);
            this.txtTagName.Name = "txtTagName";
            this.txtTagName.Size = new System.Drawing.Size(104, 21);
            this.txtTagName.TabIndex = 7;
            this.txtTagName.Visible = false;
            this.txtTagName.TextChanged += new System.EventHandler(this.txtTagName_TextChanged);
            // 
            // btNewColumn
            // 
            this.btNewColumn.Location = new System.Drawing.Point(278, 99);
            this.btNewColumn.Name = "btNewColumn";
            this.btNewColumn.Size = new System.Drawing.Size(50, 39);
            this.btNewColumn.TabIndex = 4;
            this.btNewColumn.Text = "<<";
            this.btNewColumn.UseVisualStyleBackColor = true;
            this.btNewColumn.Click += new System.EventHandler(this.btNewColumn_Click);
            // 
            // lstTagView
            // 
            this.lstTagView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colTagName,
            this.colTagAddr,
            this.colTagDescrip,
            this.colTagUnit});
            this.lstTagView.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstTagView.FullRowSelect = true;
            this.lstTagView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstTagView.HideSelection = false;
            this.lstTagView.Location = new System.Drawing.Point(334, 60);
            this.lstTagView.MultiSelect = false;
            this.lstTagView.Name = "lstTagView";
            this.lstTagView.Size = new System.Drawing.Size(451, 267);
            this.lstTagView.TabIndex = 4;
            this.lstTagView.UseCompatibleStateImageBehavior = false;
            this.lstTagView.View = System.Windows.Forms.View.Details;
            this.lstTagView.SelectedIndexChanged += new System.EventHandler(this.lstTagView_SelectedIndexChanged);
            // 
            // colTagName
            // 
            this.colTagName.Text = "Name";
            this.colTagName.Width = 70;
            // 
            // colTagAddr
            // 
            this.colTagAddr.Text = "Memory Address";
            this.colTagAddr.Width = 140;
            // 
            // colTagDescrip
            // 
            this.colTagDescrip.Text = "Description";
            this.colTagDescrip.Width = 140;
            // 
            // colTagUnit
            // 
            this.colTagUnit.Text = "Unit";
            this.colTagUnit.Width = 80;
            // 
            // btEditColName
            // 
            this.btEditColName.Location = new System.Drawing.Point(130, 250);
            this.btEditColName.Name = "btEditColName";
            this.btEditColName.Size = new System.Drawing.Size(142, 36);
            this.btEditColName.TabIndex = 6;
            this.btEditColName.Text = "Edit Column";
            this.btEditColName.UseVisualStyleBackColor = true;
            this.btEditColName.Click += new System.EventHandler(this.btEditColName_Click);
            // 
            // btDelColumn
            // 
            this.btDelColumn.Location = new System.Drawing.Point(130, 291);
            this.btDelColumn.Name = "btDelColumn";
            this.btDelColumn.Size = new System.Drawing.Size(142, 36);
            this.btDelColumn.TabIndex = 5;
            this.btDelColumn.Text = "Delete";
            this.btDelColumn.UseVisualStyleBackColor = true;
            this.btDelColumn.Click += new System.EventHandler(this.btDelColumn_Click);
            // 
            // cmbTagType
            // 
            this.cmbTagType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTagType.FormattingEnabled = true;
            this.cmbTagType.Location = new System.Drawing.Point(334, 28);
            this.cmbTagType.Name = "cmbTagType";
            this.cmbTagType.Size = new System.Drawing.Size(158, 23);
            this.cmbTagType.TabIndex = 2;
            this.cmbTagType.SelectedIndexChanged += new System.EventHandler(this.cmbTagType_SelectedIndexChanged);
            // 
            // chkSQLEnable
            // 
            this.chkSQLEnable.AutoSize = true;
            this.chkSQLEnable.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSQLEnable.Location = new System.Drawing.Point(12, 7);
            this.chkSQLEnable.Name = "chkSQLEnable";
            this.chkSQLEnable.Size = new System.Drawing.Size(165, 19);
            this.chkSQLEnable.TabIndex = 8;
            this.chkSQLEnable.Text = "Enable Remote Data Log";
            this.chkSQLEnable.UseVisualStyleBackColor = true;
            this.chkSQLEnable.CheckedChanged += new System.EventHandler(this.chkSQLEnable_CheckedChanged);
            // 
            // gpbSQLConfig
            // 
            this.gpbSQLConfig.Controls.Add(this.btSetSetting);
            this.gpbSQLConfig.Controls.Add(this.btCopy);
            this.gpbSQLConfig.Controls.Add(this.btDBQuerytoWeb);
            this.gpbSQLConfig.Controls.Add(this.txtScanInter);
            this.gpbSQLConfig.Controls.Add(this.btSQLCheck);
            this.gpbSQLConfig.Controls.Add(this.txtDBName);
            this.gpbSQLConfig.Controls.Add(this.txtUserPwd);
            this.gpbSQLConfig.Controls.Add(this.txtUserID);
            this.gpbSQLConfig.Controls.Add(this.txtServerIP);
            this.gpbSQLConfig.Controls.Add(this.label11);
            this.gpbSQLConfig.Controls.Add(this.label10);
            this.gpbSQLConfig.Controls.Add(this.label8);
            this.gpbSQLConfig.Controls.Add(this.label7);
            this.gpbSQLConfig.Controls.Add(this.label6);
            this.gpbSQLConfig.Enabled = false;
            this.gpbSQLConfig.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpbSQLConfig.Location = new System.Drawing.Point(12, 35);
            this.gpbSQLConfig.Name = "gpbSQLConfig";
            this.gpbSQLConfig.Size = new System.Drawing.Size(984, 126);
            this.gpbSQLConfig.TabIndex = 9;
            this.gpbSQLConfig.TabStop = false;
            this.gpbSQLConfig.Text = "Step1. SQL Sever Setting";
            // 
            // btSetSetting
            // 
            this.btSetSetting.Location = new System.Drawing.Point(742, 69);
            this.btSetSetting.Name = "btSetSetting";
            this.btSetSetting.Size = new System.Drawing.Size(190, 48);
            this.btSetSetting.TabIndex = 23;
            this.btSetSetting.Text = "Set Setting";
            this.btSetSetting.UseVisualStyleBackColor = true;
            this.btSetSetting.Click += new System.EventHandler(this.btSetSetting_Click);
            // 
            // btCopy
            // 
            this.btCopy.Location = new System.Drawing.Point(735, 80);
            this.btCopy.Name = "btCopy";
            this.btCopy.Size = new System.Drawing.Size(197, 48);
            this.btCopy.TabIndex = 22;
            this.btCopy.Text = "Copy Table Setting From LocalDataLog";
            this.btCopy.UseVisualStyleBackColor = true;
            this.btCopy.Visible = false;
            this.btCopy.Click += new System.EventHandler(this.btCopy_Click);
            // 
            // btDBQuerytoWeb
            // 
            this.btDBQuerytoWeb.Location = new System.Drawing.Point(735, 80);
            this.btDBQuerytoWeb.Name = "btDBQuerytoWeb";
            this.btDBQuerytoWeb.Size = new System.Drawing.Size(197, 41);
            this.btDBQuerytoWeb.TabIndex = 21;
            this.btDBQuerytoWeb.Text = "Test SQL on Web";
            this.btDBQuerytoWeb.UseVisualStyleBackColor = true;
            this.btDBQuerytoWeb.Visible = false;
            this.btDBQuerytoWeb.Click += new System.EventHandler(this.btDBQuerytoWeb_Click);
            // 
            // txtScanInter
            // 
            this.txtScanInter.LoadingBegin();
            this.txtScanInter.Location = new System.Drawing.Point(419, 53);
            this.txtScanInter.Name = "txtScanInter";
            this.txtScanInter.Size = new System.Drawing.Size(178, 21);
            this.txtScanInter.TabIndex = 20;
            this.txtScanInter.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtScanInter.Value.AsString = "1";
            this.txtScanInter.Value.Max = ((long)(600));
            this.txtScanInter.Value.Min = ((long)(1));
            this.txtScanInter.ValueChanged += new Iocomp.Delegates.ValueLongEventHandler(this.txtScanInter_ValueChanged);
            this.txtScanInter.LoadingEnd();
            // 
            // btSQLCheck
            // 
            this.btSQLCheck.Location = new System.Drawing.Point(742, 14);
            this.btSQLCheck.Name = "btSQLCheck";
            this.btSQLCheck.Size = new System.Drawing.Size(190, 49);
            this.btSQLCheck.TabIndex = 15;
            this.btSQLCheck.Text = "Server Connectivity Check";
            this.btSQLCheck.UseVisualStyleBackColor = true;
            this.btSQLCheck.Click += new System.EventHandler(this.btSQLCheck_Click);
            // 
            // txtDBName
            // 
            this.txtDBName.Location = new System.Drawing.Point(419, 20);
            this.txtDBName.Name = "txtDBName";
            this.txtDBName.Size = new System.Drawing.Size(178, 21);
            this.txtDBName.TabIndex = 10;
            this.txtDBName.TextChanged += new System.EventHandler(this.txtDBName_TextChanged);
            // 
            // txtUserPwd
            // 
            this.txtUserPwd.Location = new System.Drawing.Point(114, 86);
            this.txtUserPwd.Name = "txtUserPwd";
            this.txtUserPwd.Size = new System.Drawing.Size(178, 21);
            this.txtUserPwd.TabIndex = 8;
            this.txtUserPwd.UseSystemPasswordChar = true;
            this.txtUserPwd.TextChanged += new System.EventHandler(this.txtUserPwd_TextChanged);
            // 
            // txtUserID
            // 
            this.txtUserID.Location = new System.Drawing.Point(114, 53);
            this.txtUserID.Name = "txtUserID";
            this.txtUserID.Size = new System.Drawing.Size(178, 21);
            this.txtUserID.TabIndex = 7;
            this.txtUserID.TextChanged += new System.EventHandler(this.txtUserID_TextChanged);
            // 
            // txtServerIP
            // 
            this.txtServerIP.Location = new System.Drawing.Point(114, 20);
            this.txtServerIP.Name = "txtServerIP";
            this.txtServerIP.Size = new System.Drawing.Size(178, 21);
            this.txtServerIP.TabIndex = 6;
            this.txtServerIP.TextChanged += new System.EventHandler(this.txtServerIP_TextChanged);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(303, 20);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(110, 21);
            this.label11.TabIndex = 5;
            this.label11.Text = "Database Name";
            this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(301, 53);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(112, 21);
            this.label10.TabIndex = 4;
            this.label10.Text = "Scan Interval (sec.)";
            this.label10.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(6, 86);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(105, 21);
            this.label8.TabIndex = 2;
            this.label8.Text = "User Password";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(22, 53);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(89, 21);
            this.label7.TabIndex = 1;
            this.label7.Text = "User Name";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(22, 20);
            this.label6.Name = "label6";
            this.label6.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label6.Size = new System.Drawing.Size(86, 21);
            this.label6.TabIndex = 0;
            this.label6.Text = "Server IP";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btHelp
            // 
            this.btHelp.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btHelp.Location = new System.Drawing.Point(852, 7);
            this.btHelp.Name = "btHelp";
            this.btHelp.Size = new System.Drawing.Size(92, 33);
            this.btHelp.TabIndex = 10;
            this.btHelp.Text = "Help";
            this.btHelp.UseVisualStyleBackColor = true;
            this.btHelp.Click += new System.EventHandler(this.btHelp_Click);
            // 
            // gbFilePreview
            // 
            this.gbFilePreview.Controls.Add(this.dgvPreview);
            this.gbFilePreview.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbFilePreview.Location = new System.Drawing.Point(12, 515);
            this.gbFilePreview.Name = "gbFilePreview";
            this.gbFilePreview.Size = new System.Drawing.Size(984, 226);
            this.gbFilePreview.TabIndex = 13;
            this.gbFilePreview.TabStop = false;
            this.gbFilePreview.Text = "Preview";
            // 
            // dgvPreview
            // 
            this.dgvPreview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPreview.Location = new System.Drawing.Point(13, 20);
            this.dgvPreview.Name = "dgvPreview";
            this.dgvPreview.RowTemplate.Height = 24;
            this.dgvPreview.Size = new System.Drawing.Size(938, 181);
            this.dgvPreview.TabIndex = 0;
            // 
            // ProcedureMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 22F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1026, 751);
            this.Controls.Add(this.gbFilePreview);
            this.Controls.Add(this.btHelp);
            this.Controls.Add(this.gpbSQLConfig);
            this.Controls.Add(this.chkSQLEnable);
            this.Controls.Add(this.gpbColumn);
            this.Controls.Add(this.gpbTable);
            this.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(6);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProcedureMainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Remote Data Log Editor";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.ProcedureMainForm_HelpButtonClicked);
            this.Load += new System.EventHandler(this.ProcedureMainForm_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ProcedureMainForm_HelpRequested);
            this.gpbTable.ResumeLayout(false);
            this.gpbColumn.ResumeLayout(false);
            this.gpbColumn.PerformLayout();
            this.gpbSQLConfig.ResumeLayout(false);
            this.gpbSQLConfig.PerformLayout();
            this.gbFilePreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPreview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gpbTable;
        private System.Windows.Forms.Button btNewTable;
        private System.Windows.Forms.ListView lvTable;
        private System.Windows.Forms.GroupBox gpbColumn;
        private System.Windows.Forms.Button btDelTable;
        private System.Windows.Forms.Button btDelColumn;
        private System.Windows.Forms.Button btNewColumn;
        private System.Windows.Forms.ComboBox cmbTagType;
        private System.Windows.Forms.ListView lstTagView;
        private System.Windows.Forms.Button btEditColName;
        private System.Windows.Forms.ColumnHeader colTagName;
        private System.Windows.Forms.ColumnHeader colTagAddr;
        private System.Windows.Forms.ColumnHeader colTagDescrip;
        private System.Windows.Forms.ColumnHeader colTagUnit;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtTagUnit;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtTagDescrip;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtTagName;
        private System.Windows.Forms.CheckBox chkSQLEnable;
        private System.Windows.Forms.GroupBox gpbSQLConfig;
        private System.Windows.Forms.Button btEditTable;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtDBName;
        private System.Windows.Forms.TextBox txtUserPwd;
        private System.Windows.Forms.TextBox txtUserID;
        private System.Windows.Forms.TextBox txtServerIP;
        private System.Windows.Forms.Button btSQLCheck;
        private Iocomp.Instrumentation.Standard.EditInteger txtScanInter;
        private System.Windows.Forms.Button btDBQuerytoWeb;
        private System.Windows.Forms.Button btCopy;
        private System.Windows.Forms.Button btHelp;
        private System.Windows.Forms.GroupBox gbFilePreview;
        private System.Windows.Forms.DataGridView dgvPreview;
        private System.Windows.Forms.Button btSetSetting;
        private System.Windows.Forms.ListView lvColumn;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
    }
}
