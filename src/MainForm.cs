using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using lldpd.Properties;

namespace lldpd
{
    /// <summary>
    /// The main window: the adapter and the agent's settings, Apply, and the neighbour list.
    /// </summary>
    public partial class MainForm : Form
    {
        private Lldp lldp = new Lldp();

        //====================================================================================
        /*
         * Constructors
         */
        public MainForm()
        {
            InitializeComponent();
            // The table changes on the receive thread or a timer's.
            lldp.NeighborsChanged += delegate { BeginInvoke(new MethodInvoker(ShowNeighbors)); };
        }

        //====================================================================================
        /*
         * Event handlers
         */
        /// <summary>
        /// Lists the adapters, shows the saved settings and starts the agent where the saved Mode
        /// is not Disable and the saved Interface is listed.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            ArrayList adapters;
            Settings settings = Settings.Default;

            WinPcap.EnumAdapter(out adapters, false, "", 0, new WinPcap.pcap_rmtauth());
            foreach (WinPcap.Adapter adapter in adapters)
            {
                comboBoxInterface.Items.Add(adapter);
                if (adapter.Name == settings.Interface)
                {
                    comboBoxInterface.SelectedItem = adapter;
                }
            }
            checkBoxPromiscuous.Checked = settings.Promiscuous;
            comboBoxMode.SelectedItem = settings.Mode;
            numericUpDownTxInt.Value = settings.TxInt;
            numericUpDownTxHold.Value = settings.TxHold;
            numericUpDownTxDelay.Value = settings.TxDelay;
            numericUpDownReInit.Value = settings.ReInit;
            if (settings.Mode != "Disable" && comboBoxInterface.SelectedItem != null)
            {
                lldp.Start((WinPcap.Adapter)comboBoxInterface.SelectedItem);
            }
        }

        /// <summary>
        /// Saves the settings, then stops the agent and starts it again with them ReInit s later.
        /// </summary>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            Settings settings = Settings.Default;
            WinPcap.Adapter adapter = comboBoxInterface.SelectedItem as WinPcap.Adapter ?? new WinPcap.Adapter();

            settings.Interface = adapter.Name;
            settings.Promiscuous = checkBoxPromiscuous.Checked;
            settings.Mode = (string)comboBoxMode.SelectedItem;
            settings.TxInt = (int)numericUpDownTxInt.Value;
            settings.TxHold = (int)numericUpDownTxHold.Value;
            settings.TxDelay = (int)numericUpDownTxDelay.Value;
            settings.ReInit = (int)numericUpDownReInit.Value;
            settings.Save();

            lldp.Stop();
            Thread.Sleep(settings.ReInit * 1000);
            lldp.Start(adapter);
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            lldp.Stop();
        }

        //====================================================================================
        /*
         * private methods
         */
        /// <summary>
        /// One row a neighbour: Chassis ID, Port ID, TTL and the three strings.
        /// </summary>
        private void ShowNeighbors()
        {
            listViewNeighbors.Items.Clear();
            foreach (Lldp.Neighbor neighbor in lldp.Neighbors)
            {
                ListViewItem item = new ListViewItem(neighbor.TLVs[1].ToString());
                for (int type = 2; type <= 6; type++)
                {
                    item.SubItems.Add(neighbor.TLVs[type] == null ? "" : neighbor.TLVs[type].ToString());
                }
                listViewNeighbors.Items.Add(item);
            }
        }
    }
}
