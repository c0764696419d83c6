/*
 * Shows internal battery status: the battery count, the charge level, detection and temperature
 * for each of two batteries, and a shared temperature alarm colour. InitialiseDico registers eight
 * entries in _dc and wires each one to ec_OnValueChange, so a value change redraws the control
 * through RefreshControl. RefreshControl reads the entries, falls back to defaults when one is
 * missing or unparsable, and sets label text, panel colours and visibility. Unlike the electric
 * control, the constructor does not refresh, so the designer texts stay until the first value
 * change or an explicit RefreshControl call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using braroRia.norbeLor;
using braroRia.ezDico;

namespace App_DiagS160
{
	public class S160BatteriesInfo_Comp : UserControl
	{
		/// <summary>
		/// The same object that ToDicoConf and ControlDicoConf return; setting values on its
		/// entries triggers the redraw.
		/// </summary>
		public DicoConf _dc;
		private Label lab_Batt1Temp;
		private GroupBox groupBox1;
		private Label lab_Batt1TempText;
		private Panel pan_Batt1Temp;
		private Label lab_Batt1Detected;
		private Panel pan_Batt1Detected;
		private Label lab_Batt2TempText;
		private Panel pan_Batt2Temp;
		private Label lab_Batt2Titre;
		private Label lab_Batt2Detected;
		private Label lab_Batt1Titre;
		private Panel pan_Batt2Detected;
		private Label lab_Batt2Temp;
		private Label lab_NbBattInt;
		private Label lab_BattLevel;

		public DicoConf ControlDicoConf { get { return ToDicoConf(); } protected set { RefreshControl(); } }
		/// <summary>
		/// When true, ec_OnValueChange returns without redrawing.
		/// </summary>
		bool ForbidRefreshEvent = false;

		private IContainer components = null;

		public S160BatteriesInfo_Comp()
		{
			InitializeComponent();
			// Must follow InitializeComponent, because later change events call RefreshControl,
			// which writes to the controls created there.
			InitialiseDico();
		}

		void	InitialiseDico()
		{
			_dc = new DicoConf();

			EntryConf e;

			// Each entry gets its value of 0 before its handler is attached, so this initial value
			// cannot trigger a refresh.
			e = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 5, 1, 2, EntryType.t_u16, 1));
			e.setValueString((0).ToString());
			e.OnValueChange += new EventHandler(this.ec_OnValueChange);
			_dc.addEntryConf(e);

			e = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 8, 12, 1, EntryType.t_u8, 1));
			e.setValueString((0).ToString());
			e.OnValueChange += new EventHandler(this.ec_OnValueChange);
			_dc.addEntryConf(e);

			e = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 1, 4, 2, EntryType.t_s16, 1));
			e.setValueString((0).ToString());
			e.OnValueChange += new EventHandler(this.ec_OnValueChange);
			_dc.addEntryConf(e);

			e = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 6, 4, 1, EntryType.t_u8, 1));
			e.setValueString((0).ToString());
			e.OnValueChange += new EventHandler(this.ec_OnValueChange);
			_dc.addEntryConf(e);

			e = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 1, 6, 2, EntryType.t_s16, 1));
			e.setValueString((0).ToString());
			e.OnValueChange += new EventHandler(this.ec_OnValueChange);
			_dc.addEntryConf(e);

			e = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 1, 9, 2, EntryType.t_s16, 1));
			e.setValueString((0).ToString());
			e.OnValueChange += new EventHandler(this.ec_OnValueChange);
			_dc.addEntryConf(e);

			e = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 1, 7, 2, EntryType.t_s16, 1));
			e.setValueString((0).ToString());
			e.OnValueChange += new EventHandler(this.ec_OnValueChange);
			_dc.addEntryConf(e);

			e = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 1, 10, 2, EntryType.t_s16, 1));
			e.setValueString((0).ToString());
			e.OnValueChange += new EventHandler(this.ec_OnValueChange);
			_dc.addEntryConf(e);
		}

		public void RefreshControl(DicoConf dc = null)
		{
			if (dc == null)
				dc = _dc;

			EntryConf e;

			// The count is parsed as a ushort; a missing or non-numeric entry shows as 0.
			e = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 8, 12);
			ushort NbBattInt;
			if (e == null || !ushort.TryParse(e.getValueString(), out NbBattInt))
				NbBattInt = 0;

			short T1, T2, T1Bas, T2Bas;
			ushort GoodStatus;
			if ((e = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 5, 1)) == null || !ushort.TryParse(e.getValueString(), out GoodStatus))
				GoodStatus = 0;
			ushort BattLevel;
			// Unlike the other readings, a missing or invalid level shows "--" rather than 0.
			if ((e = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 6, 4)) == null || !ushort.TryParse(e.getValueString(), out BattLevel))
				lab_BattLevel.Text = "-- % Batt Level";
			else
				lab_BattLevel.Text = BattLevel.ToString() + " % Batt Level";
			                
			if ((e = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 1, 6)) == null || !short.TryParse(e.getValueString(), out T1Bas))
				T1Bas = 0;
			if ((e = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 1, 9)) == null || !short.TryParse(e.getValueString(), out T1))
				T1 = 0;
			if ((e = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 1, 7)) == null || !short.TryParse(e.getValueString(), out T2Bas))
				T2Bas = 0;
			if ((e = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 1, 10)) == null || !short.TryParse(e.getValueString(), out T2))
				T2 = 0;

			lab_NbBattInt.Text = "Nb int : " + NbBattInt.ToString();
			
			// Values are hundredths of a degree, formatted with at least two integer digits: 2350
			// gives "23.5 °C" and -500 gives "-05.0 °C".
			lab_Batt1Temp.Text = (T1 / 100.0).ToString("00.0") + " °C";
			lab_Batt2Temp.Text = (T2 / 100.0).ToString("00.0") + " °C";

			// Each battery has three states. A low reading above 220 means the battery is
			// detected: then a temperature above -4000 gives green with the temperature shown, and
			// anything else gives red with it hidden. A low reading of 220 or less, including the
			// 0 fallback, gives gray and hides the temperature. For example, T1Bas 300 with T1
			// -4100 gives red.
			if (T1Bas > 220)
			{
				if (T1 > -4000)
				{
					pan_Batt1Detected.BackColor = Color.LawnGreen;
					lab_Batt1Temp.Visible = true;
					lab_Batt1TempText.Visible = true;
					pan_Batt1Temp.Visible = true;
				}
				else
				{
					pan_Batt1Detected.BackColor = Color.Red;
					lab_Batt1Temp.Visible = false;
					lab_Batt1TempText.Visible = false;
					pan_Batt1Temp.Visible = false;
				}
			}
			else
			{
				pan_Batt1Detected.BackColor = Color.Gray;
				lab_Batt1Temp.Visible = false;
				lab_Batt1TempText.Visible = false;
				pan_Batt1Temp.Visible = false;
			}
			// The second battery follows the same rules as the first, using its own readings.
			if (T2Bas > 220)
			{
				if (T2 > -4000)
				{
					pan_Batt2Detected.BackColor = Color.LawnGreen;
					lab_Batt2Temp.Visible = true;
					lab_Batt2TempText.Visible = true;
					pan_Batt2Temp.Visible = true;
				}
				else
				{
					pan_Batt2Detected.BackColor = Color.Red;
					lab_Batt2Temp.Visible = false;
					lab_Batt2TempText.Visible = false;
					pan_Batt2Temp.Visible = false;
				}
			}
			else
			{
				pan_Batt2Detected.BackColor = Color.Gray;
				lab_Batt2Temp.Visible = false;
				lab_Batt2TempText.Visible = false;
				pan_Batt2Temp.Visible = false;
			}

			// Bit 0x200 of the status word turns both temperature panels red together; a missing
			// status reads as 0 and gives green. The colour is set even on hidden panels, so it
			// already applies when they become visible.
			if ((GoodStatus & 0x200) != 0)
			{
				pan_Batt1Temp.BackColor = Color.Red;
				pan_Batt2Temp.BackColor = Color.Red;
			}
			else
			{
				pan_Batt1Temp.BackColor = Color.LawnGreen;
				pan_Batt2Temp.BackColor = Color.LawnGreen;
			}

		}

		public DicoConf ToDicoConf()
		{
			return _dc;
		}

		void ec_OnValueChange(object sender, EventArgs arg)
		{
			if (ForbidRefreshEvent)
				return;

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

		private void InitializeComponent()
		{
			this.lab_Batt1Temp = new Label();
			this.groupBox1 = new GroupBox();
			this.lab_Batt2TempText = new Label();
			this.lab_Batt1TempText = new Label();
			this.pan_Batt2Temp = new Panel();
			this.lab_Batt2Titre = new Label();
			this.pan_Batt1Temp = new Panel();
			this.lab_Batt2Detected = new Label();
			this.lab_Batt1Titre = new Label();
			this.pan_Batt2Detected = new Panel();
			this.lab_NbBattInt = new Label();
			this.lab_BattLevel = new Label();
			this.lab_Batt1Detected = new Label();
			this.lab_Batt2Temp = new Label();
			this.pan_Batt1Detected = new Panel();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lab_Batt1Temp
			// 
			this.lab_Batt1Temp.Location = new Point(61, 91);
			this.lab_Batt1Temp.Name = "lab_Batt1Temp";
			this.lab_Batt1Temp.RightToLeft = RightToLeft.No;
			this.lab_Batt1Temp.Size = new Size(46, 15);
			this.lab_Batt1Temp.TabIndex = 1;
			this.lab_Batt1Temp.Text = "- °C";
			this.lab_Batt1Temp.TextAlign = ContentAlignment.TopRight;
			this.lab_Batt1Temp.Visible = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lab_Batt2TempText);
			this.groupBox1.Controls.Add(this.lab_Batt1TempText);
			this.groupBox1.Controls.Add(this.pan_Batt2Temp);
			this.groupBox1.Controls.Add(this.lab_Batt2Titre);
			this.groupBox1.Controls.Add(this.pan_Batt1Temp);
			this.groupBox1.Controls.Add(this.lab_Batt2Detected);
			this.groupBox1.Controls.Add(this.lab_Batt1Titre);
			this.groupBox1.Controls.Add(this.pan_Batt2Detected);
			this.groupBox1.Controls.Add(this.lab_NbBattInt);
			this.groupBox1.Controls.Add(this.lab_BattLevel);
			this.groupBox1.Controls.Add(this.lab_Batt1Detected);
			this.groupBox1.Controls.Add(this.lab_Batt2Temp);
			this.groupBox1.Controls.Add(this.pan_Batt1Detected);
			this.groupBox1.Controls.Add(this.lab_Batt1Temp);
			this.groupBox1.Location = new Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(230, 130);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Batteries information";
			// 
			// lab_Batt2TempText
			// 
			this.lab_Batt2TempText.AutoSize = true;
			this.lab_Batt2TempText.Location = new Point(142, 91);
			this.lab_Batt2TempText.Name = "lab_Batt2TempText";
			this.lab_Batt2TempText.Size = new Size(37, 13);
			this.lab_Batt2TempText.TabIndex = 9;
			this.lab_Batt2TempText.Text = "Temp.";
			this.lab_Batt2TempText.Visible = false;
			// 
			// lab_Batt1TempText
			// 
			this.lab_Batt1TempText.AutoSize = true;
			this.lab_Batt1TempText.Location = new Point(30, 91);
			this.lab_Batt1TempText.Name = "lab_Batt1TempText";
			this.lab_Batt1TempText.Size = new Size(37, 13);
			this.lab_Batt1TempText.TabIndex = 9;
			this.lab_Batt1TempText.Text = "Temp.";
			this.lab_Batt1TempText.Visible = false;
			// 
			// pan_Batt2Temp
			// 
			this.pan_Batt2Temp.BackColor = Color.Gray;
			this.pan_Batt2Temp.Location = new Point(121, 89);
			this.pan_Batt2Temp.Name = "pan_Batt2Temp";
			this.pan_Batt2Temp.Size = new Size(15, 15);
			this.pan_Batt2Temp.TabIndex = 8;
			this.pan_Batt2Temp.Visible = false;
			// 
			// lab_Batt2Titre
			// 
			this.lab_Batt2Titre.AutoSize = true;
			this.lab_Batt2Titre.Location = new Point(118, 50);
			this.lab_Batt2Titre.Name = "lab_Batt2Titre";
			this.lab_Batt2Titre.Size = new Size(50, 13);
			this.lab_Batt2Titre.TabIndex = 7;
			this.lab_Batt2Titre.Text = "Batt Int 2";
			// 
			// pan_Batt1Temp
			// 
			this.pan_Batt1Temp.BackColor = Color.Gray;
			this.pan_Batt1Temp.Location = new Point(9, 89);
			this.pan_Batt1Temp.Name = "pan_Batt1Temp";
			this.pan_Batt1Temp.Size = new Size(15, 15);
			this.pan_Batt1Temp.TabIndex = 8;
			this.pan_Batt1Temp.Visible = false;
			// 
			// lab_Batt2Detected
			// 
			this.lab_Batt2Detected.AutoSize = true;
			this.lab_Batt2Detected.Location = new Point(142, 70);
			this.lab_Batt2Detected.Name = "lab_Batt2Detected";
			this.lab_Batt2Detected.Size = new Size(77, 13);
			this.lab_Batt2Detected.TabIndex = 7;
			this.lab_Batt2Detected.Text = "Detected / KO";
			// 
			// lab_Batt1Titre
			// 
			this.lab_Batt1Titre.AutoSize = true;
			this.lab_Batt1Titre.Location = new Point(6, 50);
			this.lab_Batt1Titre.Name = "lab_Batt1Titre";
			this.lab_Batt1Titre.Size = new Size(50, 13);
			this.lab_Batt1Titre.TabIndex = 7;
			this.lab_Batt1Titre.Text = "Batt Int 1";
			// 
			// pan_Batt2Detected
			// 
			this.pan_Batt2Detected.BackColor = Color.Gray;
			this.pan_Batt2Detected.Location = new Point(121, 68);
			this.pan_Batt2Detected.Name = "pan_Batt2Detected";
			this.pan_Batt2Detected.Size = new Size(15, 15);
			this.pan_Batt2Detected.TabIndex = 6;
			// 
			// lab_NbBattInt
			// 
			this.lab_NbBattInt.AutoSize = true;
			this.lab_NbBattInt.Location = new Point(6, 16);
			this.lab_NbBattInt.Name = "lab_NbBattInt";
			this.lab_NbBattInt.Size = new Size(69, 13);
			this.lab_NbBattInt.TabIndex = 7;
			this.lab_NbBattInt.Text = "Nb Batt int : -";
			// 
			// lab_BattLevel
			// 
			this.lab_BattLevel.AutoSize = true;
			this.lab_BattLevel.Location = new Point(6, 34);
			this.lab_BattLevel.Name = "lab_BattLevel";
			this.lab_BattLevel.Size = new Size(75, 13);
			this.lab_BattLevel.TabIndex = 7;
			this.lab_BattLevel.Text = "-- % Batt Level";
			// 
			// lab_Batt1Detected
			// 
			this.lab_Batt1Detected.AutoSize = true;
			this.lab_Batt1Detected.Location = new Point(30, 70);
			this.lab_Batt1Detected.Name = "lab_Batt1Detected";
			this.lab_Batt1Detected.Size = new Size(77, 13);
			this.lab_Batt1Detected.TabIndex = 7;
			this.lab_Batt1Detected.Text = "Detected / KO";
			// 
			// lab_Batt2Temp
			// 
			this.lab_Batt2Temp.Location = new Point(176, 91);
			this.lab_Batt2Temp.Name = "lab_Batt2Temp";
			this.lab_Batt2Temp.Size = new Size(43, 13);
			this.lab_Batt2Temp.TabIndex = 1;
			this.lab_Batt2Temp.Text = "- °C";
			this.lab_Batt2Temp.TextAlign = ContentAlignment.TopRight;
			this.lab_Batt2Temp.Visible = false;
			// 
			// pan_Batt1Detected
			// 
			this.pan_Batt1Detected.BackColor = Color.Gray;
			this.pan_Batt1Detected.Location = new Point(9, 68);
			this.pan_Batt1Detected.Name = "pan_Batt1Detected";
			this.pan_Batt1Detected.Size = new Size(15, 15);
			this.pan_Batt1Detected.TabIndex = 6;
			// 
			// S160BatteriesInfo_Comp
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Name = "S160BatteriesInfo_Comp";
			this.Size = new Size(234, 130);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}

	}
}
