/*
 * Lists the ports returned by ezPortSearcher.searchezUsbPort in a drop-down, refreshed on demand,
 * and raises OnSelectedPortChange with the chosen name. Refresh rebuilds the list; when exactly
 * one port is found it is selected automatically, which fires SelectedIndexChanged and so the
 * event, while with zero or several ports the user must pick one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Management;
using System.IO.Ports;

namespace braroRia.Lib.Communication.ezSerialPort
{
    /// <summary>
    /// Convenience class for selecting serialPort;
    /// </summary>
    public class SerialPortSelector_Comp : UserControl
    {
        #region public objects

        /// <summary>
        /// event to bind to for retrieving Port selection on SafeSerialPort
        /// </summary>
        public event OnSelectedPortChangeHandler OnSelectedPortChange;

        private void CallOnSelectedPortChange()
        {
            // Nothing is raised when there are no subscribers or when a selection change leaves
            // nothing selected.
            if (OnSelectedPortChange != null &&
                (cb_listePort.SelectedItem != null))
            {
                // The cast holds because the refresh handler is the only code here that adds
                // items, and it adds strings.
                OnSelectedPortChange(this, (string)cb_listePort.SelectedItem);
            }
        }

        #endregion public objects

        /// <summary>
        /// Default constructor
        /// </summary>
        public SerialPortSelector_Comp()
        {
            InitializeComponent();
        }

        #region events handlers
        private void bp_Refresh_Click(object sender, EventArgs e)
        {
            // List serial ports
            List<string> allEzPorts = ezPortSearcher.searchezUsbPort();
            // Clearing the items also drops the previous selection, so a stale port name never
            // stays selected.
            cb_listePort.Items.Clear();
            foreach (string s in allEzPorts)
                cb_listePort.Items.Add(s);
            //select if only one port available
            if (cb_listePort.Items.Count == 1)
                cb_listePort.SelectedIndex = 0;
        }

        private void cb_listePort_SelectedIndexChanged(object sender, EventArgs e)
        {
            CallOnSelectedPortChange();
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
            this.bp_Refresh = new System.Windows.Forms.Button();
            this.cb_listePort = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // bp_Refresh
            // 
            this.bp_Refresh.Location = new System.Drawing.Point(3, 3);
            this.bp_Refresh.Name = "bp_Refresh";
            this.bp_Refresh.Size = new System.Drawing.Size(62, 23);
            this.bp_Refresh.TabIndex = 14;
            this.bp_Refresh.Text = "Refresh";
            this.bp_Refresh.UseVisualStyleBackColor = true;
            this.bp_Refresh.Click += new System.EventHandler(this.bp_Refresh_Click);
            // 
            // cb_listePort
            // 
            this.cb_listePort.FormattingEnabled = true;
            this.cb_listePort.Location = new System.Drawing.Point(71, 5);
            this.cb_listePort.Name = "cb_listePort";
            this.cb_listePort.Size = new System.Drawing.Size(94, 21);
            this.cb_listePort.TabIndex = 13;
            this.cb_listePort.SelectedIndexChanged += new System.EventHandler(this.cb_listePort_SelectedIndexChanged);
            // 
            // SerialPortSelector_Comp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bp_Refresh);
            this.Controls.Add(this.cb_listePort);
            this.Name = "SerialPortSelector_Comp";
            this.Size = new System.Drawing.Size(171, 31);
            this.ResumeLayout(false);

        }
        #endregion

        private Button bp_Refresh;
        private ComboBox cb_listePort;

    }
}
