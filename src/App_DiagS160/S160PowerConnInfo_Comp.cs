/*
 * Shows the external battery connector state, a coloured square for the ARU strap plus the B+ and
 * F+ voltages, all read from three entries of a DicoConf. The constructor registers those entries
 * in _dc and hooks each one to ec_OnValueChange, so a value change redraws the panel through
 * RefreshControl while ForbidRefreshEvent is false. A missing or unparsable entry falls back to a
 * gray square or the "--.- V" placeholder.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using braroRia.ezDico;
using braroRia.norbeLor;

namespace App_DiagS160
{
    public class S160PowerConnInfo_Comp : UserControl
    {
        public DicoConf _dc; 

        private Label lab_BPlusVolt;
        private GroupBox groupBox1;
        private Label lab_StrapARU;
        private Panel pan_StrapARU;
        private Label lab_FPlusText;
        private Label lab_BMoinsText;
        private Label lab_BPlusText;
        private Label lab_FPlusVolt;
        private Label lab_BMoinsVolt;

        /// <summary>
        /// The getter returns _dc itself; the setter ignores the assigned value and only redraws
        /// from _dc.
        /// </summary>
        public DicoConf ControlDicoConf { get { return this.ToDicoConf(); } protected set { RefreshControl(null); } }

        private bool ForbidRefreshEvent = false;
        private IContainer components = null;

        public S160PowerConnInfo_Comp()
        {
            InitializeComponent();
	        InitialiseDico ();
        }
        private void InitialiseDico()
        {
	        _dc = new DicoConf();

	        // The value is set before the handler is attached, so building the dictionary triggers
	        // no redraw.
	        EntryConf _c= new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 5, 1, 2, EntryType.t_u16, 1));
	        _c.setValueString((0).ToString());
		    _c.OnValueChange += new System.EventHandler( ec_OnValueChange );
	        _dc.addEntryConf ( _c );

	        _c= new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 1, 3, 2, EntryType.t_s16, 1));
	        _c.setValueString((0).ToString());
		    _c.OnValueChange += new System.EventHandler( ec_OnValueChange );
	        _dc.addEntryConf ( _c );

	        _c= new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 1, 5, 2, EntryType.t_s16, 1));
	        _c.setValueString((0).ToString());
		    _c.OnValueChange += new System.EventHandler( ec_OnValueChange );
	        _dc.addEntryConf ( _c );
        }

        public void RefreshControl(DicoConf dc = null)
        {
            if (dc == null) dc = _dc;
            EntryConf ec;
            ushort power_op;
            ec = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 5, 1);
            // Text that is not an integer from 0 to 65535 also shows the strap as gray.
            if ((ec == null) || (ushort.TryParse(ec.getValueString(), out power_op) == false))
            {
                power_op = 0;
                pan_StrapARU.BackColor = Color.Gray;
            }
            else
            {
                // Only bit 0x0800 decides the colour: 0x0A00 shows red, 0x07FF shows LawnGreen.
                if ((power_op & 0x0800) != 0) pan_StrapARU.BackColor = Color.Red;
                else pan_StrapARU.BackColor = Color.LawnGreen;
            }

            short vol_BPlus;
            ec = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 1, 3);
            // Values are hundredths of a volt: 1234 is shown as "12.3V" and 50 as "00.5V"; F+
            // below follows the same rule.
            if ((ec == null) || (short.TryParse(ec.getValueString(), out vol_BPlus) == false))
            {
                lab_BPlusVolt.Text = "--.- V";
            }
            else lab_BPlusVolt.Text = (((double)vol_BPlus) / 100).ToString("00.0")+"V";

            ec = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 1, 5);
            short vol_FPlus;
            if ((ec == null) || (short.TryParse(ec.getValueString(), out vol_FPlus) == false))
            {
                lab_FPlusVolt.Text = "--.- V";
            } 
            else lab_FPlusVolt.Text = (((double)(vol_FPlus)) / 100).ToString("00.0")+"V";

       }

        public DicoConf ToDicoConf()
        {
            return _dc;
        }
        
        private void ec_OnValueChange(object sender, EventArgs arg)
        {
            // Shared by all three entries; the sender is ignored and the whole panel is recomputed
            // from _dc.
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
            this.lab_BPlusVolt = new Label();
            this.groupBox1 = new GroupBox();
            this.lab_FPlusText = new Label();
            this.lab_BMoinsText = new Label();
            this.lab_BPlusText = new Label();
            this.lab_StrapARU = new Label();
            this.pan_StrapARU = new Panel();
            this.lab_FPlusVolt = new Label();
            this.lab_BMoinsVolt = new Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lab_BPlusVolt
            // 
            this.lab_BPlusVolt.Location = new Point(115, 42);
            this.lab_BPlusVolt.Name = "lab_BPlusVolt";
            this.lab_BPlusVolt.Size = new Size(69, 13);
            this.lab_BPlusVolt.TabIndex = 1;
            this.lab_BPlusVolt.Text = "--.- V";
            this.lab_BPlusVolt.TextAlign = ContentAlignment.TopRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lab_FPlusText);
            this.groupBox1.Controls.Add(this.lab_BMoinsText);
            this.groupBox1.Controls.Add(this.lab_BPlusText);
            this.groupBox1.Controls.Add(this.lab_StrapARU);
            this.groupBox1.Controls.Add(this.pan_StrapARU);
            this.groupBox1.Controls.Add(this.lab_FPlusVolt);
            this.groupBox1.Controls.Add(this.lab_BMoinsVolt);
            this.groupBox1.Controls.Add(this.lab_BPlusVolt);
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(230, 103);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "External battery connector";
            // 
            // lab_FPlusText
            // 
            this.lab_FPlusText.AutoSize = true;
            this.lab_FPlusText.Location = new Point(32, 84);
            this.lab_FPlusText.Name = "lab_FPlusText";
            this.lab_FPlusText.Size = new Size(19, 13);
            this.lab_FPlusText.TabIndex = 11;
            this.lab_FPlusText.Text = "F+";
            // 
            // lab_BMoinsText
            // 
            this.lab_BMoinsText.AutoSize = true;
            this.lab_BMoinsText.Location = new Point(32, 63);
            this.lab_BMoinsText.Name = "lab_BMoinsText";
            this.lab_BMoinsText.Size = new Size(17, 13);
            this.lab_BMoinsText.TabIndex = 9;
            this.lab_BMoinsText.Text = "B-";
            // 
            // lab_BPlusText
            // 
            this.lab_BPlusText.AutoSize = true;
            this.lab_BPlusText.Location = new Point(32, 42);
            this.lab_BPlusText.Name = "lab_BPlusText";
            this.lab_BPlusText.Size = new Size(20, 13);
            this.lab_BPlusText.TabIndex = 7;
            this.lab_BPlusText.Text = "B+";
            // 
            // lab_StrapARU
            // 
            this.lab_StrapARU.AutoSize = true;
            this.lab_StrapARU.Location = new Point(32, 21);
            this.lab_StrapARU.Name = "lab_StrapARU";
            this.lab_StrapARU.Size = new Size(58, 13);
            this.lab_StrapARU.TabIndex = 5;
            this.lab_StrapARU.Text = "Strap ARU";
            // 
            // pan_StrapARU
            // 
            this.pan_StrapARU.BackColor = Color.Gray;
            this.pan_StrapARU.Location = new Point(11, 19);
            this.pan_StrapARU.Name = "pan_StrapARU";
            this.pan_StrapARU.Size = new Size(15, 15);
            this.pan_StrapARU.TabIndex = 4;
            // 
            // lab_FPlusVolt
            // 
            this.lab_FPlusVolt.Location = new Point(115, 84);
            this.lab_FPlusVolt.Name = "lab_FPlusVolt";
            this.lab_FPlusVolt.Size = new Size(69, 13);
            this.lab_FPlusVolt.TabIndex = 1;
            this.lab_FPlusVolt.Text = "--.- V";
            this.lab_FPlusVolt.TextAlign = ContentAlignment.TopRight;
            // 
            // lab_BMoinsVolt
            // 
            this.lab_BMoinsVolt.Location = new Point(106, 63);
            this.lab_BMoinsVolt.Name = "lab_BMoinsVolt";
            this.lab_BMoinsVolt.Size = new Size(78, 13);
            this.lab_BMoinsVolt.TabIndex = 1;
            this.lab_BMoinsVolt.Text = "00.0 V";
            this.lab_BMoinsVolt.TextAlign = ContentAlignment.TopRight;
            // 
            // S160PowerConnInfo_Comp
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "S160PowerConnInfo_Comp";
            this.Size = new Size(234, 105);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

    }

}
