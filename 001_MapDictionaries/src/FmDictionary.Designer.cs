namespace MapDictionaries
{
    partial class FmDictionary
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FmDictionary));
            this.txtOFM = new System.Windows.Forms.TextBox();
            this.ofdOFM = new System.Windows.Forms.OpenFileDialog();
            this.chkList = new System.Windows.Forms.CheckedListBox();
            this.ofdSlave = new System.Windows.Forms.OpenFileDialog();
            this.chkListTF = new System.Windows.Forms.CheckedListBox();
            this.btnClone = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.prgbar = new System.Windows.Forms.ProgressBar();
            this.btnMasterOFM = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkFiles = new System.Windows.Forms.CheckedListBox();
            this.chkOverwrtie = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.pbTrash = new System.Windows.Forms.PictureBox();
            this.pbAdd = new System.Windows.Forms.PictureBox();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbTrash)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAdd)).BeginInit();
            this.SuspendLayout();
            // 
            // txtOFM
            // 
            this.txtOFM.Enabled = false;
            this.txtOFM.Location = new System.Drawing.Point(21, 33);
            this.txtOFM.Name = "txtOFM";
            this.txtOFM.Size = new System.Drawing.Size(517, 20);
            this.txtOFM.TabIndex = 3;
            this.txtOFM.DoubleClick += new System.EventHandler(this.txtOFM_DoubleClick);
            // 
            // ofdOFM
            // 
            this.ofdOFM.Filter = "OFM|*.ofm";
            // 
            // chkList
            // 
            this.chkList.CheckOnClick = true;
            this.chkList.FormattingEnabled = true;
            this.chkList.HorizontalScrollbar = true;
            this.chkList.Location = new System.Drawing.Point(298, 83);
            this.chkList.Name = "chkList";
            this.chkList.Size = new System.Drawing.Size(180, 169);
            this.chkList.TabIndex = 6;
            // 
            // ofdSlave
            // 
            this.ofdSlave.Filter = "OFM|*.ofm";
            this.ofdSlave.Multiselect = true;
            // 
            // chkListTF
            // 
            this.chkListTF.CheckOnClick = true;
            this.chkListTF.FormattingEnabled = true;
            this.chkListTF.HorizontalScrollbar = true;
            this.chkListTF.Location = new System.Drawing.Point(104, 83);
            this.chkListTF.Name = "chkListTF";
            this.chkListTF.Size = new System.Drawing.Size(180, 169);
            this.chkListTF.TabIndex = 10;
            // 
            // btnClone
            // 
            this.btnClone.Location = new System.Drawing.Point(9, 21);
            this.btnClone.Name = "btnClone";
            this.btnClone.Size = new System.Drawing.Size(92, 30);
            this.btnClone.TabIndex = 12;
            this.btnClone.Text = "Clone Dictionary";
            this.btnClone.UseVisualStyleBackColor = true;
            this.btnClone.Click += new System.EventHandler(this.button4_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(130, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(119, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Mapped Input Variables";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(317, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(145, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Mapped Calculated Variables";
            // 
            // prgbar
            // 
            this.prgbar.Location = new System.Drawing.Point(114, 26);
            this.prgbar.Name = "prgbar";
            this.prgbar.Size = new System.Drawing.Size(418, 18);
            this.prgbar.TabIndex = 15;
            // 
            // btnMasterOFM
            // 
            this.btnMasterOFM.Location = new System.Drawing.Point(544, 33);
            this.btnMasterOFM.Margin = new System.Windows.Forms.Padding(1);
            this.btnMasterOFM.Name = "btnMasterOFM";
            this.btnMasterOFM.Size = new System.Drawing.Size(24, 20);
            this.btnMasterOFM.TabIndex = 16;
            this.btnMasterOFM.Text = "...";
            this.btnMasterOFM.UseVisualStyleBackColor = true;
            this.btnMasterOFM.Click += new System.EventHandler(this.btnMasterOFM_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(497, 60);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(56, 26);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkFiles
            // 
            this.chkFiles.CheckOnClick = true;
            this.chkFiles.FormattingEnabled = true;
            this.chkFiles.HorizontalScrollbar = true;
            this.chkFiles.Location = new System.Drawing.Point(28, 309);
            this.chkFiles.Name = "chkFiles";
            this.chkFiles.Size = new System.Drawing.Size(508, 154);
            this.chkFiles.TabIndex = 23;
            // 
            // chkOverwrtie
            // 
            this.chkOverwrtie.AutoSize = true;
            this.chkOverwrtie.Location = new System.Drawing.Point(23, 548);
            this.chkOverwrtie.Name = "chkOverwrtie";
            this.chkOverwrtie.Size = new System.Drawing.Size(270, 17);
            this.chkOverwrtie.TabIndex = 26;
            this.chkOverwrtie.Text = "Replace any existing mapping with source mapping.";
            this.chkOverwrtie.UseVisualStyleBackColor = true;
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 650;
            this.toolTip1.AutoPopDelay = 6500;
            this.toolTip1.InitialDelay = 650;
            this.toolTip1.ReshowDelay = 250;
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip1.ToolTipTitle = "Help";
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(11, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(561, 261);
            this.groupBox1.TabIndex = 27;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Source OFM workspace";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pbTrash);
            this.groupBox2.Controls.Add(this.pbAdd);
            this.groupBox2.Location = new System.Drawing.Point(11, 285);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(560, 191);
            this.groupBox2.TabIndex = 28;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Destination OFM workspaces";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnClone);
            this.groupBox3.Controls.Add(this.prgbar);
            this.groupBox3.Controls.Add(this.btnCancel);
            this.groupBox3.Location = new System.Drawing.Point(11, 487);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(560, 92);
            this.groupBox3.TabIndex = 29;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Clone Dictionary";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            // 
            // pbTrash
            // 
            this.pbTrash.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbTrash.Image = global::MapDictionaries.Properties.Resources.Borrar;
            this.pbTrash.Location = new System.Drawing.Point(528, 104);
            this.pbTrash.Name = "pbTrash";
            this.pbTrash.Size = new System.Drawing.Size(26, 27);
            this.pbTrash.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbTrash.TabIndex = 31;
            this.pbTrash.TabStop = false;
            this.pbTrash.Click += new System.EventHandler(this.pbTrash_Click);
            // 
            // pbAdd
            // 
            this.pbAdd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbAdd.Image = global::MapDictionaries.Properties.Resources.Abrir;
            this.pbAdd.Location = new System.Drawing.Point(528, 71);
            this.pbAdd.Name = "pbAdd";
            this.pbAdd.Size = new System.Drawing.Size(26, 27);
            this.pbAdd.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbAdd.TabIndex = 30;
            this.pbAdd.TabStop = false;
            this.pbAdd.Click += new System.EventHandler(this.pbAdd_Click);
            // 
            // FmDictionary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 591);
            this.Controls.Add(this.chkOverwrtie);
            this.Controls.Add(this.btnMasterOFM);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.chkListTF);
            this.Controls.Add(this.chkList);
            this.Controls.Add(this.txtOFM);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.chkFiles);
            this.Controls.Add(this.groupBox2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FmDictionary";
            this.Text = "Clone Dictionary";
            this.Load += new System.EventHandler(this.FmDictionary_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbTrash)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAdd)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtOFM;
        private System.Windows.Forms.OpenFileDialog ofdOFM;
        private System.Windows.Forms.CheckedListBox chkList;
        private System.Windows.Forms.OpenFileDialog ofdSlave;
        private System.Windows.Forms.CheckedListBox chkListTF;
        private System.Windows.Forms.Button btnClone;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ProgressBar prgbar;
        private System.Windows.Forms.Button btnMasterOFM;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckedListBox chkFiles;
        private System.Windows.Forms.CheckBox chkOverwrtie;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.PictureBox pbAdd;
        private System.Windows.Forms.PictureBox pbTrash;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;

    }
}
