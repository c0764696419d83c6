/*
 * A read-only status panel for a wheel's STM peripheral, driven by a DicoConf of eight entries
 * created at start-up. RefreshControl decodes one 16-bit status word into fault check boxes and a
 * separate byte into the Emergency box. It also shows five signed readings as temperatures and one
 * as a setpoint percentage. Each entry's OnValueChange handler calls RefreshControl, so writing a
 * new value into _dc redraws the panel, and callers may also pass another DicoConf to display.
 * Missing or unparsable entries show as cleared boxes or "?" labels instead of failing.
 */
using braroRia.norbeLor;
using braroRia.ezDico;
using System;
using System.Windows.Forms;

namespace App_DiagS160
{
    public class S160Statut_Comp : UserControl
    {
        /// <summary>
        /// Public; writing into its entries fires the redraw through ec_OnValueChange.
        /// </summary>
        public DicoConf _dc;
        private System.Windows.Forms.CheckBox cb_RoueOK;
        private System.Windows.Forms.CheckBox cb_TempMosKo;
        private System.Windows.Forms.CheckBox cb_TempMotKO;
        private System.Windows.Forms.CheckBox cb_TempBat;
        private System.Windows.Forms.CheckBox cb_FuseKO;
        private System.Windows.Forms.CheckBox cb_StrapARU;
        private System.Windows.Forms.Label lab_TempBatt1;
        private System.Windows.Forms.Label lab_TempMot;
        private System.Windows.Forms.Label lab_TempMos1;
        private System.Windows.Forms.Label lab_TempMos2;
        private System.Windows.Forms.Label lab_TempBatt2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cb_Emergency;
        private System.Windows.Forms.CheckBox cb_NoBatt;
        private System.Windows.Forms.CheckBox cb_LowBatt;
        private System.Windows.Forms.Label lab_Consigne;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// When true, value-change notifications skip the redraw.
        /// </summary>
        bool ForbidRefreshEvent = false;
        /// <summary>
        /// The getter returns the live _dc, not a copy; the setter does not store the assigned
        /// value and only redraws from _dc.
        /// </summary>
        public DicoConf ControlDicoConf
        {
            get
            {
                return ToDicoConf();
            }

            protected set
            {
                RefreshControl();
            }
        }
        /// <summary>
        /// InitializeComponent must run first because RefreshControl writes to the controls it
        /// creates, and InitialiseDico must come before RefreshControl so that _dc is not null when
        /// it is read.
        /// </summary>
        public S160Statut_Comp()
        {
            InitializeComponent();
            InitialiseDico();
            RefreshControl();
        }

        /// <summary>
        /// Registers eight entries on e_RoueSTM, each starting at "0"; the handler is attached
        /// after the initial value is set, so filling the dictionary triggers no redraw before the
        /// constructor's own RefreshControl.
        /// </summary>
        private void InitialiseDico()
        {
            _dc = new DicoConf();
            // Status word that RefreshControl reads as a bitmask.
            var ec = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 5, 1, 2, EntryType.t_u16, 1));
            ec.setValueString((0).ToString());
            ec.OnValueChange += ec_OnValueChange;
            _dc.addEntryConf(ec);

