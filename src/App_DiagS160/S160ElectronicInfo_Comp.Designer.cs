namespace App_DiagS160
{
    partial class S160ElectronicInfo_Comp
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.lab_TempMot = new System.Windows.Forms.Label();
            this.lab_TempMos1 = new System.Windows.Forms.Label();
            this.lab_TempMos2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lab_InternFuse = new System.Windows.Forms.Label();
            this.pan_InternFuse = new System.Windows.Forms.Panel();
            this.lab_LowBatt = new System.Windows.Forms.Label();
            this.pan_LowBatt = new System.Windows.Forms.Panel();
            this.lab_MotorTemp = new System.Windows.Forms.Label();
            this.pan_MotorTemp = new System.Windows.Forms.Panel();
            this.lab_ElecTemp = new System.Windows.Forms.Label();
            this.lab_WheelOK = new System.Windows.Forms.Label();
            this.pan_ElecTemp = new System.Windows.Forms.Panel();
            this.pan_WheelOK = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lab_TempMot
            // 
            this.lab_TempMot.Location = new System.Drawing.Point(130, 61);
            this.lab_TempMot.Name = "lab_TempMot";
            this.lab_TempMot.Size = new System.Drawing.Size(40, 13);
            this.lab_TempMot.TabIndex = 1;
            this.lab_TempMot.Text = "- °C";
            this.lab_TempMot.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lab_TempMos1
            // 
            this.lab_TempMos1.Location = new System.Drawing.Point(130, 42);
            this.lab_TempMos1.Name = "lab_TempMos1";
            this.lab_TempMos1.Size = new System.Drawing.Size(40, 13);
            this.lab_TempMos1.TabIndex = 1;
            this.lab_TempMos1.Text = "- °C";
            this.lab_TempMos1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lab_TempMos2
            // 
            this.lab_TempMos2.Location = new System.Drawing.Point(176, 42);
            this.lab_TempMos2.Name = "lab_TempMos2";
            this.lab_TempMos2.Size = new System.Drawing.Size(40, 13);
            this.lab_TempMos2.TabIndex = 1;
            this.lab_TempMos2.Text = "- °C";
            this.lab_TempMos2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lab_InternFuse);
            this.groupBox1.Controls.Add(this.pan_InternFuse);
            this.groupBox1.Controls.Add(this.lab_LowBatt);
            this.groupBox1.Controls.Add(this.pan_LowBatt);
            this.groupBox1.Controls.Add(this.lab_MotorTemp);
            this.groupBox1.Controls.Add(this.pan_MotorTemp);
            this.groupBox1.Controls.Add(this.lab_ElecTemp);
            this.groupBox1.Controls.Add(this.lab_WheelOK);
            this.groupBox1.Controls.Add(this.pan_ElecTemp);
            this.groupBox1.Controls.Add(this.pan_WheelOK);
            this.groupBox1.Controls.Add(this.lab_TempMos2);
            this.groupBox1.Controls.Add(this.lab_TempMos1);
            this.groupBox1.Controls.Add(this.lab_TempMot);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(230, 130);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Wheel electronics information";
            // 
            // lab_InternFuse
            // 
            this.lab_InternFuse.AutoSize = true;
            this.lab_InternFuse.Location = new System.Drawing.Point(32, 105);
            this.lab_InternFuse.Name = "lab_InternFuse";
            this.lab_InternFuse.Size = new System.Drawing.Size(68, 13);
            this.lab_InternFuse.TabIndex = 13;
            this.lab_InternFuse.Text = "Internal Fuse";
            // 
            // pan_InternFuse
            // 
            this.pan_InternFuse.BackColor = System.Drawing.Color.Gray;
            this.pan_InternFuse.Location = new System.Drawing.Point(11, 103);
            this.pan_InternFuse.Name = "pan_InternFuse";
            this.pan_InternFuse.Size = new System.Drawing.Size(15, 15);
            this.pan_InternFuse.TabIndex = 12;
            // 
            // lab_LowBatt
            // 
            this.lab_LowBatt.AutoSize = true;
            this.lab_LowBatt.Location = new System.Drawing.Point(32, 84);
            this.lab_LowBatt.Name = "lab_LowBatt";
            this.lab_LowBatt.Size = new System.Drawing.Size(63, 13);
            this.lab_LowBatt.TabIndex = 11;
            this.lab_LowBatt.Text = "Low Battery";
            // 
            // pan_LowBatt
            // 
            this.pan_LowBatt.BackColor = System.Drawing.Color.Gray;
            this.pan_LowBatt.Location = new System.Drawing.Point(11, 82);
            this.pan_LowBatt.Name = "pan_LowBatt";
            this.pan_LowBatt.Size = new System.Drawing.Size(15, 15);
            this.pan_LowBatt.TabIndex = 10;
            // 
            // lab_MotorTemp
            // 
            this.lab_MotorTemp.AutoSize = true;
            this.lab_MotorTemp.Location = new System.Drawing.Point(32, 63);
            this.lab_MotorTemp.Name = "lab_MotorTemp";
            this.lab_MotorTemp.Size = new System.Drawing.Size(67, 13);
            this.lab_MotorTemp.TabIndex = 9;
            this.lab_MotorTemp.Text = "Motor Temp.";
            // 
            // pan_MotorTemp
            // 
            this.pan_MotorTemp.BackColor = System.Drawing.Color.Gray;
            this.pan_MotorTemp.Location = new System.Drawing.Point(11, 61);
            this.pan_MotorTemp.Name = "pan_MotorTemp";
            this.pan_MotorTemp.Size = new System.Drawing.Size(15, 15);
            this.pan_MotorTemp.TabIndex = 8;
            // 
            // lab_ElecTemp
            // 
            this.lab_ElecTemp.AutoSize = true;
            this.lab_ElecTemp.Location = new System.Drawing.Point(32, 42);
            this.lab_ElecTemp.Name = "lab_ElecTemp";
            this.lab_ElecTemp.Size = new System.Drawing.Size(92, 13);
            this.lab_ElecTemp.TabIndex = 7;
            this.lab_ElecTemp.Text = "Power elec. temp.";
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
            // pan_ElecTemp
            // 
            this.pan_ElecTemp.BackColor = System.Drawing.Color.Gray;
            this.pan_ElecTemp.Location = new System.Drawing.Point(11, 40);
            this.pan_ElecTemp.Name = "pan_ElecTemp";
            this.pan_ElecTemp.Size = new System.Drawing.Size(15, 15);
            this.pan_ElecTemp.TabIndex = 6;
            // 
            // pan_WheelOK
            // 
            this.pan_WheelOK.BackColor = System.Drawing.Color.Gray;
            this.pan_WheelOK.Location = new System.Drawing.Point(11, 19);
            this.pan_WheelOK.Name = "pan_WheelOK";
            this.pan_WheelOK.Size = new System.Drawing.Size(15, 15);
            this.pan_WheelOK.TabIndex = 4;
            // 
            // S160ElectronicInfo_Comp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "S160ElectronicInfo_Comp";
            this.Size = new System.Drawing.Size(234, 130);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label lab_TempMot;
        private System.Windows.Forms.Label lab_TempMos1;
        private System.Windows.Forms.Label lab_TempMos2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lab_WheelOK;
        private System.Windows.Forms.Panel pan_WheelOK;
        private System.Windows.Forms.Label lab_InternFuse;
        private System.Windows.Forms.Panel pan_InternFuse;
        private System.Windows.Forms.Label lab_LowBatt;
        private System.Windows.Forms.Panel pan_LowBatt;
        private System.Windows.Forms.Label lab_MotorTemp;
        private System.Windows.Forms.Panel pan_MotorTemp;
        private System.Windows.Forms.Label lab_ElecTemp;
        private System.Windows.Forms.Panel pan_ElecTemp;
    }
}
