/*
 * A WinForms user control that shows the state of two buttons and an analog input, using entries
 * held in its own DicoConf. The constructor registers five entries with default values and hooks
 * each one's change event to RefreshControl. RefreshControl looks up four of them, from _dc or
 * from a dictionary passed in, and colours the two panels and writes the two analog labels. A
 * missing or unparsable entry shows grey panels or placeholder text instead of raising an error.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using braroRia.ezDico;
using braroRia.norbeLor;

namespace App_DiagS160
{
    public partial class S160UserInfo_Comp : UserControl
    {
        /// <summary>
        /// Owned by the control and exposed through ToDicoConf; writing values into its entries is
        /// what drives the display.
        /// </summary>
        public DicoConf _dc;

        public S160UserInfo_Comp()
        {
            InitializeComponent();
            InitialiseDico();
        }

        private void InitialiseDico()
        {
            _dc = new DicoConf();
            // Ajoute les entrées dans le dictionnaire
            EntryConf e;

            // Emergency State
            e = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 5, 1, 2, EntryType.t_u16, 1));
            // Each default is assigned before its handler is attached, so filling the dictionary
            // does not call RefreshControl.
            e.setValueString("0");
            e.OnValueChange += new EventHandler(ec_OnValueChange);
            _dc.addEntryConf(e);

            // ADC0 Floating
            e = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 1, 20, 2, EntryType.t_s16, 1));
            e.setValueString("0");
            e.OnValueChange += new EventHandler(ec_OnValueChange);
            _dc.addEntryConf(e);

            // ADC0
            e = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 1, 12, 2, EntryType.t_s16, 1));
            e.setValueString("0");
            e.OnValueChange += new EventHandler(ec_OnValueChange);
            _dc.addEntryConf(e);

            // State Power button
            e = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 1101, 2, 1, EntryType.t_u8, 1));
            e.setValueString("0");
            e.OnValueChange += new EventHandler(ec_OnValueChange);
            _dc.addEntryConf(e);

            // State Emergency button
            e = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 1101, 3, 1, EntryType.t_u8, 1));
            e.setValueString("0");
            e.OnValueChange += new EventHandler(ec_OnValueChange);
            _dc.addEntryConf(e);
        }

        public void RefreshControl(DicoConf dc = null)
        {
            EntryConf e;
            UInt16 temp;
            Int16 i;
            Int16 j;

            // Without an argument the control reads _dc; each lookup uses the same keys the
            // entries were registered with.
            if (dc == null) dc = _dc;
            // State Power button
            e = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 1101, 2);
            // On failure the power button panel turns grey, like the emergency button.
            if (e == null || !UInt16.TryParse(e.getValueString(), out temp)) 
            {
                temp = 0;
                pan_OnOff.BackColor = Color.Gray;
            }
            else
            {
                // A non-zero power button value shows red and zero shows green.
                if (temp != 0) pan_OnOff.BackColor = Color.Red;
                else pan_OnOff.BackColor = Color.LawnGreen;
            }

            // State Emergency button
            e = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 1101, 3);
            if (e == null || !UInt16.TryParse(e.getValueString(), out temp))
            {
                temp =  0;
                pan_Emergency.BackColor = Color.Gray;
            }
            else
            {
                // The emergency button uses the opposite colours to the power button: non-zero is
                // green and zero is red.
                if (temp != 0) pan_Emergency.BackColor = Color.LawnGreen;
                else pan_Emergency.BackColor = Color.Red;
            }

            // Info analog
            e = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 1, 12);
            // The entry at 1, 12 is printed as its raw integer followed by "%", with no scaling.
            if (e == null || !Int16.TryParse(e.getValueString(), out i))
                lab_AnalogPercent.Text = "-- %";
            else
                lab_AnalogPercent.Text = i.ToString() + " %";

            // Info ADC0 floating
            e = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 1, 20);
            // The entry at 1, 20 is scaled as j × 3.3 / 4096, then divided by 0.546. For example,
            // 2048 gives 1.65 / 0.546 ≈ 3.02, which shows as "3.0 V".
            if (e == null || !Int16.TryParse(e.getValueString(), out j))
                lab_AnalogVolt.Text = "-.- V";
            else
                lab_AnalogVolt.Text = ((j * 3.3 / 4096) / 0.546).ToString("0.0") + " V";
        }

        public DicoConf ToDicoConf()
        {
            return _dc;
        }

        /// <summary>
        /// The designer does not serialize this property. Reading it returns _dc, and assigning to
        /// it only triggers a refresh without storing the value.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DicoConf ControlDicoConf { get { return this.ToDicoConf(); } protected set { this.RefreshControl(); } }
        private bool ForbidRefreshEvent = false;

        private void ec_OnValueChange(object sender, EventArgs arg)
        {
            // When ForbidRefreshEvent is set, changes to entries leave the display stale until
            // RefreshControl is called.
            if (!ForbidRefreshEvent) this.RefreshControl();
        }
    }
}
