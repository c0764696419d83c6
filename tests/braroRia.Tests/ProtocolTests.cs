/*
 * Runs ezBox and ezCommLink against ezUnit, which answers the frames ezRequestBuilder builds and
 * stays silent on any key it does not hold. Each test opens its own port through Unit.Open, so no
 * port state carries between tests. Where a key is missing, maxNumberOfRetry is lowered to 2 so
 * the unanswered tries end sooner. Each write is checked by reading the value back on the same
 * port, through getEntryConfig or Unit.Value. The theories run in both plain and session framing.
 */
using braroRia.ezDico;
using braroRia.Lib.Communication.ezSerialPort;
using braroRia.norbeLor;
using Xunit;

namespace braroRia.Tests
{
    /// <summary>
    /// ezBox and ezCommLink through the unit's stand-in. Writes go to e_DevTest keys, so that the
    /// panels' values stay as the stand-in's file gives them.
    /// </summary>
    public class ProtocolTests
    {
        /// <summary>
        /// Two one-byte entries, e_CmdMSP 8/12 and 8/24, which the search methods read into
        /// indiceSoft and ssindiceSoft.
        /// </summary>
        static DicoDesc SoftIndexDico()
        {
            DicoDesc dico = new DicoDesc();
            dico.entries.Add(new EntryDesc(ezDicoPeriph.e_CmdMSP, 8, 12, 1, EntryType.t_u8));
            dico.entries.Add(new EntryDesc(ezDicoPeriph.e_CmdMSP, 8, 24, 1, EntryType.t_u8));
            return dico;
        }

        [Fact]
        public void SearchCommTypeFindsTheUnitAndReadsItsSoftwareIndex()
        {
            // This box is built asking for sessions, yet once the unit answers, the search leaves
            // useSession false. The bare box finds the unit too, but it has no entry to read, so
            // its indiceSoft stays 0.
            ezBox box = new ezBox(SoftIndexDico(), true);
            ezBox bare = new ezBox(new DicoDesc());
            using (SafeSerialPort sp = Unit.Open())
            {
                Assert.NotEqual("", box.SearchCommType(sp));
                Assert.NotEqual("", bare.SearchCommType(sp));
            }
            Assert.False(box.useSession);
            Assert.Equal(3, box.indiceSoft);
            // SearchCommType reads only 8/12 here, so ssindiceSoft stays 0; SearchCommTypeBox
            // below also reads 8/24 and gets 2.
            Assert.Equal(0, box.ssindiceSoft);
            Assert.Equal(0, bare.indiceSoft);
        }

        [Fact]
        public void SearchCommTypeBoxReadsBothIndexes()
        {
            ezBox box = new ezBox(SoftIndexDico());
            using (SafeSerialPort sp = Unit.Open())
            {
                Assert.NotEqual("", box.SearchCommTypeBox(sp));
            }
            Assert.Equal(3, box.indiceSoft);
            Assert.Equal(2, box.ssindiceSoft);
        }

        [Fact]
        public void SearchCommTypeOnASilentLineGivesNothing()
        {
            ezBox box = new ezBox(SoftIndexDico());
            box.maxNumberOfRetry = 2;
            // On the silent port no try is answered: the result is "", useSession stays true and
            // indiceSoft stays 0.
            using (SafeSerialPort sp = Unit.Open(Unit.SilentPort))
            {
                Assert.Equal("", box.SearchCommType(sp));
            }
            Assert.True(box.useSession);
            Assert.Equal(0, box.indiceSoft);
        }

        [Fact]
        public void GetConfigDecodesHeldEntriesAndDropsOthers()
        {
            DicoDesc dico = new DicoDesc();
            dico.entries.Add(new EntryDesc(ezDicoPeriph.e_RoueSTM, 5, 1, 2, EntryType.t_u16));
            dico.entries.Add(new EntryDesc(ezDicoPeriph.e_RoueSTM, 1, 10, 2, EntryType.t_s16));
            // ezUnit holds no e_RoueSTM_7 1/10, so getConfig drops that entry and returns only
            // two.
            dico.entries.Add(new EntryDesc(ezDicoPeriph.e_RoueSTM_7, 1, 10, 2, EntryType.t_s16));
            ezBox box = new ezBox(dico);
            box.maxNumberOfRetry = 2;
            DicoConf conf;
            using (SafeSerialPort sp = Unit.Open())
            {
                conf = box.getConfig(sp);
            }
            Assert.Equal(2, conf._entries.Count);
            // Bytes 05 0A read little-endian give 0x0A05 = 2565, and 00 FE read as s16 give 0xFE00
            // = -512.
            Assert.Equal("2565", conf.getEntryConf(ezDicoPeriph.e_RoueSTM, 5, 1).getValueString());
            Assert.Equal("-512", conf.getEntryConf(ezDicoPeriph.e_RoueSTM, 1, 10).getValueString());
            Assert.All(conf._entries, ec => Assert.Equal(EntryConf.ValueStatusType.Ram, ec.valueStatut));
        }

