using System;

namespace lldpd
{
    /// <summary>
    /// An adapter's Ethernet hardware address, from PacketDll.AdapterPhyAddr. A failed lookup
    /// (null) gives six zero bytes.
    /// </summary>
    public class EthMac
    {
        private byte[] address;

        //====================================================================================
        /*
         * Constructors
         */
        public EthMac(byte[] l2addr)
        {
            address = new byte[6];
            if (l2addr != null)
            {
                Array.Copy(l2addr, address, Math.Min(l2addr.Length, 6));
            }
        }

        //====================================================================================
        /*
         * Property
         */
        public byte[] Address
        {
            get
            {
                return address;
            }
        }
    }
}
