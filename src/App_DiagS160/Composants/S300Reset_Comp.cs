/*
 * A user control with two buttons that each find an ez-Box over a USB serial port and write
 * configuration entries to the MSP peripheral of the selected wheel. Both click handlers follow
 * the same path. They pick a port (automatically when one is found, through a PortSelector dialog
 * when several are), open it, check that a box answers through SearchCommType, send entries with
 * setEntryConfig and then close the port. SetWheelIndex must be called before a click to target
 * any wheel other than wheel 0, because the chosen peripheral is held in fields that both handlers
 * read.
 */
using braroRia;
using braroRia.norbeLor;
using braroRia.ezDico;
using braroRia.Lib.Communication.ezSerialPort;
using System;
using System.Linq;
using System.Windows.Forms;

namespace App_DiagS160.Composants
{
    public class S300Reset_Comp :UserControl
    {
        /// <summary>
        /// Protocol helper built once in the constructor and reused on every click, both to detect
        /// the communication type and to send entries.
        /// </summary>
        ezBox ezB;
        /// <summary>
        /// Target peripherals, which stay at wheel 0 until SetWheelIndex changes them.
        /// </summary>
        ezDicoPeriph myMspRoue = ezDicoPeriph.e_RoueMSP;
        ezDicoPeriph myStmRoue = ezDicoPeriph.e_RoueSTM;
        /// <summary>
        /// Port of the latest click, kept in a field so the finally block can close it; each click
        /// overwrites it.
        /// </summary>
        SafeSerialPort sp;
        private System.Windows.Forms.Button bp_resetMSP;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button bp_ForcedCharge;
        private System.ComponentModel.IContainer components = null;

        public S300Reset_Comp()
        {
            InitializeComponent();
            ezB = new ezBox(new DicoDesc(), false);
        }

        /// <summary>
        /// From (0 to 3)
        /// </summary>
        /// <param name="wheelIdx"></param>
        public void SetWheelIndex(Int16 wheelIdx)
        {
            // Maps wheel index 0..3 to the matching MSP and STM pair and changes both fields
            // together; any other value matches no case and keeps the previous pair, so passing 5
            // after 2 leaves the wheel 2 peripherals selected.
            switch (wheelIdx)
            {
                case 0:
                    myMspRoue = ezDicoPeriph.e_RoueMSP;
                    myStmRoue = ezDicoPeriph.e_RoueSTM;
                    break;
                case 1:
                    myMspRoue = ezDicoPeriph.e_RoueMSP_1;
                    myStmRoue = ezDicoPeriph.e_RoueSTM_1;
                    break;
                case 2:
                    myMspRoue = ezDicoPeriph.e_RoueMSP_2;
                    myStmRoue = ezDicoPeriph.e_RoueSTM_2;
                    break;
                case 3:
                    myMspRoue = ezDicoPeriph.e_RoueMSP_3;
                    myStmRoue = ezDicoPeriph.e_RoueSTM_3;
                    break;
            }
        }

            /// <summary>
            /// Once a port is chosen and a box answers, sends a single unsigned-byte entry with the
            /// text value 7 to the selected wheel's MSP peripheral.
            /// </summary>
            private void bp_resetMSP_Click(object sender, EventArgs e)
        {
            bool retryAsked = true;
            string com = "";
            // Repeats until a port name is set or the selector reports that no retry is wanted;
            // with zero ports found, retryAsked stays true, so the message is shown and the search
            // runs again until a device appears.
            while (com == "" && retryAsked)
            {
                var listUsb = ezPortSearcher.searchezUsbPort();
                switch (listUsb.Count)
                {
                    case 0:
                        MessageBox.Show("No system detected. Check the connection of the USB cable.");
                        break;
                    case 1:
                        com = listUsb.ElementAt(0);
                        break;
                    default:
                        // Several candidate ports: the user picks one, and cancelling copies the
                        // dialog's retry choice, where false leaves com empty and ends the loop.
                        PortSelector portSelector = new PortSelector(listUsb);
                        portSelector.ShowDialog(this);
                        if (portSelector.confirmed)
                            com = portSelector.SelectedPortName;
                        else
                            retryAsked = portSelector.retryAsked;
                        // Disposed by hand because a form shown with ShowDialog is hidden, not
                        // disposed, when it closes.
                        portSelector.Dispose();
                        break;
                }
            }
            // The user gave up without choosing a port, so there is nothing to open.
            if (com == "")  return;

            try
            {
                sp = ezBox.SafeInitPort(com);
                sp.Open();
                //Find the communication type
                string type = ezB.SearchCommType(sp);
                // An empty type means no box answered on the opened port, so nothing is written.
                if (type == "")
                {
                    MessageBox.Show("ez-Box is not detected.");
                }
                else
                {
                    
                        // Builds an unsigned-byte entry on the selected MSP peripheral, sets its
                        // text value to 7 and sends it over the port that is already open.
                        EntryConf ec = new EntryConf(new EntryDesc(myMspRoue, 255, 1, 1, EntryType.t_u8, 1));
                        ec.setValueString("7");
                        ezB.setEntryConfig(ec, sp, false);
                }
            }
            catch (Exception)
            {
                // Any exception from opening, detection or sending ends here, so a busy or
                // vanished port produces this message instead of escaping the click handler.
                MessageBox.Show("Please unplugged and plug USB connector and try again.");
            }
            finally
            {
                // Runs on both success and failure so the port is released before the next click.
                if (sp != null) sp.Close();
            }
        }

