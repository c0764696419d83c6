/*
 * Shows five supply voltages, held as signed 16-bit dictionary entries, as text labels.
 * InitialiseDico builds a dictionary of 17 entries and subscribes each one to ec_OnValueChange.
 * Any value change then re-runs RefreshControl, which reads five of those entries and writes them
 * into the labels. The constructor must create the labels and the dictionary before the first
 * refresh runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using braroRia.norbeLor;
using braroRia.ezDico;

namespace App_DiagS160.Composants
{
	public class S160Electric_Comp : UserControl
	{
		/// <summary>
		/// Holds every entry this control listens to; ToDicoConf and ControlDicoConf return this
		/// same object.
		/// </summary>
		public DicoConf _dc;
		private PictureBox pictureBox1;
		private PictureBox pictureBox2;
		private Label lab_VBPlus;
		private Label lab_VFPlus;
		private Label lab_VBatt;
		private Label label1;
		private Label label4;
		private Label lab_V5FC;
		private Label lab_V18;
		private Label label2;
		private Label label3;
		private Label label5;

		public DicoConf ControlDicoConf { get { return ToDicoConf();} protected set { RefreshControl();} }
		/// <summary>
		/// When true, value-change events return without redrawing the labels.
		/// </summary>
		bool ForbidRefreshEvent = false;

		private IContainer components = null;

		public S160Electric_Comp()
		{
			InitializeComponent();
			InitialiseDico();
			RefreshControl();
		}

		void	InitialiseDico()
		{
			_dc = new DicoConf();

			EntryConf e;

			// Creates entries 1 to 17, each starting at 0; the byte counter is enough because the
			// bound stays well below 255.
			for (byte i = 1; i <= 17; i++)
			{
				e = new EntryConf(new EntryDesc(ezDicoPeriph.e_RoueSTM, 1, i, 2, EntryType.t_s16, 1));
				e.setValueString((0).ToString());
				e.OnValueChange += new EventHandler(this.ec_OnValueChange);
				_dc.addEntryConf(e);
			}
		}

		/// <summary>
		/// Passing another DicoConf shows its values without touching _dc; null falls back to the
		/// control's own dictionary.
		/// </summary>
		public void RefreshControl(DicoConf dc = null)
		{
			if (dc == null)
				dc = _dc;

			EntryConf e;

			short VBPlus, VBatt, VFPlus, V18, V5FC;

			// Each reading falls back to 0 when its entry is absent or its text is not a valid
			// short, so a partial dictionary still renders.
			if ((e = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 1, 3)) == null || !short.TryParse(e.getValueString(), out VBPlus))
				VBPlus = 0;
			if ((e = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 1, 4)) == null || !short.TryParse(e.getValueString(), out VBatt))
				VBatt = 0;
			if ((e = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 1, 5)) == null || !short.TryParse(e.getValueString(), out VFPlus))
				VFPlus = 0;
			if ((e = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 1, 8)) == null || !short.TryParse(e.getValueString(), out V18))
				V18 = 0;
			if ((e = dc.getEntryConf(ezDicoPeriph.e_RoueSTM, 1, 14)) == null || !short.TryParse(e.getValueString(), out V5FC))
				V5FC = 0;

			// The scaling treats raw values as hundredths of a volt: 1250 becomes "12.5 v".
			lab_VBatt.Text = (VBatt / 100.0).ToString() + " v";
			lab_VBPlus.Text = (VBPlus / 100.0).ToString() + " v";
			lab_VFPlus.Text = (VFPlus / 100.0).ToString() + " v";
			lab_V5FC.Text = (V5FC / 100.0).ToString() + " v";
			lab_V18.Text = (V18 / 100.0).ToString() + " v";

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
			this.pictureBox2 = new PictureBox();
			this.pictureBox1 = new PictureBox();
			this.lab_VBPlus = new Label();
			this.lab_VFPlus = new Label();
			this.lab_VBatt = new Label();
			this.label1 = new Label();
			this.label4 = new Label();
			this.lab_V5FC = new Label();
			this.lab_V18 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label5 = new Label();
			((ISupportInitialize)(this.pictureBox2)).BeginInit();
			((ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = App_DiagS160.Properties.Resources.ImageHandler_ashx;
			this.pictureBox2.Location = new Point(231, 13);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new Size(134, 90);
			this.pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
			this.pictureBox2.TabIndex = 1;
			this.pictureBox2.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = App_DiagS160.Properties.Resources.fusible_auto_faston_32v_40a;
			this.pictureBox1.Location = new Point(62, 3);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(100, 100);
			this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// lab_VBPlus
			// 
			this.lab_VBPlus.AutoSize = true;
			this.lab_VBPlus.Location = new Point(164, 53);
			this.lab_VBPlus.Name = "lab_VBPlus";
			this.lab_VBPlus.Size = new Size(61, 13);
			this.lab_VBPlus.TabIndex = 2;
			this.lab_VBPlus.Text = "lab_VBPlus";
			// 
			// lab_VFPlus
			// 
			this.lab_VFPlus.AutoSize = true;
			this.lab_VFPlus.Location = new Point(371, 53);
			this.lab_VFPlus.Name = "lab_VFPlus";
			this.lab_VFPlus.Size = new Size(60, 13);
			this.lab_VFPlus.TabIndex = 2;
			this.lab_VFPlus.Text = "lab_VFPlus";
			// 
			// lab_VBatt
			// 
			this.lab_VBatt.AutoSize = true;
			this.lab_VBatt.Location = new Point(3, 53);
			this.lab_VBatt.Name = "lab_VBatt";
			this.lab_VBatt.Size = new Size(53, 13);
			this.lab_VBatt.TabIndex = 2;
			this.lab_VBatt.Text = "lab_VBatt";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(59, 119);
			this.label1.Name = "label1";
			this.label1.Size = new Size(48, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Alim 18V";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new Point(59, 106);
			this.label4.Name = "label4";
			this.label4.Size = new Size(58, 13);
			this.label4.TabIndex = 3;
			this.label4.Text = "Alim 5V FC";
			// 
			// lab_V5FC
			// 
			this.lab_V5FC.AutoSize = true;
			this.lab_V5FC.Location = new Point(124, 106);
			this.lab_V5FC.Name = "lab_V5FC";
			this.lab_V5FC.Size = new Size(53, 13);
			this.lab_V5FC.TabIndex = 3;
			this.lab_V5FC.Text = "lab_V5FC";
			// 
			// lab_V18
			// 
			this.lab_V18.AutoSize = true;
			this.lab_V18.Location = new Point(124, 119);
			this.lab_V18.Name = "lab_V18";
			this.lab_V18.Size = new Size(46, 13);
			this.lab_V18.TabIndex = 3;
			this.lab_V18.Text = "lab_V18";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new Point(3, 31);
			this.label2.Name = "label2";
			this.label2.Size = new Size(61, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "Batt interne";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new Point(164, 31);
			this.label3.Name = "label3";
			this.label3.Size = new Size(20, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "B+";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new Point(371, 31);
			this.label5.Name = "label5";
			this.label5.Size = new Size(19, 13);
			this.label5.TabIndex = 4;
			this.label5.Text = "F+";
			// 
			// S160Electric_Comp
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lab_V18);
			this.Controls.Add(this.lab_V5FC);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lab_VFPlus);
			this.Controls.Add(this.lab_VBatt);
			this.Controls.Add(this.lab_VBPlus);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.pictureBox1);
			this.Name = "S160Electric_Comp";
			this.Size = new Size(432, 141);
			((ISupportInitialize)(this.pictureBox2)).EndInit();
			((ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

	}
}
