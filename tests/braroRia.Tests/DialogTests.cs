/*
 * Drives braroRia's forms the way a user would: each test shows the form, finds a child control by
 * name through Unit, sets its value or clicks it, then reads the form's own fields. The DicoForm
 * tests build a three-entry dictionary in code and check how the tree groups, checks and shows
 * entries. The PortSelector and SerialPortSelector_Comp tests check which port and flags a click
 * leaves behind. The monitor test sends one read request to ezUnit and reads its whole reply, so
 * both directions are logged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using braroRia.ezDico;
using braroRia.Lib.Communication.ezSerialPort;
using braroRia.norbeLor;
using Xunit;

namespace braroRia.Tests
{
    /// <summary>
    /// braroRia's dialogs and controls, under Xvfb; the port ones through the unit's stand-in.
    /// </summary>
    public class DialogTests
    {
        /// <summary>
        /// Three entries on three peripherals. Cells is an array of four u8, so its tabSize is 4
        /// and its length is 4 bytes.
        /// </summary>
        static DicoDesc Dico()
        {
            DicoDesc dico = new DicoDesc();
            dico.entries.Add(new EntryDesc(ezDicoPeriph.e_CmdMSP, 8, 12, 1, EntryType.t_u8) { _name = "SoftIndex", _unit = "", Desc = "Software index" });
            dico.entries.Add(new EntryDesc(ezDicoPeriph.e_RoueMSP, 1, 10, 2, EntryType.t_u16) { _name = "VBatt", _unit = "V", Desc = "Battery voltage" });
            dico.entries.Add(new EntryDesc(ezDicoPeriph.e_RoueSTM, 1, 20, 4, EntryType.t_u8, 4) { _name = "Cells", _unit = "V", Desc = "Cell levels" });
            return dico;
        }

        /// <summary>
        /// Flattens the tree depth first, each node before its children, so the list of texts gives
        /// the tree's shape in reading order.
        /// </summary>
        static IEnumerable<TreeNode> All(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));
        }

        [Fact]
        public void DicoFormChecksSelectsCascadesAndTellsAChange()
        {
            DicoDesc dico = Dico();
            using (DicoForm form = new DicoForm(dico, true))
            {
                form.Show();
                Application.DoEvents();
                TreeView tree = Unit.Find<TreeView>(form, "TreeView_Dico");
                // Group nodes come before their leaves: ezBox > Msp > SoftIndex, then ezW > Msp >
                // VBatt and ezW > Stm > Cells, so e_CmdMSP sits under ezBox and both wheel
                // peripherals under ezW.
                Assert.Equal(new[] { "ezBox", "Msp", "SoftIndex", "ezW", "Msp", "VBatt", "Stm", "Cells" }, All(tree.Nodes).Select(n => n.Text));

                DicoDesc wanted = new DicoDesc();
                wanted.entries.Add(dico.entries[2]);
                // Only the entries of the given desc get checked, and getCheckedDicoDesc returns
                // those same EntryDesc objects.
                form.setCheckedDicoDesc(wanted);
                Assert.Equal(new[] { dico.entries[2] }, form.getCheckedDicoDesc().entries);

                // A user's check on the ezW group reaches its entries.
                TreeNode ezW = tree.Nodes[1];
                ezW.Checked = true;
                // Setting Checked from code does not report a mouse action, so the test raises
                // AfterCheck itself with ByMouse. The check then reaches both entries under ezW,
                // in dictionary order, and Cells stays checked.
                typeof(TreeView).GetMethod("OnAfterCheck", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(tree, new object[] { new TreeViewEventArgs(ezW, TreeViewAction.ByMouse) });
                Assert.Equal(new[] { dico.entries[1], dico.entries[2] }, form.getCheckedDicoDesc().entries);

                tree.SelectedNode = ezW.Nodes[1].Nodes[0];
                Assert.Equal("Cells", Unit.Find<TextBox>(form, "Text_Name").Text);
                Assert.Equal("e_RoueSTM", Unit.Find<TextBox>(form, "Text_Periph").Text);
                Assert.Equal("20", Unit.Find<TextBox>(form, "Text_ssIndex").Text);
                // The type box shows the array size after the element type.
                Assert.Equal("t_u8[4]", Unit.Find<TextBox>(form, "Text_Type").Text);
                Assert.Equal("Cell levels", Unit.Find<TextBox>(form, "Text_Description").Text);

                form.Close();
                // The checks made above count as a change once the form closes.
                Assert.True(form.change);
            }
        }

        [Fact]
        public void DicoFormListsTheEntriesOfAConf()
        {
            DicoConf conf = new DicoConf();
            foreach (EntryDesc ed in Dico().entries)
                conf.addEntryConf(new EntryConf(ed));
            using (DicoForm form = new DicoForm(conf))
            {
                TreeView tree = Unit.Find<TreeView>(form, "TreeView_Dico");
                // Built from a conf, the form still shows group nodes. Only leaves carry a Tag,
                // and filtering on it leaves the three entries in conf order.
                Assert.Equal(new[] { "SoftIndex", "VBatt", "Cells" }, All(tree.Nodes).Where(n => n.Tag != null).Select(n => n.Text));
            }
        }

        /// <summary>
        /// Shows a selector over the given ports and may type a name into its list first. It then
        /// clicks the named button and returns the form so its flags can be read.
        /// </summary>
        static PortSelector Click(string button, List<string> ports, string typed = null)
        {
            PortSelector selector = new PortSelector(ports);
            selector.Show();
            if (typed != null)
                Unit.Find<ComboBox>(selector, "cb_PortList").Text = typed;
            Unit.Find<Button>(selector, button).PerformClick();
            return selector;
        }

        [Fact]
        public void PortSelectorButtons()
        {
            List<string> ports = new List<string> { "/dev/ttyUSB0", "/dev/ttyUSB1" };
            PortSelector ok = Click("bp_Ok", ports);
            Assert.True(ok.confirmed);
            // With nothing typed, OK takes the first listed port; typed text wins even when it is
            // not in the list.
            Assert.Equal("/dev/ttyUSB0", ok.SelectedPortName);
            Assert.Equal("/dev/ttyS4", Click("bp_Ok", ports, "/dev/ttyS4").SelectedPortName);
            // With an empty list, OK leaves the selector unconfirmed.
            Assert.False(Click("bp_Ok", new List<string>()).confirmed);

            PortSelector cancel = Click("bp_Cancel", ports);
            Assert.False(cancel.confirmed);
            Assert.False(cancel.retryAsked);
            // Retry and Cancel both leave confirmed false; only retryAsked tells them apart.
            PortSelector retry = Click("bp_retry", ports);
            Assert.False(retry.confirmed);
            Assert.True(retry.retryAsked);
        }

        [Fact]
        public void SearchezUsbPortListsTheUnitsPort()
        {
            // ezUnit's tty must pass the search as an ez USB port, or the selector test below
            // lists no port to choose.
            Assert.Contains(Unit.Port, ezPortSearcher.searchezUsbPort());
        }

        [Fact]
        public void SerialPortSelectorHandsOnTheChosenPort()
        {
            SerialPortSelector_Comp selector = new SerialPortSelector_Comp();
            List<string> chosen = new List<string>();
            selector.OnSelectedPortChange += (sender, name) => chosen.Add(name);
            using (Form form = Unit.Show(selector))
            {
                Unit.Find<Button>(selector, "bp_Refresh").PerformClick();
                ComboBox list = Unit.Find<ComboBox>(selector, "cb_listePort");
                Assert.Equal(ezPortSearcher.searchezUsbPort(), list.Items.Cast<string>());
                // Selecting the item raises the component's event. The check after the using shows
                // it fired exactly once, with this name, so the refresh raised none of its own.
                list.SelectedItem = Unit.Port;
            }
            Assert.Equal(new[] { Unit.Port }, chosen);
        }

        [Fact]
        public void MonitorShowsTxAndRx()
        {
            SafeSerialPortMonitor monitor = new SafeSerialPortMonitor();
            using (Form form = Unit.Show(monitor))
            using (SafeSerialPort sp = Unit.Open())
            {
                monitor.Sp = sp;
                // A read of e_RoueSTM 5/1, two bytes. ezUnit answers AA 04 41 02 05 0A, six bytes,
                // so reading six drains the whole reply before the text boxes are checked.
                ezRequestTrame request = ezRequestBuilder.BuildGetRequest(ezDicoPeriph.e_RoueSTM, 5, 1, 2);
                sp.Write(request.data, 0, request.length);
                for (int i = 0; i < 6; i++)
                    sp.ReadByte();

                // Each byte is shown as two hex digits and a space, and the first Tx line holds
                // the whole request.
                Assert.Equal("AA 07 01 05 00 00 05 01 02 ", Unit.Find<RichTextBox>(monitor, "rt_Tx").Lines[0]);
                Assert.Equal("AA 04 41 02 05 0A ", Unit.Find<RichTextBox>(monitor, "rt_Rx").Text);
                string data = Unit.Find<RichTextBox>(monitor, "rt_Data").Text;
                // rt_Data tags each frame with its direction, and Tx is logged before Rx.
                Assert.True(data.IndexOf(" : Tx") < data.IndexOf(" : Rx"), data);
                Assert.EndsWith("AA 04 41 02 05 0A ", data);
            }
        }
    }
}
