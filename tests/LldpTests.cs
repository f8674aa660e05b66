using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using lldpd.Properties;
using Xunit;

namespace lldpd.Tests
{
    /// <summary>
    /// The agent, the adapter list and the main window. They share WinPcap's one handle and
    /// Settings.Default, so they run one after another in this class. The capture tests need root.
    /// </summary>
    public class LldpTests
    {
        /// <summary>
        /// A second pcap handle of the test's own, apart from WinPcap's one handle, so it can still
        /// read frames after the agent closes its handle.
        /// </summary>
        [DllImport("wpcap.dll")]
        private static extern IntPtr pcap_open(string source, int snaplen, int flags, int read_timeout, IntPtr auth, StringBuilder errbuf);
        [DllImport("wpcap.dll")]
        private static extern int pcap_next_ex(IntPtr p, ref IntPtr pkt_header, ref IntPtr pkt_data);

        private static readonly byte[] Mac = { 0x02, 0xaa, 0xbb, 0xcc, 0xdd, 0xee };
        private static readonly TLV Chassis = new ChassisTLV(1, 7, 4, Mac);
        private static readonly TLV Port = new PortIDTLV(2, 7, 3, Mac);
        private static readonly TLV End = new TLV(0, 0);

        private static byte[] Frame(params TLV[] tlvs)
        {
            // Twelve zero bytes stand for both MAC addresses; ReadFrame checks only the length and
            // bytes 12 and 13, the LLDP EtherType.
            List<byte> frame = new List<byte>(new byte[12]) { 0x88, 0xcc };
            foreach (TLV tlv in tlvs)
            {
                frame.AddRange(tlv.TLVToBytes());
            }
            return frame.ToArray();
        }

        private static WinPcap.Adapter Lo()
        {
            ArrayList adapters;
            WinPcap.EnumAdapter(out adapters, false, "", 0, new WinPcap.pcap_rmtauth());
            return adapters.Cast<WinPcap.Adapter>().Single(a => a.Name == "rpcap://lo");
        }

        [Fact]
        public void TheSentFrameReadsBackWithTheAdaptersMacAndStrings()
        {
            byte[] frame = Lldp.BuildFrame(new WinPcap.Adapter("rpcap://vA", "port one", Mac, 0), 60);
            // The first six bytes are the LLDP multicast address, then the source MAC starts, so
            // Take(8) checks both.
            Assert.Equal(new byte[] { 0x01, 0x80, 0xc2, 0x00, 0x00, 0x0e, 0x02, 0xaa }, frame.Take(8));

            TLV[] tlvs = Lldp.ReadFrame(frame);
            Assert.Equal("02-aa-bb-cc-dd-ee", tlvs[1].ToString());
            Assert.Equal("02-aa-bb-cc-dd-ee", tlvs[2].ToString());
            Assert.Equal("60", tlvs[3].ToString());
            Assert.Equal("port one", tlvs[4].ToString());
            Assert.Equal(Environment.MachineName, tlvs[5].ToString());
            Assert.Equal(Environment.OSVersion.ToString(), tlvs[6].ToString());
        }

        [Fact]
        public void ALongDescriptionAndAnUnknownTlvBeforeEndAreReadRight()
        {
            string text = new string('d', 300);
            // The 300-byte string is longer than the 255 bytes BuildFrame ever sends. The type-127
            // TLV goes through ReadFrame's default branch and is not stored, and reading still has
            // to reach End.
            TLV[] tlvs = Lldp.ReadFrame(Frame(Chassis, Port, new TTLTLV(3, 2, 120),
                new StringTLV(6, 300, Encoding.ASCII.GetBytes(text)), new TLV(127, 4, new byte[] { 0, 0x12, 0x0f, 1 }), End));
            Assert.Equal(text, tlvs[6].ToString());
            Assert.Equal("120", tlvs[3].ToString());
        }

        [Fact]
        public void AFrameCutBeforeItsEndOrWithoutATtlIsIgnored()
        {
            byte[] whole = Frame(Chassis, Port, new TTLTLV(3, 2, 120), End);
            Assert.NotNull(Lldp.ReadFrame(whole));
            // Dropping two bytes removes the End TLV, so fewer than two bytes are left after the
            // TTL and ReadFrame returns null.
            Assert.Null(Lldp.ReadFrame(whole.Take(whole.Length - 2).ToArray()));
            // Dropping three bytes also cuts the TTL TLV short.
            Assert.Null(Lldp.ReadFrame(whole.Take(whole.Length - 3).ToArray()));
            // A frame with no TTL TLV leaves tlvs[3] null, and ReadFrame returns null.
            Assert.Null(Lldp.ReadFrame(Frame(Chassis, Port, End)));
        }

