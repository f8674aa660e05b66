/*
 * Reads an adapter's hardware address through the Packet.dll request call. The adapter is opened
 * by name, a query block is marshalled to unmanaged memory, and the result bytes are copied out.
 * After a successful open, the memory and the adapter are released on both the failure path and
 * the success path.
 */
using System;
using System.Runtime.InteropServices;

namespace lldpd
{
    public sealed class PacketDll
    {
        //Open adapter
        [DllImport("Packet.dll")]
        extern private static IntPtr PacketOpenAdapter(String AdapterName);
        [DllImport("Packet.dll")]
        extern private static void PacketCloseAdapter(IntPtr lpAdapter);
        [DllImport("Packet.dll")]
        extern private static int PacketRequest(IntPtr AdapterObject, int set, IntPtr OidData);
        /// <summary>
        /// Returns the bytes the driver reports, or null when the adapter cannot be opened or the
        /// request fails.
        /// </summary>
        public static byte[] AdapterPhyAddr(string name)
        {
           
            IntPtr lpAdapter = PacketOpenAdapter(name);
            if (lpAdapter == IntPtr.Zero)
            {
                Console.WriteLine("Error PacketOpenAdapter");
                return null;
            }
            IntPtr OidData;
            PacketDll.Packet_OID_Data oiddata;
            // The block is an 8-byte header (oid, length) followed by room for 100 result bytes,
            // hence the 108 allocated bytes. length tells the driver how much room there is.
            oiddata.oid = 0x01010101;
            oiddata.length = 100;
            OidData = Marshal.AllocHGlobal(108);
            Marshal.StructureToPtr(oiddata, OidData, false);
            int ret = PacketRequest(lpAdapter, 0, OidData);
            if (ret == 0)
            {
                Console.WriteLine("Error PacketRequest");
                Marshal.FreeHGlobal(OidData);
                PacketCloseAdapter(lpAdapter);
                return null;
            }
            // The driver rewrites length with the byte count it returned, and that count sizes the
            // result array. The data starts right after the 8-byte header.
            oiddata = (PacketDll.Packet_OID_Data)Marshal.PtrToStructure(OidData, typeof(PacketDll.Packet_OID_Data));
            byte[] adapterMac = new byte[oiddata.length];
            Marshal.Copy((IntPtr)((long)OidData + 8), adapterMac, 0, (int)oiddata.length);
            Marshal.FreeHGlobal(OidData);
            PacketCloseAdapter(lpAdapter);
            return adapterMac;
        }
        /// <summary>
        /// Mirrors the header of the native query block, and its two 32-bit fields give the 8-byte
        /// offset used above.
        /// </summary>
        public struct Packet_OID_Data
        {
            public UInt32 oid;
            public UInt32 length;
        }
    }
}
