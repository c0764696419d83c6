/*
 * A WinForms user control that shows a 24V output state and a voltage read from two entries of its
 * own DicoConf. The constructor builds that dictionary with default values and hooks each entry's
 * change event to RefreshControl. RefreshControl reads both entries, from _dc or from a dictionary
 * passed in, and sets the indicator panel and the two labels. ToDicoConf and ControlDicoConf hand
 * out _dc so other code can fill its values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using braroRia.ezDico;
using braroRia.norbeLor;

namespace App_DiagS160
{
    public partial class S160OptionInfo_Comp : UserControl
    {
        /// <summary>
        /// The control owns this dictionary; once callers write into its entries, each change
        /// redraws the control through ec_OnValueChange.
        /// </summary>
        public DicoConf _dc;

        public S160OptionInfo_Comp()
        {
            InitializeComponent();
            InitialiseDico();
        }

        private void InitialiseDico()
        {
            _dc = new DicoConf();
            // Ajoute les entrées dans le dictionnaire
            EntryConf e;

            // 24V activation
            e = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 5, 24, 1, EntryType.t_bool, 1));
            // The default is set before the handler is attached, so building the dictionary does
            // not trigger a refresh.
            e.setValueString("False");
            e.OnValueChange += new EventHandler(ec_OnValueChange);
            _dc.addEntryConf(e);

            // VBus info
            e = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 1, 1, 2, EntryType.t_s16, 1));
            e.setValueString("0");
            e.OnValueChange += new EventHandler(ec_OnValueChange);
            _dc.addEntryConf(e);
        }

        public void RefreshControl(DicoConf dc = null)
        {
            EntryConf e;
            Boolean activation = false;
            Int16 printval = 0;
            Boolean error = false;
            // With no argument the control reads its own entries; a passed dictionary is looked up
            // with the same keys.
            if (dc == null) dc = _dc;

            // States 24V output
            e = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 5, 24);
            if (e == null || !Boolean.TryParse(e.getValueString(), out activation))
            {
                activation = false;
                // Any missing or unparsable entry sets error, which forces the disabled display
                // whatever the other entry holds.
                error = true;
            }

            // Retrieve VBus
            e = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 1, 1);
            if (e == null || !Int16.TryParse(e.getValueString(), out printval))
            {
                printval = 0;
                error = true;
            }

            if(!error)
            {
                // Divides the raw value by 100, so 2450 shows as "24.5 V"; the text is set even
                // when the label is then hidden.
                lab_VDecharge.Text = (printval / 100.0).ToString("0.0") + " V";

                if (activation)
                {
                    pan_ExtDischarge.BackColor = Color.LawnGreen;
                    lab_ExtDischarge.Text = "24V activated";

                    lab_VDecharge.Visible = true;
                }
                else
                {
                    pan_ExtDischarge.BackColor = Color.Gray;
                    lab_ExtDischarge.Text = "24V Disabled";

                    // The voltage label is visible only while the 24V output reads true.
                    lab_VDecharge.Visible = false;
                }
            }
            else
            {
                pan_ExtDischarge.BackColor = Color.Gray;
                lab_ExtDischarge.Text = "24V Disabled";

                lab_VDecharge.Visible = false;
            }
        }

        public DicoConf ToDicoConf()
        {
            return _dc;
        }

        /// <summary>
        /// These attributes keep the designer from serializing the property. The setter ignores the
        /// assigned value and only refreshes from _dc.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DicoConf ControlDicoConf { get { return this.ToDicoConf(); } protected set { this.RefreshControl(); } }
        private bool ForbidRefreshEvent = false;

        private void ec_OnValueChange(object sender, EventArgs arg)
        {
            // While ForbidRefreshEvent is true, entry changes do not redraw, and RefreshControl
            // has to be called directly.
            if (!ForbidRefreshEvent) this.RefreshControl();
        }
    }
}
