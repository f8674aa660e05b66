/*
 * Holds a time-to-live TLV whose two value bytes carry a big-endian 16-bit count. It is built
 * either from an integer or by decoding given or parsed bytes.
 */
using System;

namespace lldpd
{
    class TTLTLV : TLV
    {
        private int Ttl;
        //====================================================================================
        /*
         * Constructors
         */
        public TTLTLV(int type, int length, int ttl)
        {
            Type = type;
            Length = length;
            Ttl = ttl;
            Value = new byte[2];
            // The high byte comes first, so ttl 120 gives 0x00 0x78 and ttl 300 gives 0x01 0x2C.
            // Length is stored as passed and should be 2 so that TLVToBytes copies both bytes.
            Value[0] = (byte)((ttl >> 8) & 0xff);
            Value[1] = (byte)(ttl & 0xff);
        }

        public TTLTLV(int type, int length, byte[] value) : base(type, length, value)
        {
            // Reads Value[0] and Value[1], so value must hold at least two bytes.
            Ttl = (Value[0] << 8) | Value[1];
        }

        public TTLTLV(byte[] data, ref int idx) : base(data, ref idx)
        {
            // A value shorter than two bytes leaves Ttl at 0.
            if (Value.Length < 2) return;
            Ttl = (Value[0] << 8) | Value[1];
        }

        //====================================================================================
        /*
         * Override
         */
        public override string ToString()
        {
            return Ttl.ToString();
        }

        //====================================================================================
        /*
         * Property
         */
        public int TTL
        {
            get
            {
                return Ttl;
            }
        }
    }
}
