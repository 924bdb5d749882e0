namespace RemoteDataLog
{
    partial class HelpForm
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
            this.lbHelp = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbHelp
            // 
            this.lbHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbHelp.Name = "lbHelp";
            this.lbHelp.Padding = new System.Windows.Forms.Padding(8);
            this.lbHelp.TabIndex = 0;
            this.lbHelp.Text = "Remote Data Log logs the project\'s tags to a Microsoft SQL Server.\r\n\r\n" +
                "Tick \"Enable Remote Data Log\" to edit the settings.\r\n\r\n" +
                "Step1. SQL Sever Setting: type the server (IP,port), the user name, the password, the database name " +
                "and the scan interval in seconds (1 to 600). \"Server Connectivity Check\" logs in to the server and " +
                "tells whether the database exists. \"Set Setting\" saves all of Step1 in the project.\r\n\r\n" +
                "Step2. Table List: \"New\" adds a table, \"Edit Table\" renames the selected table and \"Delete\" removes it " +
                "with its columns. A table name starts with a letter and has no space.\r\n\r\n" +
                "Step3. Column List: select a table, pick a tag type (AO, AI, DO or DI Tags), select a tag and click \"<<\" " +
                "to add it as a column. \"Edit Column\" renames the selected column and \"Delete\" removes it.\r\n\r\n" +
                "Preview: selecting a table shows how its rows will look, one SamplingTime a scan interval apart.";
            // 
            // HelpForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 360);
            this.Controls.Add(this.lbHelp);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "HelpForm";
            this.Text = "Remote Data Log Editor Help";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbHelp;
    }
}
