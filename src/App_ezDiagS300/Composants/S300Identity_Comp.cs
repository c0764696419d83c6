/*
 * Shows a wheel's identity: serial number, software reference and version, and a
 * regenerative-charge flag. The constructor builds a private DicoConf of five entries and hooks
 * each one's value-change event to RefreshControl. SetWheelIndex re-keys those entries and the
 * lookup fields to one of four wheels. RefreshControl turns the entry text into label and checkbox
 * values, and ClearControl restores the constructor defaults. ToText copies the shown serial and
 * version into a plain-text block.
 */
using System;
using System.Windows.Forms;
using braroRia.ezDico;
using braroRia.norbeLor;

namespace App_ezDiagS300.Composants
{
    public partial class S300Identity_Comp : UserControl {
        public DicoConf ControlDicoConf {
            get { return this.ToDicoConf(); }
            protected set { RefreshControl(null); }
        }
        public DicoConf _dc;
        /// <summary>
        /// While true, entry changes do not redraw; call RefreshControl once after a batch of
        /// writes.
        /// </summary>
        public bool ForbidRefreshEvent = false;

        private ezDicoPeriph myMspRoue = ezDicoPeriph.e_RoueMSP;
        private ezDicoPeriph myStmRoue = ezDicoPeriph.e_RoueSTM;

        /// <summary>
        /// Each entry starts with text it can parse ("0", "False", the hex default) and gets its
        /// handler only afterwards, so building it raises no refresh.
        /// </summary>
        public S300Identity_Comp() {
            InitializeComponent();
            _dc = new DicoConf();
            EntryConf entrySoftSN = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueMSP, 9, 23, 2, EntryType.t_u16, 1));
            entrySoftSN.setValueString(0.ToString());
            entrySoftSN.OnValueChange += new EventHandler(ec_OnValueChange);
            _dc.addEntryConf(entrySoftSN);

