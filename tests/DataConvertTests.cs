/*
 * Checks DataConvert's conversions between hex text, strings, integers and byte arrays against
 * fixed expected values, one fact per family of methods. Each fact also covers the edge inputs of
 * its family, such as an odd count of hex digits, empty or oversized arrays, and null or empty
 * operands.
 */
using System;
using System.Text;
using Xunit;

namespace imx6ullDownload.Utils.Tests
{
    /// <summary>
    /// One test per DataConvert job, with the branches and error paths of that job
    /// </summary>
    public class DataConvertTests
    {
        [Fact]
        public void HexTextAndBytes()
        {
            Assert.Equal(new byte[] { 0x0A, 0xFF, 0x41 }, DataConvert.Hex2Bytes("0A FF41"));
            // A lone trailing hex digit must throw ArgumentException or a subclass of it.
            Assert.ThrowsAny<ArgumentException>(() => DataConvert.Hex2Bytes("0A F"));
            Assert.Equal("0AFF41", DataConvert.Bytes2Hex(new byte[] { 0x0A, 0xFF, 0x41 }));
            Assert.Equal("AB", DataConvert.Hex2ASCII("41 42"));
            Assert.Equal("41620A", DataConvert.String2Hex("Ab\n"));
            Assert.Equal("0A", DataConvert.Byte2Hex(0x0A));
            Assert.Equal("FF", DataConvert.Byte2Hex(0xFF));
            // Expects 0xFF, the low byte of 0x1FF.
            Assert.Equal(0xFF, DataConvert.Hex2Byte("1FF"));
        }

        [Fact]
        public void TextAndBytes()
        {
            // Encoding.Unicode is UTF-16 little-endian, so each character gives its low byte
            // first.
            byte[] utf16 = DataConvert.String2Bytes("Aé", Encoding.Unicode);
            Assert.Equal(new byte[] { 0x41, 0x00, 0xE9, 0x00 }, utf16);
            Assert.Equal("Aé", DataConvert.Bytes2String(utf16, Encoding.Unicode));
            // With no encoding given, UTF-8 is expected: é becomes the two bytes C3 A9.
            byte[] byDefault = DataConvert.String2Bytes("Aé");
            Assert.Equal(new byte[] { 0x41, 0xC3, 0xA9 }, byDefault);
            Assert.Equal("Aé", DataConvert.Bytes2String(byDefault));
        }

        [Fact]
        public void IntegersAndBytes()
        {
            // Int2Bytes is expected to be big-endian, and a count keeps only the low bytes, so a
            // count of 2 gives 3, 4 and a count of 0 gives null.
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, DataConvert.Int2Bytes(0x01020304));
            Assert.Equal(new byte[] { 3, 4 }, DataConvert.Int2Bytes(0x01020304, 2));
            Assert.Null(DataConvert.Int2Bytes(0x01020304, 0));
            // UInt32ToBytes uses the opposite byte order, little-endian.
            Assert.Equal(new byte[] { 4, 3, 2, 1 }, DataConvert.UInt32ToBytes(0x01020304));
            Assert.Equal(new byte[] { 4, 3, 2, 1, 0xFF, 0, 0, 0 }, DataConvert.Uint32Arr2Bytes(new uint[] { 0x01020304, 0xFF }));
            Assert.Equal(256, DataConvert.Bytes2Int(new byte[] { 1, 0 }));
            // Assert.Throws needs exactly System.Exception, not a subclass, for both the empty and
            // the 5-byte input.
            Assert.Throws<Exception>(() => DataConvert.Bytes2Int(new byte[0]));
            Assert.Throws<Exception>(() => DataConvert.Bytes2Int(new byte[5]));
        }

        [Fact]
        public void IntAndString()
        {
            Assert.Equal("-42", DataConvert.Int2String(-42));
            Assert.Equal(-42, DataConvert.String2Int("-42"));
        }

        [Fact]
        public void AppendAndSubBytes()
        {
            byte[] a = { 1, 2 };
            byte[] b = { 3 };
            Assert.Equal(new byte[] { 1, 2, 3 }, DataConvert.Append(a, b));
            // Assert.Same requires the other operand itself to come back, not a copy.
            Assert.Same(b, DataConvert.Append(null, b));
            Assert.Same(b, DataConvert.Append(new byte[0], b));
            Assert.Same(a, DataConvert.Append(a, null));
            Assert.Same(a, DataConvert.Append(a, new byte[0]));

            byte[] ten = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
            Assert.Equal(new byte[] { 2, 3 }, DataConvert.SubBytes(ten, 2, 2));
            // A count past the end is clipped, so start 8 with count 5 gives 2 bytes, and a
            // negative start is read as 0.
            Assert.Equal(new byte[] { 8, 9 }, DataConvert.SubBytes(ten, 8, 5));
            Assert.Equal(new byte[] { 0, 1 }, DataConvert.SubBytes(ten, -3, 2));
            // A start at the length, or a count of 0, gives null rather than an empty array.
            Assert.Null(DataConvert.SubBytes(ten, 10, 1));
            Assert.Null(DataConvert.SubBytes(ten, 0, 0));
        }
    }
}
