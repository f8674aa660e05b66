/*
 * Wraps the native pcap library around one shared capture handle. Adapters are enumerated along
 * with their first address and hardware address, and one of them is opened into the static handle.
 * An optional BPF filter is compiled and installed on that handle. A background thread then polls
 * for frames and raises OnRecv, while other code sends raw frames on the same handle. PcapOpen
 * must run before the filter, receive and send calls, since they all use handle, and PcapClose
 * releases it. Enumeration and open errors are shown in a message box and reported as false.
 */
using System;
using System.Collections;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace lldpd
{
    public sealed class WinPcap
    {
        /// <summary>
        /// Describes one capture device: its pcap name, its text label, its IPv4 address packed
        /// into a uint, and its hardware address wrapped in EthMac.
        /// </summary>
        public class Adapter
        {
            private String name;
            private String description;
            private uint ipAddress;
            private EthMac mac;

            /// <summary>
            /// The default adapter has an empty name and no description, address or MAC.
            /// </summary>
            public Adapter()
            {
                name = "";
            }

            public Adapter(String name, String description, byte[] l2addr, uint ipAddress)
            {
                this.name = name;
                this.description = description;
                this.mac = new EthMac(l2addr);
                this.ipAddress = ipAddress;
            }

            public String Name
            {
                get
                {
                    return name;
                }
            }

            public String Description
            {
                get
                {
                    return description;
                }
            }

            public uint IpAddress
            {
                get
                {
                    return ipAddress;
                }
            }

            public EthMac Mac
            {
                get
                {
                    return mac;
                }
            }
        }

        [DllImport("wpcap.dll")]
        extern private static int pcap_findalldevs_ex([MarshalAs(UnmanagedType.LPStr)] String source, ref pcap_rmtauth auth, ref IntPtr alldevs, StringBuilder errbuf);

        [DllImport("wpcap.dll")]
        extern private static void pcap_freealldevs(IntPtr alldevsp);

        [DllImport("wpcap.dll")]
        extern private static int pcap_next_ex(IntPtr p, ref IntPtr pkt_header, ref IntPtr pkt_data);

        [DllImport("wpcap.dll")]
        extern private static int pcap_sendpacket(IntPtr p, IntPtr buf, int size);

        [DllImport("wpcap.dll")]
        extern private static IntPtr pcap_open(String source, int snaplen, int flags, int read_timeout, ref pcap_rmtauth auth, StringBuilder errbuf);
        [DllImport("wpcap.dll")]
        public static extern void pcap_close(IntPtr p);
        [DllImport("wpcap.dll")]
        public static extern int pcap_compile(IntPtr p, ref bpf_program fp, [MarshalAs(UnmanagedType.LPStr)]String filterString, int optimize, [MarshalAs(UnmanagedType.U4)]UInt32 netmask);
        [DllImport("wpcap.dll")]
        public static extern void pcap_freecode(ref bpf_program fp);
        [DllImport("wpcap.dll")]
        public static extern int pcap_setfilter(IntPtr networkInterface, [In, Out]ref bpf_program fp);

        /// <summary>
        /// Four address bytes in network order, read one by one so the packed IP keeps the first
        /// octet highest.
        /// </summary>
        private struct in_addr
        {
            public byte s_b1;
            public byte s_b2;
            public byte s_b3;
            public byte s_b4;
        }

        /// <summary>
        /// Node of the native address list. Only addr of the first node is read below.
        /// </summary>
        private struct pcap_addr
        {
            public IntPtr next;
            public IntPtr addr;
            public IntPtr netmask;
            public IntPtr broadaddr;
            public IntPtr dstaddr;
        }

        /// <summary>
        /// Node of the native device list, walked through next until a null pointer is reached.
        /// </summary>
        private struct pcap_if
        {
            public IntPtr next;
            public String name;
            public String description;
            public IntPtr addresses;
            public uint flags;
        }

        /// <summary>
        /// Per-packet header handed to OnRecv handlers. caplen is the number of bytes captured, and
        /// len is the length on the wire.
        /// </summary>
        public struct pcap_pkthdr
        {
            public int tv_sec;
            public int tv_usec;
            public uint caplen;
            public uint len;
        }

        /// <summary>
        /// Credentials for remote capture, passed by reference to the enumeration and open calls.
        /// </summary>
        public struct pcap_rmtauth
        {
            public int type;
            public String username;
            public String password;
        }

        /// <summary>
        /// IPv4 socket address overlay made of family, port, address and eight padding bytes, 16
        /// bytes in all.
        /// </summary>
        private struct sockaddr_in
        {
            public short sin_family;
            [MarshalAs(UnmanagedType.U2)]
            public short sin_port;
            public in_addr sin_addr;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] sin_zero;
        }

        /// <summary>
        /// Opaque filter program, filled in by pcap_compile and released with pcap_freecode.
        /// </summary>
        public struct bpf_program
        {
            [MarshalAs(UnmanagedType.U4)]
            private int bf_len;
            private IntPtr bf_insns;
        }

        /// <summary>
        /// Handlers run on the receive thread, not the UI thread.
        /// </summary>
        public delegate void OnRecvHandler(IntPtr pkt_hdr, IntPtr pkt_data);
        /// <summary>
        /// Because the event is static, handlers stay subscribed across RxStop and RxStart until
        /// they are removed.
        /// </summary>
        public static event OnRecvHandler OnRecv;

        /// <summary>
        /// The one capture handle shared by every capture, filter and send call. Each PcapOpen
        /// overwrites it.
        /// </summary>
        private static IntPtr handle;

        public static bool EnumAdapter(out ArrayList adapters, bool mode, string server, int port, pcap_rmtauth auth)
        {
            adapters = new ArrayList();

            IntPtr alldevs = IntPtr.Zero;
            StringBuilder errbuf = new StringBuilder(PCAP_ERRBUF_SIZE);

            String source = "rpcap://";
            if (mode)
            {
                source = string.Format("rpcap://{0}:{1}", server, port);
            }

            if (pcap_findalldevs_ex(source, ref auth, ref alldevs, errbuf) == -1)
            {
                MessageBox.Show(errbuf.ToString(), "ERROR",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            IntPtr q = alldevs;
            while (!q.Equals(IntPtr.Zero))
            {
                pcap_if d = (pcap_if)Marshal.PtrToStructure(q, typeof(pcap_if));
                // Devices with no address are skipped entirely and never appear in the list.
                if (!d.addresses.Equals(IntPtr.Zero))
                {
                    pcap_addr a = (pcap_addr)Marshal.PtrToStructure(d.addresses, typeof(pcap_addr));
                    sockaddr_in b = (sockaddr_in)Marshal.PtrToStructure(a.addr, typeof(sockaddr_in));

                    uint ip = ((uint)(b.sin_addr.s_b1) << 24 | (uint)(b.sin_addr.s_b2) << 16 | (uint)(b.sin_addr.s_b3) << 8 | (uint)(b.sin_addr.s_b4));

                    byte[] l2addr = PacketDll.AdapterPhyAddr(d.name.Substring(8));
                    // An empty description falls back to the device name as the label.
                    if (d.description != "")
                    {
                        Adapter adapter = new Adapter(d.name, d.description, l2addr, ip);
                        adapters.Add(adapter);
                    }
                    else
                    {
                        Adapter adapter = new Adapter(d.name, d.name, l2addr, ip);
                        adapters.Add(adapter);
                    }
                }
                q = d.next;
            }

            // The native list is freed only after the loop, because the name and description
            // strings were marshalled into managed strings while walking it.
            pcap_freealldevs(alldevs);
            return true;
        }

        /// <summary>
        /// Snap length large enough to capture whole frames.
        /// </summary>
        private const int MAX_RECV_SIZE = 65535;
        private const int PCAP_ERRBUF_SIZE = 256;

        /// <summary>
        /// promiscuous goes straight into pcap_open's flags. The 20 ms read timeout bounds each
        /// pcap_next_ex wait in Loop.
        /// </summary>
        public static bool PcapOpen(String adapterName, pcap_rmtauth auth, int promiscuous)
        {
            int read_timeout = 20;

            StringBuilder errbuf = new StringBuilder(PCAP_ERRBUF_SIZE);

            handle = pcap_open(adapterName, MAX_RECV_SIZE, promiscuous, read_timeout, ref auth, errbuf);

            if (handle.Equals(IntPtr.Zero))
            {
                MessageBox.Show(errbuf.ToString(), "ERROR",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        public static void PcapClose()
        {
            // Skips the close when no handle was ever opened.
            if(handle.Equals(IntPtr.Zero))
            {
                return;
            }
            pcap_close(handle);
        }

        public static bpf_program PcapCompile([MarshalAs(UnmanagedType.LPStr)] String filterString, int optimize, [MarshalAs(UnmanagedType.U4)] UInt32 netmask)
        {
            bpf_program newBpf_program = new bpf_program();
            // pcap_compile returns -1 on failure. The struct is returned in either case, as
            // pcap_compile left it.
            if (-1 == pcap_compile(handle, ref newBpf_program, filterString, optimize, netmask))
            {
                Console.WriteLine("Error compile");
                return newBpf_program;
            }
            return newBpf_program;
        }

        public static void SetPacketFilter(ref bpf_program fp)
        {
            pcap_setfilter(handle, ref fp);
        }

        /// <summary>
        /// Compiles, installs, then frees. pcap_setfilter keeps its own copy of the program, so
        /// freeing right afterwards does not remove the installed filter.
        /// </summary>
        public static void PcapSetPacketFilter(String filterString, int optimize, uint netmask)
        {
            bpf_program newbpf_program;
            newbpf_program = PcapCompile(filterString, optimize, netmask);
            SetPacketFilter(ref newbpf_program);
            pcap_freecode(ref newbpf_program);
        }
        //Enable Receive Thread.
        private static Thread thread;
        public static bool RxStart()
        {
            // Runs as a background thread so it does not keep the process alive. Each call starts
            // a new loop, and only the latest thread is kept for RxStop.
            thread = new Thread(Loop);

            thread.IsBackground = true;
            thread.Start();
            return true;
        }

        public static bool RxStop()
        {
            // Must follow RxStart, since thread is null before then.
            thread.Abort();
            return true;
        }

        private static void Loop()
        {
            IntPtr pktHeader = IntPtr.Zero;
            IntPtr pktData = IntPtr.Zero;

            while (true)
            {
                // Returns 1 with a frame, 0 on timeout, and a negative value on error or end. Only
                // frames are dispatched. The pointers are valid only until the next call, so
                // handlers must copy whatever they keep.
                int ret = pcap_next_ex(handle, ref pktHeader, ref pktData);

                if (ret > 0)
                {
                    // Read once, so a handler removed meanwhile on the UI thread leaves no null.
                    OnRecvHandler onRecv = OnRecv;
                    if (onRecv != null)
                    {
                        onRecv(pktHeader, pktData);
                    }
                }
                // Yields for a millisecond between polls, even when frames keep arriving.
                Thread.Sleep(1);
            }
        }

        public static int PcapSendPacket(byte[] pkt_data, int size)
        {
            // Manage unmanaged memory
            IntPtr buff = Marshal.AllocHGlobal(size);
            // size must not exceed pkt_data.Length, or the copy throws before anything is sent.
            // Only the first size bytes go out.
            Marshal.Copy(pkt_data, 0, buff, size);

            int ret = pcap_sendpacket(handle, buff, size);

            // Free unmanaged memory
            Marshal.FreeHGlobal(buff);

            // pcap_sendpacket returns 0 on success and -1 on failure.
            return ret;
        }
    }
}
