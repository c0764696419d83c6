/*
 * Shows the wheel electronics state held in four dictionary entries: one status word drives five
 * colored indicator panels, and three signed temperatures in hundredths of a degree drive three
 * labels. The constructor builds the control's own DicoConf with these entries and hooks each
 * entry's value change to a repaint. RefreshControl reads the entries by key, from the control's
 * own dictionary or from one passed in.
 */
using System;
using System.Windows.Forms;
using braroRia.ezDico;
using braroRia.norbeLor;

namespace App_DiagS160
{
    public partial class S160ElectronicInfo_Comp : UserControl
    {
        /// <summary>
        /// When true, value changes on the entries no longer trigger a repaint.
        /// </summary>
        private bool ForbidRefreshEvent = false;
        public DicoConf _dc;

        /// <summary>
        /// Reading returns the control's own dictionary; setting repaints the control from that
        /// dictionary.
        /// </summary>
        public DicoConf ControlDicoConf
        {
            protected set { RefreshControl(null); }
            get { return ToDicoConf(); }
        }
        public S160ElectronicInfo_Comp()
        {
            InitializeComponent();
            InitialiseDico();
        }

        private void InitialiseDico()
        {
            _dc = new DicoConf();
            EntryConf ec;

            // Status word at (5,1). Each entry starts at "0" and gets the change handler only
            // after that value is set.
            ec = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 5, 1, 2, EntryType.t_u16,1));
            ec.setValueString(0.ToString());
            ec.OnValueChange += this.ec_OnValueChange;
            _dc.addEntryConf(ec);

            // Temperature entries (1,11), (1,15) and (1,13). RefreshControl finds them by key, so
            // their order here does not matter.
            ec = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 1, 11, 2, EntryType.t_s16, 1));
            ec.setValueString(0.ToString());
            ec.OnValueChange += this.ec_OnValueChange;
            _dc.addEntryConf(ec);

            ec = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 1, 15, 2, EntryType.t_s16, 1));
            ec.setValueString(0.ToString());
            ec.OnValueChange += this.ec_OnValueChange;
            _dc.addEntryConf(ec);

            ec = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 1, 13, 2, EntryType.t_s16, 1));
            ec.setValueString(0.ToString());
            ec.OnValueChange += this.ec_OnValueChange;
            _dc.addEntryConf(ec);
        }

        public void RefreshControl(DicoConf dc = null)
        {
            EntryConf ec;
            UInt16 res_valu16;
            Int16 valu1, valu2, valu3;
            bool erreurDico = false;

            // A null argument means the control's own dictionary.
            if(dc == null)
                dc = _dc;

            ec = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 5, 1);
            // A missing status entry or a value that is not a valid UInt16 turns all five panels
            // gray instead of showing stale colors.
            if (ec == null || !UInt16.TryParse(ec.getValueString(), out res_valu16))
            {
                res_valu16 = 0;
                erreurDico = true;
            }

            if (!erreurDico)
            {
                // Bit 0x0001 set means the wheel is OK (green); bits 0x0002, 0x0004, 0x0040 and
                // 0x0400 flag faults (red when set). For example, 0x0041 gives WheelOK green,
                // LowBatt red and the rest green.
                if ((res_valu16 & 0x0001) != 0)
                    pan_WheelOK.BackColor = System.Drawing.Color.LawnGreen;
                else
                    pan_WheelOK.BackColor = System.Drawing.Color.Red;
                if ((res_valu16 & 0x0002) != 0)
                    pan_ElecTemp.BackColor = System.Drawing.Color.Red;
                else
                    pan_ElecTemp.BackColor = System.Drawing.Color.LawnGreen;
                if ((res_valu16 & 0x0004) != 0)
                    pan_MotorTemp.BackColor = System.Drawing.Color.Red;
                else
                    pan_MotorTemp.BackColor = System.Drawing.Color.LawnGreen;
                if ((res_valu16 & 0x0040) != 0)
                    pan_LowBatt.BackColor = System.Drawing.Color.Red;
                else
                    pan_LowBatt.BackColor = System.Drawing.Color.LawnGreen;
                if ((res_valu16 & 0x0400) != 0)
                    pan_InternFuse.BackColor = System.Drawing.Color.Red;
                else
                    pan_InternFuse.BackColor = System.Drawing.Color.LawnGreen;
            }
            else
            {
                pan_WheelOK.BackColor = System.Drawing.Color.Gray;
                pan_ElecTemp.BackColor = System.Drawing.Color.Gray;
                pan_MotorTemp.BackColor = System.Drawing.Color.Gray;
                pan_LowBatt.BackColor = System.Drawing.Color.Gray;
                pan_InternFuse.BackColor = System.Drawing.Color.Gray;
            }

            // The value is in hundredths of a degree and is rounded to a whole degree: 2456 shows
            // "25 °C". A missing or unparsable entry shows "- °C".
            ec = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 1, 11);
            if (ec == null || !Int16.TryParse(ec.getValueString(), out valu1))
                lab_TempMot.Text = "- °C";
            else
                lab_TempMot.Text = ((double)(valu1)/100.0d).ToString("0") + " °C";
            ec = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 1, 15);
            if (ec == null || !Int16.TryParse(ec.getValueString(), out valu2))
                lab_TempMos1.Text = "- °C";
            else
                lab_TempMos1.Text = ((double)(valu2) / 100.0d).ToString("0") + " °C";
            ec = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 1, 13);
            if (ec == null || !Int16.TryParse(ec.getValueString(), out valu3))
                lab_TempMos2.Text = "- °C";
            else
                lab_TempMos2.Text = ((double)(valu3) / 100.0d).ToString("0") + " °C";
        }
        /// <summary>
        /// Returns the live dictionary, so changes made through it reach this control's handlers.
        /// </summary>
        public DicoConf ToDicoConf()
        {
            return _dc;
        }

        /// <summary>
        /// Each entry change repaints from the control's own dictionary, not from one passed to
        /// RefreshControl.
        /// </summary>
        private void ec_OnValueChange(object sender, EventArgs arg)
        {
            if (!this.ForbidRefreshEvent)
                this.RefreshControl();
        }
    }
}
