/*
 * Loads dictionaries and confs from XML, from a C table and from streams, writes them back and
 * compares the results. Each file goes to a fresh temp path from TempFile, so the tests share no
 * file. The XML constant carries a plain entry and an array entry with a group, which are the
 * cases the loaders treat apart.
 */
using System.IO;
using System.Text;
using braroRia.ezDico;
using braroRia.norbeLor;
using Xunit;

namespace braroRia.Tests
{
    public class DicoTests
    {
        /// <summary>
        /// The type attribute "t_u8[4]" gives an element type and a count, while length 4 is the
        /// size in bytes. The first entry has no Group element.
        /// </summary>
        const string Xml =
            "<DicoDesc><Entries>" +
            "<EntryDesc idxPeriph=\"e_CmdMSP\" idx=\"8\" ssIdx=\"12\" name=\"SoftIndex\" type=\"t_u8\" length=\"1\" unit=\"\"><Desc>Software index</Desc></EntryDesc>" +
            "<EntryDesc idxPeriph=\"e_RoueSTM\" idx=\"1\" ssIdx=\"20\" name=\"Cells\" type=\"t_u8[4]\" length=\"4\" unit=\"V\"><Desc>Cell levels</Desc><Group>Battery</Group></EntryDesc>" +
            "</Entries></DicoDesc>";

        /// <summary>
        /// GetTempFileName creates the file, and writing the text over it (even "") gives each
        /// caller its own file.
        /// </summary>
        static string TempFile(string text = "")
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void DicoDescLoadsXmlFromAFileAndAStream()
        {
            DicoDesc fromFile = new DicoDesc(TempFile(Xml));
            DicoDesc fromStream = new DicoDesc(new MemoryStream(Encoding.UTF8.GetBytes(Xml)));
            foreach (DicoDesc dico in new[] { fromFile, fromStream })
            {
                Assert.Equal(2, dico.entries.Count);
                EntryDesc ed = dico.getEntryDesc(ezDicoPeriph.e_RoueSTM, 1, 20);
                Assert.Equal("Cells", ed._name);
                // t_u8[4] splits into element type t_u8 and _tabSize 4, with _length of 4 bytes.
                Assert.Equal(4, ed._length);
                Assert.Equal(EntryType.t_u8, ed._type);
                Assert.Equal(4, ed._tabSize);
                Assert.Equal("V", ed._unit);
                Assert.Equal("Cell levels", ed.Desc);
                Assert.Equal("Battery", ed.Group);
                // A missing Group element reads back as "", not null.
                Assert.Equal("", dico.getEntryDesc(ezDicoPeriph.e_CmdMSP, 8, 12).Group);
            }
            // A path with no file behind it gives an empty dictionary rather than an exception.
            Assert.Empty(new DicoDesc(TempFile() + ".missing").entries);
        }

        [Fact]
        public void DicoDescToXmlReloadsEqual()
        {
            DicoDesc dico = new DicoDesc(new MemoryStream(Encoding.UTF8.GetBytes(Xml)));
            string path = TempFile();
            // The round trip must write the array count back, which the _tabSize check after the
            // reload proves.
            dico.toXml(path);
            DicoDesc reloaded = new DicoDesc(path);
            Assert.True(dico.Compare(reloaded));
            Assert.Equal(4, reloaded.getEntryDesc(ezDicoPeriph.e_RoueSTM, 1, 20)._tabSize);

            // Compare sees both a change in one key field and a change in the entry count.
            reloaded.entries[0]._ssIdx = 13;
            Assert.False(dico.Compare(reloaded));
            reloaded.entries.RemoveAt(0);
            Assert.False(dico.Compare(reloaded));
        }

        [Fact]
        public void DicoDescLoadsACTable()
        {
            // One C initialiser per line: peripheral, index, subindex, type, byte length, three
            // fields left at 0, then the name.
            string path = TempFile(
                "{e_CmdMSP, 8u, 12u, e_u8, 1u, 0, 0, 0, \"SoftIndex\"},\n" +
                "{e_RoueSTM, 5u, 8u, e_byteTab, 8u, 0, 0, 0, \"Serial\"},\n" +
                "{e_RoueMSP, 1u, 2u, e_string, 4u, 0, 0, 0, \"Name\"},\n");
            DicoDesc dico = new DicoDesc();
            dico.LoadCodeFile(path);
            Assert.Equal(3, dico.entries.Count);
            Assert.Equal(EntryType.t_u8, dico.entries[0]._type);
            Assert.Equal("SoftIndex", dico.entries[0]._name);
            EntryDesc serial = dico.getEntryDesc(ezDicoPeriph.e_RoueSTM, 5, 8);
            // e_byteTab maps to t_hexChar with one element per byte: 8 bytes give tabSize 8.
            Assert.Equal(EntryType.t_hexChar, serial._type);
            Assert.Equal(8, serial._tabSize);
            EntryDesc name = dico.getEntryDesc(ezDicoPeriph.e_RoueMSP, 1, 2);
            // e_string is read as s16 elements: 4 bytes at 2 bytes each give tabSize 2.
            Assert.Equal(EntryType.t_s16, name._type);
            Assert.Equal(2, name._tabSize);
        }

        [Fact]
        public void DicoConfToXmlReloadsAndCompares()
        {
            DicoConf conf = new DicoConf();
            conf.addEntryConf(new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 5, 1, 2, EntryType.t_u16)));
            conf.addEntryConf(new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueMSP_1, 300, 4, 1, EntryType.t_u8)));
            // 2565 in a u16 is stored as bytes 05 0A; here it only has to survive the file.
            conf._entries[0].setValueString("2565");
            conf._entries[1].setValueString("7");
            string path = TempFile();
            conf.toXml(path);

            DicoConf reloaded = new DicoConf(path);
            Assert.Equal("7", reloaded.getEntryConf(ezDicoPeriph.e_RoueMSP_1, 300, 4).getValueString());
            // With true, CompareTo also requires the same set of entries. Without it, an extra
            // entry in the other conf is ignored, but a changed value in a shared entry still
            // makes it false.
            Assert.True(conf.CompareTo(reloaded, true));

            reloaded.addEntryConf(new EntryConf(new EntryDesc(ezDicoPeriph.e_DevTest, 1, 1, 1, EntryType.t_u8)));
            Assert.True(conf.CompareTo(reloaded));
            Assert.False(conf.CompareTo(reloaded, true));

            reloaded._entries[0].setValueString("1");
            Assert.False(conf.CompareTo(reloaded));
        }

        [Fact]
        public void DicoConfCopyKeepsValuesAndDescriptors()
        {
            DicoConf conf = new DicoConf();
            conf.addEntryConf(new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 5, 1, 2, EntryType.t_u16)));
            conf._entries[0].setValueString("12");
            conf._entries[0].valueStatut = EntryConf.ValueStatusType.Ram;

            // The copy holds new EntryConf objects around the same descriptors and keeps the
            // value, but the Ram status is not carried over.
            DicoConf copy = new DicoConf(conf);
            Assert.NotSame(conf._entries[0], copy._entries[0]);
            Assert.Same(conf._entries[0].eDesc, copy._entries[0].eDesc);
            Assert.Equal("12", copy._entries[0].getValueString());
            Assert.Equal(EntryConf.ValueStatusType.Inconnu, copy._entries[0].valueStatut);
        }
    }
}
