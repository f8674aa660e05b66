/*
 * Holds a chassis identifier TLV as a subtype byte followed by identifier bytes. It can be built
 * from parts, from a ready value, or by parsing frame bytes through the base TLV parser. The
 * subtype and identifier are kept in their own fields beside the base Value. TLVToBytes rebuilds
 * Value from those fields before the base class writes the header, so the two stay in step when
 * serialized, and ToString picks a text form by subtype.
 */
using System;
using System.Text;

namespace lldpd
{
    class ChassisTLV : TLV
    {
        private int SubType;
        private byte[] ChassisID;

        //====================================================================================
        /*
         * Constructors
         */
        public ChassisTLV(int type, int length, int subtype, byte[] value)
        {
            // Length counts the subtype byte plus the identifier, so a 6-byte MAC needs length 7.
            // value must hold at least length - 1 bytes, and ChassisID keeps a reference to the
            // caller's array.
            Type = type;
            Length = length;
            SubType = subtype;
            ChassisID = value;
            Value = new byte[Length];
            Value[0] = (byte)SubType;
            Array.Copy(value, 0, Value, 1, length - 1);
        }

        public ChassisTLV(int type, int length, byte[] value) : base(type, length, value)
        {
            // value[0] is the subtype, and the remaining length - 1 bytes become the identifier.
            SubType = value[0];
            ChassisID = new byte[length - 1];
            Array.Copy(value, 1, ChassisID, 0, length - 1);
        }

        public ChassisTLV(byte[] data, ref int idx) : base(data, ref idx)
        {
            // A zero-length TLV leaves SubType at 0, which ToString reports as an invalid subtype.
            if (Length < 1)
            {
                ChassisID = new byte[0];
                return;
            }
            SubType = Value[0];
            ChassisID = new byte[Length - 1];
            Array.Copy(Value, 1, ChassisID, 0, Length - 1);
        }

        //====================================================================================
        /*
         * Override
         */
        public override string ToString()
        {
            switch (SubType)
            {
                case 1:
                case 2:
                case 3:
                case 6:
                case 7:
                    return System.Text.Encoding.ASCII.GetString(ChassisID);
                case 4:
                    // Subtype 4 is shown as six lowercase hex bytes joined by dashes, for example
                    // 00-1a-2b-3c-4d-5e. Identifiers shorter than six bytes are rejected.
                    if (ChassisID.Length < 6) return "Invalid SubType";
                    return string.Format("{0:x2}-{1:x2}-{2:x2}-{3:x2}-{4:x2}-{5:x2}",
                        ChassisID[0], ChassisID[1], ChassisID[2], ChassisID[3], ChassisID[4], ChassisID[5]);
                case 5:
                    // Subtype 5 is shown as four dotted decimal bytes, so {10,0,0,1} gives
                    // 10.0.0.1.
                    if (ChassisID.Length < 4) return "Invalid SubType";
                    return string.Format("{0:d}.{1:d}.{2:d}.{3:d}",
                        ChassisID[0], ChassisID[1], ChassisID[2], ChassisID[3]);
                default:
                    return "Invalid SubType";
            }
        }

        public override byte[] TLVToBytes()
        {
            // Value is rebuilt here so that changes to SubType or ChassisID are carried into the
            // output. Length must still equal the identifier length plus one.
            Value = new byte[Length];
            Value[0] = (byte)SubType;
            Array.Copy(ChassisID, 0, Value, 1, Length - 1);
            return base.TLVToBytes();
        }
    }
}