            // Single byte; any non-zero value checks Emergency.
            ec = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 1103, 3, 1, EntryType.t_u8, 1));
            ec.setValueString((0).ToString());
            ec.OnValueChange += ec_OnValueChange;
            _dc.addEntryConf(ec);

            // Signed 16-bit readings that RefreshControl shows in hundredths, except entry (1,12),
            // which it shows as a whole percentage.
            ec = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 1, 9, 2, EntryType.t_s16, 1));
            ec.setValueString((0).ToString());
            ec.OnValueChange += ec_OnValueChange;
            _dc.addEntryConf(ec);


            ec = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 1, 10, 2, EntryType.t_s16, 1));
            ec.setValueString((0).ToString());
            ec.OnValueChange += ec_OnValueChange;
            _dc.addEntryConf(ec);


            ec = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 1, 11, 2, EntryType.t_s16, 1));
            ec.setValueString((0).ToString());
            ec.OnValueChange += ec_OnValueChange;
            _dc.addEntryConf(ec);

            ec = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 1, 15, 2, EntryType.t_s16, 1));
            ec.setValueString((0).ToString());
            ec.OnValueChange += ec_OnValueChange;
            _dc.addEntryConf(ec);

            ec = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 1, 13, 2, EntryType.t_s16, 1));
            ec.setValueString((0).ToString());
            ec.OnValueChange += ec_OnValueChange;
            _dc.addEntryConf(ec);

            ec = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 1, 12, 2, EntryType.t_s16, 1));
            ec.setValueString((0).ToString());
            ec.OnValueChange += ec_OnValueChange;
            _dc.addEntryConf(ec);

        }

        /// <summary>
        /// Reads from the given dictionary or, when dc is null, from _dc; lookups use the
        /// peripheral and the two indices given at registration, and any entry not found shows as
        /// missing.
        /// </summary>
        public void RefreshControl(DicoConf dc = null)
        {
            if (dc == null) dc = _dc;
            
            var status = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 5, 1);
            ushort u16;

            // A missing entry or non-numeric text makes the status word zero, which unchecks every
            // status box instead of leaving stale flags.
            if (status == null || !ushort.TryParse(status.getValueString(), out u16))
            {
                u16 = 0;
            }

           
            
            var emergency = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 1103, 3);
            ushort u8;

            // A missing or unparsable entry counts as zero, leaving Emergency unchecked.
            if (emergency == null || !ushort.TryParse(emergency.getValueString(), out u8))
            {
                u8 = 0;
            }

            // Each box tests one bit: 0x0241 checks Roue OK (0x1), LowBatt (0x40) and Température
            // Batterie (0x200) and clears the rest, while bits 0x8, 0x10, 0x20, 0x80, 0x100 and
            // those above 0x1000 are not displayed.
            cb_RoueOK.Checked = ((u16 & 0x1) != 0);//ok
            cb_TempMosKo.Checked =  ((u16 & 0x2) != 0);//mos
            cb_TempMotKO.Checked =  ((u16 & 0x4) != 0);//motor
            cb_LowBatt.Checked = ((u16 & 0x40) != 0);//low batt
            cb_TempBat.Checked = ((u16 & 0x200) != 0);//bat
            cb_FuseKO.Checked = ((u16 & 0x400) != 0);//fusible
            cb_StrapARU.Checked = ((u16 & 0x800) != 0);//strap ARU
            cb_NoBatt.Checked = ((u16 & 0x1000) != 0);//No Batt
            cb_Emergency.Checked = (u8 != 0);//Emergency

            var tempB1 = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 1, 9);
            short s16;

            // Readings arrive in hundredths of a degree, so 2350 becomes 23.5°C and -125 becomes
            // -1.25°C; text outside the short range, such as 40000, fails to parse and shows "?",
            // and the decimal separator follows the current culture.
            if (tempB1 == null || !short.TryParse(tempB1.getValueString(), out s16))
                lab_TempBatt1.Text = "?";
            else
                lab_TempBatt1.Text = (s16/100.0).ToString() + "\u00b0C";

            var tempB2 = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 1, 10);
            if (tempB2 == null || !short.TryParse(tempB2.getValueString(), out s16))
                lab_TempBatt2.Text = "?";
            else
                lab_TempBatt2.Text = (s16 / 100.0).ToString() + "\u00b0C";

            var tempM = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 1, 11);
            // s16_1 serves both MOS readings, and each TryParse overwrites it before it is used.
            short s16_1, s16_2;
            if (tempM == null || !short.TryParse(tempM.getValueString(), out s16_2))
                lab_TempMot.Text = "?";
            else
                lab_TempMot.Text = (s16_2 / 100.0).ToString() + "\u00b0C";

            var tempMos1 = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 1, 15);
            if (tempMos1 == null || !short.TryParse(tempMos1.getValueString(), out s16_1))
                lab_TempMos1.Text = "?";
            else
                lab_TempMos1.Text = (s16_1 / 100.0).ToString() + "\u00b0C";

            var tempMos2 = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 1, 13);
            if (tempMos2 == null || !short.TryParse(tempMos2.getValueString(), out s16_1))
                lab_TempMos2.Text = "?";
            else
                lab_TempMos2.Text = (s16_1 / 100.0).ToString() + "\u00b0C";

            var consigneM = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 1, 12);
            // The setpoint is shown as the raw integer followed by %, without the hundredths
            // scaling used for temperatures.
            if (consigneM == null || !short.TryParse(consigneM.getValueString(), out s16))
                lab_Consigne.Text = "?";
            else
                lab_Consigne.Text = s16.ToString()+" %";
        }

        /// <summary>
        /// Returns the live dictionary, so values a caller writes into it reach this control's
        /// handlers.
        /// </summary>
        public DicoConf ToDicoConf()
        {
            return _dc;
        }

        /// <summary>
        /// Shared by every entry, so a change to any single value redraws the whole panel.
        /// </summary>
        void ec_OnValueChange(object sender, EventArgs arg)
        {
            if (!ForbidRefreshEvent)
                RefreshControl();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: every status check box is disabled so the user cannot toggle it, and
        /// each value label holds placeholder text until the constructor's RefreshControl replaces
        /// it.
        /// </summary>
        private void InitializeComponent()
        {
            this.cb_RoueOK = new System.Windows.Forms.CheckBox();
            this.cb_TempMosKo = new System.Windows.Forms.CheckBox();
            this.cb_TempMotKO = new System.Windows.Forms.CheckBox();
            this.cb_TempBat = new System.Windows.Forms.CheckBox();
            this.cb_FuseKO = new System.Windows.Forms.CheckBox();
            this.cb_StrapARU = new System.Windows.Forms.CheckBox();
            this.lab_TempBatt1 = new System.Windows.Forms.Label();
            this.lab_TempMot = new System.Windows.Forms.Label();
            this.lab_TempMos1 = new System.Windows.Forms.Label();
            this.lab_TempMos2 = new System.Windows.Forms.Label();
            this.lab_TempBatt2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cb_LowBatt = new System.Windows.Forms.CheckBox();
            this.cb_NoBatt = new System.Windows.Forms.CheckBox();
            this.cb_Emergency = new System.Windows.Forms.CheckBox();
            this.lab_Consigne = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cb_RoueOK
            // 
            this.cb_RoueOK.AutoSize = true;
            this.cb_RoueOK.Enabled = false;
            this.cb_RoueOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cb_RoueOK.Location = new System.Drawing.Point(11, 19);
            this.cb_RoueOK.Name = "cb_RoueOK";
            this.cb_RoueOK.Size = new System.Drawing.Size(73, 17);
            this.cb_RoueOK.TabIndex = 0;
            this.cb_RoueOK.Text = "Roue OK !";
            this.cb_RoueOK.UseVisualStyleBackColor = true;
            // 
            // cb_TempMosKo
            // 
            this.cb_TempMosKo.AutoSize = true;
            this.cb_TempMosKo.Enabled = false;
            this.cb_TempMosKo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cb_TempMosKo.Location = new System.Drawing.Point(11, 44);
            this.cb_TempMosKo.Name = "cb_TempMosKo";
            this.cb_TempMosKo.Size = new System.Drawing.Size(174, 17);
            this.cb_TempMosKo.TabIndex = 0;
            this.cb_TempMosKo.Text = "Température Electronique (Mos)";
            this.cb_TempMosKo.UseVisualStyleBackColor = true;
            // 
            // cb_TempMotKO
            // 
            this.cb_TempMotKO.AutoSize = true;
            this.cb_TempMotKO.Enabled = false;
            this.cb_TempMotKO.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cb_TempMotKO.Location = new System.Drawing.Point(11, 67);
            this.cb_TempMotKO.Name = "cb_TempMotKO";
            this.cb_TempMotKO.Size = new System.Drawing.Size(119, 17);
            this.cb_TempMotKO.TabIndex = 0;
            this.cb_TempMotKO.Text = "Température Moteur";
            this.cb_TempMotKO.UseVisualStyleBackColor = true;
            // 
            // cb_TempBat
            // 
            this.cb_TempBat.AutoSize = true;
            this.cb_TempBat.Enabled = false;
            this.cb_TempBat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cb_TempBat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Strikeout, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_TempBat.Location = new System.Drawing.Point(11, 90);
            this.cb_TempBat.Name = "cb_TempBat";
            this.cb_TempBat.Size = new System.Drawing.Size(122, 17);
            this.cb_TempBat.TabIndex = 0;
            this.cb_TempBat.Text = "Température Batterie";
            this.cb_TempBat.UseVisualStyleBackColor = true;
            // 
            // cb_FuseKO
            // 
            this.cb_FuseKO.AutoSize = true;
            this.cb_FuseKO.Enabled = false;
            this.cb_FuseKO.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cb_FuseKO.Location = new System.Drawing.Point(11, 146);
            this.cb_FuseKO.Name = "cb_FuseKO";
            this.cb_FuseKO.Size = new System.Drawing.Size(56, 17);
            this.cb_FuseKO.TabIndex = 0;
            this.cb_FuseKO.Text = "Fusible";
            this.cb_FuseKO.UseVisualStyleBackColor = true;
            // 
            // cb_StrapARU
            // 
            this.cb_StrapARU.AutoSize = true;
            this.cb_StrapARU.Enabled = false;
            this.cb_StrapARU.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cb_StrapARU.Location = new System.Drawing.Point(11, 169);
            this.cb_StrapARU.Name = "cb_StrapARU";
            this.cb_StrapARU.Size = new System.Drawing.Size(74, 17);
            this.cb_StrapARU.TabIndex = 0;
            this.cb_StrapARU.Text = "Strap ARU";
            this.cb_StrapARU.UseVisualStyleBackColor = true;
            // 
            // lab_TempBatt1
            // 
            this.lab_TempBatt1.AutoSize = true;
            this.lab_TempBatt1.ForeColor = System.Drawing.Color.Black;
            this.lab_TempBatt1.Location = new System.Drawing.Point(191, 92);
            this.lab_TempBatt1.Name = "lab_TempBatt1";
            this.lab_TempBatt1.Size = new System.Drawing.Size(35, 13);
            this.lab_TempBatt1.TabIndex = 1;
            this.lab_TempBatt1.Text = "label1";
            // 
            // lab_TempMot
            // 
            this.lab_TempMot.AutoSize = true;
            this.lab_TempMot.Location = new System.Drawing.Point(191, 69);
            this.lab_TempMot.Name = "lab_TempMot";
            this.lab_TempMot.Size = new System.Drawing.Size(35, 13);
            this.lab_TempMot.TabIndex = 1;
            this.lab_TempMot.Text = "label1";
            // 
            // lab_TempMos1
            // 
            this.lab_TempMos1.AutoSize = true;
            this.lab_TempMos1.Location = new System.Drawing.Point(191, 46);
            this.lab_TempMos1.Name = "lab_TempMos1";
            this.lab_TempMos1.Size = new System.Drawing.Size(80, 13);
            this.lab_TempMos1.TabIndex = 1;
            this.lab_TempMos1.Text = "lab_TempMos1";
            // 
            // lab_TempMos2
            // 
            this.lab_TempMos2.AutoSize = true;
            this.lab_TempMos2.Location = new System.Drawing.Point(236, 46);
            this.lab_TempMos2.Name = "lab_TempMos2";
            this.lab_TempMos2.Size = new System.Drawing.Size(35, 13);
            this.lab_TempMos2.TabIndex = 1;
            this.lab_TempMos2.Text = "label1";
            // 
            // lab_TempBatt2
            // 
            this.lab_TempBatt2.AutoSize = true;
            this.lab_TempBatt2.Location = new System.Drawing.Point(236, 92);
            this.lab_TempBatt2.Name = "lab_TempBatt2";
            this.lab_TempBatt2.Size = new System.Drawing.Size(35, 13);
            this.lab_TempBatt2.TabIndex = 1;
            this.lab_TempBatt2.Text = "label1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cb_LowBatt);
            this.groupBox1.Controls.Add(this.cb_NoBatt);
            this.groupBox1.Controls.Add(this.lab_TempMos2);
            this.groupBox1.Controls.Add(this.lab_TempMos1);
            this.groupBox1.Controls.Add(this.lab_TempBatt2);
            this.groupBox1.Controls.Add(this.lab_TempMot);
            this.groupBox1.Controls.Add(this.lab_TempBatt1);
            this.groupBox1.Controls.Add(this.cb_StrapARU);
            this.groupBox1.Controls.Add(this.cb_FuseKO);
            this.groupBox1.Controls.Add(this.cb_TempBat);
            this.groupBox1.Controls.Add(this.cb_TempMotKO);
            this.groupBox1.Controls.Add(this.cb_TempMosKo);
            this.groupBox1.Controls.Add(this.cb_RoueOK);
            this.groupBox1.Location = new System.Drawing.Point(4, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(294, 227);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Statut";
            // 
            // cb_LowBatt
            // 
            this.cb_LowBatt.AutoSize = true;
            this.cb_LowBatt.Enabled = false;
            this.cb_LowBatt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cb_LowBatt.Location = new System.Drawing.Point(11, 113);
            this.cb_LowBatt.Name = "cb_LowBatt";
            this.cb_LowBatt.Size = new System.Drawing.Size(62, 17);
            this.cb_LowBatt.TabIndex = 3;
            this.cb_LowBatt.Text = "LowBatt";
            this.cb_LowBatt.UseVisualStyleBackColor = true;
            // 
            // cb_NoBatt
            // 
            this.cb_NoBatt.AutoSize = true;
            this.cb_NoBatt.Enabled = false;
            this.cb_NoBatt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cb_NoBatt.Location = new System.Drawing.Point(11, 192);
            this.cb_NoBatt.Name = "cb_NoBatt";
            this.cb_NoBatt.Size = new System.Drawing.Size(59, 17);
            this.cb_NoBatt.TabIndex = 2;
            this.cb_NoBatt.Text = "No Batt";
            this.cb_NoBatt.UseVisualStyleBackColor = true;
            // 
            // cb_Emergency
            // 
            this.cb_Emergency.AutoSize = true;
            this.cb_Emergency.Enabled = false;
            this.cb_Emergency.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cb_Emergency.Location = new System.Drawing.Point(15, 244);
            this.cb_Emergency.Name = "cb_Emergency";
            this.cb_Emergency.Size = new System.Drawing.Size(76, 17);
            this.cb_Emergency.TabIndex = 4;
            this.cb_Emergency.Text = "Emergency";
            this.cb_Emergency.UseVisualStyleBackColor = true;
            // 
            // lab_Consigne
            // 
            this.lab_Consigne.AutoSize = true;
            this.lab_Consigne.Location = new System.Drawing.Point(240, 248);
            this.lab_Consigne.Name = "lab_Consigne";
            this.lab_Consigne.Size = new System.Drawing.Size(35, 13);
            this.lab_Consigne.TabIndex = 5;
            this.lab_Consigne.Text = "label1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(179, 248);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Consigne";
            // 
            // S160Statut_Comp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lab_Consigne);
            this.Controls.Add(this.cb_Emergency);
            this.Controls.Add(this.groupBox1);
            this.Name = "S160Statut_Comp";
            this.Size = new System.Drawing.Size(303, 284);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
