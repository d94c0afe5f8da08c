namespace GarneRel
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem aRCHIVIDIBASEToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tITOLAREToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cLIENTIFORNITORIToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sPECIEToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mEMORIAToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mOVIMENTIToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mOVIMENTIINENTRATAToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mOVIMENTIINUSCITAToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eSEMPLARIToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vOLIEREToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rEGISTRIToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rEGISTROAToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rEGISTROBToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aRCHIVIOToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cESSIONIToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rICHIESTEToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem backupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem salvaRipristinoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uTILITYToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem licenzaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importazioneArchiviPrecedentiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem archivioRegistriToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nasciteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eSEMPLARIPRESENTIINALLEVAMENTOToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configurazioneDichiarazioniNascitaToolStripMenuItem;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            menuStrip1 = new System.Windows.Forms.MenuStrip();
            aRCHIVIDIBASEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            tITOLAREToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            cLIENTIFORNITORIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            sPECIEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            mEMORIAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            configurazioneDichiarazioniNascitaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            mOVIMENTIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            mOVIMENTIINENTRATAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            mOVIMENTIINUSCITAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            eSEMPLARIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            nasciteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            eSEMPLARIPRESENTIINALLEVAMENTOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            vOLIEREToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            aRCHIVIOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            rEGISTRIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            rEGISTROAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            rEGISTROBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            archivioRegistriToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            cESSIONIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            rICHIESTEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            backupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            salvaRipristinoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            uTILITYToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            licenzaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            importazioneArchiviPrecedentiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // menuStrip1
            // 
            menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { aRCHIVIDIBASEToolStripMenuItem, mOVIMENTIToolStripMenuItem, eSEMPLARIToolStripMenuItem, vOLIEREToolStripMenuItem, aRCHIVIOToolStripMenuItem, rEGISTRIToolStripMenuItem, cESSIONIToolStripMenuItem, rICHIESTEToolStripMenuItem, backupToolStripMenuItem, uTILITYToolStripMenuItem });
            menuStrip1.Location = new System.Drawing.Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new System.Drawing.Size(1143, 24);
            menuStrip1.TabIndex = 0;
            menuStrip1.Text = "menuStrip1";
            menuStrip1.ItemClicked += menuStrip1_ItemClicked;
            // 
            // aRCHIVIDIBASEToolStripMenuItem
            // 
            aRCHIVIDIBASEToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tITOLAREToolStripMenuItem, cLIENTIFORNITORIToolStripMenuItem, sPECIEToolStripMenuItem, mEMORIAToolStripMenuItem, configurazioneDichiarazioniNascitaToolStripMenuItem });
            aRCHIVIDIBASEToolStripMenuItem.Name = "aRCHIVIDIBASEToolStripMenuItem";
            aRCHIVIDIBASEToolStripMenuItem.Size = new System.Drawing.Size(108, 20);
            aRCHIVIDIBASEToolStripMenuItem.Text = "ARCHIVI DI BASE";
            // 
            // tITOLAREToolStripMenuItem
            // 
            tITOLAREToolStripMenuItem.Name = "tITOLAREToolStripMenuItem";
            tITOLAREToolStripMenuItem.Size = new System.Drawing.Size(313, 22);
            tITOLAREToolStripMenuItem.Text = "TITOLARE";
            tITOLAREToolStripMenuItem.Click += tITOLAREToolStripMenuItem_Click_1;
            // 
            // cLIENTIFORNITORIToolStripMenuItem
            // 
            cLIENTIFORNITORIToolStripMenuItem.Name = "cLIENTIFORNITORIToolStripMenuItem";
            cLIENTIFORNITORIToolStripMenuItem.Size = new System.Drawing.Size(313, 22);
            cLIENTIFORNITORIToolStripMenuItem.Text = "CLIENTI/FORNITORI";
            cLIENTIFORNITORIToolStripMenuItem.Click += cLIENTIFORNITORIToolStripMenuItem_Click;
            // 
            // sPECIEToolStripMenuItem
            // 
            sPECIEToolStripMenuItem.Name = "sPECIEToolStripMenuItem";
            sPECIEToolStripMenuItem.Size = new System.Drawing.Size(313, 22);
            sPECIEToolStripMenuItem.Text = "SPECIE";
            sPECIEToolStripMenuItem.Click += sPECIEToolStripMenuItem_Click;
            // 
            // mEMORIAToolStripMenuItem
            // 
            mEMORIAToolStripMenuItem.Name = "mEMORIAToolStripMenuItem";
            mEMORIAToolStripMenuItem.Size = new System.Drawing.Size(313, 22);
            mEMORIAToolStripMenuItem.Text = "MEMORIA";
            mEMORIAToolStripMenuItem.Click += mEMORIAToolStripMenuItem_Click;
            // 
            // configurazioneDichiarazioniNascitaToolStripMenuItem
            // 
            configurazioneDichiarazioniNascitaToolStripMenuItem.Name = "configurazioneDichiarazioniNascitaToolStripMenuItem";
            configurazioneDichiarazioniNascitaToolStripMenuItem.Size = new System.Drawing.Size(313, 22);
            configurazioneDichiarazioniNascitaToolStripMenuItem.Text = "CONFIGURAZIONE DICHIARAZIONI NASCITA";
            configurazioneDichiarazioniNascitaToolStripMenuItem.Click += configurazioneDichiarazioniNascitaToolStripMenuItem_Click;
            // 
            // mOVIMENTIToolStripMenuItem
            // 
            mOVIMENTIToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mOVIMENTIINENTRATAToolStripMenuItem, mOVIMENTIINUSCITAToolStripMenuItem });
            mOVIMENTIToolStripMenuItem.Name = "mOVIMENTIToolStripMenuItem";
            mOVIMENTIToolStripMenuItem.Size = new System.Drawing.Size(85, 20);
            mOVIMENTIToolStripMenuItem.Text = "MOVIMENTI";
            // 
            // mOVIMENTIINENTRATAToolStripMenuItem
            // 
            mOVIMENTIINENTRATAToolStripMenuItem.Name = "mOVIMENTIINENTRATAToolStripMenuItem";
            mOVIMENTIINENTRATAToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            mOVIMENTIINENTRATAToolStripMenuItem.Text = "MOVIMENTI IN ENTRATA";
            mOVIMENTIINENTRATAToolStripMenuItem.Click += mOVIMENTIINENTRATAToolStripMenuItem_Click;
            // 
            // mOVIMENTIINUSCITAToolStripMenuItem
            // 
            mOVIMENTIINUSCITAToolStripMenuItem.Name = "mOVIMENTIINUSCITAToolStripMenuItem";
            mOVIMENTIINUSCITAToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            mOVIMENTIINUSCITAToolStripMenuItem.Text = "MOVIMENTI IN USCITA";
            mOVIMENTIINUSCITAToolStripMenuItem.Click += mOVIMENTIINUSCITAToolStripMenuItem_Click;
            // 
            // eSEMPLARIToolStripMenuItem
            // 
            eSEMPLARIToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { nasciteToolStripMenuItem, eSEMPLARIPRESENTIINALLEVAMENTOToolStripMenuItem });
            eSEMPLARIToolStripMenuItem.Name = "eSEMPLARIToolStripMenuItem";
            eSEMPLARIToolStripMenuItem.Size = new System.Drawing.Size(79, 20);
            eSEMPLARIToolStripMenuItem.Text = "ESEMPLARI";
            eSEMPLARIToolStripMenuItem.Click += eSEMPLARIToolStripMenuItem_Click;
            // 
            // nasciteToolStripMenuItem
            // 
            nasciteToolStripMenuItem.Name = "nasciteToolStripMenuItem";
            nasciteToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            nasciteToolStripMenuItem.Text = "NASCITE";
            nasciteToolStripMenuItem.Click += nasciteToolStripMenuItem_Click;
            // 
            // eSEMPLARIPRESENTIINALLEVAMENTOToolStripMenuItem
            // 
            eSEMPLARIPRESENTIINALLEVAMENTOToolStripMenuItem.Name = "eSEMPLARIPRESENTIINALLEVAMENTOToolStripMenuItem";
            eSEMPLARIPRESENTIINALLEVAMENTOToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            eSEMPLARIPRESENTIINALLEVAMENTOToolStripMenuItem.Text = "ESEMPLARI PRESENTI IN ALLEVAMENTO";
            eSEMPLARIPRESENTIINALLEVAMENTOToolStripMenuItem.Click += eSEMPLARIPRESENTIINALLEVAMENTOToolStripMenuItem_Click;
            // 
            // vOLIEREToolStripMenuItem
            // 
            vOLIEREToolStripMenuItem.Name = "vOLIEREToolStripMenuItem";
            vOLIEREToolStripMenuItem.Size = new System.Drawing.Size(63, 20);
            vOLIEREToolStripMenuItem.Text = "VOLIERE";
            vOLIEREToolStripMenuItem.Click += vOLIEREToolStripMenuItem_Click;
            // 
            // aRCHIVIOToolStripMenuItem
            // 
            aRCHIVIOToolStripMenuItem.Name = "aRCHIVIOToolStripMenuItem";
            aRCHIVIOToolStripMenuItem.Size = new System.Drawing.Size(208, 20);
            aRCHIVIOToolStripMenuItem.Text = "ARCHIVIO MOVIMENTI E PRESENZE";
            aRCHIVIOToolStripMenuItem.Click += aRCHIVIOToolStripMenuItem_Click;
            // 
            // rEGISTRIToolStripMenuItem
            // 
            rEGISTRIToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { rEGISTROAToolStripMenuItem, rEGISTROBToolStripMenuItem, archivioRegistriToolStripMenuItem });
            rEGISTRIToolStripMenuItem.Name = "rEGISTRIToolStripMenuItem";
            rEGISTRIToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
            rEGISTRIToolStripMenuItem.Text = "REGISTRI";
            // 
            // rEGISTROAToolStripMenuItem
            // 
            rEGISTROAToolStripMenuItem.Name = "rEGISTROAToolStripMenuItem";
            rEGISTROAToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            rEGISTROAToolStripMenuItem.Text = "REGISTRO \"A\"";
            rEGISTROAToolStripMenuItem.Click += rEGISTROAToolStripMenuItem_Click;
            // 
            // rEGISTROBToolStripMenuItem
            // 
            rEGISTROBToolStripMenuItem.Name = "rEGISTROBToolStripMenuItem";
            rEGISTROBToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            rEGISTROBToolStripMenuItem.Text = "REGISTRO \"B\"";
            rEGISTROBToolStripMenuItem.Click += rEGISTROBToolStripMenuItem_Click;
            // 
            // archivioRegistriToolStripMenuItem
            // 
            archivioRegistriToolStripMenuItem.Name = "archivioRegistriToolStripMenuItem";
            archivioRegistriToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            archivioRegistriToolStripMenuItem.Text = "Archivio Registri";
            archivioRegistriToolStripMenuItem.Click += archivioRegistriToolStripMenuItem_Click;
            // 
            // cESSIONIToolStripMenuItem
            // 
            cESSIONIToolStripMenuItem.Name = "cESSIONIToolStripMenuItem";
            cESSIONIToolStripMenuItem.Size = new System.Drawing.Size(69, 20);
            cESSIONIToolStripMenuItem.Text = "CESSIONI";
            cESSIONIToolStripMenuItem.Click += cESSIONIToolStripMenuItem_Click;
            // 
            // rICHIESTEToolStripMenuItem
            // 
            rICHIESTEToolStripMenuItem.Name = "rICHIESTEToolStripMenuItem";
            rICHIESTEToolStripMenuItem.Size = new System.Drawing.Size(74, 20);
            rICHIESTEToolStripMenuItem.Text = "RICHIESTE";
            rICHIESTEToolStripMenuItem.Click += rICHIESTEToolStripMenuItem_Click;
            // 
            // backupToolStripMenuItem
            // 
            backupToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { salvaRipristinoToolStripMenuItem });
            backupToolStripMenuItem.Name = "backupToolStripMenuItem";
            backupToolStripMenuItem.Size = new System.Drawing.Size(64, 20);
            backupToolStripMenuItem.Text = "BACKUP";
            // 
            // salvaRipristinoToolStripMenuItem
            // 
            salvaRipristinoToolStripMenuItem.Name = "salvaRipristinoToolStripMenuItem";
            salvaRipristinoToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            salvaRipristinoToolStripMenuItem.Text = "Salva/Ripristino/Azzeramento";
            salvaRipristinoToolStripMenuItem.Click += salvaRipristinoToolStripMenuItem_Click;
            // 
            // uTILITYToolStripMenuItem
            // 
            uTILITYToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { licenzaToolStripMenuItem, importazioneArchiviPrecedentiToolStripMenuItem });
            uTILITYToolStripMenuItem.Name = "uTILITYToolStripMenuItem";
            uTILITYToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            uTILITYToolStripMenuItem.Text = "UTILITY";
            // 
            // licenzaToolStripMenuItem
            // 
            licenzaToolStripMenuItem.Name = "licenzaToolStripMenuItem";
            licenzaToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            licenzaToolStripMenuItem.Text = "Licenza";
            licenzaToolStripMenuItem.Click += licenzaToolStripMenuItem_Click;
            // 
            // importazioneArchiviPrecedentiToolStripMenuItem
            // 
            importazioneArchiviPrecedentiToolStripMenuItem.Name = "importazioneArchiviPrecedentiToolStripMenuItem";
            importazioneArchiviPrecedentiToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            importazioneArchiviPrecedentiToolStripMenuItem.Text = "Importazione INIZIALE Pappagalli";
            importazioneArchiviPrecedentiToolStripMenuItem.Click += importazioneArchiviPrecedentiToolStripMenuItem_Click;
            // 
            // Form1
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1143, 450);
            Controls.Add(menuStrip1);
            MainMenuStrip = menuStrip1;
            Name = "Form1";
            Text = "Form1";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            Load += Form1_Load;
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
      #endregion
    }
}
