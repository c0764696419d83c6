namespace App_ezDiagS300.Composants
{
    partial class S300Identity_Comp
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
        private void InitializeComponent() {
            this.label1 = new System.Windows.Forms.Label();
            this.lab_Serial = new System.Windows.Forms.Label();
            this.lab_TitreVerSoft = new System.Windows.Forms.Label();
            this.lab_VerSoft = new System.Windows.Forms.Label();
            this.lab_RefSoft = new System.Windows.Forms.Label();
            this.cb_RegenActive = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Serial Number :";
            // 
            // lab_Serial
            // 
            this.lab_Serial.AutoSize = true;
            this.lab_Serial.Location = new System.Drawing.Point(102, 19);
            this.lab_Serial.Name = "lab_Serial";
            this.lab_Serial.Size = new System.Drawing.Size(10, 13);
            this.lab_Serial.TabIndex = 0;
            this.lab_Serial.Text = "-";
            // 
            // lab_TitreVerSoft
            // 
            this.lab_TitreVerSoft.AutoSize = true;
            this.lab_TitreVerSoft.Location = new System.Drawing.Point(17, 32);
            this.lab_TitreVerSoft.Name = "lab_TitreVerSoft";
            this.lab_TitreVerSoft.Size = new System.Drawing.Size(92, 13);
            this.lab_TitreVerSoft.TabIndex = 0;
            this.lab_TitreVerSoft.Text = "Software version :";
            // 
            // lab_VerSoft
            // 
            this.lab_VerSoft.AutoSize = true;
            this.lab_VerSoft.Location = new System.Drawing.Point(178, 32);
            this.lab_VerSoft.Name = "lab_VerSoft";
            this.lab_VerSoft.Size = new System.Drawing.Size(10, 13);
            this.lab_VerSoft.TabIndex = 0;
            this.lab_VerSoft.Text = "-";
            // 
            // lab_RefSoft
            // 
            this.lab_RefSoft.AutoSize = true;
            this.lab_RefSoft.Location = new System.Drawing.Point(115, 32);
            this.lab_RefSoft.Name = "lab_RefSoft";
            this.lab_RefSoft.Size = new System.Drawing.Size(10, 13);
            this.lab_RefSoft.TabIndex = 3;
            this.lab_RefSoft.Text = "-";
            // 
            // cb_RegenActive
            // 
            this.cb_RegenActive.AutoSize = true;
            this.cb_RegenActive.Enabled = false;
            this.cb_RegenActive.Location = new System.Drawing.Point(20, 48);
            this.cb_RegenActive.Name = "cb_RegenActive";
            this.cb_RegenActive.Size = new System.Drawing.Size(158, 17);
            this.cb_RegenActive.TabIndex = 4;
            this.cb_RegenActive.Text = "Regenerative charge option";
            this.cb_RegenActive.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cb_RegenActive);
            this.groupBox1.Controls.Add(this.lab_RefSoft);
            this.groupBox1.Controls.Add(this.lab_VerSoft);
            this.groupBox1.Controls.Add(this.lab_Serial);
            this.groupBox1.Controls.Add(this.lab_TitreVerSoft);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(250, 80);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Wheel identity";
            // 
            // S300Identity_Comp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.groupBox1);
            this.Name = "S300Identity_Comp";
            this.Size = new System.Drawing.Size(252, 82);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lab_Serial;
        private System.Windows.Forms.Label lab_TitreVerSoft;
        private System.Windows.Forms.Label lab_VerSoft;
        private System.Windows.Forms.Label lab_RefSoft;
        private System.Windows.Forms.CheckBox cb_RegenActive;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
