using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lldpd
{
    partial class MainForm
    {
        /// <summary>
        /// The controls of the main window, as the designer lays them out.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelInterface = new Label();
            this.labelMode = new Label();
            this.labelTxInt = new Label();
            this.labelTxHold = new Label();
            this.labelTxDelay = new Label();
            this.labelReInit = new Label();
            this.comboBoxInterface = new ComboBox();
            this.checkBoxPromiscuous = new CheckBox();
            this.comboBoxMode = new ComboBox();
            this.numericUpDownTxInt = new NumericUpDown();
            this.numericUpDownTxHold = new NumericUpDown();
            this.numericUpDownTxDelay = new NumericUpDown();
            this.numericUpDownReInit = new NumericUpDown();
            this.buttonApply = new Button();
            this.listViewNeighbors = new ListView();
            this.columnHeaderChassisID = new ColumnHeader();
            this.columnHeaderPortID = new ColumnHeader();
            this.columnHeaderTTL = new ColumnHeader();
            this.columnHeaderPortDescription = new ColumnHeader();
            this.columnHeaderSystemName = new ColumnHeader();
            this.columnHeaderSystemDescription = new ColumnHeader();
            ((ISupportInitialize)(this.numericUpDownTxInt)).BeginInit();
            ((ISupportInitialize)(this.numericUpDownTxHold)).BeginInit();
            ((ISupportInitialize)(this.numericUpDownTxDelay)).BeginInit();
            ((ISupportInitialize)(this.numericUpDownReInit)).BeginInit();
            this.SuspendLayout();
            this.labelInterface.AutoSize = true;
            this.labelInterface.Location = new Point(12, 15);
            this.labelInterface.Text = "Interface";
            this.labelMode.AutoSize = true;
            this.labelMode.Location = new Point(12, 45);
            this.labelMode.Text = "Mode";
            this.labelTxInt.AutoSize = true;
            this.labelTxInt.Location = new Point(210, 45);
            this.labelTxInt.Text = "TxInt";
            this.labelTxHold.AutoSize = true;
            this.labelTxHold.Location = new Point(350, 45);
            this.labelTxHold.Text = "TxHold";
            this.labelTxDelay.AutoSize = true;
            this.labelTxDelay.Location = new Point(12, 75);
            this.labelTxDelay.Text = "TxDelay";
            this.labelReInit.AutoSize = true;
            this.labelReInit.Location = new Point(210, 75);
            this.labelReInit.Text = "ReInit";
            this.comboBoxInterface.DisplayMember = "Description";
            this.comboBoxInterface.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxInterface.Location = new Point(90, 12);
            this.comboBoxInterface.Size = new Size(360, 21);
            this.checkBoxPromiscuous.AutoSize = true;
            this.checkBoxPromiscuous.Location = new Point(470, 14);
            this.checkBoxPromiscuous.Text = "Promiscuous";
            this.comboBoxMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxMode.Items.AddRange(new object[] {
            "Disable",
            "TxOnly",
            "RxOnly",
            "TxRx"});
            this.comboBoxMode.Location = new Point(90, 42);
            this.comboBoxMode.Size = new Size(100, 21);
            this.numericUpDownTxInt.Location = new Point(260, 42);
            this.numericUpDownTxInt.Maximum = 32768;
            this.numericUpDownTxInt.Minimum = 5;
            this.numericUpDownTxInt.Size = new Size(70, 20);
            this.numericUpDownTxHold.Location = new Point(405, 42);
            this.numericUpDownTxHold.Maximum = 10;
            this.numericUpDownTxHold.Minimum = 2;
            this.numericUpDownTxHold.Size = new Size(50, 20);
            this.numericUpDownTxDelay.Location = new Point(90, 72);
            this.numericUpDownTxDelay.Maximum = 8192;
            this.numericUpDownTxDelay.Minimum = 1;
            this.numericUpDownTxDelay.Size = new Size(70, 20);
            this.numericUpDownReInit.Location = new Point(260, 72);
            this.numericUpDownReInit.Maximum = 10;
            this.numericUpDownReInit.Minimum = 1;
            this.numericUpDownReInit.Size = new Size(70, 20);
            this.buttonApply.Location = new Point(470, 70);
            this.buttonApply.Size = new Size(75, 23);
            this.buttonApply.Text = "Apply";
            this.buttonApply.Click += new EventHandler(this.buttonApply_Click);
            this.listViewNeighbors.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listViewNeighbors.Columns.AddRange(new ColumnHeader[] {
            this.columnHeaderChassisID,
            this.columnHeaderPortID,
            this.columnHeaderTTL,
            this.columnHeaderPortDescription,
            this.columnHeaderSystemName,
            this.columnHeaderSystemDescription});
            this.listViewNeighbors.FullRowSelect = true;
            this.listViewNeighbors.Location = new Point(12, 105);
            this.listViewNeighbors.Size = new Size(760, 303);
            this.listViewNeighbors.View = View.Details;
            this.columnHeaderChassisID.Text = "Chassis ID";
            this.columnHeaderChassisID.Width = 130;
            this.columnHeaderPortID.Text = "Port ID";
            this.columnHeaderPortID.Width = 130;
            this.columnHeaderTTL.Text = "TTL";
            this.columnHeaderTTL.Width = 50;
            this.columnHeaderPortDescription.Text = "Port Description";
            this.columnHeaderPortDescription.Width = 130;
            this.columnHeaderSystemName.Text = "System Name";
            this.columnHeaderSystemName.Width = 130;
            this.columnHeaderSystemDescription.Text = "System Description";
            this.columnHeaderSystemDescription.Width = 130;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(784, 420);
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
            this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new EventHandler(this.MainForm_Load);
            ((ISupportInitialize)(this.numericUpDownTxInt)).EndInit();
            ((ISupportInitialize)(this.numericUpDownTxHold)).EndInit();
            ((ISupportInitialize)(this.numericUpDownTxDelay)).EndInit();
            ((ISupportInitialize)(this.numericUpDownReInit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal Label labelInterface;
        internal Label labelMode;
        internal Label labelTxInt;
        internal Label labelTxHold;
        internal Label labelTxDelay;
        internal Label labelReInit;
        internal ComboBox comboBoxInterface;
        internal CheckBox checkBoxPromiscuous;
        internal ComboBox comboBoxMode;
        internal NumericUpDown numericUpDownTxInt;
        internal NumericUpDown numericUpDownTxHold;
        internal NumericUpDown numericUpDownTxDelay;
        internal NumericUpDown numericUpDownReInit;
        internal Button buttonApply;
        internal ListView listViewNeighbors;
        internal ColumnHeader columnHeaderChassisID;
        internal ColumnHeader columnHeaderPortID;
        internal ColumnHeader columnHeaderTTL;
        internal ColumnHeader columnHeaderPortDescription;
        internal ColumnHeader columnHeaderSystemName;
        internal ColumnHeader columnHeaderSystemDescription;
    }
}
