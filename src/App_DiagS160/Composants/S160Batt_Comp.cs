/*
 * Shows battery diagnostic data from a DicoConf dictionary in a WinForms user control: flag bits
 * appear as check boxes, and scaled voltages and temperatures appear as labels. The constructor
 * builds the controls, then fills a private dictionary with nine zero-valued entries of peripheral
 * e_RoueSTM, then paints the control once. Each entry is wired to ec_OnValueChange, so any later
 * value change re-reads every entry and redraws every check box and label. RefreshControl can also
 * render a dictionary that the caller passes in, reading from it instead of the private one.
 */
using braroRia.norbeLor;
using braroRia.ezDico;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App_DiagS160.Composants
{
    public class S160Batt_Comp : UserControl
    {
        /// <summary>
        /// Holds the nine entries the display reads. ToDicoConf returns this same instance, so
        /// values set on it by callers raise the entries' change events and repaint the control.
        /// </summary>
        public DicoConf _dc;
        /// <summary>
        /// When true, entry change events leave the display as it is. It starts false, so every
        /// change redraws.
        /// </summary>
        private bool ForbidRefreshEvent = false;
        private IContainer components = null;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private CheckBox cb_DchTempBatMax;
        private CheckBox cb_DchTempBatMin;
        private CheckBox cb_DchEoDVll;
        private CheckBox cb_DchEoDdV;
        private CheckBox cb_DchEmpty;
        private CheckBox cb_ChaTempStart;
        private CheckBox cb_ChaTempCharge;
        private CheckBox cb_ChadTdtStart;
        private CheckBox cb_ChaChargerDetect;
        private CheckBox cb_ChaEoCdTdt;
        private CheckBox cb_ChaEoCSoc;
        private CheckBox cb_ChaEoCVMax;
        private GroupBox groupBox3;
        private CheckBox cb_CmdChaChargerDetec;
        private CheckBox cb_CmdDchIntForbiden;
        private CheckBox cb_CmdChaIntForbiden;
        private CheckBox cb_CmdChaExtForbiden;
        private CheckBox cb_CmdDchExtForbiden;
        private GroupBox groupBox4;
        private Label lab_NbInt;
        private Label label1;
        private CheckBox cb_ChadTdtEndCharge;
        private GroupBox groupBox5;
        private Label label6;
        private Label lab_B1VBatt;
        private Label label4;
        private Label label3;
        private Label lab_B1Vsb2;
        private Label lab_B1Vsb1;
        private Label label5;
        private Label lab_B1TBatt;
        private GroupBox groupBox6;
        private Label label7;
        private Label lab_B2TBatt;
        private Label lab_B2VBatt;
        private Label label10;
        private Label label11;
        private Label lab_B2Vsb2;
        private Label lab_B2Vsb1;
        private Label label14;

        /// <summary>
        /// The getter returns _dc itself. The setter only calls RefreshControl, which redraws from
        /// _dc.
        /// </summary>
        public DicoConf ControlDicoConf { get { return ToDicoConf(); } protected set { RefreshControl(); } }
        public S160Batt_Comp()
        {
            InitializeComponent();
            InitialiseDico();
            // Must come after both calls above: it writes to controls created by
            // InitializeComponent and reads the entries created by InitialiseDico.
            RefreshControl();
        }
        private void InitialiseDico()
        {
            _dc = new DicoConf();
            // Four one-byte unsigned entries, keyed 8/3, 8/5, 8/6 and 8/12 by their second and
            // third arguments, which are the keys RefreshControl looks up. Each is seeded with "0"
            // so the first paint parses zero.
            var e = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 8, 3, 1, EntryType.t_u8, 1));
            e.setValueString(0.ToString());
            e.OnValueChange += ec_OnValueChange;
            _dc.addEntryConf(e);
            e = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 8, 5, 1, EntryType.t_u8, 1));
            e.setValueString(0.ToString());
            e.OnValueChange += ec_OnValueChange;
            _dc.addEntryConf(e);
            e = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 8, 6, 1, EntryType.t_u8, 1));
            e.setValueString(0.ToString());
            e.OnValueChange += ec_OnValueChange;
            _dc.addEntryConf(e);
            e = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 8, 12, 1, EntryType.t_u8, 1));
            e.setValueString(0.ToString());
            e.OnValueChange += ec_OnValueChange;
            _dc.addEntryConf(e);
            
            // Five two-byte signed entries keyed 1/4, 1/6, 1/9, 1/7 and 1/10. RefreshControl shows
            // 1/4 as the VBatt of both battery groups.
            e = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 1, 4, 2, EntryType.t_s16, 1));
            e.setValueString(0.ToString());
            e.OnValueChange += ec_OnValueChange;
            _dc.addEntryConf(e);
            e = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 1, 6, 2, EntryType.t_s16, 1));
            e.setValueString(0.ToString());
            e.OnValueChange += ec_OnValueChange;
            _dc.addEntryConf(e);
            e = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 1, 9, 2, EntryType.t_s16, 1));
            e.setValueString(0.ToString());
            e.OnValueChange += ec_OnValueChange;
            _dc.addEntryConf(e);
            e = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 1, 7, 2, EntryType.t_s16, 1));
            e.setValueString(0.ToString());
            e.OnValueChange += ec_OnValueChange;
            _dc.addEntryConf(e);
            e = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 1, 10, 2, EntryType.t_s16, 1));
            e.setValueString(0.ToString());
            e.OnValueChange += ec_OnValueChange;
            _dc.addEntryConf(e);
        }
        public void RefreshControl(DicoConf dc=null)
        {
            // A null argument falls back to the private dictionary.
            if (dc == null)
                dc = _dc;
            EntryConf e;
            ushort r8c3val;
            // A missing entry or text that ushort cannot parse gives 0. Negative text or values
            // above 65535 also give 0.
            if ((e = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 8, 3)) == null || ! ushort.TryParse(e.getValueString(), out r8c3val))
                r8c3val = 0;
            ushort r8c5val;
            if ((e = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 8, 5)) == null || ! ushort.TryParse(e.getValueString(),out r8c5val))
                r8c5val = 0;
            ushort r8c6val;
            if ((e = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 8, 6)) == null || ! ushort.TryParse(e.getValueString(), out r8c6val))
                r8c6val = 0;
            ushort r8c12;
            if ((e = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 8, 12)) == null || ! ushort.TryParse(e.getValueString(), out r8c12))
                r8c12 = 0;

            short i2VBatt;
            // Values outside -32768..32767, or non-numeric text, give 0.
            if ((e = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 1, 4)) == null || ! short.TryParse(e.getValueString(), out i2VBatt))
                i2VBatt = 0;
            short i2B1Vsb1;
            if ((e = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 1, 6)) == null || ! short.TryParse(e.getValueString(), out i2B1Vsb1))
                i2B1Vsb1 = 0;
            short i2B1TBatt;
            if ((e = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 1, 9)) == null || ! short.TryParse(e.getValueString(), out i2B1TBatt))
                i2B1TBatt = 0;
            short i2B1Vsb2;
            // Vsb2 is not stored; it is VBatt minus Vsb1. For example, 2450 - 1200 = 1250, shown
            // as 12.5 V. The cast back to short wraps: 32767 - (-1) becomes -32768.
            i2B1Vsb2 = (short)(i2VBatt - i2B1Vsb1);

            short i2B2Vsb1 ;
            if ((e = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 1, 7)) == null || ! short.TryParse(e.getValueString(), out i2B2Vsb1))
                i2B2Vsb1 = 0;
            short i2B2TBatt;
            if ((e = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 1, 10)) == null || ! short.TryParse(e.getValueString(), out i2B2TBatt))
                i2B2TBatt = 0;
            short i2B2Vsb2;
            // Same derivation for battery 2, using Vsb1 from 1/7 and the shared VBatt.
            i2B2Vsb2 = (short)(i2VBatt - i2B2Vsb1);


            // Bits 0, 1, 5, 6 and 7 of entry 8/5 drive the discharge boxes. For example, 0x41
            // checks TempBatMax and EoDdV.
            cb_DchTempBatMax.Checked = ! ((r8c5val & 1) == 0);
            cb_DchTempBatMin.Checked = ! ((r8c5val & 2) == 0);
            cb_DchEoDVll.Checked = !((r8c5val & 0x20) == 0);
            cb_DchEoDdV.Checked = !((r8c5val & 0x40) == 0);
            cb_DchEmpty.Checked = !((r8c5val & 0x80) == 0);

            // All eight low bits of 8/3 map to the charge boxes, from bit 0 (TempStart) to bit 7
            // (EoCVMax).
            cb_ChaTempStart.Checked = !((r8c3val & 1)==0);
            cb_ChaTempCharge.Checked = !((r8c3val & 2) == 0);
            cb_ChadTdtStart.Checked = !((r8c3val & 4) == 0);
            cb_ChadTdtEndCharge.Checked = !((r8c3val & 8) == 0);
            cb_ChaChargerDetect.Checked = !((r8c3val & 0x10) == 0);
            cb_ChaEoCdTdt.Checked = !((r8c3val & 0x20) == 0);
            cb_ChaEoCSoc.Checked = !((r8c3val & 0x40) == 0);
            cb_ChaEoCVMax.Checked = !((r8c3val & 0x80) == 0);

            // The low five bits of 8/6 map to the command boxes.
            cb_CmdDchExtForbiden.Checked = !((r8c6val & 1) == 0);
            cb_CmdChaExtForbiden.Checked = !((r8c6val & 2) == 0);
            cb_CmdDchIntForbiden.Checked = !((r8c6val & 4) == 0);
            cb_CmdChaIntForbiden.Checked = !((r8c6val & 8) == 0);
            cb_CmdChaChargerDetec.Checked = !((r8c6val & 0x10) == 0);

            lab_NbInt.Text = r8c12.ToString();
            // Raw values are in hundredths: 1234 shows "12.34 V". ToString uses the current
            // culture, so the decimal separator may be a comma.
            lab_B1Vsb1.Text = ((double)i2B1Vsb1 / 100).ToString() + " V";
            lab_B1Vsb2.Text = ((double)i2B1Vsb2 / 100).ToString() + " V";
            lab_B1VBatt.Text = ((double)i2VBatt / 100).ToString() + " V";
            // Temperatures are scaled the same way: -550 shows "-5.5 °C".
            lab_B1TBatt.Text = ((double)i2B1TBatt / 100).ToString() + " °C";

            lab_B2Vsb1.Text = ((double)i2B2Vsb1 / 100).ToString() + " V";
            lab_B2Vsb2.Text = ((double)i2B2Vsb2 / 100).ToString() + " V";
            lab_B2VBatt.Text = ((double)i2VBatt / 100).ToString() + " V";
            lab_B2TBatt.Text = ((double)i2B2TBatt / 100).ToString() + " °C";

        }

        public DicoConf ToDicoConf()
        {
            // Returns the live dictionary by reference, so edits through it reach the control's
            // own entries.
            return _dc;
        }

        /// <summary>
        /// Shared by all nine entries, so any single change repaints the whole control.
        /// </summary>
        private void ec_OnValueChange(object sender, EventArgs arg)
        {
            if (!ForbidRefreshEvent)
                RefreshControl();
        }

        /// <summary>
        /// Attached to the Click events of lab_B1VBatt, lab_B1TBatt, lab_B2VBatt and lab_B2TBatt.
        /// </summary>
        private void lab_VBatt_Click(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; base.Dispose handles the rest of the
            // control.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a top row of config, Int 1 and Int 2 boxes and a bottom row of discharge,
        /// charge and command flag boxes. Layout is suspended until all children are added.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox1 = new GroupBox();
            groupBox2 = new GroupBox();
            cb_DchTempBatMax = new CheckBox();
            cb_DchTempBatMin = new CheckBox();
            cb_DchEoDVll = new CheckBox();
            cb_DchEoDdV = new CheckBox();
            cb_DchEmpty = new CheckBox();
            cb_ChaTempStart = new CheckBox();
            cb_ChaTempCharge = new CheckBox();
            cb_ChadTdtStart = new CheckBox();
            cb_ChaChargerDetect = new CheckBox();
            cb_ChaEoCdTdt = new CheckBox();
            cb_ChaEoCSoc = new CheckBox();
            cb_ChaEoCVMax = new CheckBox();
            groupBox3 = new GroupBox();
            cb_CmdChaChargerDetec = new CheckBox();
            cb_CmdDchIntForbiden = new CheckBox();
            cb_CmdChaIntForbiden = new CheckBox();
            cb_CmdChaExtForbiden = new CheckBox();
            cb_CmdDchExtForbiden = new CheckBox();
            groupBox4 = new GroupBox();
            label1 = new Label();
            lab_NbInt = new Label();
            cb_ChadTdtEndCharge = new CheckBox();
            groupBox5 = new GroupBox();
            label3 = new Label();
            label4 = new Label();
            lab_B1VBatt = new Label();
            label6 = new Label();
            lab_B1Vsb1 = new Label();
            lab_B1Vsb2 = new Label();
            label5 = new Label();
            lab_B1TBatt = new Label();
            groupBox6 = new GroupBox();
            label7 = new Label();
            lab_B2TBatt = new Label();
            lab_B2VBatt = new Label();
            label10 = new Label();
            label11 = new Label();
            lab_B2Vsb2 = new Label();
            lab_B2Vsb1 = new Label();
            label14 = new Label();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            groupBox4.SuspendLayout();
            groupBox5.SuspendLayout();
            groupBox6.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(cb_DchEmpty);
            groupBox1.Controls.Add(cb_DchEoDdV);
            groupBox1.Controls.Add(cb_DchEoDVll);
            groupBox1.Controls.Add(cb_DchTempBatMin);
            groupBox1.Controls.Add(cb_DchTempBatMax);
            groupBox1.Location = new Point(3, 113);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(124, 204);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Décharge Flags";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(cb_ChaEoCVMax);
            groupBox2.Controls.Add(cb_ChaEoCSoc);
            groupBox2.Controls.Add(cb_ChaEoCdTdt);
            groupBox2.Controls.Add(cb_ChaChargerDetect);
            groupBox2.Controls.Add(cb_ChadTdtEndCharge);
            groupBox2.Controls.Add(cb_ChadTdtStart);
            groupBox2.Controls.Add(cb_ChaTempCharge);
            groupBox2.Controls.Add(cb_ChaTempStart);
            groupBox2.Location = new Point(133, 113);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(124, 204);
            groupBox2.TabIndex = 0;
            groupBox2.TabStop = false;
            groupBox2.Text = "Charge Flags";
            // 
            // cb_DchTempBatMax
            // 
            cb_DchTempBatMax.AutoSize = true;
            cb_DchTempBatMax.FlatStyle = FlatStyle.Flat;
            cb_DchTempBatMax.Location = new Point(6, 19);
            cb_DchTempBatMax.Name = "cb_DchTempBatMax";
            cb_DchTempBatMax.Size = new Size(86, 17);
            cb_DchTempBatMax.TabIndex = 0;
            cb_DchTempBatMax.Text = "TempBatMax";
            cb_DchTempBatMax.UseVisualStyleBackColor = true;
            // 
            // cb_DchTempBatMin
            // 
            cb_DchTempBatMin.AutoSize = true;
            cb_DchTempBatMin.FlatStyle = FlatStyle.Flat;
            cb_DchTempBatMin.Location = new Point(6, 42);
            cb_DchTempBatMin.Name = "cb_DchTempBatMin";
            cb_DchTempBatMin.Size = new Size(83, 17);
            cb_DchTempBatMin.TabIndex = 0;
            cb_DchTempBatMin.Text = "TempBatMin";
            cb_DchTempBatMin.UseVisualStyleBackColor = true;
            // 
            // cb_DchEoDVll
            // 
            cb_DchEoDVll.AutoSize = true;
            cb_DchEoDVll.FlatStyle = FlatStyle.Flat;
            cb_DchEoDVll.Location = new Point(6, 134);
            cb_DchEoDVll.Name = "cb_DchEoDVll";
            cb_DchEoDVll.Size = new Size(55, 17);
            cb_DchEoDVll.TabIndex = 0;
            cb_DchEoDVll.Text = "EoDVll";
            cb_DchEoDVll.UseVisualStyleBackColor = true;
            // 
            // cb_DchEoDdV
            // 
            cb_DchEoDdV.AutoSize = true;
            cb_DchEoDdV.FlatStyle = FlatStyle.Flat;
            cb_DchEoDdV.Location = new Point(6, 157);
            cb_DchEoDdV.Name = "cb_DchEoDdV";
            cb_DchEoDdV.Size = new Size(57, 17);
            cb_DchEoDdV.TabIndex = 0;
            cb_DchEoDdV.Text = "EoDdV";
            cb_DchEoDdV.UseVisualStyleBackColor = true;
            // 
            // cb_DchEmpty
            // 
            cb_DchEmpty.AutoSize = true;
            cb_DchEmpty.FlatStyle = FlatStyle.Flat;
            cb_DchEmpty.Location = new Point(6, 180);
            cb_DchEmpty.Name = "cb_DchEmpty";
            cb_DchEmpty.Size = new Size(52, 17);
            cb_DchEmpty.TabIndex = 0;
            cb_DchEmpty.Text = "Empty";
            cb_DchEmpty.UseVisualStyleBackColor = true;
            // 
            // cb_ChaTempStart
            // 
            cb_ChaTempStart.AutoSize = true;
            cb_ChaTempStart.FlatStyle = FlatStyle.Flat;
            cb_ChaTempStart.Location = new Point(6, 19);
            cb_ChaTempStart.Name = "cb_ChaTempStart";
            cb_ChaTempStart.Size = new Size(72, 17);
            cb_ChaTempStart.TabIndex = 1;
            cb_ChaTempStart.Text = "TempStart";
            cb_ChaTempStart.UseVisualStyleBackColor = true;
            // 
            // cb_ChaTempCharge
            // 
            cb_ChaTempCharge.AutoSize = true;
            cb_ChaTempCharge.FlatStyle = FlatStyle.Flat;
            cb_ChaTempCharge.Location = new Point(6, 42);
            cb_ChaTempCharge.Name = "cb_ChaTempCharge";
            cb_ChaTempCharge.Size = new Size(84, 17);
            cb_ChaTempCharge.TabIndex = 2;
            cb_ChaTempCharge.Text = "TempCharge";
            cb_ChaTempCharge.UseVisualStyleBackColor = true;
            // 
            // cb_ChadTdtStart
            // 
            cb_ChadTdtStart.AutoSize = true;
            cb_ChadTdtStart.FlatStyle = FlatStyle.Flat;
            cb_ChadTdtStart.Location = new Point(6, 65);
            cb_ChadTdtStart.Name = "cb_ChadTdtStart";
            cb_ChadTdtStart.Size = new Size(67, 17);
            cb_ChadTdtStart.TabIndex = 3;
            cb_ChadTdtStart.Text = "dTdtStart";
            cb_ChadTdtStart.UseVisualStyleBackColor = true;
            // 
            // cb_ChaChargerDetect
            // 
            cb_ChaChargerDetect.AutoSize = true;
            cb_ChaChargerDetect.FlatStyle = FlatStyle.Flat;
            cb_ChaChargerDetect.Location = new Point(6, 111);
            cb_ChaChargerDetect.Name = "cb_ChaChargerDetect";
            cb_ChaChargerDetect.Size = new Size(92, 17);
            cb_ChaChargerDetect.TabIndex = 4;
            cb_ChaChargerDetect.Text = "ChargerDetect";
            cb_ChaChargerDetect.UseVisualStyleBackColor = true;
            // 
            // cb_ChaEoCdTdt
            // 
            cb_ChaEoCdTdt.AutoSize = true;
            cb_ChaEoCdTdt.FlatStyle = FlatStyle.Flat;
            cb_ChaEoCdTdt.Location = new Point(6, 134);
            cb_ChaEoCdTdt.Name = "cb_ChaEoCdTdt";
            cb_ChaEoCdTdt.Size = new Size(65, 17);
            cb_ChaEoCdTdt.TabIndex = 5;
            cb_ChaEoCdTdt.Text = "EoCdTdt";
            cb_ChaEoCdTdt.UseVisualStyleBackColor = true;
            // 
            // cb_ChaEoCSoc
            // 
            cb_ChaEoCSoc.AutoSize = true;
            cb_ChaEoCSoc.FlatStyle = FlatStyle.Flat;
            cb_ChaEoCSoc.Location = new Point(6, 157);
            cb_ChaEoCSoc.Name = "cb_ChaEoCSoc";
            cb_ChaEoCSoc.Size = new Size(62, 17);
            cb_ChaEoCSoc.TabIndex = 6;
            cb_ChaEoCSoc.Text = "EoCSoc";
            cb_ChaEoCSoc.UseVisualStyleBackColor = true;
            // 
            // cb_ChaEoCVMax
            // 
            cb_ChaEoCVMax.AutoSize = true;
            cb_ChaEoCVMax.FlatStyle = FlatStyle.Flat;
            cb_ChaEoCVMax.Location = new Point(6, 180);
            cb_ChaEoCVMax.Name = "cb_ChaEoCVMax";
            cb_ChaEoCVMax.Size = new Size(70, 17);
            cb_ChaEoCVMax.TabIndex = 7;
            cb_ChaEoCVMax.Text = "EoCVMax";
            cb_ChaEoCVMax.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(cb_CmdChaChargerDetec);
            groupBox3.Controls.Add(cb_CmdDchIntForbiden);
            groupBox3.Controls.Add(cb_CmdChaIntForbiden);
            groupBox3.Controls.Add(cb_CmdChaExtForbiden);
            groupBox3.Controls.Add(cb_CmdDchExtForbiden);
            groupBox3.Location = new Point(263, 113);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(136, 204);
            groupBox3.TabIndex = 0;
            groupBox3.TabStop = false;
            groupBox3.Text = "Batt Commands";
            // 
            // cb_CmdChaChargerDetec
            // 
            cb_CmdChaChargerDetec.AutoSize = true;
            cb_CmdChaChargerDetec.FlatStyle = FlatStyle.Flat;
            cb_CmdChaChargerDetec.Location = new Point(6, 111);
            cb_CmdChaChargerDetec.Name = "cb_CmdChaChargerDetec";
            cb_CmdChaChargerDetec.Size = new Size(129, 17);
            cb_CmdChaChargerDetec.TabIndex = 6;
            cb_CmdChaChargerDetec.Text = "CmdChaChargerDetec";
            cb_CmdChaChargerDetec.UseVisualStyleBackColor = true;
            // 
            // cb_CmdDchIntForbiden
            // 
            cb_CmdDchIntForbiden.AutoSize = true;
            cb_CmdDchIntForbiden.FlatStyle = FlatStyle.Flat;
            cb_CmdDchIntForbiden.Location = new Point(6, 65);
            cb_CmdDchIntForbiden.Name = "cb_CmdDchIntForbiden";
            cb_CmdDchIntForbiden.Size = new Size(117, 17);
            cb_CmdDchIntForbiden.TabIndex = 5;
            cb_CmdDchIntForbiden.Text = "CmdDchIntForbiden";
            cb_CmdDchIntForbiden.UseVisualStyleBackColor = true;
            // 
            // cb_CmdChaIntForbiden
            // 
            cb_CmdChaIntForbiden.AutoSize = true;
            cb_CmdChaIntForbiden.FlatStyle = FlatStyle.Flat;
            cb_CmdChaIntForbiden.Location = new Point(6, 88);
            cb_CmdChaIntForbiden.Name = "cb_CmdChaIntForbiden";
            cb_CmdChaIntForbiden.Size = new Size(116, 17);
            cb_CmdChaIntForbiden.TabIndex = 4;
            cb_CmdChaIntForbiden.Text = "CmdChaIntForbiden";
            cb_CmdChaIntForbiden.UseVisualStyleBackColor = true;
            // 
            // cb_CmdChaExtForbiden
            // 
            cb_CmdChaExtForbiden.AutoSize = true;
            cb_CmdChaExtForbiden.FlatStyle = FlatStyle.Flat;
            cb_CmdChaExtForbiden.Location = new Point(6, 42);
            cb_CmdChaExtForbiden.Name = "cb_CmdChaExtForbiden";
            cb_CmdChaExtForbiden.Size = new Size(119, 17);
            cb_CmdChaExtForbiden.TabIndex = 3;
            cb_CmdChaExtForbiden.Text = "CmdChaExtForbiden";
            cb_CmdChaExtForbiden.UseVisualStyleBackColor = true;
            // 
            // cb_CmdDchExtForbiden
            // 
            cb_CmdDchExtForbiden.AutoSize = true;
            cb_CmdDchExtForbiden.FlatStyle = FlatStyle.Flat;
            cb_CmdDchExtForbiden.Location = new Point(6, 19);
            cb_CmdDchExtForbiden.Name = "cb_CmdDchExtForbiden";
            cb_CmdDchExtForbiden.Size = new Size(120, 17);
            cb_CmdDchExtForbiden.TabIndex = 1;
            cb_CmdDchExtForbiden.Text = "CmdDchExtForbiden";
            cb_CmdDchExtForbiden.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(lab_NbInt);
            groupBox4.Controls.Add(label1);
            groupBox4.Location = new Point(3, 3);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new Size(124, 104);
            groupBox4.TabIndex = 1;
            groupBox4.TabStop = false;
            groupBox4.Text = "Batt config";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(6, 16);
            label1.Name = "label1";
            label1.Size = new Size(44, 13);
            label1.TabIndex = 0;
            label1.Text = "Nb int : ";
            // 
            // lab_NbInt
            // 
            lab_NbInt.AutoSize = true;
            lab_NbInt.Location = new Point(56, 16);
            lab_NbInt.Name = "lab_NbInt";
            lab_NbInt.Size = new Size(44, 13);
            lab_NbInt.TabIndex = 0;
            lab_NbInt.Text = "Nb int : ";
            // 
            // cb_ChadTdtEndCharge
            // 
            cb_ChadTdtEndCharge.AutoSize = true;
            cb_ChadTdtEndCharge.FlatStyle = FlatStyle.Flat;
            cb_ChadTdtEndCharge.Location = new Point(6, 88);
            cb_ChadTdtEndCharge.Name = "cb_ChadTdtEndCharge";
            cb_ChadTdtEndCharge.Size = new Size(98, 17);
            cb_ChadTdtEndCharge.TabIndex = 3;
            cb_ChadTdtEndCharge.Text = "dTdtEndCharge";
            cb_ChadTdtEndCharge.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            groupBox5.Controls.Add(label6);
            groupBox5.Controls.Add(lab_B1TBatt);
            groupBox5.Controls.Add(lab_B1VBatt);
            groupBox5.Controls.Add(label5);
            groupBox5.Controls.Add(label4);
            groupBox5.Controls.Add(lab_B1Vsb2);
            groupBox5.Controls.Add(lab_B1Vsb1);
            groupBox5.Controls.Add(label3);
            groupBox5.Location = new Point(133, 3);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new Size(124, 104);
            groupBox5.TabIndex = 2;
            groupBox5.TabStop = false;
            groupBox5.Text = "Batt Int 1";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(6, 16);
            label3.Name = "label3";
            label3.Size = new Size(31, 13);
            label3.TabIndex = 0;
            label3.Text = "Vsb1";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(6, 29);
            label4.Name = "label4";
            label4.Size = new Size(31, 13);
            label4.TabIndex = 0;
            label4.Text = "Vsb2";
            // 
            // lab_B1VBatt
            // 
            lab_B1VBatt.AutoSize = true;
            lab_B1VBatt.Location = new Point(59, 42);
            lab_B1VBatt.Name = "lab_B1VBatt";
            lab_B1VBatt.Size = new Size(66, 13);
            lab_B1VBatt.TabIndex = 0;
            lab_B1VBatt.Text = "lab_B1VBatt";
            lab_B1VBatt.Click += lab_VBatt_Click;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(6, 55);
            label6.Name = "label6";
            label6.Size = new Size(33, 13);
            label6.TabIndex = 0;
            label6.Text = "TBatt";
            // 
            // lab_B1Vsb1
            // 
            lab_B1Vsb1.AutoSize = true;
            lab_B1Vsb1.Location = new Point(59, 16);
            lab_B1Vsb1.Name = "lab_B1Vsb1";
            lab_B1Vsb1.Size = new Size(64, 13);
            lab_B1Vsb1.TabIndex = 0;
            lab_B1Vsb1.Text = "lab_B1Vsb1";
            // 
            // lab_B1Vsb2
            // 
            lab_B1Vsb2.AutoSize = true;
            lab_B1Vsb2.Location = new Point(59, 29);
            lab_B1Vsb2.Name = "lab_B1Vsb2";
            lab_B1Vsb2.Size = new Size(64, 13);
            lab_B1Vsb2.TabIndex = 0;
            lab_B1Vsb2.Text = "lab_B1Vsb2";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(6, 42);
            label5.Name = "label5";
            label5.Size = new Size(33, 13);
            label5.TabIndex = 0;
            label5.Text = "VBatt";
            // 
            // lab_B1TBatt
            // 
            lab_B1TBatt.AutoSize = true;
            lab_B1TBatt.Location = new Point(59, 55);
            lab_B1TBatt.Name = "lab_B1TBatt";
            lab_B1TBatt.Size = new Size(66, 13);
            lab_B1TBatt.TabIndex = 0;
            lab_B1TBatt.Text = "lab_B1TBatt";
            lab_B1TBatt.Click += lab_VBatt_Click;
            // 
            // groupBox6
            // 
            groupBox6.Controls.Add(label7);
            groupBox6.Controls.Add(lab_B2TBatt);
            groupBox6.Controls.Add(lab_B2VBatt);
            groupBox6.Controls.Add(label10);
            groupBox6.Controls.Add(label11);
            groupBox6.Controls.Add(lab_B2Vsb2);
            groupBox6.Controls.Add(lab_B2Vsb1);
            groupBox6.Controls.Add(label14);
            groupBox6.Location = new Point(263, 3);
            groupBox6.Name = "groupBox6";
            groupBox6.Size = new Size(124, 104);
            groupBox6.TabIndex = 2;
            groupBox6.TabStop = false;
            groupBox6.Text = "Batt Int 2";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(6, 55);
            label7.Name = "label7";
            label7.Size = new Size(33, 13);
            label7.TabIndex = 0;
            label7.Text = "TBatt";
            // 
            // lab_B2TBatt
            // 
            lab_B2TBatt.AutoSize = true;
            lab_B2TBatt.Location = new Point(59, 55);
            lab_B2TBatt.Name = "lab_B2TBatt";
            lab_B2TBatt.Size = new Size(66, 13);
            lab_B2TBatt.TabIndex = 0;
            lab_B2TBatt.Text = "lab_B2TBatt";
            lab_B2TBatt.Click += lab_VBatt_Click;
            // 
            // lab_B2VBatt
            // 
            lab_B2VBatt.AutoSize = true;
            lab_B2VBatt.Location = new Point(59, 42);
            lab_B2VBatt.Name = "lab_B2VBatt";
            lab_B2VBatt.Size = new Size(66, 13);
            lab_B2VBatt.TabIndex = 0;
            lab_B2VBatt.Text = "lab_B2VBatt";
            lab_B2VBatt.Click += lab_VBatt_Click;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(6, 42);
            label10.Name = "label10";
            label10.Size = new Size(33, 13);
            label10.TabIndex = 0;
            label10.Text = "VBatt";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(6, 29);
            label11.Name = "label11";
            label11.Size = new Size(31, 13);
            label11.TabIndex = 0;
            label11.Text = "Vsb2";
            // 
            // lab_B2Vsb2
            // 
            lab_B2Vsb2.AutoSize = true;
            lab_B2Vsb2.Location = new Point(59, 29);
            lab_B2Vsb2.Name = "lab_B2Vsb2";
            lab_B2Vsb2.Size = new Size(64, 13);
            lab_B2Vsb2.TabIndex = 0;
            lab_B2Vsb2.Text = "lab_B2Vsb2";
            // 
            // lab_B2Vsb1
            // 
            lab_B2Vsb1.AutoSize = true;
            lab_B2Vsb1.Location = new Point(59, 16);
            lab_B2Vsb1.Name = "lab_B2Vsb1";
            lab_B2Vsb1.Size = new Size(64, 13);
            lab_B2Vsb1.TabIndex = 0;
            lab_B2Vsb1.Text = "lab_B2Vsb1";
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new Point(6, 16);
            label14.Name = "label14";
            label14.Size = new Size(31, 13);
            label14.TabIndex = 0;
            label14.Text = "Vsb1";
            // 
            // S160Batt_Comp
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupBox6);
            Controls.Add(groupBox5);
            Controls.Add(groupBox4);
            Controls.Add(groupBox3);
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            Name = "S160Batt_Comp";
            Size = new Size(406, 320);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            groupBox6.ResumeLayout(false);
            groupBox6.PerformLayout();
            ResumeLayout(false);
        }
    }
}
