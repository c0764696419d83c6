namespace braroRia.ezDico
{
    partial class DicoForm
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

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.TreeView_Dico = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label_Type = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.Text_Description = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.Text_Periph = new System.Windows.Forms.TextBox();
            this.Text_Index = new System.Windows.Forms.TextBox();
            this.Text_ssIndex = new System.Windows.Forms.TextBox();
            this.Text_Unit = new System.Windows.Forms.TextBox();
            this.Text_Type = new System.Windows.Forms.TextBox();
            this.Text_Taille = new System.Windows.Forms.TextBox();
            this.Text_RangeMin = new System.Windows.Forms.TextBox();
            this.Text_RangeMax = new System.Windows.Forms.TextBox();
            this.cb_Read = new System.Windows.Forms.CheckBox();
            this.cb_Write = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.Text_Name = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.bp_OK = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TreeView_Dico
            // 
            this.TreeView_Dico.Location = new System.Drawing.Point(33, 44);
            this.TreeView_Dico.Name = "TreeView_Dico";
            this.TreeView_Dico.Size = new System.Drawing.Size(304, 470);
            this.TreeView_Dico.TabIndex = 0;
            this.TreeView_Dico.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TreeView_Dico_AfterCheck);
            this.TreeView_Dico.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeView_Dico_AfterSelect);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Decsription :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 192);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Unité :";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 267);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Range :";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(18, 285);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Min :";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 307);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(33, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Max :";
            // 
            // label_Type
            // 
            this.label_Type.AutoSize = true;
            this.label_Type.Location = new System.Drawing.Point(7, 218);
            this.label_Type.Name = "label_Type";
            this.label_Type.Size = new System.Drawing.Size(37, 13);
            this.label_Type.TabIndex = 1;
            this.label_Type.Text = "Type :";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(7, 244);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(76, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "Taille (octets) :";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(7, 69);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(72, 13);
            this.label8.TabIndex = 1;
            this.label8.Text = "Périphérique :";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(7, 95);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(39, 13);
            this.label9.TabIndex = 1;
            this.label9.Text = "Index :";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(7, 119);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(66, 13);
            this.label10.TabIndex = 1;
            this.label10.Text = "Sous-Index :";
            // 
            // Text_Description
            // 
            this.Text_Description.Location = new System.Drawing.Point(129, 43);
            this.Text_Description.Name = "Text_Description";
            this.Text_Description.Size = new System.Drawing.Size(318, 20);
            this.Text_Description.TabIndex = 2;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(7, 154);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(43, 13);
            this.label11.TabIndex = 1;
            this.label11.Text = "Accés :";
            // 
            // Text_Periph
            // 
            this.Text_Periph.Location = new System.Drawing.Point(129, 66);
            this.Text_Periph.Name = "Text_Periph";
            this.Text_Periph.Size = new System.Drawing.Size(100, 20);
            this.Text_Periph.TabIndex = 2;
            // 
            // Text_Index
            // 
            this.Text_Index.Location = new System.Drawing.Point(129, 92);
            this.Text_Index.Name = "Text_Index";
            this.Text_Index.Size = new System.Drawing.Size(100, 20);
            this.Text_Index.TabIndex = 2;
            // 
            // Text_ssIndex
            // 
            this.Text_ssIndex.Location = new System.Drawing.Point(129, 116);
            this.Text_ssIndex.Name = "Text_ssIndex";
            this.Text_ssIndex.Size = new System.Drawing.Size(100, 20);
            this.Text_ssIndex.TabIndex = 2;
            // 
            // Text_Unit
            // 
            this.Text_Unit.Location = new System.Drawing.Point(129, 189);
            this.Text_Unit.Name = "Text_Unit";
            this.Text_Unit.Size = new System.Drawing.Size(100, 20);
            this.Text_Unit.TabIndex = 2;
            // 
            // Text_Type
            // 
            this.Text_Type.Location = new System.Drawing.Point(129, 215);
            this.Text_Type.Name = "Text_Type";
            this.Text_Type.Size = new System.Drawing.Size(100, 20);
            this.Text_Type.TabIndex = 2;
            // 
            // Text_Taille
            // 
            this.Text_Taille.Location = new System.Drawing.Point(129, 241);
            this.Text_Taille.Name = "Text_Taille";
            this.Text_Taille.Size = new System.Drawing.Size(100, 20);
            this.Text_Taille.TabIndex = 2;
            // 
            // Text_RangeMin
            // 
            this.Text_RangeMin.Location = new System.Drawing.Point(129, 282);
            this.Text_RangeMin.Name = "Text_RangeMin";
            this.Text_RangeMin.Size = new System.Drawing.Size(100, 20);
            this.Text_RangeMin.TabIndex = 2;
            // 
            // Text_RangeMax
            // 
            this.Text_RangeMax.Location = new System.Drawing.Point(129, 304);
            this.Text_RangeMax.Name = "Text_RangeMax";
            this.Text_RangeMax.Size = new System.Drawing.Size(100, 20);
            this.Text_RangeMax.TabIndex = 2;
            // 
            // cb_Read
            // 
            this.cb_Read.AutoSize = true;
            this.cb_Read.Location = new System.Drawing.Point(129, 153);
            this.cb_Read.Name = "cb_Read";
            this.cb_Read.Size = new System.Drawing.Size(62, 17);
            this.cb_Read.TabIndex = 3;
            this.cb_Read.Text = "Lecture";
            this.cb_Read.UseVisualStyleBackColor = true;
            // 
            // cb_Write
            // 
            this.cb_Write.AutoSize = true;
            this.cb_Write.Location = new System.Drawing.Point(225, 153);
            this.cb_Write.Name = "cb_Write";
            this.cb_Write.Size = new System.Drawing.Size(62, 17);
            this.cb_Write.TabIndex = 3;
            this.cb_Write.Text = "Ecriture";
            this.cb_Write.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Nom :";
            // 
            // Text_Name
            // 
            this.Text_Name.Location = new System.Drawing.Point(129, 17);
            this.Text_Name.Name = "Text_Name";
            this.Text_Name.Size = new System.Drawing.Size(318, 20);
            this.Text_Name.TabIndex = 2;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(30, 28);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(69, 13);
            this.label12.TabIndex = 1;
            this.label12.Text = "Dictionnaire :";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.cb_Write);
            this.panel1.Controls.Add(this.cb_Read);
            this.panel1.Controls.Add(this.Text_RangeMax);
            this.panel1.Controls.Add(this.Text_RangeMin);
            this.panel1.Controls.Add(this.Text_Taille);
            this.panel1.Controls.Add(this.Text_Type);
            this.panel1.Controls.Add(this.Text_Unit);
            this.panel1.Controls.Add(this.Text_ssIndex);
            this.panel1.Controls.Add(this.Text_Index);
            this.panel1.Controls.Add(this.Text_Periph);
            this.panel1.Controls.Add(this.Text_Name);
            this.panel1.Controls.Add(this.Text_Description);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label_Type);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(343, 131);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(559, 383);
            this.panel1.TabIndex = 4;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Enabled = false;
            this.checkBox1.Location = new System.Drawing.Point(343, 44);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(86, 17);
            this.checkBox1.TabIndex = 5;
            this.checkBox1.Text = "Lire la valeur";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Visible = false;
            // 
            // bp_OK
            // 
            this.bp_OK.Location = new System.Drawing.Point(827, 528);
            this.bp_OK.Name = "bp_OK";
            this.bp_OK.Size = new System.Drawing.Size(75, 23);
            this.bp_OK.TabIndex = 6;
            this.bp_OK.Text = "OK";
            this.bp_OK.UseVisualStyleBackColor = true;
            this.bp_OK.Click += new System.EventHandler(this.bp_OK_Click);
            // 
            // DicoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(914, 563);
            this.Controls.Add(this.bp_OK);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.TreeView_Dico);
            this.Name = "DicoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DicoForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DicoForm_FormClosed);
            this.Shown += new System.EventHandler(this.DicoForm_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TreeView TreeView_Dico;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label_Type;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox Text_Description;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox Text_Periph;
        private System.Windows.Forms.TextBox Text_Index;
        private System.Windows.Forms.TextBox Text_ssIndex;
        private System.Windows.Forms.TextBox Text_Unit;
        private System.Windows.Forms.TextBox Text_Type;
        private System.Windows.Forms.TextBox Text_Taille;
        private System.Windows.Forms.TextBox Text_RangeMin;
        private System.Windows.Forms.TextBox Text_RangeMax;
        private System.Windows.Forms.CheckBox cb_Read;
        private System.Windows.Forms.CheckBox cb_Write;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox Text_Name;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button bp_OK;
    }
}