        [Fact]
        public void TtlZeroRemovesANeighbourAndAnOldEntryAgesOut()
        {
            Lldp lldp = new Lldp();
            lldp.Receive(Frame(Chassis, Port, new TTLTLV(3, 2, 120), End));
            Assert.Single(lldp.Neighbors);
            // Both frames have the same Chassis and Port, so they share one key, and TTL 0 removes
            // the entry the first frame made.
            lldp.Receive(Frame(Chassis, Port, new TTLTLV(3, 2, 0), End));
            Assert.Empty(lldp.Neighbors);

            lldp.Receive(Frame(Chassis, Port, new TTLTLV(3, 2, 10), End));
            // The entry expires 10 s after Receive. Age removes it once Expires <= now, so it
            // stays at +5 s and goes at +11 s.
            lldp.Age(DateTime.Now.AddSeconds(5));
            Assert.Single(lldp.Neighbors);
            lldp.Age(DateTime.Now.AddSeconds(11));
            Assert.Empty(lldp.Neighbors);
        }

        [Fact]
        public void AdaptersAreListedLocallyAndFromACaptureServerOnLocalhost()
        {
            ArrayList local, remote;
            Assert.True(WinPcap.EnumAdapter(out local, false, "", 0, new WinPcap.pcap_rmtauth()));
            Assert.Contains(local.Cast<WinPcap.Adapter>(), a => a.Name == "rpcap://lo" && a.IpAddress == 0x7f000001);
            Assert.True(WinPcap.EnumAdapter(out remote, true, "localhost", 2002, new WinPcap.pcap_rmtauth()));
            Assert.Contains(remote.Cast<WinPcap.Adapter>(), a => a.Name == "rpcap://localhost:2002/lo");
        }

        [Fact]
        public void AnAgentOnLoListsItsOwnAdvertisementAndStopSendsTtlZero()
        {
            Settings.Default.Mode = "TxRx";
            Settings.Default.TxDelay = 1;
            Settings.Default.TxInt = 5;
            Settings.Default.TxHold = 3;
            Lldp lldp = new Lldp();
            Assert.True(lldp.Start(Lo()));
            // The observer is opened before Stop so that it captures the shutdown LLDPDU that Stop
            // sends.
            IntPtr observer = pcap_open("rpcap://lo", 65535, 0, 20, IntPtr.Zero, new StringBuilder(256));
            // TxDelay 1 puts the first send about 1 s after Start. The loop waits at most 50 × 100
            // ms for the agent to read its own LLDPDU back on lo.
            for (int i = 0; i < 50 && lldp.Neighbors.Length == 0; i++)
            {
                Thread.Sleep(100);
            }
            // TTL is TxInt × TxHold = 5 × 3 = 15.
            Assert.Equal("15", lldp.Neighbors.Single().TLVs[3].ToString());

            lldp.Stop();
            Assert.Empty(lldp.Neighbors);
            IntPtr header = IntPtr.Zero, data = IntPtr.Zero;
            bool shutdown = false;
            // Up to 100 reads, each with the 20 ms read timeout; any captured frame that is not
            // TTL 0 is passed over.
            for (int i = 0; i < 100 && !shutdown; i++)
            {
                if (pcap_next_ex(observer, ref header, ref data) > 0)
                {
                    byte[] frame = new byte[Marshal.ReadInt32(header, 8)];
                    Marshal.Copy(data, frame, 0, frame.Length);
                    TLV[] tlvs = Lldp.ReadFrame(frame);
                    shutdown = tlvs != null && tlvs[3].ToString() == "0";
                }
            }
            WinPcap.pcap_close(observer);
            Assert.True(shutdown, "no TTL 0 frame after Stop");
        }

        [Fact]
        public void AnAdapterThatCannotBeOpenedShowsTheErrorAndStartFails()
        {
            string shown = null;
            // PcapOpen's error box is modal, so Start does not return while it is open. The box's
            // message loop still runs this WinForms timer, which closes every open form and keeps
            // the last title it saw.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 300 };
            closer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().ToArray())
                {
                    shown = box.Text;
                    box.Close();
                }
            };
            closer.Start();
            Settings.Default.Mode = "TxRx";
            Assert.False(new Lldp().Start(new WinPcap.Adapter()));
            closer.Stop();
            Assert.Equal("ERROR", shown);
        }

        [Fact]
        public void ApplySavesTheSettingsAndTheNextStartShowsThem()
        {
            // Reload drops the in-memory values that earlier tests set. txInt is chosen to differ
            // from the saved value, so the later check can only pass if Apply saved it.
            Settings.Default.Reload();
            int txInt = Settings.Default.TxInt == 77 ? 78 : 77;
            using (MainForm form = new MainForm())
            {
                form.Show();
                // With Mode Disable, Start does nothing, and ReInit 1 keeps Apply's sleep to 1 s.
                form.comboBoxMode.SelectedItem = "Disable";
                form.numericUpDownTxInt.Value = txInt;
                form.numericUpDownReInit.Value = 1;
                form.buttonApply.PerformClick();
            }
            // Reloading again makes the second form's Load read the values from the saved
            // settings, not from memory.
            Settings.Default.Reload();
            using (MainForm form = new MainForm())
            {
                form.Show();
                Assert.Equal(txInt, form.numericUpDownTxInt.Value);
                Assert.Equal("Disable", form.comboBoxMode.SelectedItem);
            }
        }
    }
}