            EntryConf entrySoftVer = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueMSP, 9, 2, 2, EntryType.t_u16, 1));
            entrySoftVer.setValueString(0.ToString());
            entrySoftVer.OnValueChange += new EventHandler(ec_OnValueChange);
            _dc.addEntryConf(entrySoftVer);

            EntryConf entrySoftVerMinor = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueMSP, 9, 8, 2, EntryType.t_u16, 1));
            entrySoftVerMinor.setValueString(0.ToString());
            entrySoftVerMinor.OnValueChange += new EventHandler(ec_OnValueChange);
            _dc.addEntryConf(entrySoftVerMinor);

            // This is an eight-byte hex entry; its default text is also used by ClearControl.
            EntryConf entryHardSN = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueMSP, 5, 5, 8, EntryType.t_hexChar, 8));
            entryHardSN.setValueString("00000AA00A100000");
            entryHardSN.OnValueChange += new EventHandler(ec_OnValueChange);
            _dc.addEntryConf(entryHardSN);

            // The regen flag is the only entry on the STM peripheral, so it is looked up with
            // myStmRoue and all the others with myMspRoue.
            EntryConf entryRegen = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 4, 2, 1, EntryType.t_bool, 1));
            entryRegen.setValueString("False");
            entryRegen.OnValueChange += new EventHandler(ec_OnValueChange);
            _dc.addEntryConf(entryRegen);
        }

        /// <summary>
        /// Moves each entry to the MSP or STM key of wheel wheelIdx (0 to 3) and keeps myMspRoue
        /// and myStmRoue in step. Other indices leave the current keys. Lookups in ClearControl and
        /// RefreshControl only find entries after the keys and the fields agree.
        /// </summary>
        public void SetWheelIndex(short wheelIdx) {
            foreach (EntryConf e in this._dc._entries) {
                switch (e.eDesc._idxPeriph) {
                    case ezDicoPeriph.e_RoueMSP:
                    case ezDicoPeriph.e_RoueMSP_1:
                    case ezDicoPeriph.e_RoueMSP_2:
                    case ezDicoPeriph.e_RoueMSP_3:
                        switch (wheelIdx) {
                            case 0:
                                this.myMspRoue = ezDicoPeriph.e_RoueMSP;
                                break;
                            case 1:
                                this.myMspRoue = ezDicoPeriph.e_RoueMSP_1;
                                break;
                            case 2:
                                this.myMspRoue = ezDicoPeriph.e_RoueMSP_2;
                                break;
                            case 3:
                                this.myMspRoue = ezDicoPeriph.e_RoueMSP_3;
                                break;
                        }
                        e.eDesc._idxPeriph = this.myMspRoue;
                        break;
                    case ezDicoPeriph.e_RoueSTM:
                    case ezDicoPeriph.e_RoueSTM_1:
                    case ezDicoPeriph.e_RoueSTM_2:
                    case ezDicoPeriph.e_RoueSTM_3:
                        switch (wheelIdx) {
                            case 0:
                                this.myStmRoue = ezDicoPeriph.e_RoueSTM;
                                break;
                            case 1:
                                this.myStmRoue = ezDicoPeriph.e_RoueSTM_1;
                                break;
                            case 2:
                                this.myStmRoue = ezDicoPeriph.e_RoueSTM_2;
                                break;
                            case 3:
                                this.myStmRoue = ezDicoPeriph.e_RoueSTM_3;
                                break;
                        }
                        e.eDesc._idxPeriph = this.myStmRoue;
                        break;
                }
            }
        }

        /// <summary>
        /// The entries get back the same text the constructor gave them.
        /// </summary>
        public void ClearControl() {
            _dc.getEntryConf(myMspRoue, 9, 23).setValueString(0.ToString());
            _dc.getEntryConf(myMspRoue, 9, 2).setValueString(0.ToString());
            _dc.getEntryConf(myMspRoue, 9, 8).setValueString(0.ToString());
            _dc.getEntryConf(myMspRoue, 5, 5).setValueString("00000AA00A100000");
            _dc.getEntryConf(myStmRoue, 4, 2).setValueString("False");

            // The display is set directly after the entries, so the dashes and the cleared box
            // remain even if a value-change refresh ran in between.
            lab_RefSoft.Text = "-";
            lab_VerSoft.Text = "-";
            lab_Serial.Text = "-";
            cb_RegenActive.Checked = false;
        }

        /// <summary>
        /// Each value falls back to 0, an empty string or false when its entry is missing or its
        /// text does not parse, so a DicoConf without some entries still renders.
        /// </summary>
        public void RefreshControl(DicoConf dc = null) {
            if (dc == null) dc = _dc;

            EntryConf eSoftSN = dc.getEntryConf(myMspRoue, 9, 23);
            ushort softSN;
            if (eSoftSN == null || !UInt16.TryParse(eSoftSN.getValueString(), out softSN)) {
                softSN = 0;
            }

            EntryConf eSoftVer = dc.getEntryConf(myMspRoue, 9, 2);
            ushort softVer;
            if (eSoftVer == null || !UInt16.TryParse(eSoftVer.getValueString(), out softVer)) {
                softVer = 0;
            }

            EntryConf eSoftVerMinor = dc.getEntryConf(myMspRoue, 9, 8);
            ushort softVerMinor;
            if (eSoftVerMinor == null || !UInt16.TryParse(eSoftVerMinor.getValueString(), out softVerMinor)) {
                softVerMinor = 0;
            }

            EntryConf eHardSN = dc.getEntryConf(myMspRoue, 5, 5);

            string wheelSerialNumber;
            if (eHardSN == null) wheelSerialNumber = "";
            else wheelSerialNumber = eHardSN.getValueString();
            // Text of 12 or more characters is cut to its first 12, so the 16-character default
            // shows only 12. Shorter text is shown whole, and a missing entry leaves the label
            // empty.
            if ((wheelSerialNumber.Length) >= 12) wheelSerialNumber = wheelSerialNumber.Substring(0, 12);

            EntryConf eRegen = dc.getEntryConf(myStmRoue, 4, 2);
            bool regenActive;
            if (eRegen == null || !Boolean.TryParse(eRegen.getValueString(), out regenActive)) {
                regenActive = false;
            }

            lab_RefSoft.Text = softSN.ToString();
            // The major number is shown as the character at code 64 plus its value. Major 1 with
            // minor 3 gives "A.3", major 2 gives "B", and the zero fallback gives "@".
            lab_VerSoft.Text = ((Char)(softVer + 64)).ToString() + "." + softVerMinor.ToString();
            lab_Serial.Text = wheelSerialNumber;
            cb_RegenActive.Checked = regenActive;
        }

        public DicoConf ToDicoConf() {
            return this._dc;
        }

        /// <summary>
        /// Reads the labels rather than the entries, so the text matches the last refresh or clear.
        /// The reference and regen flag are left out.
        /// </summary>
        public string ToText() {
            string s = "";
            s += " Wheel identity" + Environment.NewLine;
            s += " **************" + Environment.NewLine;
            s += "    Serial Number           : " + lab_Serial.Text + Environment.NewLine;
            s += "    Software version        : " + lab_VerSoft.Text + Environment.NewLine;
            s += Environment.NewLine;
            return s;
        }

        private void ec_OnValueChange(object sender, EventArgs arg) {
            if (!ForbidRefreshEvent)
                this.RefreshControl();
        }
    }
}
