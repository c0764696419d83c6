using System;
using System.Linq;
using System.Windows.Forms;
using braroRia.ezDico;
using braroRia.Lib.Communication.ezSerialPort;
using braroRia.norbeLor;
using Xunit;

// Every port test shares the stand-in's one serial line.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace braroRia.Tests
{
    /// <summary>
    /// The serial lines that stubs/with-unit.sh makes (the unit's stand-in behind EZBOX_PORT,
    /// nothing behind EZBOX_SILENT_PORT), and the ways the tests reach a panel's controls.
    /// </summary>
    static class Unit
    {
        public static string Port { get { return Environment.GetEnvironmentVariable("EZBOX_PORT") ?? "/dev/ttyUSB90"; } }
        public static string SilentPort { get { return Environment.GetEnvironmentVariable("EZBOX_SILENT_PORT") ?? "/dev/ttyUSB91"; } }

        public static SafeSerialPort Open(string portName = null)
        {
            SafeSerialPort sp = ezBox.SafeInitPort(portName ?? Port);
            sp.Open();
            return sp;
        }

        /// <summary>
        /// Reads a panel's DicoConf as the example does: SearchCommType, then MajConfig.
        /// </summary>
        public static void Read(DicoConf dc)
        {
            using (SafeSerialPort sp = Open())
            {
                ezBox box = new ezBox(new DicoDesc());
                Assert.NotEqual("", box.SearchCommType(sp));
                box.maxNumberOfRetry = 3;
                box.MajConfig(sp, dc);
            }
        }

        /// <summary>
        /// MajConfig on the line where nothing answers, one try an entry: every entry ends empty.
        /// </summary>
        public static void ReadUnanswered(DicoConf dc)
        {
            using (SafeSerialPort sp = Open(SilentPort))
            {
                ezBox box = new ezBox(new DicoDesc());
                box.maxNumberOfRetry = 1;
                box.MajConfig(sp, dc);
            }
        }

        public static string Value(ezBox box, SafeSerialPort sp, ezDicoPeriph p, ushort idx, byte ssIdx, byte length, EntryType type)
        {
            EntryConf ec = box.getEntryConfig(new EntryDesc(p, idx, ssIdx, length, type, type == EntryType.t_hexChar ? length : (ushort)1), sp);
            return ec == null ? null : ec.getValueString();
        }

        /// <summary>
        /// Hosts a control in a shown form, so that Visible and clicks behave as on screen.
        /// </summary>
        public static Form Show(Control control)
        {
            Form form = new Form();
            form.Controls.Add(control);
            form.Show();
            return form;
        }

        public static string Text(Control parent, string name)
        {
            return Find<Label>(parent, name).Text;
        }

        public static System.Drawing.Color Back(Control parent, string name)
        {
            return Find<Panel>(parent, name).BackColor;
        }

        public static string Flags(Control parent, params string[] names)
        {
            return string.Concat(names.Select(name => Find<CheckBox>(parent, name).Checked ? "1" : "0"));
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }
    }
}
