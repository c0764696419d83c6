/*
 * Checks how an entry's text (elements split by ';') converts to little-endian bytes and back for
 * each type, how editing sets the status, and what bad text does.
 */
using System;
using braroRia.ezDico;
using braroRia.norbeLor;
using Xunit;

namespace braroRia.Tests
{
    public class EntryConfTests
    {
        /// <summary>
        /// The key is fixed at e_RoueSTM 1/1; only the type, byte length and element count vary.
        /// </summary>
        static EntryConf Entry(EntryType type, byte length, ushort tabSize, string text)
        {
            EntryConf ec = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 1, 1, length, type, tabSize));
            ec.setValueString(text);
            return ec;
        }

        /// <summary>
        /// Each case pairs text with the bytes it must give. "258;1" as two u16 gives 02 01 01 00
        /// (258 = 0x0102, low byte first). "-2;16909060" as two s32 gives FE FF FF FF, then 04 03
        /// 02 01 (0x01020304).
        /// </summary>
        [Theory]
        [InlineData(EntryType.t_u8, 2, 2, "7;200", "07C8")]
        [InlineData(EntryType.t_s8, 1, 1, "-2", "FE")]
        [InlineData(EntryType.t_u16, 4, 2, "258;1", "02010100")]
        [InlineData(EntryType.t_s16, 2, 1, "-512", "00FE")]
        [InlineData(EntryType.t_u32, 4, 1, "4294967295", "FFFFFFFF")]
        [InlineData(EntryType.t_s32, 8, 2, "-2;16909060", "FEFFFFFF04030201")]
        [InlineData(EntryType.t_bool, 2, 2, "True;False", "0100")]
        [InlineData(EntryType.t_hexChar, 3, 3, "0AA0FF", "0AA0FF")]
        public void TextToLittleEndianBytesAndBack(EntryType type, byte length, ushort tabSize, string text, string hex)
        {
            EntryConf ec = Entry(type, length, tabSize, text);
            byte[] bytes = ec.getValueByteTab();
            Assert.Equal(hex, BitConverter.ToString(bytes).Replace("-", ""));

            EntryConf back = new EntryConf(ec.eDesc);
            int changes = 0;
            back.OnValueChange += (s, e) => changes++;
            // Setting the bytes on a fresh entry must raise OnValueChange once for the whole
            // array, not once per element.
            back.setValueByteTab(bytes);
            Assert.Equal(text, back.getValueString());
            Assert.Equal(1, changes);
        }

        [Fact]
        public void StrValueEditMarksEditOnlyWhenTheTextChanges()
        {
            EntryConf ec = Entry(EntryType.t_u8, 1, 1, "5");
            ec.valueStatut = EntryConf.ValueStatusType.Ram;
            // Text equal to the current value leaves the status alone; only a different text marks
            // Edit and takes the value.
            ec.strValueEdit = "5";
            Assert.Equal(EntryConf.ValueStatusType.Ram, ec.valueStatut);
            ec.strValueEdit = "6";
            Assert.Equal(EntryConf.ValueStatusType.Edit, ec.valueStatut);
            Assert.Equal("6", ec.getValueString());
        }

        [Fact]
        public void BadTextThrowsAndOddHexIsPadded()
        {
            // Two elements in a one-element u16 overrun its array, and empty text fails to parse.
            // Odd-length hex "ABC" is padded with a trailing 0 to AB C0.
            Assert.Throws<IndexOutOfRangeException>(() => Entry(EntryType.t_u16, 2, 1, "1;2").getValueByteTab());
            Assert.Throws<FormatException>(() => Entry(EntryType.t_s16, 2, 1, "").getValueByteTab());
            Assert.Equal(new byte[] { 0xAB, 0xC0 }, Entry(EntryType.t_hexChar, 2, 2, "ABC").getValueByteTab());
        }
    }
}
