/*
 * Shows the port names handed in by the caller in a drop-down and lets the user confirm one,
 * cancel, or ask for a retry. Every button closes the form after setting the public fields, so the
 * caller reads confirmed, retryAsked and SelectedPortName once the form has closed to learn which
 * choice was made.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace braroRia.Lib.Communication.ezSerialPort
{
    public class PortSelector : Form
    {

        /// <summary>
        /// Becomes true only when OK is pressed while the drop-down holds text; read it before
        /// trusting SelectedPortName.
        /// </summary>
        public bool confirmed = false;
        public bool retryAsked = false;
        /// <summary>
        /// Stays empty unless OK succeeds; because the combo's style is left at its default, this
        /// can be a name the user typed rather than one from the list.
        /// </summary>
        public string SelectedPortName = string.Empty;

        public PortSelector(List<string> portList)
        {
            InitializeComponent();
            cb_PortList.Items.Clear();
            // A null or empty list leaves the drop-down blank with no selection, so OK then
            // confirms nothing unless the user types a name.
            if (portList != null && portList.Count != 0)
            {
                foreach (string s in portList)
                {
                    cb_PortList.Items.Add(s);
                }
                // Preselects the first name so OK works without the user touching the list.
                cb_PortList.SelectedIndex = 0;
            }
        }

        private void bp_Ok_Click(object sender, EventArgs e)
        {
            if ((cb_PortList.Text != ""))
            {
                confirmed = true;
                SelectedPortName = cb_PortList.Text;
            }
            else
            {
                confirmed = false;
            }
            Close();
        }
        private void bp_Cancel_Click(object sender, EventArgs e)
        {
            confirmed = false;
            Close();
        }
        private void bp_retry_Click(object sender, EventArgs e)
        {
            confirmed = false;
            // Retry also leaves confirmed false, so this flag is the only way a caller can tell
            // Retry apart from Cancel.
            retryAsked = true;
            Close();
        }

        #region Desiner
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
            this.cb_PortList = new System.Windows.Forms.ComboBox();
            this.bp_Cancel = new System.Windows.Forms.Button();
            this.bp_Ok = new System.Windows.Forms.Button();
            this.bp_retry = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cb_PortList
            // 
            this.cb_PortList.FormattingEnabled = true;
            this.cb_PortList.Location = new System.Drawing.Point(51, 39);
            this.cb_PortList.Name = "cb_PortList";
            this.cb_PortList.Size = new System.Drawing.Size(121, 21);
            this.cb_PortList.TabIndex = 0;
            // 
            // bp_Cancel
            // 
            this.bp_Cancel.Location = new System.Drawing.Point(145, 81);
            this.bp_Cancel.Name = "bp_Cancel";
            this.bp_Cancel.Size = new System.Drawing.Size(70, 23);
            this.bp_Cancel.TabIndex = 1;
            this.bp_Cancel.Text = "Cancel";
            this.bp_Cancel.UseVisualStyleBackColor = true;
            this.bp_Cancel.Click += new System.EventHandler(this.bp_Cancel_Click);
            // 
            // bp_Ok
            // 
            this.bp_Ok.Location = new System.Drawing.Point(12, 81);
            this.bp_Ok.Name = "bp_Ok";
            this.bp_Ok.Size = new System.Drawing.Size(45, 23);
            this.bp_Ok.TabIndex = 1;
            this.bp_Ok.Text = "OK";
            this.bp_Ok.UseVisualStyleBackColor = true;
            this.bp_Ok.Click += new System.EventHandler(this.bp_Ok_Click);
            // 
            // bp_retry
            // 
            this.bp_retry.Location = new System.Drawing.Point(64, 81);
            this.bp_retry.Name = "bp_retry";
            this.bp_retry.Size = new System.Drawing.Size(75, 23);
            this.bp_retry.TabIndex = 2;
            this.bp_retry.Text = "Retry USB";
            this.bp_retry.UseVisualStyleBackColor = true;
            this.bp_retry.Click += new System.EventHandler(this.bp_retry_Click);
            // 
            // PortSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(227, 137);
            this.Controls.Add(this.bp_retry);
            this.Controls.Add(this.bp_Ok);
            this.Controls.Add(this.bp_Cancel);
            this.Controls.Add(this.cb_PortList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "PortSelector";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Serial Port";
            this.ResumeLayout(false);

        }
        #endregion

        private ComboBox cb_PortList;
        private Button bp_Cancel;
        private Button bp_Ok;
        private Button bp_retry;
        #endregion


    }
}
