namespace App_DiagS160
{
    partial class S160OptionInfo_Comp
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lab_VDecharge = new System.Windows.Forms.Label();
            this.lab_ExtDischarge = new System.Windows.Forms.Label();
            this.pan_ExtDischarge = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lab_VDecharge);
            this.groupBox1.Controls.Add(this.lab_ExtDischarge);
            this.groupBox1.Controls.Add(this.pan_ExtDischarge);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(230, 85);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Option connector";
            // 
            // lab_VDecharge
            // 
            this.lab_VDecharge.Location = new System.Drawing.Point(120, 21);
            this.lab_VDecharge.Name = "lab_VDecharge";
            this.lab_VDecharge.Size = new System.Drawing.Size(46, 13);
            this.lab_VDecharge.TabIndex = 5;
            this.lab_VDecharge.Text = "- V";
            this.lab_VDecharge.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lab_ExtDischarge
            // 
            this.lab_ExtDischarge.AutoSize = true;
            this.lab_ExtDischarge.Location = new System.Drawing.Point(32, 21);
            this.lab_ExtDischarge.Name = "lab_ExtDischarge";
            this.lab_ExtDischarge.Size = new System.Drawing.Size(26, 13);
            this.lab_ExtDischarge.TabIndex = 5;
            this.lab_ExtDischarge.Text = "24V";
            // 
            // pan_ExtDischarge
            // 
            this.pan_ExtDischarge.BackColor = System.Drawing.Color.Gray;
            this.pan_ExtDischarge.Location = new System.Drawing.Point(11, 19);
            this.pan_ExtDischarge.Name = "pan_ExtDischarge";
            this.pan_ExtDischarge.Size = new System.Drawing.Size(15, 15);
            this.pan_ExtDischarge.TabIndex = 4;
            // 
            // S160OptionInfo_Comp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "S160OptionInfo_Comp";
            this.Size = new System.Drawing.Size(234, 85);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lab_ExtDischarge;
        private System.Windows.Forms.Panel pan_ExtDischarge;
        private System.Windows.Forms.Label lab_VDecharge;
    }
}
