namespace App_DiagS160
{
    partial class S160UserInfo_Comp
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lab_AnalogPercent = new System.Windows.Forms.Label();
            this.lab_AnalogVolt = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lab_OnOff = new System.Windows.Forms.Label();
            this.pan_OnOff = new System.Windows.Forms.Panel();
            this.lab_Analog = new System.Windows.Forms.Label();
            this.lab_Emergency = new System.Windows.Forms.Label();
            this.pan_Emergency = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lab_AnalogPercent
            // 
            this.lab_AnalogPercent.Location = new System.Drawing.Point(-5, 42);
            this.lab_AnalogPercent.Name = "lab_AnalogPercent";
            this.lab_AnalogPercent.Size = new System.Drawing.Size(40, 13);
            this.lab_AnalogPercent.TabIndex = 1;
            this.lab_AnalogPercent.Text = "-- %";
            this.lab_AnalogPercent.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lab_AnalogVolt
            // 
            this.lab_AnalogVolt.Location = new System.Drawing.Point(98, 42);
            this.lab_AnalogVolt.Name = "lab_AnalogVolt";
            this.lab_AnalogVolt.Size = new System.Drawing.Size(44, 13);
            this.lab_AnalogVolt.TabIndex = 1;
            this.lab_AnalogVolt.Text = "--.- V";
            this.lab_AnalogVolt.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lab_OnOff);
            this.groupBox1.Controls.Add(this.pan_OnOff);
            this.groupBox1.Controls.Add(this.lab_Analog);
            this.groupBox1.Controls.Add(this.lab_Emergency);
            this.groupBox1.Controls.Add(this.pan_Emergency);
            this.groupBox1.Controls.Add(this.lab_AnalogVolt);
            this.groupBox1.Controls.Add(this.lab_AnalogPercent);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(230, 85);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Actuator connector";
            // 
            // lab_OnOff
            // 
            this.lab_OnOff.AutoSize = true;
            this.lab_OnOff.Location = new System.Drawing.Point(32, 63);
            this.lab_OnOff.Name = "lab_OnOff";
            this.lab_OnOff.Size = new System.Drawing.Size(76, 13);
            this.lab_OnOff.TabIndex = 9;
            this.lab_OnOff.Text = "ON/Off Button";
            // 
            // pan_OnOff
            // 
            this.pan_OnOff.BackColor = System.Drawing.Color.Gray;
            this.pan_OnOff.Location = new System.Drawing.Point(11, 61);
            this.pan_OnOff.Name = "pan_OnOff";
            this.pan_OnOff.Size = new System.Drawing.Size(15, 15);
            this.pan_OnOff.TabIndex = 8;
            // 
            // lab_Analog
            // 
            this.lab_Analog.AutoSize = true;
            this.lab_Analog.Location = new System.Drawing.Point(32, 42);
            this.lab_Analog.Name = "lab_Analog";
            this.lab_Analog.Size = new System.Drawing.Size(75, 13);
            this.lab_Analog.TabIndex = 7;
            this.lab_Analog.Text = "Analog throttle";
            // 
            // lab_Emergency
            // 
            this.lab_Emergency.AutoSize = true;
            this.lab_Emergency.Location = new System.Drawing.Point(32, 21);
            this.lab_Emergency.Name = "lab_Emergency";
            this.lab_Emergency.Size = new System.Drawing.Size(60, 13);
            this.lab_Emergency.TabIndex = 5;
            this.lab_Emergency.Text = "Emergency";
            // 
            // pan_Emergency
            // 
            this.pan_Emergency.BackColor = System.Drawing.Color.Gray;
            this.pan_Emergency.Location = new System.Drawing.Point(11, 19);
            this.pan_Emergency.Name = "pan_Emergency";
            this.pan_Emergency.Size = new System.Drawing.Size(15, 15);
            this.pan_Emergency.TabIndex = 4;
            // 
            // S160UserInfo_Comp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "S160UserInfo_Comp";
            this.Size = new System.Drawing.Size(234, 85);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label lab_AnalogPercent;
        private System.Windows.Forms.Label lab_AnalogVolt;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lab_Emergency;
        private System.Windows.Forms.Panel pan_Emergency;
        private System.Windows.Forms.Label lab_OnOff;
        private System.Windows.Forms.Panel pan_OnOff;
        private System.Windows.Forms.Label lab_Analog;
    }
}
