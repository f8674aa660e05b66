/*
 * Base type-length-value record, with a 7-bit type and a 9-bit length packed into a two-byte
 * header. The parsing constructor reads one record at idx, then moves idx to the next record or
 * sets it to -1 to stop a caller's loop. TLVToBytes does the reverse packing, and subclasses fill
 * Value before calling it.
 */
using System;

namespace lldpd
{
    class TLV
    {
        protected int Type;
        protected int Length;
        protected byte[] Value;

        //====================================================================================
        public TLV()
        {
        }

        public TLV(int type, int length)
        {
            Type = type;
            Length = length;
        }

        public TLV(int type, int length, byte[] value)
        {
            Type = type;
            Length = length;
            Value = value;
        }

        public TLV(byte[] data, ref int idx)
        {
            // An idx of -1 left by a previous record, or fewer than two bytes remaining, yields an
            // empty record and ends the walk.
            if (idx < 0 || data.Length - idx < 2)
            {
                Value = new byte[0];
                idx = -1;
                return;
            }
            // Header bytes 0x02 0x07 give Type 1 and Length 7. The low bit of the first byte
            // supplies bit 8 of Length.
            Type = (data[idx] & 0xfe) >> 1;
            Length = ((data[idx] & 0x1) << 8) | data[idx + 1];
            Value = new byte[Length];

            // Type 0 with length 0 marks the end of the list, so parsing stops here.
            if (Type == 0 && Length == 0)
            {
                idx = -1;
                return;
            }
            // A length that runs past the buffer ends the walk and leaves Value zero-filled.
            if (data.Length - 2 - idx < Length)
            {
                idx = -1;
                return;
            }
            Array.Copy(data, idx + 2, Value, 0, Length);
            // idx moves past the header and the value. When that lands exactly at the end of the
            // data, -1 is set instead.
            if (data.Length > (idx + 2 + Length))
            {
                idx = idx + 2 + Length;
            }
            else
            {
                idx = -1;
            }
        }

        //====================================================================================
        public override string ToString()
        {
            string st = "";
            // Produces lowercase hex with no separators, so {0x0a, 0xff} gives 0aff.
            foreach (byte b in Value)
            {
                st += string.Format("{0:x2}", b);
            }
            return st;
        }

        //====================================================================================
        /*
         * public methods
         */
        public virtual byte[] TLVToBytes()
        {
            byte[] ret = new byte[Length + 2];
            // Length 300 (0x12C) puts bit 8 into the first byte's low bit and 0x2C into the second
            // byte. With Type 1, the first byte becomes 0x03.
            ret[0] = (byte)((Type << 1) | ((Length & 0x100) >> 8));
            ret[1] = (byte)(Length & 0xff);
            if(Length > 0)
            {
                Array.Copy(Value, 0, ret, 2, Length);
            }            
            return ret;
        }

        //====================================================================================
        /*
         * Property
         */
        public int TLVLength
        {
            get
            {
                return Length;
            }
        }

        public int TLVType
        {
            get
            {
                return Type;
            }
        }
        //====================================================================================
        /*
         * static Method
         */
        public static int NextTLVType(byte[] data, int idx)
        {
            // Reads only the type of the record at idx, without bounds checks, so idx must lie
            // inside data.
            return (data[idx] & 0xfe) >> 1;
        }
    }
}
