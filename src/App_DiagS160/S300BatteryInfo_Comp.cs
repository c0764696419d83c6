/*
 * Shows one wheel's battery state in a small panel. The constructor builds a private DicoConf of
 * six entries, each keyed by a peripheral and two indices, and hooks every entry's value-change
 * event to a redraw. SetWheelIndex re-keys those entries and the two lookup fields to one of four
 * wheels. RefreshControl turns the charge level, temperature and status entries into label text
 * and an indicator colour, and ClearControl zeroes the entries and restores the placeholders.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using braroRia.ezDico;
using braroRia.norbeLor;

namespace App_DiagS160 {
    public partial class S300BatteryInfo_Comp : UserControl {
        public DicoConf ControlDicoConf {
            get { return this.ToDicoConf(); }
            // The setter does not store anything; it only redraws the control from _dc.
            protected set { RefreshControl(null); }
        }
        public DicoConf _dc;
        /// <summary>
        /// While true, entry changes no longer redraw, so many entries can be written and
        /// RefreshControl called once afterwards.
        /// </summary>
        public bool ForbidRefreshEvent = false;
        
        /// <summary>
        /// Every lookup uses these keys, and SetWheelIndex keeps them equal to the keys stored in
        /// the entries so getEntryConf still finds them.
        /// </summary>
        private ezDicoPeriph myMspRoue = ezDicoPeriph.e_RoueMSP;
        private ezDicoPeriph myStmRoue = ezDicoPeriph.e_RoueSTM;

        public S300BatteryInfo_Comp() {
            InitializeComponent();
            InitialiseDico();
        }

        /// <summary>
        /// Each entry gets "0" before its handler is attached, so building the dictionary raises no
        /// refresh and the first refresh finds parseable text.
        /// </summary>
        private void InitialiseDico()
        {
            _dc = new DicoConf();

            EntryConf entryBattChargeState = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 5, 1, 2, EntryType.t_u16, 1));
            entryBattChargeState.setValueString(0.ToString());
            entryBattChargeState.OnValueChange += new EventHandler(ec_OnValueChange);
            _dc.addEntryConf(entryBattChargeState);

            EntryConf entryBattVoltage = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueMSP, 1, 10, 2, EntryType.t_u16, 1));
            entryBattVoltage.setValueString(0.ToString());
            entryBattVoltage.OnValueChange += new EventHandler(ec_OnValueChange);
            _dc.addEntryConf(entryBattVoltage);

            EntryConf entryInstantBatteryCurrent = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueMSP, 1, 4, 2, EntryType.t_s16, 1));
            entryInstantBatteryCurrent.setValueString(0.ToString());
            entryInstantBatteryCurrent.OnValueChange += new EventHandler(ec_OnValueChange);
            _dc.addEntryConf(entryInstantBatteryCurrent);

            EntryConf entryBattTemp = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueMSP, 1, 5, 2, EntryType.t_s16, 1));
            entryBattTemp.setValueString(0.ToString());
            entryBattTemp.OnValueChange += new EventHandler(ec_OnValueChange);
            _dc.addEntryConf(entryBattTemp);

            EntryConf entryBattSoC = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueMSP, 6, 6, 1, EntryType.t_s8, 1));
            entryBattSoC.setValueString(0.ToString());
            entryBattSoC.OnValueChange += new EventHandler(ec_OnValueChange);
            _dc.addEntryConf(entryBattSoC);

            EntryConf entryNPBStatus = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueMSP, 8, 5, 1, EntryType.t_s8, 1));
            entryNPBStatus.setValueString(0.ToString());
            entryNPBStatus.OnValueChange += new EventHandler(ec_OnValueChange);
            _dc.addEntryConf(entryNPBStatus);
        }

        /// <summary>
        /// Re-keys entries on any MSP peripheral to the MSP key of wheel wheelIdx, and entries on
        /// any STM peripheral to its STM key, then updates the matching field. For example, 2 turns
        /// e_RoueMSP into e_RoueMSP_2. Values outside 0 to 3 keep the current keys.
        /// </summary>
        public void SetWheelIndex(short wheelIdx) {
            foreach (EntryConf e in _dc._entries) {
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
        /// The keys must match those built in InitialiseDico.
        /// </summary>
        public void ClearControl() {
            _dc.getEntryConf(myStmRoue, 5, 1).setValueString(0.ToString());
            _dc.getEntryConf(myMspRoue, 1, 10).setValueString(0.ToString());
            _dc.getEntryConf(myMspRoue, 1, 4).setValueString(0.ToString());
            _dc.getEntryConf(myMspRoue, 1, 5).setValueString(0.ToString());
            _dc.getEntryConf(myMspRoue, 6, 6).setValueString(0.ToString());
            _dc.getEntryConf(myMspRoue, 8, 5).setValueString(0.ToString());
            // The display is reset after the entries, so the placeholders remain even if a
            // value-change refresh ran in between.
            lab_BattLevel.Text = "-- % Batt Level";
            lab_BattTemp.Text = "- °C";
            pan_BattTemp.BackColor = Color.Gray;
        }

        /// <summary>
        /// With no argument it reads _dc; another DicoConf is read with the same keys for the
        /// current wheel. A missing entry or text that does not parse falls back to a placeholder
        /// or to 0.
        /// </summary>
        public void RefreshControl(DicoConf dc = null) {
            if (dc == null) dc = _dc;
            
            EntryConf eBattSoC = dc.getEntryConf(myMspRoue, 6, 6);
            ushort battSoC;
            // The level is parsed as unsigned, so negative text fails and shows "--".
            if (eBattSoC == null || !UInt16.TryParse(eBattSoC.getValueString(), out battSoC)) lab_BattLevel.Text = "-- % Batt Level";
            else lab_BattLevel.Text = battSoC.ToString() + " % Batt Level";

            EntryConf eBattTemp = dc.getEntryConf(myMspRoue, 1, 5);
            short battTemp;
            if (eBattTemp == null || !Int16.TryParse(eBattTemp.getValueString(), out battTemp)) battTemp = 0;

            EntryConf eNPBState = dc.getEntryConf(myMspRoue, 8, 5);
            ushort npbState;
            if (eNPBState == null || !UInt16.TryParse(eNPBState.getValueString(), out npbState)) {
                npbState = 0;
            }

            // The raw value is divided by 100. 2537 gives "25.4 °C", -150 gives "-01.5 °C", and
            // the zero fallback gives "00.0 °C".
            lab_BattTemp.Text = (battTemp / 100.0).ToString("00.0") + " °C";
            // Either of the two lowest status bits makes the square red. Status 2 gives red,
            // status 4 gives green, and a missing status counts as 0 and gives green.
            if ((npbState & (1 << 0)) != 0 || (npbState & (1 << 1)) != 0) {
                pan_BattTemp.BackColor = Color.Red;
            } else {
                pan_BattTemp.BackColor = Color.LawnGreen;
            }

        }

        public DicoConf ToDicoConf() {
            return _dc;
        }

        /// <summary>
        /// Redraws the whole control from _dc on any single entry change.
        /// </summary>
        private void ec_OnValueChange(object sender, EventArgs arg) {
            if (!ForbidRefreshEvent)
                this.RefreshControl();
        }
    }
}
