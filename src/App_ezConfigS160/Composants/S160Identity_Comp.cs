/*
 * Shows a wheel's identity (serial number, software version, count of internal batteries, encoder
 * and brake options) read from a DicoConf dictionary, and exports the same data as plain text. The
 * constructor registers eight entries in _dc, each hooked to ec_OnValueChange, so a value change
 * redraws the panel through RefreshControl while ForbidRefreshEvent is false. RefreshControl
 * parses each entry it reads and falls back to 0, false or an empty serial when an entry is
 * missing or unparsable. ToText reads back the labels and checkboxes, so it reflects the last
 * RefreshControl rather than _dc directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;


using braroRia.ezDico;
using braroRia.norbeLor;

namespace App_ezConfigS160.Composants
{
    public class S160Identity_Comp : UserControl
    {
        private Label label1;
        private Label lab_Serial;
        private Label lab_TitreVerSoft;
        private Label lab_VerSoft;
        private GroupBox groupBox1;
        private CheckBox cb_brake;
        private CheckBox cb_encod;
        private Label label4;
        private Label lab_nbBattInt;

        /// <summary>
        /// Public and also returned by ToDicoConf, so callers update these entries in place and the
        /// change events redraw the panel.
        /// </summary>
        public DicoConf _dc; 

        /// <summary>
        /// The getter returns _dc itself; the setter ignores the assigned value and only redraws
        /// from _dc.
        /// </summary>
        public DicoConf ControlDicoConf { get { return this.ToDicoConf(); } protected set { RefreshControl(null); } }

        private bool ForbidRefreshEvent = false;
        private IContainer components = null;

        public S160Identity_Comp()
        {
            InitializeComponent();
            _dc = new DicoConf(); 
            // Numeric entries start at 0, with the value set before the handler is attached, so
            // building the dictionary triggers no redraw.
            EntryConf _c = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 5, 20, 2, EntryType.t_u16, 1));
            _c.setValueString((0).ToString());
            _c.OnValueChange += new System.EventHandler(ec_OnValueChange);
            _dc.addEntryConf(_c);

            _c = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 5, 9, 2, EntryType.t_u16, 1));
            _c.setValueString((0).ToString());
            _c.OnValueChange += new System.EventHandler(ec_OnValueChange);
            _dc.addEntryConf(_c);

            _c = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 5, 21, 2, EntryType.t_u16, 1));
            _c.setValueString((0).ToString());
            _c.OnValueChange += new System.EventHandler(ec_OnValueChange);
            _dc.addEntryConf(_c);

            _c = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 5, 22, 1, EntryType.t_u8, 1));
            _c.setValueString((0).ToString());
            _c.OnValueChange += new System.EventHandler(ec_OnValueChange);
            _dc.addEntryConf(_c);

            _c = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 4, 28, 1, EntryType.t_u8, 1));
            _c.setValueString((0).ToString());
            _c.OnValueChange += new System.EventHandler(ec_OnValueChange);
            _dc.addEntryConf(_c);

            // This entry starts as "0", which bool.TryParse rejects, so the brake box stays
            // unchecked until the value becomes text such as "True".
            _c = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 4, 33, 1, EntryType.t_bool, 1));
            _c.setValueString((0).ToString());
            _c.OnValueChange += new System.EventHandler(ec_OnValueChange);
            _dc.addEntryConf(_c);

            _c = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 8, 12, 1, EntryType.t_u8, 1));
            _c.setValueString((0).ToString());
            _c.OnValueChange += new System.EventHandler(ec_OnValueChange);
            _dc.addEntryConf(_c);

            // The serial entry gets no initial value, unlike the numeric ones.
            _c = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 5, 8, 8, EntryType.t_hexChar, 8));
            _c.OnValueChange += new System.EventHandler(ec_OnValueChange);
            _dc.addEntryConf(_c);
        }

        public void RefreshControl ( DicoConf dc = null)
        {

            if (dc == null) dc = _dc;
            EntryConf ec;
            ushort vers;
            ec = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 5, 20);
            if ((ec == null) || (ushort.TryParse(ec.getValueString(), out vers) == false))
            {
                // A missing or unparsable version gives 0, which the letter mapping below shows as
                // '@'.
                vers = 0;
            }
            ushort build;
            ec = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 5, 9);
            if ((ec == null) || (ushort.TryParse(ec.getValueString(), out build) == false))
            {
                build = 0;
            }
            ushort encoder;
            ec = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 4, 28);
            // Only zero versus non-zero matters later: any value above 0 ticks the encoder box.
            if ((ec == null) || (ushort.TryParse(ec.getValueString(), out encoder) == false))
            {
                encoder = 0;
            }
            bool brake;
            ec = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 4, 33);
            if ((ec == null) || (bool.TryParse(ec.getValueString(), out brake) == false))
            {
                brake = false;
            }
            ec = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 8, 12);
            ushort nbBatt;
            if ((ec == null) || (ushort.TryParse(ec.getValueString(), out nbBatt) == false))
            {
                nbBatt = 0;
            }
            ec = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 5, 8);
            string serial;
            // A missing serial entry gives an empty label; a present value is cut to its first 12
            // characters, so a 16-character string shows only 12.
            if (ec == null) serial = "";
            else serial = ec.getValueString();
            if (serial.Length >= 12) serial = serial.Substring(0, 12);

            // The version number becomes a letter by adding 0x40: 1 gives 'A', 2 gives 'B', so
            // version 2 with build 15 shows "B.15".
            lab_VerSoft.Text = ((char)(vers + 0x40)) + "." + build;
            lab_Serial.Text = serial;
            lab_nbBattInt.Text = nbBatt.ToString();
            if (encoder > 0) cb_encod.Checked = true; else cb_encod.Checked = false;
            if (brake) cb_brake.Checked = true; else cb_brake.Checked = false;
        }

        public DicoConf ToDicoConf()
        {
            return _dc;
        }

        public string ToText()
        {
            string str = "";
            // Each line is space-padded so the values line up after the colons, and the block ends
            // with an extra blank line.
            str += " Wheel identity" + Environment.NewLine;
            str += " **************" + Environment.NewLine;
            str += "    Serial Number           : " + lab_Serial.Text + Environment.NewLine;
            str += "    Software version        : " + lab_VerSoft.Text + Environment.NewLine;
            str += "    Internal batteries      : " + lab_nbBattInt.Text + Environment.NewLine;
            str += "    Encoder option          : ";
            if (cb_encod.Checked) str += "Yes"; else str += "No";
            str += Environment.NewLine;
            str += "    Brake option            : ";
            if (cb_brake.Checked) str += "Yes"; else str += "No";
            str += Environment.NewLine;
            str += Environment.NewLine;
            return str;
        }

        private void ec_OnValueChange(object sender, EventArgs arg)
        {
            // Whichever of the eight entries changed, every label and checkbox is recomputed from
            // _dc.
            if (ForbidRefreshEvent == false) RefreshControl(null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.lab_Serial = new Label();
            this.lab_TitreVerSoft = new Label();
            this.lab_VerSoft = new Label();
            this.groupBox1 = new GroupBox();
            this.cb_brake = new CheckBox();
            this.cb_encod = new CheckBox();
            this.label4 = new Label();
            this.lab_nbBattInt = new Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(24, 40);
            this.label1.Name = "label1";
            this.label1.Size = new Size(79, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Serial Number :";
            // 
            // lab_Serial
            // 
            this.lab_Serial.AutoSize = true;
            this.lab_Serial.Location = new Point(109, 40);
            this.lab_Serial.Name = "lab_Serial";
            this.lab_Serial.Size = new Size(10, 13);
            this.lab_Serial.TabIndex = 0;
            this.lab_Serial.Text = "-";
            // 
            // lab_TitreVerSoft
            // 
            this.lab_TitreVerSoft.AutoSize = true;
            this.lab_TitreVerSoft.Location = new Point(25, 90);
            this.lab_TitreVerSoft.Name = "lab_TitreVerSoft";
            this.lab_TitreVerSoft.Size = new Size(92, 13);
            this.lab_TitreVerSoft.TabIndex = 0;
            this.lab_TitreVerSoft.Text = "Software version :";
            // 
            // lab_VerSoft
            // 
            this.lab_VerSoft.AutoSize = true;
            this.lab_VerSoft.Location = new Point(186, 90);
            this.lab_VerSoft.Name = "lab_VerSoft";
            this.lab_VerSoft.Size = new Size(10, 13);
            this.lab_VerSoft.TabIndex = 0;
            this.lab_VerSoft.Text = "-";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cb_brake);
            this.groupBox1.Controls.Add(this.cb_encod);
            this.groupBox1.Location = new Point(27, 152);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(200, 86);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Options";
            // 
            // cb_brake
            // 
            this.cb_brake.AutoSize = true;
            this.cb_brake.Enabled = false;
            this.cb_brake.Location = new Point(31, 54);
            this.cb_brake.Name = "cb_brake";
            this.cb_brake.Size = new Size(107, 17);
            this.cb_brake.TabIndex = 1;
            this.cb_brake.Text = "Brake option (/B)";
            this.cb_brake.UseVisualStyleBackColor = true;
            // 
            // cb_encod
            // 
            this.cb_encod.AutoSize = true;
            this.cb_encod.Enabled = false;
            this.cb_encod.Location = new Point(31, 31);
            this.cb_encod.Name = "cb_encod";
            this.cb_encod.Size = new Size(119, 17);
            this.cb_encod.TabIndex = 1;
            this.cb_encod.Text = "Encoder option (/E)";
            this.cb_encod.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(25, 121);
            this.label4.Name = "label4";
            this.label4.Size = new Size(137, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Internal Batteries detected :";
            // 
            // lab_nbBattInt
            // 
            this.lab_nbBattInt.AutoSize = true;
            this.lab_nbBattInt.Location = new Point(186, 121);
            this.lab_nbBattInt.Name = "lab_nbBattInt";
            this.lab_nbBattInt.Size = new Size(10, 13);
            this.lab_nbBattInt.TabIndex = 2;
            this.lab_nbBattInt.Text = "-";
            // 
            // S160Identity_Comp
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.lab_nbBattInt);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lab_VerSoft);
            this.Controls.Add(this.lab_Serial);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lab_TitreVerSoft);
            this.Controls.Add(this.label1);
            this.Name = "S160Identity_Comp";
            this.Size = new Size(249, 263);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }

}
