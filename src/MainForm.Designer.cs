namespace lldpd
{
    partial class MainForm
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
            this.labelInterface = new System.Windows.Forms.Label();
            this.labelMode = new System.Windows.Forms.Label();
            this.labelTxInt = new System.Windows.Forms.Label();
            this.labelTxHold = new System.Windows.Forms.Label();
            this.labelTxDelay = new System.Windows.Forms.Label();
            this.labelReInit = new System.Windows.Forms.Label();
            this.comboBoxInterface = new System.Windows.Forms.ComboBox();
            this.checkBoxPromiscuous = new System.Windows.Forms.CheckBox();
            this.comboBoxMode = new System.Windows.Forms.ComboBox();
            this.numericUpDownTxInt = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTxHold = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTxDelay = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownReInit = new System.Windows.Forms.NumericUpDown();
            this.buttonApply = new System.Windows.Forms.Button();
            this.listViewNeighbors = new System.Windows.Forms.ListView();
            this.columnHeaderChassisID = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPortID = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTTL = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPortDescription = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSystemName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSystemDescription = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTxInt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTxHold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTxDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownReInit)).BeginInit();
            this.SuspendLayout();
            // 
            // labelInterface
            // 
            this.labelInterface.AutoSize = true;
            this.labelInterface.Location = new System.Drawing.Point(12, 15);
            this.labelInterface.Name = "labelInterface";
            this.labelInterface.Text = "Interface";
            // 
            // labelMode
            // 
            this.labelMode.AutoSize = true;
            this.labelMode.Location = new System.Drawing.Point(12, 45);
            this.labelMode.Name = "labelMode";
            this.labelMode.Text = "Mode";
            // 
            // labelTxInt
            // 
            this.labelTxInt.AutoSize = true;
            this.labelTxInt.Location = new System.Drawing.Point(210, 45);
            this.labelTxInt.Name = "labelTxInt";
            this.labelTxInt.Text = "TxInt";
            // 
            // labelTxHold
            // 
            this.labelTxHold.AutoSize = true;
            this.labelTxHold.Location = new System.Drawing.Point(350, 45);
            this.labelTxHold.Name = "labelTxHold";
            this.labelTxHold.Text = "TxHold";
            // 
            // labelTxDelay
            // 
            this.labelTxDelay.AutoSize = true;
            this.labelTxDelay.Location = new System.Drawing.Point(12, 75);
            this.labelTxDelay.Name = "labelTxDelay";
            this.labelTxDelay.Text = "TxDelay";
            // 
            // labelReInit
            // 
            this.labelReInit.AutoSize = true;
            this.labelReInit.Location = new System.Drawing.Point(210, 75);
            this.labelReInit.Name = "labelReInit";
            this.labelReInit.Text = "ReInit";
            // 
            // comboBoxInterface
            // 
            this.comboBoxInterface.DisplayMember = "Description";
            this.comboBoxInterface.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInterface.Location = new System.Drawing.Point(90, 12);
            this.comboBoxInterface.Name = "comboBoxInterface";
            this.comboBoxInterface.Size = new System.Drawing.Size(360, 21);
            // 
            // checkBoxPromiscuous
            // 
            this.checkBoxPromiscuous.AutoSize = true;
            this.checkBoxPromiscuous.Location = new System.Drawing.Point(470, 14);
            this.checkBoxPromiscuous.Name = "checkBoxPromiscuous";
            this.checkBoxPromiscuous.Text = "Promiscuous";
            // 
            // comboBoxMode
            // 
            this.comboBoxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMode.Items.AddRange(new object[] {
            "Disable",
            "TxOnly",
            "RxOnly",
            "TxRx"});
            this.comboBoxMode.Location = new System.Drawing.Point(90, 42);
            this.comboBoxMode.Name = "comboBoxMode";
            this.comboBoxMode.Size = new System.Drawing.Size(100, 21);
            // 
            // numericUpDownTxInt
            // 
            this.numericUpDownTxInt.Location = new System.Drawing.Point(260, 42);
            this.numericUpDownTxInt.Maximum = new decimal(new int[] {
            32768,
            0,
            0,
            0});
            this.numericUpDownTxInt.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownTxInt.Name = "numericUpDownTxInt";
            this.numericUpDownTxInt.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownTxInt.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // numericUpDownTxHold
            // 
            this.numericUpDownTxHold.Location = new System.Drawing.Point(405, 42);
            this.numericUpDownTxHold.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownTxHold.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownTxHold.Name = "numericUpDownTxHold";
            this.numericUpDownTxHold.Size = new System.Drawing.Size(50, 20);
            this.numericUpDownTxHold.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // numericUpDownTxDelay
            // 
            this.numericUpDownTxDelay.Location = new System.Drawing.Point(90, 72);
            this.numericUpDownTxDelay.Maximum = new decimal(new int[] {
            8192,
            0,
            0,
            0});
            this.numericUpDownTxDelay.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownTxDelay.Name = "numericUpDownTxDelay";
            this.numericUpDownTxDelay.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownTxDelay.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDownReInit
            // 
            this.numericUpDownReInit.Location = new System.Drawing.Point(260, 72);
            this.numericUpDownReInit.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownReInit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownReInit.Name = "numericUpDownReInit";
            this.numericUpDownReInit.Size = new System.Drawing.Size(70, 20);
            this.numericUpDownReInit.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // buttonApply
            // 
            this.buttonApply.Location = new System.Drawing.Point(470, 70);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(75, 23);
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // listViewNeighbors
            // 
            this.listViewNeighbors.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewNeighbors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderChassisID,
            this.columnHeaderPortID,
            this.columnHeaderTTL,
            this.columnHeaderPortDescription,
            this.columnHeaderSystemName,
            this.columnHeaderSystemDescription});
            this.listViewNeighbors.FullRowSelect = true;
            this.listViewNeighbors.Location = new System.Drawing.Point(12, 105);
            this.listViewNeighbors.Name = "listViewNeighbors";
            this.listViewNeighbors.Size = new System.Drawing.Size(760, 303);
            this.listViewNeighbors.UseCompatibleStateImageBehavior = false;
            this.listViewNeighbors.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderChassisID
            // 
            this.columnHeaderChassisID.Text = "Chassis ID";
            this.columnHeaderChassisID.Width = 130;
            // 
            // columnHeaderPortID
            // 
            this.columnHeaderPortID.Text = "Port ID";
            this.columnHeaderPortID.Width = 130;
            // 
            // columnHeaderTTL
            // 
            this.columnHeaderTTL.Text = "TTL";
            this.columnHeaderTTL.Width = 50;
            // 
            // columnHeaderPortDescription
            // 
            this.columnHeaderPortDescription.Text = "Port Description";
            this.columnHeaderPortDescription.Width = 130;
            // 
            // columnHeaderSystemName
            // 
            this.columnHeaderSystemName.Text = "System Name";
            this.columnHeaderSystemName.Width = 130;
            // 
            // columnHeaderSystemDescription
            // 
            this.columnHeaderSystemDescription.Text = "System Description";
            this.columnHeaderSystemDescription.Width = 130;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 420);
            this.Controls.Add(this.listViewNeighbors);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.numericUpDownReInit);
            this.Controls.Add(this.numericUpDownTxDelay);
            this.Controls.Add(this.numericUpDownTxHold);
            this.Controls.Add(this.numericUpDownTxInt);
            this.Controls.Add(this.comboBoxMode);
            this.Controls.Add(this.checkBoxPromiscuous);
            this.Controls.Add(this.comboBoxInterface);
            this.Controls.Add(this.labelReInit);
            this.Controls.Add(this.labelTxDelay);
            this.Controls.Add(this.labelTxHold);
            this.Controls.Add(this.labelTxInt);
            this.Controls.Add(this.labelMode);
            this.Controls.Add(this.labelInterface);
            this.Name = "MainForm";
            this.Text = "lldpd";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTxInt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTxHold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTxDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownReInit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelInterface;
        private System.Windows.Forms.Label labelMode;
        private System.Windows.Forms.Label labelTxInt;
        private System.Windows.Forms.Label labelTxHold;
        private System.Windows.Forms.Label labelTxDelay;
        private System.Windows.Forms.Label labelReInit;
        private System.Windows.Forms.ComboBox comboBoxInterface;
        private System.Windows.Forms.CheckBox checkBoxPromiscuous;
        private System.Windows.Forms.ComboBox comboBoxMode;
        private System.Windows.Forms.NumericUpDown numericUpDownTxInt;
        private System.Windows.Forms.NumericUpDown numericUpDownTxHold;
        private System.Windows.Forms.NumericUpDown numericUpDownTxDelay;
        private System.Windows.Forms.NumericUpDown numericUpDownReInit;
        private System.Windows.Forms.Button buttonApply;
        private System.Windows.Forms.ListView listViewNeighbors;
        private System.Windows.Forms.ColumnHeader columnHeaderChassisID;
        private System.Windows.Forms.ColumnHeader columnHeaderPortID;
        private System.Windows.Forms.ColumnHeader columnHeaderTTL;
        private System.Windows.Forms.ColumnHeader columnHeaderPortDescription;
        private System.Windows.Forms.ColumnHeader columnHeaderSystemName;
        private System.Windows.Forms.ColumnHeader columnHeaderSystemDescription;
    }
}