        [Fact]
        public void MajConfigRefreshesInPlaceAndEmptiesWhatTheUnitLacks()
        {
            DicoConf conf = new DicoConf();
            conf.addEntryConf(new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 5, 8, 8, EntryType.t_hexChar, 8)));
            // Same index 5/8, but on a peripheral the unit lacks. It starts with a value and Ram
            // status, so the reset by MajConfig is visible.
            conf.addEntryConf(new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM_7, 5, 8, 8, EntryType.t_hexChar, 8)));
            conf._entries[1].setValueString("00");
            conf._entries[1].valueStatut = EntryConf.ValueStatusType.Ram;
            ezBox box = new ezBox(new DicoDesc());
            box.maxNumberOfRetry = 2;
            using (SafeSerialPort sp = Unit.Open())
            {
                // MajConfig updates the conf's own entry objects and keeps every entry. The held
                // one gets eight bytes, shown as sixteen hex digits; the missing one is emptied
                // and marked Inconnu.
                box.MajConfig(sp, conf);
            }
            Assert.Equal("123456789ABCDEF0", conf._entries[0].getValueString());
            Assert.Equal(EntryConf.ValueStatusType.Ram, conf._entries[0].valueStatut);
            Assert.Equal("", conf._entries[1].getValueString());
            Assert.Equal(EntryConf.ValueStatusType.Inconnu, conf._entries[1].valueStatut);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SetEntryConfigWritesWhatAReadGivesBack(bool useSession)
        {
            ezBox box = new ezBox(new DicoDesc(), useSession);
            // Two s16 values in four bytes at e_DevTest 1/1. Each theory case writes different
            // text, so the read-back cannot pass on a value left in the unit by the other case.
            EntryConf ec = new EntryConf(new EntryDesc(ezDicoPeriph.e_DevTest, 1, 1, 4, EntryType.t_s16, 2));
            using (SafeSerialPort sp = Unit.Open())
            {
                ec.setValueString(useSession ? "-3;4660" : "3;-4660");
                // With an ack the write returns true, and a read through the same box gives back
                // the written text.
                Assert.True(box.setEntryConfig(ec, sp, true));
                Assert.Equal(ec.getValueString(), box.getEntryConfig(ec.eDesc, sp).getValueString());

                // Without ack the unit stores the value and answers nothing, so no try counts.
                box.maxNumberOfRetry = 2;
                ec.setValueString("9;9");
                // Returns false because no ack comes, yet the read-back shows the unit stored the
                // value.
                Assert.False(box.setEntryConfig(ec, sp, false));
                Assert.Equal("9;9", box.getEntryConfig(ec.eDesc, sp).getValueString());
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SetConfigAndSetConfigChangeOnly(bool useSession)
        {
            ezBox box = new ezBox(new DicoDesc(), useSession);
            DicoConf conf = new DicoConf();
            conf.addEntryConf(new EntryConf(new EntryDesc(ezDicoPeriph.e_DevTest, 2, 1, 1, EntryType.t_u8)));
            conf.addEntryConf(new EntryConf(new EntryDesc(ezDicoPeriph.e_DevTest, 2, 2, 2, EntryType.t_u16)));
            conf._entries[0].setValueString("10");
            conf._entries[1].setValueString("1000");
            using (SafeSerialPort sp = Unit.Open())
            {
                // setConfig returns how many entries it wrote, here both. The read-back through a
                // dictionary of the same two descriptors then compares strictly.
                Assert.Equal(2, box.setConfig(sp, conf));
                Assert.True(conf.CompareTo(box.getConfig(sp, new DicoDesc { entries = { conf._entries[0].eDesc, conf._entries[1].eDesc } }), true));

                // The unit's 2/1 changes behind the conf's back: an unchanged entry is not sent.
                EntryConf behind = new EntryConf(conf._entries[0].eDesc);
                behind.setValueString("77");
                box.setEntryConfig(behind, sp, true);
                DicoConf changed = new DicoConf(conf);
                changed._entries[1].setValueString("2000");
                // Only entries whose values differ between the old and new conf are sent. 2/2
                // (1000 to 2000) goes; 2/1 is "10" in both and stays back. So the unit keeps the
                // 77 written behind the conf, and the count is 1.
                Assert.Equal(1, box.setConfigChangeOnly(sp, conf, changed));
                Assert.Equal("77", Unit.Value(box, sp, ezDicoPeriph.e_DevTest, 2, 1, 1, EntryType.t_u8));
                Assert.Equal("2000", Unit.Value(box, sp, ezDicoPeriph.e_DevTest, 2, 2, 2, EntryType.t_u16));
            }
        }

        [Fact]
        public void FlashAndRebootCommandsReachTheUnit()
        {
            ezBox box = new ezBox(new DicoDesc());
            using (SafeSerialPort sp = Unit.Open())
            {
                box.saveDefaultFlash(sp);
                // Each command writes one code byte to e_CmdMSP 255/1, read back here: 2 after
                // saveDefaultFlash, 7 after reboot, 1 after saveUserFlash.
                Assert.Equal("2", Unit.Value(box, sp, ezDicoPeriph.e_CmdMSP, 255, 1, 1, EntryType.t_u8));
                box.reboot(sp);
                Assert.Equal("7", Unit.Value(box, sp, ezDicoPeriph.e_CmdMSP, 255, 1, 1, EntryType.t_u8));
                box.saveUserFlash(sp);
                Assert.Equal("1", Unit.Value(box, sp, ezDicoPeriph.e_CmdMSP, 255, 1, 1, EntryType.t_u8));

                // reboot first sets 7, so the 1 that follows proves saveUserFlash_E_Box wrote
                // again. It also writes eight zero bytes at 0xFE/1.
                box.reboot(sp);
                box.saveUserFlash_E_Box(sp);
                Assert.Equal("1", Unit.Value(box, sp, ezDicoPeriph.e_CmdMSP, 255, 1, 1, EntryType.t_u8));
                Assert.Equal("0000000000000000", Unit.Value(box, sp, ezDicoPeriph.e_CmdMSP, 0xFE, 1, 8, EntryType.t_hexChar));

                // The per-peripheral form writes the same pair to the given peripheral's 255/1 and
                // 0xFE/1.
                box.saveUserFlash_E_periph(sp, ezDicoPeriph.e_DevTest);
                Assert.Equal("1", Unit.Value(box, sp, ezDicoPeriph.e_DevTest, 255, 1, 1, EntryType.t_u8));
                Assert.Equal("0000000000000000", Unit.Value(box, sp, ezDicoPeriph.e_DevTest, 0xFE, 1, 8, EntryType.t_hexChar));
            }
        }

        [Fact]
        public void IsolatedRequestMakesOneExchangeAndClosesThePort()
        {
            ezCommLink link = new ezCommLink();
            link.ssp = ezBox.SafeInitPort(Unit.Port);
            ezRequestTrame request = ezRequestBuilder.BuildGetRequest(ezDicoPeriph.e_RoueSTM, 8, 12, 1);
            // One exchange on link.ssp, which the link closes afterwards.
            ezRequestTrame reply = link.IsolatedRequest(request);
            Assert.True(ezRequestBuilder.DecodeAck(request, reply));
            // The plain reply is AA 03 41 01 followed by the value byte, so data[4] is the value
            // of e_RoueSTM 8/12.
            Assert.Equal(2, reply.data[4]);
            Assert.False(link.ssp.IsOpen);

            // While another holder has the slot, a request gets no reply and leaves its port alone.
            Assert.True(link.ReservePort());
            // While the slot is held, the reply fails DecodeAck and the port stays open; after
            // ReleasePort the next request goes through again.
            Assert.False(ezRequestBuilder.DecodeAck(request, link.IsolatedRequest(request)));
            Assert.True(link.ssp.IsOpen);
            link.ReleasePort();
            Assert.True(ezRequestBuilder.DecodeAck(request, link.IsolatedRequest(request)));
        }

        [Fact]
        public void DecodeAckRefusesABadSessionReply()
        {
            // Passing true asks for a session frame. data[3] is the session byte, which ezUnit
            // copies into its reply and DecodeAck must match.
            ezRequestTrame request = ezRequestBuilder.BuildGetRequest(ezDicoPeriph.e_RoueSTM, 8, 12, 1, true);
            byte session = request.data[3];
            // Laid out like ezUnit's session reply. Length 8 counts the bytes after it: 01, the
            // session, 00, answer length 3, then 41 01 02 (read ack, one byte, value 2), then the
            // checksum.
            byte[] good = { 0xaa, 0x08, 0x01, session, 0x00, 0x03, 0x41, 0x01, 0x02, 0 };
            // The checksum is the byte sum of indices 2 to 8, wrapping at 256.
            for (int i = 2; i < 9; i++)
                good[9] += good[i];
            System.Func<byte[], int, bool> decode = (bytes, length) =>
            {
                ezRequestTrame reply = new ezRequestTrame(bytes.Length);
                bytes.CopyTo(reply.data, 0);
                // length tells DecodeAck how much of data counts; with 9 the checksum byte is cut
                // off and the reply is refused.
                reply.length = length;
                return ezRequestBuilder.DecodeAck(request, reply, true);
            };
            Assert.True(decode(good, 10));

            byte[] badSum = (byte[])good.Clone();
            badSum[9]++;
            Assert.False(decode(badSum, 10));
            byte[] badSession = (byte[])good.Clone();
            badSession[3]++;
            // The checksum is raised as well, so the sum still holds and only the session mismatch
            // can cause the refusal.
            badSession[9]++;
            Assert.False(decode(badSession, 10));
            Assert.False(decode(good, 9));
        }
    }
}
