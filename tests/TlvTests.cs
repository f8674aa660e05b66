/*
 * Exercises TLV encoding and parsing: the two header bytes that hold the type and a 9-bit length,
 * the index passed by ref that moves past each parsed TLV and becomes -1 on truncation or the end
 * TLV, how chassis and port IDs print by subtype, and the big-endian TTL.
 */
using Xunit;

namespace lldpd.Tests
{
    public class TlvTests
    {
        [Fact]
        public void TheNineBitLengthIsWrittenAndReadBack()
        {
            byte[] bytes = new TLV(8, 300, new byte[300]).TLVToBytes();
            // Type 8 shifted left one bit gives 0x10, and bit 8 of 300 (0x12C) sets its low bit,
            // giving 0x11; 0x2c is the remaining low byte.
            Assert.Equal(new byte[] { 0x11, 0x2c }, new[] { bytes[0], bytes[1] });

            int idx = 0;
            TLV tlv = new TLV(bytes, ref idx);
            Assert.Equal(8, tlv.TLVType);
            Assert.Equal(300, tlv.TLVLength);
        }

        [Fact]
        public void ATruncatedTlvAndTheEndTlvEndTheWalk()
        {
            int idx = 0;
            // The header claims five value bytes but only four follow.
            new TLV(new byte[] { 0x0a, 0x05, 1, 2, 0, 0 }, ref idx);
            Assert.Equal(-1, idx);

            idx = 0;
            byte[] data = { 0x0a, 0x01, 7, 0x00, 0x00, 0x0a, 0x01, 7 };
            new TLV(data, ref idx);
            // 0x0a is type 5 with length 1, so the index moves past the two header bytes and one
            // value byte to 3.
            Assert.Equal(3, idx);
            TLV end = new TLV(data, ref idx);
            // The zero header is type 0, which ends the walk even though more bytes follow.
            Assert.Equal(-1, idx);
            Assert.Equal(0, end.TLVType);

            // A TLV that ends the buffer is still read.
            byte[] mac = { 0x02, 0xaa, 0xbb, 0xcc, 0xdd, 0xee };
            idx = 0;
            Assert.Equal("02-aa-bb-cc-dd-ee", new ChassisTLV(new ChassisTLV(1, 7, 4, mac).TLVToBytes(), ref idx).ToString());
            idx = 0;
            Assert.Equal("02-aa-bb-cc-dd-ee", new PortIDTLV(new PortIDTLV(2, 7, 3, mac).TLVToBytes(), ref idx).ToString());
            idx = 0;
            Assert.Equal(120, new TTLTLV(new TTLTLV(3, 2, 120).TLVToBytes(), ref idx).TTL);
            idx = 0;
            // 0x08 decodes as type 4 with length 2, and the two bytes read as "up".
            Assert.Equal("up", new StringTLV(new byte[] { 0x08, 0x02, 0x75, 0x70 }, ref idx).ToString());
        }

        [Fact]
        public void IdSubtypesPrintInTheirFormatsAndShortOrUnknownOnesAreInvalid()
        {
            byte[] mac = { 0x02, 0xaa, 0xbb, 0xcc, 0xdd, 0xee };
            Assert.Equal("02-aa-bb-cc-dd-ee", new ChassisTLV(1, 7, 4, mac).ToString());
            Assert.Equal("10.0.0.1", new ChassisTLV(1, 5, 5, new byte[] { 10, 0, 0, 1 }).ToString());
            // Subtype 4 with only two bytes is too short, while subtype 9 below is not a known
            // subtype.
            Assert.Equal("Invalid SubType", new ChassisTLV(1, 3, 4, new byte[] { 1, 2 }).ToString());
            Assert.Equal("Invalid SubType", new ChassisTLV(1, 2, 9, new byte[] { 1 }).ToString());
            Assert.Equal("02-aa-bb-cc-dd-ee", new PortIDTLV(2, 7, 3, mac).ToString());
            Assert.Equal("Invalid SubType", new PortIDTLV(2, 3, 4, new byte[] { 1, 2 }).ToString());
            Assert.Equal("eth1", new PortIDTLV(2, 5, 5, System.Text.Encoding.ASCII.GetBytes("eth1")).ToString());
        }

        [Fact]
        public void TheTtlIsSixteenBitsBigEndian()
        {
            Assert.Equal(new byte[] { 0x06, 0x02, 0x01, 0x2c }, new TTLTLV(3, 2, 300).TLVToBytes());
            int idx = 0;
            // The bytes after the two-byte value do not change the TTL, and 0x0078 is 120.
            Assert.Equal(120, new TTLTLV(new byte[] { 0x06, 0x02, 0x00, 0x78, 0, 0 }, ref idx).TTL);
        }
    }
}
