/*
 * Holds a port identifier TLV as a subtype byte followed by identifier bytes. It can be built from
 * parts, from a ready value, or parsed from frame bytes by the base TLV parser. The subtype and
 * identifier are split out of Value at construction, and ToString chooses a text form by subtype.
 * Unlike the chassis variant, serialization uses the base Value exactly as the constructor built
 * it.
 */
using System;
using System.Text;

namespace lldpd
{
    class PortIDTLV : TLV
    {
        private int SubType;
        private byte[] PortID;

        //====================================================================================
        /*
         * Constructors
         */
        public PortIDTLV(int type, int length, int subtype, byte[] value)
        {
            // Length is the subtype byte plus the identifier bytes, so a 4-character name needs
            // length 5. PortID keeps a reference to the caller's array.
            Type = type;
            Length = length;
            SubType = subtype;
            PortID = value;
            Value = new byte[Length];
            Value[0] = (byte)SubType;
            Array.Copy(value, 0, Value, 1, length - 1);
        }

        public PortIDTLV(int type, int length, byte[] value) : base(type, length, value)
        {
            SubType = value[0];
            PortID = new byte[length - 1];
            Array.Copy(value, 1, PortID, 0, length - 1);
        }

        public PortIDTLV(byte[] data, ref int idx) : base(data, ref idx)
        {
            // For an empty TLV, SubType stays 0 and ToString returns the invalid marker.
            if (Length < 1)
            {
                PortID = new byte[0];
                return;
            }
            SubType = Value[0];
            PortID = new byte[Length - 1];
            Array.Copy(Value, 1, PortID, 0, Length - 1);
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
                case 5:
                case 6:
                case 7:
                    return System.Text.Encoding.ASCII.GetString(PortID);
                case 3:
                    // Subtype 3 prints as dash-separated lowercase hex, for example
                    // 00-1a-2b-3c-4d-5e, and needs six bytes.
                    if (PortID.Length < 6) return "Invalid SubType";
                    return string.Format("{0:x2}-{1:x2}-{2:x2}-{3:x2}-{4:x2}-{5:x2}",
                      PortID[0], PortID[1], PortID[2], PortID[3], PortID[4], PortID[5]);
                case 4:
                    // Subtype 4 prints as dotted decimal from the first four bytes, so
                    // {192,168,0,1} gives 192.168.0.1.
                    if (PortID.Length < 4) return "Invalid SubType";
                    return string.Format("{0:d}.{1:d}.{2:d}.{3:d}",
                      PortID[0], PortID[1], PortID[2], PortID[3]);
                default:
                    return "Invalid SubType";
            }
        }
    }
}
