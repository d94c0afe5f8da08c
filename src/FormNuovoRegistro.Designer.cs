namespace GarneRel
{
    partial class FormNuovoRegistro
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtNumeroRegistro;
        private System.Windows.Forms.TextBox dtpDataVidimazione;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nudNumeroMassimoMovimenti;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnConferma;
        private System.Windows.Forms.Button btnAnnulla;
        private System.Windows.Forms.Label label4;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            label1 = new System.Windows.Forms.Label();
            txtNumeroRegistro = new System.Windows.Forms.TextBox();
            dtpDataVidimazione = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            nudNumeroMassimoMovimenti = new System.Windows.Forms.NumericUpDown();
            label3 = new System.Windows.Forms.Label();
            btnConferma = new System.Windows.Forms.Button();
            btnAnnulla = new System.Windows.Forms.Button();
            label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)nudNumeroMassimoMovimenti).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 54);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(97, 15);
            label1.TabIndex = 0;
            label1.Text = "Numero Registro";
            // 
            // txtNumeroRegistro
            // 
            txtNumeroRegistro.Location = new System.Drawing.Point(12, 72);
            txtNumeroRegistro.Name = "txtNumeroRegistro";
            txtNumeroRegistro.Size = new System.Drawing.Size(220, 23);
            txtNumeroRegistro.TabIndex = 1;
            // 
            // dtpDataVidimazione
            // 
            dtpDataVidimazione.Location = new System.Drawing.Point(238, 72);
            dtpDataVidimazione.Name = "dtpDataVidimazione";
            dtpDataVidimazione.Size = new System.Drawing.Size(87, 23);
            dtpDataVidimazione.TabIndex = 2;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(238, 54);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(87, 15);
            label2.TabIndex = 3;
            label2.Text = "Data Consegna";
            // 
            // nudNumeroMassimoMovimenti
            // 
            nudNumeroMassimoMovimenti.Location = new System.Drawing.Point(331, 73);
            nudNumeroMassimoMovimenti.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            nudNumeroMassimoMovimenti.Name = "nudNumeroMassimoMovimenti";
            nudNumeroMassimoMovimenti.Size = new System.Drawing.Size(163, 23);
            nudNumeroMassimoMovimenti.TabIndex = 4;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(331, 55);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(163, 15);
            label3.TabIndex = 5;
            label3.Text = "Numero massimo movimenti";
            // 
            // btnConferma
            // 
            btnConferma.Location = new System.Drawing.Point(423, 137);
            btnConferma.Name = "btnConferma";
            btnConferma.Size = new System.Drawing.Size(75, 23);
            btnConferma.TabIndex = 6;
            btnConferma.Text = "Conferma";
            btnConferma.UseVisualStyleBackColor = true;
            // 
            // btnAnnulla
            // 
            btnAnnulla.Location = new System.Drawing.Point(12, 137);
            btnAnnulla.Name = "btnAnnulla";
            btnAnnulla.Size = new System.Drawing.Size(75, 23);
            btnAnnulla.TabIndex = 7;
            btnAnnulla.Text = "Annulla";
            btnAnnulla.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label4.ForeColor = System.Drawing.Color.Blue;
            label4.Location = new System.Drawing.Point(21, 17);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(468, 17);
            label4.TabIndex = 8;
            label4.Text = "Registro in uso terminato, inserire i dati del nuovo registro per continuare";
            // 
            // FormNuovoRegistro
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(510, 171);
            Controls.Add(label4);
            Controls.Add(btnAnnulla);
            Controls.Add(btnConferma);
            Controls.Add(label3);
            Controls.Add(nudNumeroMassimoMovimenti);
            Controls.Add(label2);
            Controls.Add(dtpDataVidimazione);
            Controls.Add(txtNumeroRegistro);
            Controls.Add(label1);
            Name = "FormNuovoRegistro";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Nuovo Registro";
            ((System.ComponentModel.ISupportInitialize)nudNumeroMassimoMovimenti).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