        /// <summary>
        /// Sends three entries in turn to the selected wheel's MSP peripheral: a boolean true, an
        /// unsigned byte 0, then another boolean true.
        /// </summary>
        private void bp_ForcedCharge_Click(object sender, EventArgs e)
        {
            bool retryAsked = true;
            string com = "";
            // Same port selection loop as the reset handler.
            while (com == "" && retryAsked)
            {
                var listUsb = ezPortSearcher.searchezUsbPort();
                switch (listUsb.Count)
                {
                    case 0:
                        MessageBox.Show("No system detected. Check the connection of the USB cable.");
                        break;
                    case 1:
                        com = listUsb.ElementAt(0);
                        break;
                    default:
                        PortSelector portSelector = new PortSelector(listUsb);
                        portSelector.ShowDialog(this);
                        if (portSelector.confirmed)
                            com = portSelector.SelectedPortName;
                        else
                            retryAsked = portSelector.retryAsked;
                        portSelector.Dispose();
                        break;
                }
            }
            if (com == "") return;

            try
            {
                sp = ezBox.SafeInitPort(com);
                sp.Open();
                //Find the communication type
                string type = ezB.SearchCommType(sp);
                if (type == "")
                {
                    MessageBox.Show("ez-Box is not detected.");
                }
                else
                {
                   // The writes go out in this order on one open port; if one throws, the catch
                   // shows the message and the entries after it are not sent.
                   var  ec = new EntryConf(new EntryDesc(myMspRoue, 8, 9, 1, EntryType.t_bool, 1));
                    ec.setValueString(true.ToString());
                    ezB.setEntryConfig(ec, sp, false);

                    ec = new EntryConf(new EntryDesc(myMspRoue, 6, 9, 1, EntryType.t_u8, 1));
                    ec.setValueString("0");
                    ezB.setEntryConfig(ec, sp, false);

                    ec = new EntryConf(new EntryDesc(myMspRoue, 6, 10, 1, EntryType.t_bool, 1));
                    ec.setValueString(true.ToString());
                    ezB.setEntryConfig(ec, sp, false);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Please unplugged and plug USB connector and try again.");
            }
            finally
            {
                if (sp != null) sp.Close();
            }
        }

        /// <summary>
        /// Releases designer components only on an explicit dispose, then lets the base class free
        /// the window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the two buttons inside the Commands group and connects their Click events to
        /// the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.bp_resetMSP = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.bp_ForcedCharge = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bp_resetMSP
            // 
            this.bp_resetMSP.Location = new System.Drawing.Point(6, 16);
            this.bp_resetMSP.Name = "bp_resetMSP";
            this.bp_resetMSP.Size = new System.Drawing.Size(110, 23);
            this.bp_resetMSP.TabIndex = 0;
            this.bp_resetMSP.Text = "Reset";
            this.bp_resetMSP.UseVisualStyleBackColor = true;
            this.bp_resetMSP.Click += new System.EventHandler(this.bp_resetMSP_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.bp_ForcedCharge);
            this.groupBox1.Controls.Add(this.bp_resetMSP);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(122, 87);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Commands";
            // 
            // bp_ForcedCharge
            // 
            this.bp_ForcedCharge.Location = new System.Drawing.Point(6, 45);
            this.bp_ForcedCharge.Name = "bp_ForcedCharge";
            this.bp_ForcedCharge.Size = new System.Drawing.Size(110, 23);
            this.bp_ForcedCharge.TabIndex = 0;
            this.bp_ForcedCharge.Text = "Forced charge";
            this.bp_ForcedCharge.UseVisualStyleBackColor = true;
            this.bp_ForcedCharge.Click += new System.EventHandler(this.bp_ForcedCharge_Click);
            // 
            // S300Reset_Comp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "S300Reset_Comp";
            this.Size = new System.Drawing.Size(128, 96);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
