namespace GarneRel
{
    partial class FormDichiarazioneNascita
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            btnStampa = new System.Windows.Forms.Button();
            btnArchivia = new System.Windows.Forms.Button();
            btnAnnulla = new System.Windows.Forms.Button();
            lblTitolo = new System.Windows.Forms.Label();
            lblModello = new System.Windows.Forms.Label();
            grpDatiComuni = new System.Windows.Forms.GroupBox();
            txtLuogo = new System.Windows.Forms.TextBox();
            txtTelefonoFax2 = new System.Windows.Forms.TextBox();
            txtTelefonoFax1 = new System.Windows.Forms.TextBox();
            txtIndirizzo2 = new System.Windows.Forms.TextBox();
            txtIndirizzo1 = new System.Windows.Forms.TextBox();
            txtDomicilio2 = new System.Windows.Forms.TextBox();
            txtDomicilio1 = new System.Windows.Forms.TextBox();
            txtGeneralita2 = new System.Windows.Forms.TextBox();
            txtGeneralita1 = new System.Windows.Forms.TextBox();
            txtUfficioCites = new System.Windows.Forms.TextBox();
            grpPunto3 = new System.Windows.Forms.GroupBox();
            dgvPunto3 = new System.Windows.Forms.DataGridView();
            colNumero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colNomeScientifico = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colNomeComune = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colDataNascita = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colTipoMarcatura = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colEstremiMarcatura = new System.Windows.Forms.DataGridViewTextBoxColumn();
            grpPunto4A = new System.Windows.Forms.GroupBox();
            txtAAltroFemmina = new System.Windows.Forms.TextBox();
            label19 = new System.Windows.Forms.Label();
            txtAAltroMaschio = new System.Windows.Forms.TextBox();
            label20 = new System.Windows.Forms.Label();
            label21 = new System.Windows.Forms.Label();
            txtACertificatoMaschio = new System.Windows.Forms.TextBox();
            txtAMarcaturaFemmina = new System.Windows.Forms.TextBox();
            label16 = new System.Windows.Forms.Label();
            txtAMarcaturaMaschio = new System.Windows.Forms.TextBox();
            label17 = new System.Windows.Forms.Label();
            label18 = new System.Windows.Forms.Label();
            txtACertificatoFemmina = new System.Windows.Forms.TextBox();
            label14 = new System.Windows.Forms.Label();
            label15 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            txtALicenzaFemmina = new System.Windows.Forms.TextBox();
            label12 = new System.Windows.Forms.Label();
            txtALicenzaMaschio = new System.Windows.Forms.TextBox();
            label11 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            grpPunto4B = new System.Windows.Forms.GroupBox();
            dtpBDataPresentazione = new System.Windows.Forms.DateTimePicker();
            label29 = new System.Windows.Forms.Label();
            txtBAltro = new System.Windows.Forms.TextBox();
            label28 = new System.Windows.Forms.Label();
            txtBMarcaturaRiproduttori = new System.Windows.Forms.TextBox();
            label27 = new System.Windows.Forms.Label();
            txtBCertificatoCites = new System.Windows.Forms.TextBox();
            label26 = new System.Windows.Forms.Label();
            txtBLicenzaImportazione = new System.Windows.Forms.TextBox();
            label25 = new System.Windows.Forms.Label();
            txtBEstremiProtocollo = new System.Windows.Forms.TextBox();
            label24 = new System.Windows.Forms.Label();
            label23 = new System.Windows.Forms.Label();
            rbBConformitaNo = new System.Windows.Forms.RadioButton();
            rbBConformitaSi = new System.Windows.Forms.RadioButton();
            label22 = new System.Windows.Forms.Label();
            grpDatiComuni.SuspendLayout();
            grpPunto3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvPunto3).BeginInit();
            grpPunto4A.SuspendLayout();
            grpPunto4B.SuspendLayout();
            SuspendLayout();
            // 
            // btnStampa
            // 
            btnStampa.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            btnStampa.Location = new System.Drawing.Point(620, 809);
            btnStampa.Name = "btnStampa";
            btnStampa.Size = new System.Drawing.Size(70, 30);
            btnStampa.TabIndex = 0;
            btnStampa.Text = "Stampa";
            btnStampa.UseVisualStyleBackColor = false;
            // 
            // btnArchivia
            // 
            btnArchivia.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            btnArchivia.Location = new System.Drawing.Point(712, 809);
            btnArchivia.Name = "btnArchivia";
            btnArchivia.Size = new System.Drawing.Size(70, 30);
            btnArchivia.TabIndex = 1;
            btnArchivia.Text = "Archivia";
            btnArchivia.UseVisualStyleBackColor = false;
            // 
            // btnAnnulla
            // 
            btnAnnulla.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            btnAnnulla.Location = new System.Drawing.Point(527, 809);
            btnAnnulla.Name = "btnAnnulla";
            btnAnnulla.Size = new System.Drawing.Size(70, 30);
            btnAnnulla.TabIndex = 2;
            btnAnnulla.Text = "Annulla";
            btnAnnulla.UseVisualStyleBackColor = false;
            // 
            // lblTitolo
            // 
            lblTitolo.AutoSize = true;
            lblTitolo.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblTitolo.Location = new System.Drawing.Point(14, 9);
            lblTitolo.Name = "lblTitolo";
            lblTitolo.Size = new System.Drawing.Size(270, 25);
            lblTitolo.TabIndex = 3;
            lblTitolo.Text = "DICHIARAZIONE DI NASCITA";
            // 
            // lblModello
            // 
            lblModello.AutoSize = true;
            lblModello.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblModello.Location = new System.Drawing.Point(17, 34);
            lblModello.Name = "lblModello";
            lblModello.Size = new System.Drawing.Size(108, 17);
            lblModello.TabIndex = 4;
            lblModello.Text = "Modello SCT1/A";
            // 
            // grpDatiComuni
            // 
            grpDatiComuni.Controls.Add(txtLuogo);
            grpDatiComuni.Controls.Add(txtTelefonoFax2);
            grpDatiComuni.Controls.Add(txtTelefonoFax1);
            grpDatiComuni.Controls.Add(txtIndirizzo2);
            grpDatiComuni.Controls.Add(txtIndirizzo1);
            grpDatiComuni.Controls.Add(txtDomicilio2);
            grpDatiComuni.Controls.Add(txtDomicilio1);
            grpDatiComuni.Controls.Add(txtGeneralita2);
            grpDatiComuni.Controls.Add(txtGeneralita1);
            grpDatiComuni.Controls.Add(txtUfficioCites);
            grpDatiComuni.Location = new System.Drawing.Point(12, 54);
            grpDatiComuni.Name = "grpDatiComuni";
            grpDatiComuni.Size = new System.Drawing.Size(771, 190);
            grpDatiComuni.TabIndex = 5;
            grpDatiComuni.TabStop = false;
            grpDatiComuni.Text = "Dati comuni dichiarazione";
            // 
            // txtLuogo
            // 
            txtLuogo.BackColor = System.Drawing.SystemColors.ControlLightLight;
            txtLuogo.Enabled = false;
            txtLuogo.Location = new System.Drawing.Point(8, 155);
            txtLuogo.Name = "txtLuogo";
            txtLuogo.ReadOnly = true;
            txtLuogo.Size = new System.Drawing.Size(166, 23);
            txtLuogo.TabIndex = 9;
            txtLuogo.TabStop = false;
            // 
            // txtTelefonoFax2
            // 
            txtTelefonoFax2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            txtTelefonoFax2.Enabled = false;
            txtTelefonoFax2.Location = new System.Drawing.Point(422, 126);
            txtTelefonoFax2.Name = "txtTelefonoFax2";
            txtTelefonoFax2.ReadOnly = true;
            txtTelefonoFax2.Size = new System.Drawing.Size(340, 23);
            txtTelefonoFax2.TabIndex = 8;
            txtTelefonoFax2.TabStop = false;
            // 
            // txtTelefonoFax1
            // 
            txtTelefonoFax1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            txtTelefonoFax1.Enabled = false;
            txtTelefonoFax1.Location = new System.Drawing.Point(422, 103);
            txtTelefonoFax1.Name = "txtTelefonoFax1";
            txtTelefonoFax1.ReadOnly = true;
            txtTelefonoFax1.Size = new System.Drawing.Size(340, 23);
            txtTelefonoFax1.TabIndex = 7;
            txtTelefonoFax1.TabStop = false;
            // 
            // txtIndirizzo2
            // 
            txtIndirizzo2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            txtIndirizzo2.Enabled = false;
            txtIndirizzo2.Location = new System.Drawing.Point(422, 74);
            txtIndirizzo2.Name = "txtIndirizzo2";
            txtIndirizzo2.ReadOnly = true;
            txtIndirizzo2.Size = new System.Drawing.Size(340, 23);
            txtIndirizzo2.TabIndex = 6;
            txtIndirizzo2.TabStop = false;
            // 
            // txtIndirizzo1
            // 
            txtIndirizzo1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            txtIndirizzo1.Enabled = false;
            txtIndirizzo1.Location = new System.Drawing.Point(422, 51);
            txtIndirizzo1.Name = "txtIndirizzo1";
            txtIndirizzo1.ReadOnly = true;
            txtIndirizzo1.Size = new System.Drawing.Size(340, 23);
            txtIndirizzo1.TabIndex = 5;
            txtIndirizzo1.TabStop = false;
            // 
            // txtDomicilio2
            // 
            txtDomicilio2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            txtDomicilio2.Enabled = false;
            txtDomicilio2.Location = new System.Drawing.Point(8, 126);
            txtDomicilio2.Name = "txtDomicilio2";
            txtDomicilio2.ReadOnly = true;
            txtDomicilio2.Size = new System.Drawing.Size(340, 23);
            txtDomicilio2.TabIndex = 4;
            txtDomicilio2.TabStop = false;
            // 
            // txtDomicilio1
            // 
            txtDomicilio1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            txtDomicilio1.Enabled = false;
            txtDomicilio1.Location = new System.Drawing.Point(8, 103);
            txtDomicilio1.Name = "txtDomicilio1";
            txtDomicilio1.ReadOnly = true;
            txtDomicilio1.Size = new System.Drawing.Size(340, 23);
            txtDomicilio1.TabIndex = 3;
            txtDomicilio1.TabStop = false;
            // 
            // txtGeneralita2
            // 
            txtGeneralita2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            txtGeneralita2.Enabled = false;
            txtGeneralita2.Location = new System.Drawing.Point(8, 74);
            txtGeneralita2.Name = "txtGeneralita2";
            txtGeneralita2.ReadOnly = true;
            txtGeneralita2.Size = new System.Drawing.Size(340, 23);
            txtGeneralita2.TabIndex = 2;
            txtGeneralita2.TabStop = false;
            // 
            // txtGeneralita1
            // 
            txtGeneralita1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            txtGeneralita1.Enabled = false;
            txtGeneralita1.Location = new System.Drawing.Point(8, 51);
            txtGeneralita1.Name = "txtGeneralita1";
            txtGeneralita1.ReadOnly = true;
            txtGeneralita1.Size = new System.Drawing.Size(340, 23);
            txtGeneralita1.TabIndex = 1;
            txtGeneralita1.TabStop = false;
            // 
            // txtUfficioCites
            // 
            txtUfficioCites.BackColor = System.Drawing.SystemColors.ControlLightLight;
            txtUfficioCites.Enabled = false;
            txtUfficioCites.Location = new System.Drawing.Point(8, 22);
            txtUfficioCites.Name = "txtUfficioCites";
            txtUfficioCites.ReadOnly = true;
            txtUfficioCites.Size = new System.Drawing.Size(166, 23);
            txtUfficioCites.TabIndex = 0;
            txtUfficioCites.TabStop = false;
            // 
            // grpPunto3
            // 
            grpPunto3.Controls.Add(dgvPunto3);
            grpPunto3.Location = new System.Drawing.Point(14, 250);
            grpPunto3.Name = "grpPunto3";
            grpPunto3.Size = new System.Drawing.Size(771, 199);
            grpPunto3.TabIndex = 6;
            grpPunto3.TabStop = false;
            grpPunto3.Text = "3. Dati relativi agli esemplari nati";
            // 
            // dgvPunto3
            // 
            dgvPunto3.AllowUserToAddRows = false;
            dgvPunto3.AllowUserToDeleteRows = false;
            dgvPunto3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvPunto3.ColumnHeadersVisible = false;
            dgvPunto3.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colNumero, colNomeScientifico, colNomeComune, colDataNascita, colTipoMarcatura, colEstremiMarcatura });
            dgvPunto3.Location = new System.Drawing.Point(8, 22);
            dgvPunto3.Name = "dgvPunto3";
            dgvPunto3.ReadOnly = true;
            dgvPunto3.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgvPunto3.Size = new System.Drawing.Size(754, 166);
            dgvPunto3.TabIndex = 0;
            // 
            // colNumero
            // 
            colNumero.HeaderText = "nr.";
            colNumero.Name = "colNumero";
            colNumero.ReadOnly = true;
            // 
            // colNomeScientifico
            // 
            colNomeScientifico.HeaderText = "nome scientifico";
            colNomeScientifico.Name = "colNomeScientifico";
            colNomeScientifico.ReadOnly = true;
            // 
            // colNomeComune
            // 
            colNomeComune.HeaderText = "nome comune";
            colNomeComune.Name = "colNomeComune";
            colNomeComune.ReadOnly = true;
            // 
            // colDataNascita
            // 
            colDataNascita.HeaderText = "data nascita";
            colDataNascita.Name = "colDataNascita";
            colDataNascita.ReadOnly = true;
            // 
            // colTipoMarcatura
            // 
            colTipoMarcatura.HeaderText = "tipo marcatura";
            colTipoMarcatura.Name = "colTipoMarcatura";
            colTipoMarcatura.ReadOnly = true;
            // 
            // colEstremiMarcatura
            // 
            colEstremiMarcatura.HeaderText = "estremi marcatura";
            colEstremiMarcatura.Name = "colEstremiMarcatura";
            colEstremiMarcatura.ReadOnly = true;
            // 
            // grpPunto4A
            // 
            grpPunto4A.Controls.Add(txtAAltroFemmina);
            grpPunto4A.Controls.Add(label19);
            grpPunto4A.Controls.Add(txtAAltroMaschio);
            grpPunto4A.Controls.Add(label20);
            grpPunto4A.Controls.Add(label21);
            grpPunto4A.Controls.Add(txtACertificatoMaschio);
            grpPunto4A.Controls.Add(txtAMarcaturaFemmina);
            grpPunto4A.Controls.Add(label16);
            grpPunto4A.Controls.Add(txtAMarcaturaMaschio);
            grpPunto4A.Controls.Add(label17);
            grpPunto4A.Controls.Add(label18);
            grpPunto4A.Controls.Add(txtACertificatoFemmina);
            grpPunto4A.Controls.Add(label14);
            grpPunto4A.Controls.Add(label15);
            grpPunto4A.Controls.Add(label13);
            grpPunto4A.Controls.Add(txtALicenzaFemmina);
            grpPunto4A.Controls.Add(label12);
            grpPunto4A.Controls.Add(txtALicenzaMaschio);
            grpPunto4A.Controls.Add(label11);
            grpPunto4A.Controls.Add(label10);
            grpPunto4A.Location = new System.Drawing.Point(14, 455);
            grpPunto4A.Name = "grpPunto4A";
            grpPunto4A.Size = new System.Drawing.Size(771, 344);
            grpPunto4A.TabIndex = 7;
            grpPunto4A.TabStop = false;
            grpPunto4A.Text = "4. DATI RELATIVI AI RIPRODUTTORI";
            // 
            // txtAAltroFemmina
            // 
            txtAAltroFemmina.BackColor = System.Drawing.SystemColors.ControlLightLight;
            txtAAltroFemmina.Enabled = false;
            txtAAltroFemmina.Location = new System.Drawing.Point(79, 303);
            txtAAltroFemmina.Name = "txtAAltroFemmina";
            txtAAltroFemmina.ReadOnly = true;
            txtAAltroFemmina.Size = new System.Drawing.Size(623, 23);
            txtAAltroFemmina.TabIndex = 51;
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Font = new System.Drawing.Font("Segoe UI", 9F);
            label19.ForeColor = System.Drawing.Color.Black;
            label19.Location = new System.Drawing.Point(21, 309);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(57, 15);
            label19.TabIndex = 50;
            label19.Text = "Femmina";
            // 
            // txtAAltroMaschio
            // 
            txtAAltroMaschio.BackColor = System.Drawing.SystemColors.ControlLightLight;
            txtAAltroMaschio.Enabled = false;
            txtAAltroMaschio.Location = new System.Drawing.Point(80, 274);
            txtAAltroMaschio.Name = "txtAAltroMaschio";
            txtAAltroMaschio.ReadOnly = true;
            txtAAltroMaschio.Size = new System.Drawing.Size(623, 23);
            txtAAltroMaschio.TabIndex = 49;
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Font = new System.Drawing.Font("Segoe UI", 9F);
            label20.ForeColor = System.Drawing.Color.Black;
            label20.Location = new System.Drawing.Point(21, 280);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(52, 15);
            label20.TabIndex = 48;
            label20.Text = "Maschio";
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label21.ForeColor = System.Drawing.Color.Black;
            label21.Location = new System.Drawing.Point(21, 256);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(35, 15);
            label21.TabIndex = 47;
            label21.Text = "Altro";
            // 
            // txtACertificatoMaschio
            // 
            txtACertificatoMaschio.BackColor = System.Drawing.SystemColors.ControlLightLight;
            txtACertificatoMaschio.Enabled = false;
            txtACertificatoMaschio.Location = new System.Drawing.Point(80, 111);
            txtACertificatoMaschio.Name = "txtACertificatoMaschio";
            txtACertificatoMaschio.ReadOnly = true;
            txtACertificatoMaschio.Size = new System.Drawing.Size(622, 23);
            txtACertificatoMaschio.TabIndex = 46;
            // 
            // txtAMarcaturaFemmina
            // 
            txtAMarcaturaFemmina.BackColor = System.Drawing.SystemColors.ControlLightLight;
            txtAMarcaturaFemmina.Enabled = false;
            txtAMarcaturaFemmina.Location = new System.Drawing.Point(79, 221);
            txtAMarcaturaFemmina.Name = "txtAMarcaturaFemmina";
            txtAMarcaturaFemmina.ReadOnly = true;
            txtAMarcaturaFemmina.Size = new System.Drawing.Size(623, 23);
            txtAMarcaturaFemmina.TabIndex = 45;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Font = new System.Drawing.Font("Segoe UI", 9F);
            label16.ForeColor = System.Drawing.Color.Black;
            label16.Location = new System.Drawing.Point(21, 229);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(57, 15);
            label16.TabIndex = 44;
            label16.Text = "Femmina";
            // 
            // txtAMarcaturaMaschio
            // 
            txtAMarcaturaMaschio.BackColor = System.Drawing.SystemColors.ControlLightLight;
            txtAMarcaturaMaschio.Enabled = false;
            txtAMarcaturaMaschio.Location = new System.Drawing.Point(79, 192);
            txtAMarcaturaMaschio.Name = "txtAMarcaturaMaschio";
            txtAMarcaturaMaschio.ReadOnly = true;
            txtAMarcaturaMaschio.Size = new System.Drawing.Size(623, 23);
            txtAMarcaturaMaschio.TabIndex = 43;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Font = new System.Drawing.Font("Segoe UI", 9F);
            label17.ForeColor = System.Drawing.Color.Black;
            label17.Location = new System.Drawing.Point(21, 200);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(52, 15);
            label17.TabIndex = 42;
            label17.Text = "Maschio";
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label18.ForeColor = System.Drawing.Color.Black;
            label18.Location = new System.Drawing.Point(21, 173);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(133, 15);
            label18.TabIndex = 41;
            label18.Text = "Marcatura riproduttori";
            // 
            // txtACertificatoFemmina
            // 
            txtACertificatoFemmina.BackColor = System.Drawing.SystemColors.ControlLightLight;
            txtACertificatoFemmina.Enabled = false;
            txtACertificatoFemmina.Location = new System.Drawing.Point(79, 140);
            txtACertificatoFemmina.Name = "txtACertificatoFemmina";
            txtACertificatoFemmina.ReadOnly = true;
            txtACertificatoFemmina.Size = new System.Drawing.Size(623, 23);
            txtACertificatoFemmina.TabIndex = 40;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Font = new System.Drawing.Font("Segoe UI", 9F);
            label14.ForeColor = System.Drawing.Color.Black;
            label14.Location = new System.Drawing.Point(21, 148);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(57, 15);
            label14.TabIndex = 39;
            label14.Text = "Femmina";
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Font = new System.Drawing.Font("Segoe UI", 9F);
            label15.ForeColor = System.Drawing.Color.Black;
            label15.Location = new System.Drawing.Point(21, 119);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(52, 15);
            label15.TabIndex = 38;
            label15.Text = "Maschio";
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label13.ForeColor = System.Drawing.Color.Black;
            label13.Location = new System.Drawing.Point(21, 96);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(100, 15);
            label13.TabIndex = 37;
            label13.Text = "Certificato CITES";
            // 
            // txtALicenzaFemmina
            // 
            txtALicenzaFemmina.BackColor = System.Drawing.SystemColors.ControlLightLight;
            txtALicenzaFemmina.Enabled = false;
            txtALicenzaFemmina.Location = new System.Drawing.Point(79, 61);
            txtALicenzaFemmina.Name = "txtALicenzaFemmina";
            txtALicenzaFemmina.ReadOnly = true;
            txtALicenzaFemmina.Size = new System.Drawing.Size(623, 23);
            txtALicenzaFemmina.TabIndex = 36;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Font = new System.Drawing.Font("Segoe UI", 9F);
            label12.ForeColor = System.Drawing.Color.Black;
            label12.Location = new System.Drawing.Point(21, 69);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(57, 15);
            label12.TabIndex = 35;
            label12.Text = "Femmina";
            // 
            // txtALicenzaMaschio
            // 
            txtALicenzaMaschio.BackColor = System.Drawing.SystemColors.ControlLightLight;
            txtALicenzaMaschio.Enabled = false;
            txtALicenzaMaschio.Location = new System.Drawing.Point(80, 37);
            txtALicenzaMaschio.Name = "txtALicenzaMaschio";
            txtALicenzaMaschio.ReadOnly = true;
            txtALicenzaMaschio.Size = new System.Drawing.Size(623, 23);
            txtALicenzaMaschio.TabIndex = 34;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Font = new System.Drawing.Font("Segoe UI", 9F);
            label11.ForeColor = System.Drawing.Color.Black;
            label11.Location = new System.Drawing.Point(21, 40);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(52, 15);
            label11.TabIndex = 33;
            label11.Text = "Maschio";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label10.ForeColor = System.Drawing.Color.Black;
            label10.Location = new System.Drawing.Point(21, 19);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(159, 15);
            label10.TabIndex = 32;
            label10.Text = "Licenza importazione CITES";
            // 
            // grpPunto4B
            // 
            grpPunto4B.Controls.Add(dtpBDataPresentazione);
            grpPunto4B.Controls.Add(label29);
            grpPunto4B.Controls.Add(txtBAltro);
            grpPunto4B.Controls.Add(label28);
            grpPunto4B.Controls.Add(txtBMarcaturaRiproduttori);
            grpPunto4B.Controls.Add(label27);
            grpPunto4B.Controls.Add(txtBCertificatoCites);
            grpPunto4B.Controls.Add(label26);
            grpPunto4B.Controls.Add(txtBLicenzaImportazione);
            grpPunto4B.Controls.Add(label25);
            grpPunto4B.Controls.Add(txtBEstremiProtocollo);
            grpPunto4B.Controls.Add(label24);
            grpPunto4B.Controls.Add(label23);
            grpPunto4B.Controls.Add(rbBConformitaNo);
            grpPunto4B.Controls.Add(rbBConformitaSi);
            grpPunto4B.Controls.Add(label22);
            grpPunto4B.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            grpPunto4B.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
            grpPunto4B.Location = new System.Drawing.Point(14, 455);
            grpPunto4B.Name = "grpPunto4B";
            grpPunto4B.Size = new System.Drawing.Size(771, 344);
            grpPunto4B.TabIndex = 8;
            grpPunto4B.TabStop = false;
            grpPunto4B.Text = "Modello SCT1/B";
            // 
            // dtpBDataPresentazione
            // 
            dtpBDataPresentazione.CalendarMonthBackground = System.Drawing.Color.FromArgb(192, 255, 192);
            dtpBDataPresentazione.Enabled = false;
            dtpBDataPresentazione.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dtpBDataPresentazione.Location = new System.Drawing.Point(251, 56);
            dtpBDataPresentazione.Name = "dtpBDataPresentazione";
            dtpBDataPresentazione.Size = new System.Drawing.Size(107, 23);
            dtpBDataPresentazione.TabIndex = 26;
            // 
            // label29
            // 
            label29.AutoSize = true;
            label29.Font = new System.Drawing.Font("Segoe UI", 9F);
            label29.ForeColor = System.Drawing.Color.Black;
            label29.Location = new System.Drawing.Point(10, 256);
            label29.Name = "label29";
            label29.Size = new System.Drawing.Size(101, 15);
            label29.TabIndex = 25;
            label29.Text = "altro (specificare):";
            // 
            // txtBAltro
            // 
            txtBAltro.BackColor = System.Drawing.SystemColors.ControlLightLight;
            txtBAltro.Enabled = false;
            txtBAltro.Location = new System.Drawing.Point(10, 278);
            txtBAltro.Name = "txtBAltro";
            txtBAltro.ReadOnly = true;
            txtBAltro.Size = new System.Drawing.Size(677, 23);
            txtBAltro.TabIndex = 24;
            // 
            // label28
            // 
            label28.AutoSize = true;
            label28.Font = new System.Drawing.Font("Segoe UI", 9F);
            label28.ForeColor = System.Drawing.Color.Black;
            label28.Location = new System.Drawing.Point(10, 209);
            label28.Name = "label28";
            label28.Size = new System.Drawing.Size(237, 15);
            label28.TabIndex = 23;
            label28.Text = "marcatura dei riproduttori (tipo ed estremi):";
            // 
            // txtBMarcaturaRiproduttori
            // 
            txtBMarcaturaRiproduttori.BackColor = System.Drawing.SystemColors.ControlLightLight;
            txtBMarcaturaRiproduttori.Enabled = false;
            txtBMarcaturaRiproduttori.Location = new System.Drawing.Point(10, 227);
            txtBMarcaturaRiproduttori.Name = "txtBMarcaturaRiproduttori";
            txtBMarcaturaRiproduttori.ReadOnly = true;
            txtBMarcaturaRiproduttori.Size = new System.Drawing.Size(677, 23);
            txtBMarcaturaRiproduttori.TabIndex = 22;
            // 
            // label27
            // 
            label27.AutoSize = true;
            label27.Font = new System.Drawing.Font("Segoe UI", 9F);
            label27.ForeColor = System.Drawing.Color.Black;
            label27.Location = new System.Drawing.Point(10, 162);
            label27.Name = "label27";
            label27.Size = new System.Drawing.Size(459, 15);
            label27.TabIndex = 21;
            label27.Text = "certificato CITES c.d. comunitario (specificare numero, data e stato che l'ha rilasciato):";
            // 
            // txtBCertificatoCites
            // 
            txtBCertificatoCites.BackColor = System.Drawing.SystemColors.ControlLightLight;
            txtBCertificatoCites.Enabled = false;
            txtBCertificatoCites.Location = new System.Drawing.Point(10, 180);
            txtBCertificatoCites.Name = "txtBCertificatoCites";
            txtBCertificatoCites.ReadOnly = true;
            txtBCertificatoCites.Size = new System.Drawing.Size(677, 23);
            txtBCertificatoCites.TabIndex = 20;
            // 
            // label26
            // 
            label26.AutoSize = true;
            label26.Font = new System.Drawing.Font("Segoe UI", 9F);
            label26.ForeColor = System.Drawing.Color.Black;
            label26.Location = new System.Drawing.Point(10, 115);
            label26.Name = "label26";
            label26.Size = new System.Drawing.Size(441, 15);
            label26.TabIndex = 19;
            label26.Text = "licenza di importazione CITES (specificare numero, data e stato che l'ha rolasciata):";
            // 
            // txtBLicenzaImportazione
            // 
            txtBLicenzaImportazione.BackColor = System.Drawing.SystemColors.ControlLightLight;
            txtBLicenzaImportazione.Enabled = false;
            txtBLicenzaImportazione.Location = new System.Drawing.Point(10, 133);
            txtBLicenzaImportazione.Name = "txtBLicenzaImportazione";
            txtBLicenzaImportazione.ReadOnly = true;
            txtBLicenzaImportazione.Size = new System.Drawing.Size(677, 23);
            txtBLicenzaImportazione.TabIndex = 18;
            // 
            // label25
            // 
            label25.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label25.ForeColor = System.Drawing.Color.Black;
            label25.Location = new System.Drawing.Point(10, 90);
            label25.Name = "label25";
            label25.Size = new System.Drawing.Size(681, 23);
            label25.TabIndex = 17;
            label25.Text = "5. Dati relativi ai riproduttori (compilazione non obbligatoria)";
            label25.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txtBEstremiProtocollo
            // 
            txtBEstremiProtocollo.BackColor = System.Drawing.SystemColors.ControlLightLight;
            txtBEstremiProtocollo.Enabled = false;
            txtBEstremiProtocollo.Location = new System.Drawing.Point(515, 56);
            txtBEstremiProtocollo.Name = "txtBEstremiProtocollo";
            txtBEstremiProtocollo.ReadOnly = true;
            txtBEstremiProtocollo.Size = new System.Drawing.Size(172, 23);
            txtBEstremiProtocollo.TabIndex = 16;
            // 
            // label24
            // 
            label24.AutoSize = true;
            label24.Font = new System.Drawing.Font("Segoe UI", 9F);
            label24.ForeColor = System.Drawing.Color.Black;
            label24.Location = new System.Drawing.Point(401, 66);
            label24.Name = "label24";
            label24.Size = new System.Drawing.Size(108, 15);
            label24.TabIndex = 14;
            label24.Text = "estremo protocollo";
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.Font = new System.Drawing.Font("Segoe UI", 9F);
            label23.ForeColor = System.Drawing.Color.Black;
            label23.Location = new System.Drawing.Point(139, 66);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(106, 15);
            label23.TabIndex = 13;
            label23.Text = "data presentazione";
            // 
            // rbBConformitaNo
            // 
            rbBConformitaNo.AutoSize = true;
            rbBConformitaNo.Checked = true;
            rbBConformitaNo.Enabled = false;
            rbBConformitaNo.ForeColor = System.Drawing.Color.Black;
            rbBConformitaNo.Location = new System.Drawing.Point(6, 62);
            rbBConformitaNo.Name = "rbBConformitaNo";
            rbBConformitaNo.Size = new System.Drawing.Size(41, 19);
            rbBConformitaNo.TabIndex = 12;
            rbBConformitaNo.TabStop = true;
            rbBConformitaNo.Text = "No";
            rbBConformitaNo.UseVisualStyleBackColor = true;
            // 
            // rbBConformitaSi
            // 
            rbBConformitaSi.AutoSize = true;
            rbBConformitaSi.Enabled = false;
            rbBConformitaSi.ForeColor = System.Drawing.Color.Black;
            rbBConformitaSi.Location = new System.Drawing.Point(63, 62);
            rbBConformitaSi.Name = "rbBConformitaSi";
            rbBConformitaSi.Size = new System.Drawing.Size(35, 19);
            rbBConformitaSi.TabIndex = 11;
            rbBConformitaSi.Text = "Si";
            rbBConformitaSi.UseVisualStyleBackColor = true;
            // 
            // label22
            // 
            label22.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label22.ForeColor = System.Drawing.Color.Black;
            label22.Location = new System.Drawing.Point(48, 17);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(681, 23);
            label22.TabIndex = 10;
            label22.Text = "4. Dichiarazione di conformità allevamento all'articolo 54 del reg. (CE) 865/2006";
            label22.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FormDichiarazioneNascita
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(794, 851);
            Controls.Add(grpPunto4B);
            Controls.Add(grpPunto4A);
            Controls.Add(grpPunto3);
            Controls.Add(grpDatiComuni);
            Controls.Add(lblModello);
            Controls.Add(lblTitolo);
            Controls.Add(btnAnnulla);
            Controls.Add(btnArchivia);
            Controls.Add(btnStampa);
            Name = "FormDichiarazioneNascita";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Dichiarazione di Nascita";
            grpDatiComuni.ResumeLayout(false);
            grpDatiComuni.PerformLayout();
            grpPunto3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvPunto3).EndInit();
            grpPunto4A.ResumeLayout(false);
            grpPunto4A.PerformLayout();
            grpPunto4B.ResumeLayout(false);
            grpPunto4B.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnStampa;
        private System.Windows.Forms.Button btnArchivia;
        private System.Windows.Forms.Button btnAnnulla;
        private System.Windows.Forms.Label lblTitolo;
        private System.Windows.Forms.Label lblModello;
        private System.Windows.Forms.GroupBox grpDatiComuni;
        private System.Windows.Forms.TextBox txtGeneralita2;
        private System.Windows.Forms.TextBox txtGeneralita1;
        private System.Windows.Forms.TextBox txtUfficioCites;
        private System.Windows.Forms.TextBox txtDomicilio1;
        private System.Windows.Forms.TextBox txtTelefonoFax2;
        private System.Windows.Forms.TextBox txtTelefonoFax1;
        private System.Windows.Forms.TextBox txtIndirizzo2;
        private System.Windows.Forms.TextBox txtIndirizzo1;
        private System.Windows.Forms.TextBox txtDomicilio2;
        private System.Windows.Forms.TextBox txtLuogo;
        private System.Windows.Forms.GroupBox grpPunto3;
        private System.Windows.Forms.DataGridView dgvPunto3;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNumero;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNomeScientifico;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNomeComune;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDataNascita;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTipoMarcatura;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEstremiMarcatura;
        private System.Windows.Forms.GroupBox grpPunto4A;
        private System.Windows.Forms.TextBox txtAAltroFemmina;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtAAltroMaschio;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtACertificatoMaschio;
        private System.Windows.Forms.TextBox txtAMarcaturaFemmina;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtAMarcaturaMaschio;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtACertificatoFemmina;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtALicenzaFemmina;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtALicenzaMaschio;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox grpPunto4B;
        private System.Windows.Forms.DateTimePicker dtpBDataPresentazione;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox txtBAltro;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtBMarcaturaRiproduttori;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtBCertificatoCites;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtBLicenzaImportazione;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtBEstremiProtocollo;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.RadioButton rbBConformitaNo;
        private System.Windows.Forms.RadioButton rbBConformitaSi;
        private System.Windows.Forms.Label label22;
    }
}
