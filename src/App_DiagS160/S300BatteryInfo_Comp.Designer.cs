namespace App_DiagS160
{
    partial class S300BatteryInfo_Comp
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing) {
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
            this.lab_BattTemp = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lab_BattTempText = new System.Windows.Forms.Label();
            this.pan_BattTemp = new System.Windows.Forms.Panel();
            this.lab_BattLevel = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lab_BattTemp
            // 
            this.lab_BattTemp.Location = new System.Drawing.Point(150, 36);
            this.lab_BattTemp.Name = "lab_BattTemp";
            this.lab_BattTemp.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lab_BattTemp.Size = new System.Drawing.Size(46, 15);
            this.lab_BattTemp.TabIndex = 1;
            this.lab_BattTemp.Text = "- °C";
            this.lab_BattTemp.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lab_BattTempText);
            this.groupBox1.Controls.Add(this.pan_BattTemp);
            this.groupBox1.Controls.Add(this.lab_BattLevel);
            this.groupBox1.Controls.Add(this.lab_BattTemp);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(250, 60);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Batteries information";
            // 
            // lab_BattTempText
            // 
            this.lab_BattTempText.AutoSize = true;
            this.lab_BattTempText.Location = new System.Drawing.Point(30, 36);
            this.lab_BattTempText.Name = "lab_BattTempText";
            this.lab_BattTempText.Size = new System.Drawing.Size(37, 13);
            this.lab_BattTempText.TabIndex = 9;
            this.lab_BattTempText.Text = "Temp.";
            // 
            // pan_BattTemp
            // 
            this.pan_BattTemp.BackColor = System.Drawing.Color.Gray;
            this.pan_BattTemp.Location = new System.Drawing.Point(9, 34);
            this.pan_BattTemp.Name = "pan_BattTemp";
            this.pan_BattTemp.Size = new System.Drawing.Size(15, 15);
            this.pan_BattTemp.TabIndex = 8;
            // 
            // lab_BattLevel
            // 
            this.lab_BattLevel.AutoSize = true;
            this.lab_BattLevel.Location = new System.Drawing.Point(6, 18);
            this.lab_BattLevel.Name = "lab_BattLevel";
            this.lab_BattLevel.Size = new System.Drawing.Size(75, 13);
            this.lab_BattLevel.TabIndex = 7;
            this.lab_BattLevel.Text = "-- % Batt Level";
            // 
            // S300BatteryInfo_Comp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "S300BatteryInfo_Comp";
            this.Size = new System.Drawing.Size(250, 60);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lab_BattTemp;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lab_BattTempText;
        private System.Windows.Forms.Panel pan_BattTemp;
        private System.Windows.Forms.Label lab_BattLevel;
    }
}
