// One short example: a form that reads every panel from the unit on the chosen port.
using System;
using System.Windows.Forms;
using App_DiagS160;
using App_DiagS160.Composants;
using App_DiagS300;
using App_ezConfigS160.Composants;
using App_ezDiagS300.Composants;
using braroRia.ezDico;
using braroRia.Lib.Communication.ezSerialPort;
using braroRia.norbeLor;

namespace DiagExample
{
    /// <summary>
    /// Entry point only: runs the message loop on one DiagForm.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms expects its UI thread in a single-threaded apartment, which this attribute
        /// gives Main.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new DiagForm());
        }
    }

    /// <summary>
    /// The top row holds the port selector, the Read button and the wheel list. Below it, a
    /// scrolling panel holds thirteen display components: Read fills them from the unit, and the
    /// wheel list points the S300 ones at one wheel.
    /// </summary>
    class DiagForm : Form
    {
        /// <summary>
        /// Set only by the port selector's event. It stays empty until the user picks a port, and
        /// each Read passes it as is to SafeInitPort.
        /// </summary>
        private string portName = "";
        private SerialPortSelector_Comp portSelector_Comp = new SerialPortSelector_Comp();
        private Button bp_Read = new Button();
        private ComboBox cb_Wheel = new ComboBox();
        private FlowLayoutPanel pan_Panels = new FlowLayoutPanel();
        /// <summary>
        /// Each panel component owns the DicoConf that Read refreshes; the S300 components also
        /// take their wheel index from cb_Wheel.
        /// </summary>
        private S160Batt_Comp s160Batt_Comp = new S160Batt_Comp();
        private S160Electric_Comp s160Electric_Comp = new S160Electric_Comp();
        private S300Reset_Comp s300Reset_Comp = new S300Reset_Comp();
        private S160BatteriesInfo_Comp s160BatteriesInfo_Comp = new S160BatteriesInfo_Comp();
        private S160ElectronicInfo_Comp s160ElectronicInfo_Comp = new S160ElectronicInfo_Comp();
        private S160OptionInfo_Comp s160OptionInfo_Comp = new S160OptionInfo_Comp();
        private S160PowerConnInfo_Comp s160PowerConnInfo_Comp = new S160PowerConnInfo_Comp();
        private S160Statut_Comp s160Statut_Comp = new S160Statut_Comp();
        private S160UserInfo_Comp s160UserInfo_Comp = new S160UserInfo_Comp();
        private S300BatteryInfo_Comp s300BatteryInfo_Comp = new S300BatteryInfo_Comp();
        private S300ElectronicInfo_Comp s300ElectronicInfo_Comp = new S300ElectronicInfo_Comp();
        private S160Identity_Comp s160Identity_Comp = new S160Identity_Comp();
        private S300Identity_Comp s300Identity_Comp = new S300Identity_Comp();

        public DiagForm()
        {
            this.portSelector_Comp.Location = new System.Drawing.Point(3, 3);
            // Only the name is kept and no port is opened here, so a port is open only for the
            // length of one Read.
            this.portSelector_Comp.OnSelectedPortChange += (sender, serialPortName) => this.portName = serialPortName;
            this.bp_Read.Location = new System.Drawing.Point(180, 6);
            this.bp_Read.Name = "bp_Read";
            this.bp_Read.Text = "Read";
            this.bp_Read.Click += new EventHandler(this.bp_Read_Click);
            this.cb_Wheel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_Wheel.Items.AddRange(new object[] { "Wheel 0", "Wheel 1", "Wheel 2", "Wheel 3" });
            this.cb_Wheel.Location = new System.Drawing.Point(260, 7);
            this.cb_Wheel.Name = "cb_Wheel";
            // This is set before the handler is attached on the next line, so the first selection
            // does not call cb_Wheel_SelectedIndexChanged. The S300 components keep whatever wheel
            // index they start with until the user changes it.
            this.cb_Wheel.SelectedIndex = 0;
            this.cb_Wheel.SelectedIndexChanged += new EventHandler(this.cb_Wheel_SelectedIndexChanged);
            this.pan_Panels.AutoScroll = true;
            this.pan_Panels.Location = new System.Drawing.Point(0, 36);
            this.pan_Panels.Size = new System.Drawing.Size(1200, 760);
            // Anchored on all four sides, the panel grows with the form while the top row stays
            // put, and AutoScroll lets the thirteen components overflow.
            this.pan_Panels.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // s300Reset_Comp is shown here, but Read does not refresh it; it only follows the
            // wheel list.
            this.pan_Panels.Controls.AddRange(new Control[] { this.s160Batt_Comp, this.s160Electric_Comp, this.s300Reset_Comp,
                this.s160BatteriesInfo_Comp, this.s160ElectronicInfo_Comp, this.s160OptionInfo_Comp, this.s160PowerConnInfo_Comp,
                this.s160Statut_Comp, this.s160UserInfo_Comp, this.s300BatteryInfo_Comp, this.s300ElectronicInfo_Comp,
                this.s160Identity_Comp, this.s300Identity_Comp });
            this.ClientSize = new System.Drawing.Size(1200, 800);
            this.Controls.Add(this.portSelector_Comp);
            this.Controls.Add(this.bp_Read);
            this.Controls.Add(this.cb_Wheel);
            this.Controls.Add(this.pan_Panels);
            this.Text = "Diagnostic example";
        }

        /// <summary>
        /// Opens the port, checks that an ez-Box answers, then refreshes each panel's DicoConf in
        /// turn over that one open port. Any exception from opening, detection or a read ends the
        /// whole pass with one message. The finally block closes the port on every exit, including
        /// the early return when no box answers.
        /// </summary>
        private void bp_Read_Click(object sender, EventArgs e)
        {
            SafeSerialPort sp = null;
            try
            {
                sp = ezBox.SafeInitPort(this.portName);
                sp.Open();
                // MajConfig takes its entries from the conf it is given, so the box needs no
                // dictionary of its own.
                ezBox ezB = new ezBox(new DicoDesc());
                // An empty result means no reply was recognised. The search also settles
                // useSession for the frames that follow, so it has to run before any MajConfig.
                if (ezB.SearchCommType(sp) == "")
                {
                    MessageBox.Show("ez-Box is not detected.");
                    return;
                }
                // A key the unit does not answer leaves that entry emptied and marked unknown, so
                // no panel shows a stale value from an earlier Read.
                foreach (DicoConf dc in new DicoConf[] { this.s160Batt_Comp.ControlDicoConf, this.s160Electric_Comp.ControlDicoConf,
                    this.s160BatteriesInfo_Comp.ControlDicoConf, this.s160ElectronicInfo_Comp.ControlDicoConf,
                    this.s160OptionInfo_Comp.ControlDicoConf, this.s160PowerConnInfo_Comp.ControlDicoConf,
                    this.s160Statut_Comp.ControlDicoConf, this.s160UserInfo_Comp.ControlDicoConf,
                    this.s300BatteryInfo_Comp.ControlDicoConf, this.s300ElectronicInfo_Comp.ControlDicoConf,
                    this.s160Identity_Comp.ControlDicoConf, this.s300Identity_Comp.ControlDicoConf })
                {
                    ezB.MajConfig(sp, dc);
                }
                // After all the reads, the text of the two identity panels also goes to standard
                // output.
                Console.Write(this.s160Identity_Comp.ToText());
                Console.Write(this.s300Identity_Comp.ToText());
            }
            catch (Exception)
            {
                // Any exception in the try lands here, so a failed open and a failed read show the
                // same advice.
                MessageBox.Show("Please unplugged and plug USB connector and try again.");
            }
            finally
            {
                // sp is null only when SafeInitPort itself threw; in every other case the port
                // opened here is closed.
                if (sp != null) sp.Close();
            }
        }

        /// <summary>
        /// Points the S300 components at the chosen wheel and clears the three S300 info panels, so
        /// values read for the previous wheel stay hidden until the next Read.
        /// </summary>
        private void cb_Wheel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With DropDownList style and an index set in the constructor, SelectedIndex stays in
            // 0 to 3 and never -1, so the cast to short is exact.
            short wheelIdx = (short)this.cb_Wheel.SelectedIndex;
            this.s300Reset_Comp.SetWheelIndex(wheelIdx);
            this.s300BatteryInfo_Comp.SetWheelIndex(wheelIdx);
            this.s300ElectronicInfo_Comp.SetWheelIndex(wheelIdx);
            this.s300Identity_Comp.SetWheelIndex(wheelIdx);
            this.s300BatteryInfo_Comp.ClearControl();
            this.s300ElectronicInfo_Comp.ClearControl();
            this.s300Identity_Comp.ClearControl();
        }
    }
}
