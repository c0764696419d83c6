/*
 * Logs the bytes written to and read from one or more SafeSerialPort instances as hex text.
 * Assigning Sp subscribes the control to a port's write and read events and records the port so
 * Dispose can detach the same handlers. Each handler first marshals onto the UI thread, then
 * appends two-digit hex to a combined log and to a box for its own direction. Both handlers share
 * the mode field, which remembers the last direction printed, so a timestamped Tx or Rx header is
 * written only when the direction changes and consecutive traffic in one direction is grouped
 * under one header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Management;
using System.IO.Ports;

namespace braroRia.Lib.Communication.ezSerialPort
{
    /// <summary>
    /// Convenience Class for monitoring Ins/Out (will be great in debugging)
    /// </summary>
    public class SafeSerialPortMonitor : UserControl
    {
        /// <summary>
        /// Set the SafeSerialPort class to monitor
        /// </summary>
        public SafeSerialPort Sp
        {
            // Write-only: subscribes to the port's events until this control is disposed, so
            // assigning a second port monitors both.
            set
            {
                // A null assignment is ignored and subscribes nothing.
                if (value != null)
                {
                    value.writeEvent += new writeEventHandler(sp_writeEventHandler);
                    value.readEvent += new readEventHandler(sp_readEventHandler);
                    // A port assigned twice is listed and subscribed twice, so its traffic is
                    // logged twice until Dispose removes both pairs of handlers.
                    ports.Add(value);
                }
            }
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public SafeSerialPortMonitor()
        {
            InitializeComponent();
            // Starting at none guarantees that the first event in either direction prints a
            // header.
            mode = printMode.none;
        }

        #region Private objects
        private enum printMode { none, read, write }
        printMode mode;
        private List<SafeSerialPort> ports = new List<SafeSerialPort>();
        #endregion

        #region events handlers
        /// <summary>
        /// A write arrives as a slice of a buffer: with offset 2 and count 3, only buffer[2],
        /// buffer[3] and buffer[4] are printed, and the value 10 appears as "0A".
        /// </summary>
        private void sp_writeEventHandler(object sender, byte[] buffer, int offset, int count)
        {
            // Invoke if called from an external thread
            if (InvokeRequired)
            {
                writeEventHandler d = new writeEventHandler(sp_writeEventHandler);
                // Invoke blocks the calling thread until the UI thread has appended the text, so
                // the buffer is read before the caller can reuse it.
                Invoke(d, new object[] { sender, buffer, offset, count });
            }
            else
            {
                //print header only if mode has not been last set to write
                if (mode != printMode.write)
                {
                    rt_Data.Text += Environment.NewLine; 
                    rt_Data.Text += DateTime.Now.ToString() + " : Tx";
                    rt_Data.Text += Environment.NewLine;
                }
                // Each write call ends with a newline in both boxes, so one call gives one line of
                // hex.
                for (int i = 0; i < count; i++)
                {
                    rt_Tx.Text += buffer[offset + i].ToString("X2") + " ";
                    rt_Data.Text += buffer[offset + i].ToString("X2") + " ";
                }
                rt_Data.Text += Environment.NewLine;
                rt_Tx.Text += Environment.NewLine;
                mode = printMode.write;
            }
        }
        /// <summary>
        /// Reads arrive one byte per event and add no newline, so bytes from consecutive reads run
        /// together on one line under a single Rx header.
        /// </summary>
        private void sp_readEventHandler(object sender, byte data)
        {
            // Invoke if called from an external thread
            if (InvokeRequired)
            {
                readEventHandler d = new readEventHandler(sp_readEventHandler);
                Invoke(d, new object[] { sender, data });
            }
            else
            {
                //print header only if mode has not been last set to read
                if (mode != printMode.read)
                {
                    rt_Data.Text += Environment.NewLine; 
                    rt_Data.Text += DateTime.Now.ToString() + " : Rx";
                    rt_Data.Text += Environment.NewLine;
                }
                // rt_Rx never receives a newline, so every received byte stays on one continuous
                // line.
                rt_Rx.Text += data.ToString("X2") + " ";
                rt_Data.Text += data.ToString("X2") + " ";
                mode = printMode.read;
            }
        }
        #endregion events handlers

        #region Disposing
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Detaching only on the managed path drops the delegates the ports hold; without it, a
            // port would keep calling handlers on this disposed control.
            if (disposing)
            {
                foreach (SafeSerialPort port in ports)
                {
                    port.writeEvent -= sp_writeEventHandler;
                    port.readEvent -= sp_readEventHandler;
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rt_Data = new System.Windows.Forms.RichTextBox();
            this.rt_Tx = new System.Windows.Forms.RichTextBox();
            this.rt_Rx = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // rt_Data
            // 
            this.rt_Data.Location = new System.Drawing.Point(16, 31);
            this.rt_Data.Name = "rt_Data";
            this.rt_Data.Size = new System.Drawing.Size(368, 352);
            this.rt_Data.TabIndex = 1;
            this.rt_Data.Text = "";
            // 
            // rt_Tx
            // 
            this.rt_Tx.Location = new System.Drawing.Point(390, 48);
            this.rt_Tx.Name = "rt_Tx";
            this.rt_Tx.Size = new System.Drawing.Size(436, 157);
            this.rt_Tx.TabIndex = 2;
            this.rt_Tx.Text = "";
            // 
            // rt_Rx
            // 
            this.rt_Rx.Location = new System.Drawing.Point(390, 226);
            this.rt_Rx.Name = "rt_Rx";
            this.rt_Rx.Size = new System.Drawing.Size(436, 157);
            this.rt_Rx.TabIndex = 2;
            this.rt_Rx.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(390, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(19, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Tx";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(390, 208);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Rx";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "All data";
            // 
            // SafeSerialPortMonitor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rt_Rx);
            this.Controls.Add(this.rt_Tx);
            this.Controls.Add(this.rt_Data);
            this.Name = "SafeSerialPortMonitor";
            this.Size = new System.Drawing.Size(829, 400);
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion

        private RichTextBox rt_Data;
        private RichTextBox rt_Tx;
        private RichTextBox rt_Rx;
        private Label label1;
        private Label label2;
        private Label label3;

    }
}
