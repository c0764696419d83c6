/*
 * Shows wheel status as seven coloured indicator panels and five value labels, all fed from a
 * DicoConf holding eight entries. The constructor builds the form and then the entries, and hooks
 * each entry's change event to one handler that repaints the whole control unless
 * ForbidRefreshEvent is set. SetWheelIndex moves the entries and the myMspRoue/myStmRoue lookup
 * fields to one of four wheels together. ClearControl and RefreshControl find entries only through
 * those two fields. RefreshControl can also read from a DicoConf passed in by the caller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Management;

using braroRia;
using braroRia.norbeLor;
using braroRia.ezDico;

namespace App_DiagS300
{
	public class S300ElectronicInfo_Comp : System.Windows.Forms.UserControl
	{
		#region Attributes

		private System.Windows.Forms.Label lab_VPower;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label lab_WheelOK;
		private System.Windows.Forms.Panel pan_WheelOK;
		private System.Windows.Forms.Label lab_LowBatt;
		private System.Windows.Forms.Panel pan_LowBatt;
		private System.Windows.Forms.Label lab_TempMotor;
		private System.Windows.Forms.Label lab_TempElec;
		private System.Windows.Forms.Panel pan_TempMotor;
		private System.Windows.Forms.Panel pan_TempElec;
		private System.Windows.Forms.Label lab_TempBattery;
		private System.Windows.Forms.Panel pan_TempBattery;
		private System.Windows.Forms.Label lab_TMot;
		private System.Windows.Forms.Label lab_TMos;
		private System.Windows.Forms.Label lab_TCell2;
		private System.Windows.Forms.Label lab_TCell1;
		private System.Windows.Forms.Label lab_ElecProtect;
		private System.Windows.Forms.Label lab_IRepeat;
		private System.Windows.Forms.Panel pan_ElecProtect;
		private System.Windows.Forms.Panel pan_IRepeat;

		/// <summary>
		/// Holds the eight entries built in InitialiseDico; ToDicoConf and ControlDicoConf hand out
		/// this same instance.
		/// </summary>
		public DicoConf _dc;
		/// <summary>
		/// When true, entry value changes no longer repaint, so a caller can set several values and
		/// then call RefreshControl once.
		/// </summary>
		public bool ForbidRefreshEvent = false;

		/// <summary>
		/// Peripheral ids used for every lookup in ClearControl and RefreshControl; they start at
		/// wheel 0 and change only in SetWheelIndex.
		/// </summary>
		private ezDicoPeriph myMspRoue = ezDicoPeriph.e_RoueMSP;
		private ezDicoPeriph myStmRoue = ezDicoPeriph.e_RoueSTM;

		private System.ComponentModel.IContainer components = null;

		#endregion


		#region Constructors - Destructor

		public S300ElectronicInfo_Comp()
		{
			InitializeComponent();
			InitialiseDico();
		}

		#endregion

		#region funcUtilities

		/// <summary>
		/// Each entry is keyed by peripheral, index and subindex; the size argument is 2 for the
		/// 16-bit types and 1 for t_u8. Each value is set to "0" before the handler is attached, so
		/// building the dictionary cannot trigger a repaint.
		/// </summary>
		private void InitialiseDico()
		{
			_dc				= new DicoConf();
			EntryConf e;

			e				= new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueMSP,	1, 10, 2, EntryType.t_u16,	1));	e.setValueString(0.ToString());		e.OnValueChange +=new EventHandler(ec_OnValueChange);		_dc.addEntryConf(e);
			e				= new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueMSP,	1, 5, 2, EntryType.t_s16,	1));	e.setValueString(0.ToString());		e.OnValueChange +=new EventHandler(ec_OnValueChange);		_dc.addEntryConf(e);
			e				= new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM,	1, 6, 2, EntryType.t_s16,	1));	e.setValueString(0.ToString());		e.OnValueChange +=new EventHandler(ec_OnValueChange);		_dc.addEntryConf(e);
			e				= new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM,	1, 4, 2, EntryType.t_s16,	1));	e.setValueString(0.ToString());		e.OnValueChange +=new EventHandler(ec_OnValueChange);		_dc.addEntryConf(e);
			e				= new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM,	1, 5, 2, EntryType.t_s16,	1));	e.setValueString(0.ToString());		e.OnValueChange +=new EventHandler(ec_OnValueChange);		_dc.addEntryConf(e);
			e				= new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueMSP,	9, 0, 1, EntryType.t_u8,	1));	e.setValueString(0.ToString());		e.OnValueChange +=new EventHandler(ec_OnValueChange);		_dc.addEntryConf(e);
			e				= new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM,	9, 0, 1, EntryType.t_u8,	1));	e.setValueString(0.ToString());		e.OnValueChange +=new EventHandler(ec_OnValueChange);		_dc.addEntryConf(e);
			e				= new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueMSP,	8, 5, 1, EntryType.t_u8,	1));	e.setValueString(0.ToString());		e.OnValueChange +=new EventHandler(ec_OnValueChange);		_dc.addEntryConf(e);
		}

		/// <summary>
		/// Each entry whose peripheral is any MSP or STM variant is re-targeted, so the call can be
		/// repeated to switch wheels. Example: wheelIdx 2 turns the MSP entries into e_RoueMSP_2
		/// and the STM entries into e_RoueSTM_2. For a value outside 0 to 3 the fields keep their
		/// previous wheel and the entries are set to it. Entries of other peripherals are left
		/// alone.
		/// </summary>
		public void SetWheelIndex(short wheelIdx)
		{
		
			foreach (EntryConf e in _dc._entries)
			{
				switch (e.eDesc._idxPeriph)
				{
					case ezDicoPeriph.e_RoueMSP:
					case ezDicoPeriph.e_RoueMSP_1:
					case ezDicoPeriph.e_RoueMSP_2:
					case ezDicoPeriph.e_RoueMSP_3:
						switch (wheelIdx)
						{
							case 0:
								myMspRoue = ezDicoPeriph.e_RoueMSP;
								break;
							case 1:
								myMspRoue = ezDicoPeriph.e_RoueMSP_1;
								break;
							case 2:
								myMspRoue = ezDicoPeriph.e_RoueMSP_2;
								break;
							case 3:
								myMspRoue = ezDicoPeriph.e_RoueMSP_3;
								break;
						}
						e.eDesc._idxPeriph = myMspRoue;
						break;

					case ezDicoPeriph.e_RoueSTM:
					case ezDicoPeriph.e_RoueSTM_1:
					case ezDicoPeriph.e_RoueSTM_2:
					case ezDicoPeriph.e_RoueSTM_3:
						switch (wheelIdx)
						{
							case 0:
								myStmRoue = ezDicoPeriph.e_RoueSTM;
								break;
							case 1:
								myStmRoue = ezDicoPeriph.e_RoueSTM_1;
								break;
							case 2:
								myStmRoue = ezDicoPeriph.e_RoueSTM_2;
								break;
							case 3:
								myStmRoue = ezDicoPeriph.e_RoueSTM_3;
								break;
						}
						e.eDesc._idxPeriph = myStmRoue;
						break;

					default:
						break;
				}
			}

		}

		/// <summary>
		/// Zero flags parse without error, so any refresh triggered by these writes would paint the
		/// panels green. The grey reset below therefore has to come after the writes.
		/// </summary>
		public void ClearControl()
		{

			_dc.getEntryConf(myMspRoue, 1, 10).setValueString(0.ToString());
			_dc.getEntryConf(myMspRoue, 1, 5).setValueString(0.ToString());
			_dc.getEntryConf(myStmRoue, 1, 6).setValueString(0.ToString());
			_dc.getEntryConf(myStmRoue, 1, 4).setValueString(0.ToString());
			_dc.getEntryConf(myStmRoue, 1, 5).setValueString(0.ToString());
			_dc.getEntryConf(myMspRoue, 9, 0).setValueString(0.ToString());
			_dc.getEntryConf(myStmRoue, 9, 0).setValueString(0.ToString());
			_dc.getEntryConf(myMspRoue, 8, 5).setValueString(0.ToString());

			// Electronic protections
			pan_WheelOK.BackColor		= Color.Gray;
			pan_TempBattery.BackColor	= Color.Gray;
			pan_LowBatt.BackColor		= Color.Gray;
			pan_TempElec.BackColor		= Color.Gray;
			pan_TempMotor.BackColor		= Color.Gray;
			pan_IRepeat.BackColor		= Color.Gray;
			pan_ElecProtect.BackColor	= Color.Gray;
			lab_LowBatt.Text = "Battery voltage";
		}

		/// <summary>
		/// With no argument the control's own entries are read. A different dc is still searched
		/// with the current wheel's peripheral ids.
		/// </summary>
		public void RefreshControl(DicoConf dc = null)
		{
			EntryConf	e;
			UInt16		flagWheel;
			UInt16		MotorFlags;
			UInt16		BatteryFlags;
			// Raw values are in hundredths. They are divided by 100 and rounded to whole units,
			// e.g. 4215 gives "42 V".
			Int16		V_bat, V_cell1, V_cell2, V_mos, V_mot;	// in 1/100 
			bool		WheelAbsent = false;

			if (dc == null)
				dc = _dc;

			// A missing entry, or text that does not parse as UInt16 (negative, above 65535,
			// non-numeric), marks the wheel absent. This applies to the wheel flags and to the
			// motor flags. Missing battery flags only count as 0.
			e = dc.getEntryConf(myMspRoue, 9, 0); if (e == null || !UInt16.TryParse(e.getValueString(), out flagWheel))
			{ flagWheel = 0;  WheelAbsent = true; }

			e = dc.getEntryConf(myStmRoue, 9, 0); if (e == null || !UInt16.TryParse(e.getValueString(), out MotorFlags))
			{ MotorFlags = 0;  WheelAbsent = true; }

			e = dc.getEntryConf(myMspRoue, 8, 5); if (e == null || !UInt16.TryParse(e.getValueString(), out BatteryFlags))
			{ BatteryFlags = 0; }

			// Bit mapping: wheel flag 0x80 drives WheelOK. Battery 0x01, battery 0x02 or motor
			// 0x02 drives battery temperature. Battery 0x10 or 0x80 drives low battery. Motor bits
			// 0x04, 0x08, 0x10 and 0x20 drive electronics temperature, motor temperature,
			// overcurrent and electronic protection. Example: MotorFlags 0x0C with other flags 0
			// paints the two temperature panels red and the rest green.
			if (!WheelAbsent)
			{
				// Electronic protections
				if ((flagWheel & 0x80) != 0) pan_WheelOK.BackColor = Color.Red; else pan_WheelOK.BackColor = Color.LawnGreen;

				if (((BatteryFlags & 0x01) != 0) || ((BatteryFlags & 0x02) != 0) || ((MotorFlags & 0x02) != 0))
				{
					pan_TempBattery.BackColor = Color.Red;
				}
				else { pan_TempBattery.BackColor = Color.LawnGreen; };

				// The label text changes along with the colour; the absent branch and ClearControl
				// restore the neutral text.
				if (((BatteryFlags & 0x10) != 0) || ((BatteryFlags & 0x80) != 0))
				{
					pan_LowBatt.BackColor = Color.Red;
					lab_LowBatt.Text = "Battery voltage low";
				}
				else
				{
					pan_LowBatt.BackColor = Color.LawnGreen;
					lab_LowBatt.Text = "Battery voltage OK";
				}

				if ((MotorFlags & 0x04) != 0) pan_TempElec.BackColor = Color.Red; else pan_TempElec.BackColor = Color.LawnGreen;
				if ((MotorFlags & 0x08) != 0) pan_TempMotor.BackColor = Color.Red; else pan_TempMotor.BackColor = Color.LawnGreen;
				if ((MotorFlags & 0x10) != 0) pan_IRepeat.BackColor = Color.Red; else pan_IRepeat.BackColor = Color.LawnGreen;
				if ((MotorFlags & 0x20) != 0) pan_ElecProtect.BackColor = Color.Red; else pan_ElecProtect.BackColor = Color.LawnGreen;
			}
			else
			{
				// Electronic protections
				pan_WheelOK.BackColor		= Color.Gray;
				// Absent wheel or motor flags grey out every indicator, whatever the battery flags
				// say.
				pan_TempBattery.BackColor	= Color.Gray;
				pan_LowBatt.BackColor		= Color.Gray;
				pan_TempElec.BackColor		= Color.Gray;
				pan_TempMotor.BackColor		= Color.Gray;
				pan_IRepeat.BackColor		= Color.Gray;
				pan_ElecProtect.BackColor	= Color.Gray;
				lab_LowBatt.Text = "Battery voltage";
			}

			// Voltage, temperatures
			e = dc.getEntryConf(myMspRoue, 1, 10); if (e == null || !Int16.TryParse(e.getValueString(), out V_bat))	lab_VPower.Text	= "- V"; else lab_VPower.Text	= (((double)V_bat) / 100d).ToString("0") + " V";
			// These label updates run regardless of WheelAbsent; each label falls back to its dash
			// placeholder on its own. Int16 limits the shown range to about -327 to 327.
			e = dc.getEntryConf(myMspRoue, 1, 5); if  (e == null || !Int16.TryParse(e.getValueString(), out V_cell1))	lab_TCell1.Text	= "- °C"; else lab_TCell1.Text	= (((double)V_cell1) / 100d).ToString("0") + " °C";
			e = dc.getEntryConf(myStmRoue, 1, 6); if  (e == null || !Int16.TryParse(e.getValueString(), out V_cell2))	lab_TCell2.Text	= "- °C"; else lab_TCell2.Text	= (((double)V_cell2) / 100d).ToString("0") + " °C";
			e = dc.getEntryConf(myStmRoue, 1, 4); if  (e == null || !Int16.TryParse(e.getValueString(), out V_mos))		lab_TMos.Text	= "- °C"; else lab_TMos.Text	= (((double)V_mos) / 100d).ToString("0") + " °C";
			e = dc.getEntryConf(myStmRoue, 1, 5); if  (e == null || !Int16.TryParse(e.getValueString(), out V_mot))		lab_TMot.Text	= "- °C"; else lab_TMot.Text	= (((double)V_mot) / 100d).ToString("0") + " °C";

		}

		public DicoConf	ToDicoConf()
		{
			return _dc;
		}
		#endregion

		#region Events

		/// <summary>
		/// Every entry shares this handler, so a change to any single value repaints all indicators
		/// and labels.
		/// </summary>
		private void ec_OnValueChange(object sender, System.EventArgs arg)
		{
			if (ForbidRefreshEvent == false)
				RefreshControl();
		}

		#endregion


		#region properties

		/// <summary>
		/// The setter ignores the assigned value and only refreshes from _dc.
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
		#endregion


		#region control
		/// <summary>
		/// Only designer-created components are disposed here; _dc and the entries' event
		/// subscriptions are not touched.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lab_VPower = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lab_ElecProtect = new System.Windows.Forms.Label();
            this.lab_IRepeat = new System.Windows.Forms.Label();
            this.lab_TempMotor = new System.Windows.Forms.Label();
            this.lab_TempElec = new System.Windows.Forms.Label();
            this.pan_ElecProtect = new System.Windows.Forms.Panel();
            this.pan_IRepeat = new System.Windows.Forms.Panel();
            this.pan_TempMotor = new System.Windows.Forms.Panel();
            this.pan_TempElec = new System.Windows.Forms.Panel();
            this.lab_TempBattery = new System.Windows.Forms.Label();
            this.pan_TempBattery = new System.Windows.Forms.Panel();
            this.lab_LowBatt = new System.Windows.Forms.Label();
            this.lab_TMot = new System.Windows.Forms.Label();
            this.pan_LowBatt = new System.Windows.Forms.Panel();
            this.lab_TMos = new System.Windows.Forms.Label();
            this.lab_WheelOK = new System.Windows.Forms.Label();
            this.lab_TCell2 = new System.Windows.Forms.Label();
            this.lab_TCell1 = new System.Windows.Forms.Label();
            this.pan_WheelOK = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lab_VPower
            // 
            this.lab_VPower.Location = new System.Drawing.Point(149, 42);
            this.lab_VPower.Name = "lab_VPower";
            this.lab_VPower.Size = new System.Drawing.Size(40, 13);
            this.lab_VPower.TabIndex = 1;
            this.lab_VPower.Text = "- V";
            this.lab_VPower.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lab_ElecProtect);
            this.groupBox1.Controls.Add(this.lab_IRepeat);
            this.groupBox1.Controls.Add(this.lab_TempMotor);
            this.groupBox1.Controls.Add(this.lab_TempElec);
            this.groupBox1.Controls.Add(this.pan_ElecProtect);
            this.groupBox1.Controls.Add(this.pan_IRepeat);
            this.groupBox1.Controls.Add(this.pan_TempMotor);
            this.groupBox1.Controls.Add(this.pan_TempElec);
            this.groupBox1.Controls.Add(this.lab_TempBattery);
            this.groupBox1.Controls.Add(this.pan_TempBattery);
            this.groupBox1.Controls.Add(this.lab_LowBatt);
            this.groupBox1.Controls.Add(this.lab_TMot);
            this.groupBox1.Controls.Add(this.pan_LowBatt);
            this.groupBox1.Controls.Add(this.lab_TMos);
            this.groupBox1.Controls.Add(this.lab_WheelOK);
            this.groupBox1.Controls.Add(this.lab_TCell2);
            this.groupBox1.Controls.Add(this.lab_TCell1);
            this.groupBox1.Controls.Add(this.pan_WheelOK);
            this.groupBox1.Controls.Add(this.lab_VPower);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(250, 175);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Wheel general information";
            // 
            // lab_ElecProtect
            // 
            this.lab_ElecProtect.AutoSize = true;
            this.lab_ElecProtect.Location = new System.Drawing.Point(32, 147);
            this.lab_ElecProtect.Name = "lab_ElecProtect";
            this.lab_ElecProtect.Size = new System.Drawing.Size(105, 13);
            this.lab_ElecProtect.TabIndex = 11;
            this.lab_ElecProtect.Text = "Electronic Protection";
            // 
            // lab_IRepeat
            // 
            this.lab_IRepeat.AutoSize = true;
            this.lab_IRepeat.Location = new System.Drawing.Point(32, 126);
            this.lab_IRepeat.Name = "lab_IRepeat";
            this.lab_IRepeat.Size = new System.Drawing.Size(110, 13);
            this.lab_IRepeat.TabIndex = 11;
            this.lab_IRepeat.Text = "Overcurrent detection";
            // 
            // lab_TempMotor
            // 
            this.lab_TempMotor.AutoSize = true;
            this.lab_TempMotor.Location = new System.Drawing.Point(32, 105);
            this.lab_TempMotor.Name = "lab_TempMotor";
            this.lab_TempMotor.Size = new System.Drawing.Size(93, 13);
            this.lab_TempMotor.TabIndex = 11;
            this.lab_TempMotor.Text = "Motor temperature";
            // 
            // lab_TempElec
            // 
            this.lab_TempElec.AutoSize = true;
            this.lab_TempElec.Location = new System.Drawing.Point(32, 84);
            this.lab_TempElec.Name = "lab_TempElec";
            this.lab_TempElec.Size = new System.Drawing.Size(118, 13);
            this.lab_TempElec.TabIndex = 11;
            this.lab_TempElec.Text = "Electronics temperature";
            // 
            // pan_ElecProtect
            // 
            this.pan_ElecProtect.BackColor = System.Drawing.Color.Gray;
            this.pan_ElecProtect.Location = new System.Drawing.Point(11, 145);
            this.pan_ElecProtect.Name = "pan_ElecProtect";
            this.pan_ElecProtect.Size = new System.Drawing.Size(15, 15);
            this.pan_ElecProtect.TabIndex = 10;
            // 
            // pan_IRepeat
            // 
            this.pan_IRepeat.BackColor = System.Drawing.Color.Gray;
            this.pan_IRepeat.Location = new System.Drawing.Point(11, 124);
            this.pan_IRepeat.Name = "pan_IRepeat";
            this.pan_IRepeat.Size = new System.Drawing.Size(15, 15);
            this.pan_IRepeat.TabIndex = 10;
            // 
            // pan_TempMotor
            // 
            this.pan_TempMotor.BackColor = System.Drawing.Color.Gray;
            this.pan_TempMotor.Location = new System.Drawing.Point(11, 103);
            this.pan_TempMotor.Name = "pan_TempMotor";
            this.pan_TempMotor.Size = new System.Drawing.Size(15, 15);
            this.pan_TempMotor.TabIndex = 10;
            // 
            // pan_TempElec
            // 
            this.pan_TempElec.BackColor = System.Drawing.Color.Gray;
            this.pan_TempElec.Location = new System.Drawing.Point(11, 82);
            this.pan_TempElec.Name = "pan_TempElec";
            this.pan_TempElec.Size = new System.Drawing.Size(15, 15);
            this.pan_TempElec.TabIndex = 10;
            // 
            // lab_TempBattery
            // 
            this.lab_TempBattery.AutoSize = true;
            this.lab_TempBattery.Location = new System.Drawing.Point(32, 63);
            this.lab_TempBattery.Name = "lab_TempBattery";
            this.lab_TempBattery.Size = new System.Drawing.Size(99, 13);
            this.lab_TempBattery.TabIndex = 11;
            this.lab_TempBattery.Text = "Battery temperature";
            // 
            // pan_TempBattery
            // 
            this.pan_TempBattery.BackColor = System.Drawing.Color.Gray;
            this.pan_TempBattery.Location = new System.Drawing.Point(11, 61);
            this.pan_TempBattery.Name = "pan_TempBattery";
            this.pan_TempBattery.Size = new System.Drawing.Size(15, 15);
            this.pan_TempBattery.TabIndex = 10;
            // 
            // lab_LowBatt
            // 
            this.lab_LowBatt.AutoSize = true;
            this.lab_LowBatt.Location = new System.Drawing.Point(32, 42);
            this.lab_LowBatt.Name = "lab_LowBatt";
            this.lab_LowBatt.Size = new System.Drawing.Size(78, 13);
            this.lab_LowBatt.TabIndex = 11;
            this.lab_LowBatt.Text = "Battery voltage";
            // 
            // lab_TMot
            // 
            this.lab_TMot.Location = new System.Drawing.Point(149, 105);
            this.lab_TMot.Name = "lab_TMot";
            this.lab_TMot.Size = new System.Drawing.Size(40, 13);
            this.lab_TMot.TabIndex = 1;
            this.lab_TMot.Text = "- °C";
            this.lab_TMot.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pan_LowBatt
            // 
            this.pan_LowBatt.BackColor = System.Drawing.Color.Gray;
            this.pan_LowBatt.Location = new System.Drawing.Point(11, 40);
            this.pan_LowBatt.Name = "pan_LowBatt";
            this.pan_LowBatt.Size = new System.Drawing.Size(15, 15);
            this.pan_LowBatt.TabIndex = 10;
            // 
            // lab_TMos
            // 
            this.lab_TMos.Location = new System.Drawing.Point(149, 84);
            this.lab_TMos.Name = "lab_TMos";
            this.lab_TMos.Size = new System.Drawing.Size(40, 13);
            this.lab_TMos.TabIndex = 1;
            this.lab_TMos.Text = "- °C";
            this.lab_TMos.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lab_WheelOK
            // 
            this.lab_WheelOK.AutoSize = true;
            this.lab_WheelOK.Location = new System.Drawing.Point(32, 21);
            this.lab_WheelOK.Name = "lab_WheelOK";
            this.lab_WheelOK.Size = new System.Drawing.Size(62, 13);
            this.lab_WheelOK.TabIndex = 5;
            this.lab_WheelOK.Text = "Wheel OK !";
            // 
            // lab_TCell2
            // 
            this.lab_TCell2.Location = new System.Drawing.Point(195, 63);
            this.lab_TCell2.Name = "lab_TCell2";
            this.lab_TCell2.Size = new System.Drawing.Size(40, 13);
            this.lab_TCell2.TabIndex = 1;
            this.lab_TCell2.Text = "- °C";
            this.lab_TCell2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lab_TCell1
            // 
            this.lab_TCell1.Location = new System.Drawing.Point(149, 63);
            this.lab_TCell1.Name = "lab_TCell1";
            this.lab_TCell1.Size = new System.Drawing.Size(40, 13);
            this.lab_TCell1.TabIndex = 1;
            this.lab_TCell1.Text = "- °C";
            this.lab_TCell1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pan_WheelOK
            // 
            this.pan_WheelOK.BackColor = System.Drawing.Color.Gray;
            this.pan_WheelOK.Location = new System.Drawing.Point(11, 19);
            this.pan_WheelOK.Name = "pan_WheelOK";
            this.pan_WheelOK.Size = new System.Drawing.Size(15, 15);
            this.pan_WheelOK.TabIndex = 4;
            // 
            // S300ElectronicInfo_Comp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "S300ElectronicInfo_Comp";
            this.Size = new System.Drawing.Size(250, 175);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion
	}
}
