using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using lldpd.Properties;

namespace lldpd
{
    /// <summary>
    /// The LLDP agent on one adapter, as Settings.Default.Mode says: it sends this station's
    /// LLDPDU every TxInt s and keeps the table of the neighbours whose LLDPDUs it reads.
    /// </summary>
    class Lldp
    {
        /// <summary>
        /// A neighbour's TLVs, indexed by type (1 to 6; null where the frame had none), and when
        /// its entry leaves the table.
        /// </summary>
        public class Neighbor
        {
            private TLV[] tlvs;
            private DateTime expires;

            public Neighbor(TLV[] tlvs, DateTime expires)
            {
                this.tlvs = tlvs;
                this.expires = expires;
            }

            public TLV[] TLVs
            {
                get
                {
                    return tlvs;
                }
            }

            public DateTime Expires
            {
                get
                {
                    return expires;
                }
            }
        }

        private static readonly byte[] LLDP_MULTICAST = { 0x01, 0x80, 0xc2, 0x00, 0x00, 0x0e };

        private Dictionary<string, Neighbor> neighbors = new Dictionary<string, Neighbor>();
        private WinPcap.Adapter adapter;
        private Timer txTimer;
        private Timer ageTimer;
        private bool started;

        /// <summary>
        /// Raised when the neighbour table changes, on the receive thread or a timer's.
        /// </summary>
        public event EventHandler NeighborsChanged;

        //====================================================================================
        /*
         * public methods
         */
        /// <summary>
        /// Opens the adapter and starts sending and receiving as the settings say; nothing where
        /// Mode is Disable. Returns false where the adapter can't be opened (WinPcap has shown
        /// its error).
        /// </summary>
        public bool Start(WinPcap.Adapter adapter)
        {
            Settings settings = Settings.Default;
            if (settings.Mode == "Disable")
            {
                return true;
            }
            if (!WinPcap.PcapOpen(adapter.Name, new WinPcap.pcap_rmtauth(), settings.Promiscuous ? 1 : 0))
            {
                return false;
            }
            WinPcap.PcapSetPacketFilter("ether proto 0x88cc", 1, 0);
            this.adapter = adapter;
            started = true;
            if (settings.Mode == "RxOnly" || settings.Mode == "TxRx")
            {
                WinPcap.OnRecv += OnRecv;
                WinPcap.RxStart();
                ageTimer = new Timer(delegate { Age(DateTime.Now); }, null, 1000, 1000);
            }
            if (settings.Mode == "TxOnly" || settings.Mode == "TxRx")
            {
                int ttl = Math.Min(settings.TxInt * settings.TxHold, 65535);
                txTimer = new Timer(delegate
                {
                    // Stop sets txTimer to null; no LLDPDU follows its shutdown frame.
                    lock (this)
                    {
                        if (txTimer != null)
                        {
                            Send(ttl);
                        }
                    }
                }, null, settings.TxDelay * 1000, settings.TxInt * 1000);
            }
            return true;
        }

        /// <summary>
        /// Sends the shutdown LLDPDU (TTL 0) where it sends, stops receiving, closes the adapter
        /// and empties the table. Only a started agent stops.
        /// </summary>
        public void Stop()
        {
            if (!started)
            {
                return;
            }
            started = false;
            lock (this)
            {
                if (txTimer != null)
                {
                    txTimer.Dispose();
                    txTimer = null;
                    Send(0);
                }
            }
            if (ageTimer != null)
            {
                WinPcap.RxStop();
                WinPcap.OnRecv -= OnRecv;
                ageTimer.Dispose();
                ageTimer = null;
                // The receive thread ends once pcap_next_ex returns (20 ms read timeout), and
                // must have left it before the handle is closed.
                Thread.Sleep(100);
            }
            WinPcap.PcapClose();
            lock (neighbors)
            {
                neighbors.Clear();
            }
            OnNeighborsChanged();
        }

        /// <summary>
        /// Reads a received frame into the table: TTL 0 removes its neighbour, any other TTL
        /// (re)sets the entry to leave TTL s from now. A frame that is not a whole LLDPDU is
        /// ignored.
        /// </summary>
        public void Receive(byte[] frame)
        {
            TLV[] tlvs = ReadFrame(frame);
            if (tlvs == null)
            {
                return;
            }
            string key = tlvs[1] + "/" + tlvs[2];
            int ttl = ((TTLTLV)tlvs[3]).TTL;
            lock (neighbors)
            {
                if (ttl == 0)
                {
                    neighbors.Remove(key);
                }
                else
                {
                    neighbors[key] = new Neighbor(tlvs, DateTime.Now.AddSeconds(ttl));
                }
            }
            OnNeighborsChanged();
        }

