/*
 * Wraps a TLV whose value is plain text. It shares the base Value array and decodes it as ASCII in
 * ToString, where any byte above 127 becomes '?'.
 */
using System.Text;

namespace lldpd
{
    class StringTLV : TLV
    {
        private byte[] desc;
        //====================================================================================
        /*
         * Constructors
         */
        public StringTLV(int type, int length, byte[] value) : base(type, length, value)
        {
            // desc refers to the same array as Value, so later changes to either are seen by both.
            desc = value;
        }

        public StringTLV(byte[] data, ref int idx) : base(data, ref idx)
        {
            desc = Value;
        }

        //====================================================================================
        /*
         * Override
         */
        public override string ToString()
        {
 	        return System.Text.Encoding.ASCII.GetString(desc);
        }

    }
}
