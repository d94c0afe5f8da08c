namespace GarneRel
{
    partial class FormArchivioRegistri
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdbRegistroB;
        private System.Windows.Forms.RadioButton rdbRegistroA;
        private System.Windows.Forms.DataGridView dgvRegistriArchiviati;

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rdbSoloCarico;
        private System.Windows.Forms.RadioButton rdbTutti;
        private System.Windows.Forms.RadioButton rdbSoloScarico;

        private System.Windows.Forms.DataGridView dgvDettaglioRegistro;
        private System.Windows.Forms.Label label1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdbRegistroB = new System.Windows.Forms.RadioButton();
            this.rdbRegistroA = new System.Windows.Forms.RadioButton();
            this.dgvRegistriArchiviati = new System.Windows.Forms.DataGridView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rdbSoloScarico = new System.Windows.Forms.RadioButton();
            this.rdbSoloCarico = new System.Windows.Forms.RadioButton();
            this.rdbTutti = new System.Windows.Forms.RadioButton();
            this.dgvDettaglioRegistro = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRegistriArchiviati)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDettaglioRegistro)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdbRegistroB);
            this.groupBox1.Controls.Add(this.rdbRegistroA);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(297, 106);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tipologia del registro da visualizzare";
            // 
            // rdbRegistroB
            // 
            this.rdbRegistroB.AutoSize = true;
            this.rdbRegistroB.Location = new System.Drawing.Point(16, 70);
            this.rdbRegistroB.Name = "rdbRegistroB";
            this.rdbRegistroB.Size = new System.Drawing.Size(119, 19);
            this.rdbRegistroB.TabIndex = 1;
            this.rdbRegistroB.TabStop = true;
            this.rdbRegistroB.Text = "Registri allegato B";
            this.rdbRegistroB.UseVisualStyleBackColor = true;
            // 
            // rdbRegistroA
            // 
            this.rdbRegistroA.AutoSize = true;
            this.rdbRegistroA.Location = new System.Drawing.Point(16, 38);
            this.rdbRegistroA.Name = "rdbRegistroA";
            this.rdbRegistroA.Size = new System.Drawing.Size(120, 19);
            this.rdbRegistroA.TabIndex = 0;
            this.rdbRegistroA.TabStop = true;
            this.rdbRegistroA.Text = "Registri allegato A";
            this.rdbRegistroA.UseVisualStyleBackColor = true;
            // 
            // dgvRegistriArchiviati
            // 
            this.dgvRegistriArchiviati.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRegistriArchiviati.Location = new System.Drawing.Point(315, 26);
            this.dgvRegistriArchiviati.Name = "dgvRegistriArchiviati";
            this.dgvRegistriArchiviati.Size = new System.Drawing.Size(848, 92);
            this.dgvRegistriArchiviati.TabIndex = 1;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rdbSoloScarico);
            this.groupBox2.Controls.Add(this.rdbSoloCarico);
            this.groupBox2.Controls.Add(this.rdbTutti);
            this.groupBox2.Location = new System.Drawing.Point(1169, 62);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(403, 56);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Visualizzazione Registro";
            // 
            // rdbSoloScarico
            // 
            this.rdbSoloScarico.AutoSize = true;
            this.rdbSoloScarico.Location = new System.Drawing.Point(231, 31);
            this.rdbSoloScarico.Name = "rdbSoloScarico";
            this.rdbSoloScarico.Size = new System.Drawing.Size(163, 19);
            this.rdbSoloScarico.TabIndex = 2;
            this.rdbSoloScarico.TabStop = true;
            this.rdbSoloScarico.Text = "Solo movimenti in Scarico";
            this.rdbSoloScarico.UseVisualStyleBackColor = true;
            // 
            // rdbSoloCarico
            // 
            this.rdbSoloCarico.AutoSize = true;
            this.rdbSoloCarico.Location = new System.Drawing.Point(66, 31);
            this.rdbSoloCarico.Name = "rdbSoloCarico";
            this.rdbSoloCarico.Size = new System.Drawing.Size(159, 19);
            this.rdbSoloCarico.TabIndex = 1;
            this.rdbSoloCarico.TabStop = true;
            this.rdbSoloCarico.Text = "Solo movimenti in Carico";
            this.rdbSoloCarico.UseVisualStyleBackColor = true;
            // 
            // rdbTutti
            // 
            this.rdbTutti.AutoSize = true;
            this.rdbTutti.Location = new System.Drawing.Point(6, 31);
            this.rdbTutti.Name = "rdbTutti";
            this.rdbTutti.Size = new System.Drawing.Size(54, 19);
            this.rdbTutti.TabIndex = 0;
            this.rdbTutti.TabStop = true;
            this.rdbTutti.Text = "Tutto";
            this.rdbTutti.UseVisualStyleBackColor = true;
            // 
            // dgvDettaglioRegistro
            // 
            this.dgvDettaglioRegistro.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDettaglioRegistro.Location = new System.Drawing.Point(12, 124);
            this.dgvDettaglioRegistro.Name = "dgvDettaglioRegistro";
            this.dgvDettaglioRegistro.Size = new System.Drawing.Size(1560, 625);
            this.dgvDettaglioRegistro.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(315, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(111, 15);
            this.label1.TabIndex = 4;
            this.label1.Text = "Seleziona il Registro";
            // 
            // FormArchivioRegistri
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1584, 761);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvDettaglioRegistro);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.dgvRegistriArchiviati);
            this.Controls.Add(this.groupBox1);
            this.Name = "FormArchivioRegistri";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Archivio Registri";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRegistriArchiviati)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDettaglioRegistro)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