        /// <summary>
        /// Removes the entries whose TTL has run out by now.
        /// </summary>
        public void Age(DateTime now)
        {
            bool changed = false;
            lock (neighbors)
            {
                foreach (string key in new List<string>(neighbors.Keys))
                {
                    if (neighbors[key].Expires <= now)
                    {
                        neighbors.Remove(key);
                        changed = true;
                    }
                }
            }
            if (changed)
            {
                OnNeighborsChanged();
            }
        }

        //====================================================================================
        /*
         * static Method
         */
        /// <summary>
        /// The LLDPDU this station sends on adapter, with the given TTL.
        /// </summary>
        public static byte[] BuildFrame(WinPcap.Adapter adapter, int ttl)
        {
            byte[] mac = adapter.Mac.Address;
            List<byte> frame = new List<byte>(LLDP_MULTICAST);
            frame.AddRange(mac);
            frame.Add(0x88);
            frame.Add(0xcc);
            frame.AddRange(new ChassisTLV(1, 7, 4, mac).TLVToBytes());
            frame.AddRange(new PortIDTLV(2, 7, 3, mac).TLVToBytes());
            frame.AddRange(new TTLTLV(3, 2, ttl).TLVToBytes());
            string[] strings = { adapter.Description, Environment.MachineName, Environment.OSVersion.ToString() };
            for (int type = 4; type <= 6; type++)
            {
                byte[] text = Encoding.ASCII.GetBytes(strings[type - 4]);
                Array.Resize(ref text, Math.Min(text.Length, 255));
                frame.AddRange(new StringTLV(type, text.Length, text).TLVToBytes());
            }
            frame.AddRange(new TLV(0, 0).TLVToBytes());
            return frame.ToArray();
        }

        /// <summary>
        /// The TLVs of an LLDPDU, indexed by type as in Neighbor; null where the frame is not
        /// LLDP, lacks the Chassis ID, Port ID or TTL, or ends before its End TLV.
        /// </summary>
        public static TLV[] ReadFrame(byte[] frame)
        {
            if (frame.Length < 14 || frame[12] != 0x88 || frame[13] != 0xcc)
            {
                return null;
            }
            TLV[] tlvs = new TLV[7];
            TLV tlv;
            int idx = 14;
            do
            {
                if (frame.Length - idx < 2)
                {
                    return null;
                }
                int type = TLV.NextTLVType(frame, idx);
                switch (type)
                {
                    case 1:
                        tlv = new ChassisTLV(frame, ref idx);
                        break;
                    case 2:
                        tlv = new PortIDTLV(frame, ref idx);
                        break;
                    case 3:
                        tlv = new TTLTLV(frame, ref idx);
                        break;
                    case 4:
                    case 5:
                    case 6:
                        tlv = new StringTLV(frame, ref idx);
                        break;
                    default:
                        tlv = new TLV(frame, ref idx);
                        break;
                }
                if (type >= 1 && type <= 6)
                {
                    tlvs[type] = tlv;
                }
            } while (idx >= 0);
            if (tlv.TLVType != 0 || tlv.TLVLength != 0 || tlvs[1] == null || tlvs[2] == null || tlvs[3] == null)
            {
                return null;
            }
            return tlvs;
        }

        //====================================================================================
        /*
         * Property
         */
        /// <summary>
        /// A copy of the neighbour table.
        /// </summary>
        public Neighbor[] Neighbors
        {
            get
            {
                lock (neighbors)
                {
                    return new List<Neighbor>(neighbors.Values).ToArray();
                }
            }
        }

        //====================================================================================
        /*
         * private methods
         */
        /// <summary>
        /// Sends this station's LLDPDU with the given TTL.
        /// </summary>
        private void Send(int ttl)
        {
            byte[] frame = BuildFrame(adapter, ttl);
            WinPcap.PcapSendPacket(frame, frame.Length);
        }

        /// <summary>
        /// WinPcap's receive handler: copies caplen bytes of the frame and reads it.
        /// </summary>
        private void OnRecv(IntPtr pkt_hdr, IntPtr pkt_data)
        {
            WinPcap.pcap_pkthdr header = (WinPcap.pcap_pkthdr)Marshal.PtrToStructure(pkt_hdr, typeof(WinPcap.pcap_pkthdr));
            byte[] frame = new byte[header.caplen];
            Marshal.Copy(pkt_data, frame, 0, frame.Length);
            Receive(frame);
        }

        private void OnNeighborsChanged()
        {
            if (NeighborsChanged != null)
            {
                NeighborsChanged(this, EventArgs.Empty);
            }
        }
    }
}
