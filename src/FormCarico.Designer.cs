using System.Drawing;
using System.Windows.Forms;

namespace GarneRel
{
    partial class FormCarico
    {
        private System.ComponentModel.IContainer? components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            grpProvenienza = new GroupBox();
            label16 = new Label();
            txtCodiceFiscaleProvenienza = new TextBox();
            label15 = new Label();
            txtPartitaIvaProvenienza = new TextBox();
            label14 = new Label();
            txtProvNascitaProvenienza = new TextBox();
            label13 = new Label();
            txtLuogoNascitaProvenienza = new TextBox();
            label12 = new Label();
            txtDataNascitaProvenienza = new TextBox();
            label11 = new Label();
            txtCodiceAllevatoreProvenienza = new TextBox();
            label10 = new Label();
            txtEmailProvenienza = new TextBox();
            label9 = new Label();
            txtTelefonoProvenienza = new TextBox();
            label8 = new Label();
            txtProvinciaProvenienza = new TextBox();
            label7 = new Label();
            txtCittaProvenienza = new TextBox();
            label6 = new Label();
            txtCapProvenienza = new TextBox();
            label5 = new Label();
            txtIndirizzoProvenienza = new TextBox();
            label4 = new Label();
            txtReferenteProvenienza = new TextBox();
            label3 = new Label();
            txtNomeProvenienza = new TextBox();
            dgvProvenienza = new DataGridView();
            txtRicercaProvenienza = new TextBox();
            label2 = new Label();
            txtDestinazione = new TextBox();
            label1 = new Label();
            rbNatoAllevamento = new RadioButton();
            rbCessione = new RadioButton();
            grpSpecie = new GroupBox();
            dgvSpecieCarico = new DataGridView();
            label17 = new Label();
            txtRicercaSpecie = new TextBox();
            grpEsemplareEntrata = new GroupBox();
            cmbAppendiceCitesCarico = new ComboBox();
            nudQuantitaCarico = new NumericUpDown();
            cmbFonteCitesCarico = new ComboBox();
            label30 = new Label();
            txtNoteCarico = new TextBox();
            label29 = new Label();
            txtLuogoNascitaCarico = new TextBox();
            label28 = new Label();
            txtDataNascitaCarico = new TextBox();
            label18 = new Label();
            txtVolieraCarico = new TextBox();
            label21 = new Label();
            cmbTipoDocumentoCarico = new ComboBox();
            label22 = new Label();
            cmbTipoAcquistoCarico = new ComboBox();
            label23 = new Label();
            label24 = new Label();
            label25 = new Label();
            txtUfficioCitesCarico = new TextBox();
            label26 = new Label();
            txtDataProtocolloCarico = new TextBox();
            label27 = new Label();
            txtProtocolloCitesCarico = new TextBox();
            label31 = new Label();
            cmbSessoCarico = new ComboBox();
            label32 = new Label();
            txtAllegatoCitesCarico = new TextBox();
            label33 = new Label();
            txtNomeScientificoCarico = new TextBox();
            label34 = new Label();
            txtNomeComuneCarico = new TextBox();
            label35 = new Label();
            cmbIdentificativoAnelloCarico = new TextBox();
            label36 = new Label();
            grpInserimentoMultiplo = new GroupBox();
            label20 = new Label();
            txtUltimoAnello = new TextBox();
            label19 = new Label();
            txtProgressivo = new TextBox();
            btnIncolla = new Button();
            btnCopia = new Button();
            btnRegistraCarico = new Button();
            errCarico = new ErrorProvider(components);
            txtDataRegistrazione = new TextBox();
            label37 = new Label();
            grpProvenienza.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvProvenienza).BeginInit();
            grpSpecie.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvSpecieCarico).BeginInit();
            grpEsemplareEntrata.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudQuantitaCarico).BeginInit();
            grpInserimentoMultiplo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)errCarico).BeginInit();
            SuspendLayout();
            // 
            // grpProvenienza
            // 
            grpProvenienza.Controls.Add(label16);
            grpProvenienza.Controls.Add(txtCodiceFiscaleProvenienza);
            grpProvenienza.Controls.Add(label15);
            grpProvenienza.Controls.Add(txtPartitaIvaProvenienza);
            grpProvenienza.Controls.Add(label14);
            grpProvenienza.Controls.Add(txtProvNascitaProvenienza);
            grpProvenienza.Controls.Add(label13);
            grpProvenienza.Controls.Add(txtLuogoNascitaProvenienza);
            grpProvenienza.Controls.Add(label12);
            grpProvenienza.Controls.Add(txtDataNascitaProvenienza);
            grpProvenienza.Controls.Add(label11);
            grpProvenienza.Controls.Add(txtCodiceAllevatoreProvenienza);
            grpProvenienza.Controls.Add(label10);
            grpProvenienza.Controls.Add(txtEmailProvenienza);
            grpProvenienza.Controls.Add(label9);
            grpProvenienza.Controls.Add(txtTelefonoProvenienza);
            grpProvenienza.Controls.Add(label8);
            grpProvenienza.Controls.Add(txtProvinciaProvenienza);
            grpProvenienza.Controls.Add(label7);
            grpProvenienza.Controls.Add(txtCittaProvenienza);
            grpProvenienza.Controls.Add(label6);
            grpProvenienza.Controls.Add(txtCapProvenienza);
            grpProvenienza.Controls.Add(label5);
            grpProvenienza.Controls.Add(txtIndirizzoProvenienza);
            grpProvenienza.Controls.Add(label4);
            grpProvenienza.Controls.Add(txtReferenteProvenienza);
            grpProvenienza.Controls.Add(label3);
            grpProvenienza.Controls.Add(txtNomeProvenienza);
            grpProvenienza.Controls.Add(dgvProvenienza);
            grpProvenienza.Controls.Add(txtRicercaProvenienza);
            grpProvenienza.Controls.Add(label2);
            grpProvenienza.Controls.Add(txtDestinazione);
            grpProvenienza.Controls.Add(label1);
            grpProvenienza.Controls.Add(rbNatoAllevamento);
            grpProvenienza.Controls.Add(rbCessione);
            grpProvenienza.Location = new Point(12, 12);
            grpProvenienza.Name = "grpProvenienza";
            grpProvenienza.Size = new Size(1160, 238);
            grpProvenienza.TabIndex = 0;
            grpProvenienza.TabStop = false;
            grpProvenienza.Text = "Provenienza";
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new Point(934, 143);
            label16.Name = "label16";
            label16.Size = new Size(82, 15);
            label16.TabIndex = 34;
            label16.Text = "Codice Fiscale";
            // 
            // txtCodiceFiscaleProvenienza
            // 
            txtCodiceFiscaleProvenienza.BackColor = Color.FromArgb(255, 192, 192);
            txtCodiceFiscaleProvenienza.Location = new Point(934, 161);
            txtCodiceFiscaleProvenienza.Name = "txtCodiceFiscaleProvenienza";
            txtCodiceFiscaleProvenienza.ReadOnly = true;
            txtCodiceFiscaleProvenienza.Size = new Size(220, 23);
            txtCodiceFiscaleProvenienza.TabIndex = 33;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new Point(708, 143);
            label15.Name = "label15";
            label15.Size = new Size(61, 15);
            label15.TabIndex = 32;
            label15.Text = "Partita IVA";
            // 
            // txtPartitaIvaProvenienza
            // 
            txtPartitaIvaProvenienza.BackColor = Color.FromArgb(255, 192, 192);
            txtPartitaIvaProvenienza.Location = new Point(708, 161);
            txtPartitaIvaProvenienza.Name = "txtPartitaIvaProvenienza";
            txtPartitaIvaProvenienza.ReadOnly = true;
            txtPartitaIvaProvenienza.Size = new Size(220, 23);
            txtPartitaIvaProvenienza.TabIndex = 31;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new Point(644, 143);
            label14.Name = "label14";
            label14.Size = new Size(55, 15);
            label14.TabIndex = 30;
            label14.Text = "Prov. Na.";
            // 
            // txtProvNascitaProvenienza
            // 
            txtProvNascitaProvenienza.BackColor = Color.FromArgb(255, 192, 192);
            txtProvNascitaProvenienza.Location = new Point(644, 161);
            txtProvNascitaProvenienza.Name = "txtProvNascitaProvenienza";
            txtProvNascitaProvenienza.ReadOnly = true;
            txtProvNascitaProvenienza.Size = new Size(58, 23);
            txtProvNascitaProvenienza.TabIndex = 29;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new Point(418, 143);
            label13.Name = "label13";
            label13.Size = new Size(96, 15);
            label13.TabIndex = 28;
            label13.Text = "Luogo di Nascita";
            // 
            // txtLuogoNascitaProvenienza
            // 
            txtLuogoNascitaProvenienza.BackColor = Color.FromArgb(255, 192, 192);
            txtLuogoNascitaProvenienza.Location = new Point(418, 161);
            txtLuogoNascitaProvenienza.Name = "txtLuogoNascitaProvenienza";
            txtLuogoNascitaProvenienza.ReadOnly = true;
            txtLuogoNascitaProvenienza.Size = new Size(220, 23);
            txtLuogoNascitaProvenienza.TabIndex = 27;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new Point(326, 143);
            label12.Name = "label12";
            label12.Size = new Size(86, 15);
            label12.TabIndex = 26;
            label12.Text = "Data di Nascita";
            // 
            // txtDataNascitaProvenienza
            // 
            txtDataNascitaProvenienza.BackColor = Color.FromArgb(255, 192, 192);
            txtDataNascitaProvenienza.Location = new Point(326, 161);
            txtDataNascitaProvenienza.Name = "txtDataNascitaProvenienza";
            txtDataNascitaProvenienza.ReadOnly = true;
            txtDataNascitaProvenienza.Size = new Size(86, 23);
            txtDataNascitaProvenienza.TabIndex = 25;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(232, 143);
            label11.Name = "label11";
            label11.Size = new Size(88, 15);
            label11.TabIndex = 24;
            label11.Text = "Cod. Allevatore";
            // 
            // txtCodiceAllevatoreProvenienza
            // 
            txtCodiceAllevatoreProvenienza.BackColor = Color.FromArgb(255, 192, 192);
            txtCodiceAllevatoreProvenienza.Location = new Point(229, 161);
            txtCodiceAllevatoreProvenienza.Name = "txtCodiceAllevatoreProvenienza";
            txtCodiceAllevatoreProvenienza.ReadOnly = true;
            txtCodiceAllevatoreProvenienza.Size = new Size(91, 23);
            txtCodiceAllevatoreProvenienza.TabIndex = 23;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(6, 143);
            label10.Name = "label10";
            label10.Size = new Size(30, 15);
            label10.TabIndex = 22;
            label10.Text = "Mail";
            // 
            // txtEmailProvenienza
            // 
            txtEmailProvenienza.BackColor = Color.FromArgb(255, 192, 192);
            txtEmailProvenienza.Location = new Point(6, 161);
            txtEmailProvenienza.Name = "txtEmailProvenienza";
            txtEmailProvenienza.ReadOnly = true;
            txtEmailProvenienza.Size = new Size(217, 23);
            txtEmailProvenienza.TabIndex = 21;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(1006, 93);
            label9.Name = "label9";
            label9.Size = new Size(53, 15);
            label9.TabIndex = 20;
            label9.Text = "Telefono";
            // 
            // txtTelefonoProvenienza
            // 
            txtTelefonoProvenienza.BackColor = Color.FromArgb(255, 192, 192);
            txtTelefonoProvenienza.Location = new Point(1006, 111);
            txtTelefonoProvenienza.Name = "txtTelefonoProvenienza";
            txtTelefonoProvenienza.ReadOnly = true;
            txtTelefonoProvenienza.Size = new Size(148, 23);
            txtTelefonoProvenienza.TabIndex = 19;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(963, 93);
            label8.Name = "label8";
            label8.Size = new Size(34, 15);
            label8.TabIndex = 18;
            label8.Text = "Prov.";
            // 
            // txtProvinciaProvenienza
            // 
            txtProvinciaProvenienza.BackColor = Color.FromArgb(255, 192, 192);
            txtProvinciaProvenienza.Location = new Point(963, 111);
            txtProvinciaProvenienza.Name = "txtProvinciaProvenienza";
            txtProvinciaProvenienza.ReadOnly = true;
            txtProvinciaProvenienza.Size = new Size(37, 23);
            txtProvinciaProvenienza.TabIndex = 17;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(737, 93);
            label7.Name = "label7";
            label7.Size = new Size(32, 15);
            label7.TabIndex = 16;
            label7.Text = "Città";
            // 
            // txtCittaProvenienza
            // 
            txtCittaProvenienza.BackColor = Color.FromArgb(255, 192, 192);
            txtCittaProvenienza.Location = new Point(737, 111);
            txtCittaProvenienza.Name = "txtCittaProvenienza";
            txtCittaProvenienza.ReadOnly = true;
            txtCittaProvenienza.Size = new Size(220, 23);
            txtCittaProvenienza.TabIndex = 15;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(684, 93);
            label6.Name = "label6";
            label6.Size = new Size(30, 15);
            label6.TabIndex = 14;
            label6.Text = "CAP";
            // 
            // txtCapProvenienza
            // 
            txtCapProvenienza.BackColor = Color.FromArgb(255, 192, 192);
            txtCapProvenienza.Location = new Point(684, 111);
            txtCapProvenienza.Name = "txtCapProvenienza";
            txtCapProvenienza.ReadOnly = true;
            txtCapProvenienza.Size = new Size(47, 23);
            txtCapProvenienza.TabIndex = 13;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(458, 93);
            label5.Name = "label5";
            label5.Size = new Size(51, 15);
            label5.TabIndex = 12;
            label5.Text = "Indirizzo";
            // 
            // txtIndirizzoProvenienza
            // 
            txtIndirizzoProvenienza.BackColor = Color.FromArgb(255, 192, 192);
            txtIndirizzoProvenienza.Location = new Point(458, 111);
            txtIndirizzoProvenienza.Name = "txtIndirizzoProvenienza";
            txtIndirizzoProvenienza.ReadOnly = true;
            txtIndirizzoProvenienza.Size = new Size(220, 23);
            txtIndirizzoProvenienza.TabIndex = 11;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(232, 93);
            label4.Name = "label4";
            label4.Size = new Size(57, 15);
            label4.TabIndex = 10;
            label4.Text = "Referente";
            // 
            // txtReferenteProvenienza
            // 
            txtReferenteProvenienza.BackColor = Color.FromArgb(255, 192, 192);
            txtReferenteProvenienza.Location = new Point(232, 111);
            txtReferenteProvenienza.Name = "txtReferenteProvenienza";
            txtReferenteProvenienza.ReadOnly = true;
            txtReferenteProvenienza.Size = new Size(220, 23);
            txtReferenteProvenienza.TabIndex = 9;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(6, 93);
            label3.Name = "label3";
            label3.Size = new Size(133, 15);
            label3.TabIndex = 8;
            label3.Text = "Nome / Ragione sociale";
            // 
            // txtNomeProvenienza
            // 
            txtNomeProvenienza.BackColor = Color.FromArgb(255, 192, 192);
            txtNomeProvenienza.Location = new Point(6, 111);
            txtNomeProvenienza.Name = "txtNomeProvenienza";
            txtNomeProvenienza.ReadOnly = true;
            txtNomeProvenienza.Size = new Size(220, 23);
            txtNomeProvenienza.TabIndex = 7;
            // 
            // dgvProvenienza
            // 
            dgvProvenienza.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvProvenienza.Location = new Point(467, 11);
            dgvProvenienza.Name = "dgvProvenienza";
            dgvProvenienza.Size = new Size(687, 79);
            dgvProvenienza.TabIndex = 6;
            // 
            // txtRicercaProvenienza
            // 
            txtRicercaProvenienza.Location = new Point(155, 59);
            txtRicercaProvenienza.Name = "txtRicercaProvenienza";
            txtRicercaProvenienza.Size = new Size(306, 23);
            txtRicercaProvenienza.TabIndex = 5;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(9, 67);
            label2.Name = "label2";
            label2.Size = new Size(141, 15);
            label2.TabIndex = 4;
            label2.Text = "Ricerca Cliente/Fornitore:";
            // 
            // txtDestinazione
            // 
            txtDestinazione.BackColor = Color.FromArgb(255, 192, 192);
            txtDestinazione.Location = new Point(92, 207);
            txtDestinazione.Name = "txtDestinazione";
            txtDestinazione.ReadOnly = true;
            txtDestinazione.Size = new Size(268, 23);
            txtDestinazione.TabIndex = 3;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(6, 215);
            label1.Name = "label1";
            label1.Size = new Size(80, 15);
            label1.TabIndex = 2;
            label1.Text = "Destinazione: ";
            // 
            // rbNatoAllevamento
            // 
            rbNatoAllevamento.AutoSize = true;
            rbNatoAllevamento.Location = new Point(119, 22);
            rbNatoAllevamento.Name = "rbNatoAllevamento";
            rbNatoAllevamento.Size = new Size(134, 19);
            rbNatoAllevamento.TabIndex = 1;
            rbNatoAllevamento.Text = "Nato in Allevamento";
            rbNatoAllevamento.UseVisualStyleBackColor = true;
            // 
            // rbCessione
            // 
            rbCessione.AutoSize = true;
            rbCessione.Checked = true;
            rbCessione.Location = new Point(6, 22);
            rbCessione.Name = "rbCessione";
            rbCessione.Size = new Size(72, 19);
            rbCessione.TabIndex = 0;
            rbCessione.TabStop = true;
            rbCessione.Text = "Cessione";
            rbCessione.UseVisualStyleBackColor = true;
            // 
            // grpSpecie
            // 
            grpSpecie.Controls.Add(dgvSpecieCarico);
            grpSpecie.Controls.Add(label17);
            grpSpecie.Controls.Add(txtRicercaSpecie);
            grpSpecie.Location = new Point(12, 256);
            grpSpecie.Name = "grpSpecie";
            grpSpecie.Size = new Size(1160, 153);
            grpSpecie.TabIndex = 1;
            grpSpecie.TabStop = false;
            grpSpecie.Text = "Specie";
            // 
            // dgvSpecieCarico
            // 
            dgvSpecieCarico.AllowUserToAddRows = false;
            dgvSpecieCarico.AllowUserToDeleteRows = false;
            dgvSpecieCarico.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvSpecieCarico.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvSpecieCarico.Location = new Point(9, 51);
            dgvSpecieCarico.MultiSelect = false;
            dgvSpecieCarico.Name = "dgvSpecieCarico";
            dgvSpecieCarico.ReadOnly = true;
            dgvSpecieCarico.RowHeadersVisible = false;
            dgvSpecieCarico.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvSpecieCarico.Size = new Size(1145, 96);
            dgvSpecieCarico.TabIndex = 2;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new Point(16, 30);
            label17.Name = "label17";
            label17.Size = new Size(84, 15);
            label17.TabIndex = 1;
            label17.Text = "Ricerca specie:";
            // 
            // txtRicercaSpecie
            // 
            txtRicercaSpecie.Location = new Point(106, 22);
            txtRicercaSpecie.Name = "txtRicercaSpecie";
            txtRicercaSpecie.Size = new Size(270, 23);
            txtRicercaSpecie.TabIndex = 0;
            // 
            // grpEsemplareEntrata
            // 
            grpEsemplareEntrata.Controls.Add(cmbAppendiceCitesCarico);
            grpEsemplareEntrata.Controls.Add(nudQuantitaCarico);
            grpEsemplareEntrata.Controls.Add(cmbFonteCitesCarico);
            grpEsemplareEntrata.Controls.Add(label30);
            grpEsemplareEntrata.Controls.Add(txtNoteCarico);
            grpEsemplareEntrata.Controls.Add(label29);
            grpEsemplareEntrata.Controls.Add(txtLuogoNascitaCarico);
            grpEsemplareEntrata.Controls.Add(label28);
            grpEsemplareEntrata.Controls.Add(txtDataNascitaCarico);
            grpEsemplareEntrata.Controls.Add(label18);
            grpEsemplareEntrata.Controls.Add(txtVolieraCarico);
            grpEsemplareEntrata.Controls.Add(label21);
            grpEsemplareEntrata.Controls.Add(cmbTipoDocumentoCarico);
            grpEsemplareEntrata.Controls.Add(label22);
            grpEsemplareEntrata.Controls.Add(cmbTipoAcquistoCarico);
            grpEsemplareEntrata.Controls.Add(label23);
            grpEsemplareEntrata.Controls.Add(label24);
            grpEsemplareEntrata.Controls.Add(label25);
            grpEsemplareEntrata.Controls.Add(txtUfficioCitesCarico);
            grpEsemplareEntrata.Controls.Add(label26);
            grpEsemplareEntrata.Controls.Add(txtDataProtocolloCarico);
            grpEsemplareEntrata.Controls.Add(label27);
            grpEsemplareEntrata.Controls.Add(txtProtocolloCitesCarico);
            grpEsemplareEntrata.Controls.Add(label31);
            grpEsemplareEntrata.Controls.Add(cmbSessoCarico);
            grpEsemplareEntrata.Controls.Add(label32);
            grpEsemplareEntrata.Controls.Add(txtAllegatoCitesCarico);
            grpEsemplareEntrata.Controls.Add(label33);
            grpEsemplareEntrata.Controls.Add(txtNomeScientificoCarico);
            grpEsemplareEntrata.Controls.Add(label34);
            grpEsemplareEntrata.Controls.Add(txtNomeComuneCarico);
            grpEsemplareEntrata.Controls.Add(label35);
            grpEsemplareEntrata.Controls.Add(cmbIdentificativoAnelloCarico);
            grpEsemplareEntrata.Controls.Add(label36);
            grpEsemplareEntrata.Location = new Point(12, 431);
            grpEsemplareEntrata.Name = "grpEsemplareEntrata";
            grpEsemplareEntrata.Size = new Size(1160, 175);
            grpEsemplareEntrata.TabIndex = 2;
            grpEsemplareEntrata.TabStop = false;
            grpEsemplareEntrata.Text = "Esemplare in entrata";
            // 
            // cmbAppendiceCitesCarico
            // 
            cmbAppendiceCitesCarico.FormattingEnabled = true;
            cmbAppendiceCitesCarico.Items.AddRange(new object[] { "I", "II", "III" });
            cmbAppendiceCitesCarico.Location = new Point(96, 92);
            cmbAppendiceCitesCarico.Name = "cmbAppendiceCitesCarico";
            cmbAppendiceCitesCarico.Size = new Size(97, 23);
            cmbAppendiceCitesCarico.TabIndex = 79;
            // 
            // nudQuantitaCarico
            // 
            nudQuantitaCarico.Location = new Point(12, 43);
            nudQuantitaCarico.Name = "nudQuantitaCarico";
            nudQuantitaCarico.Size = new Size(47, 23);
            nudQuantitaCarico.TabIndex = 78;
            // 
            // cmbFonteCitesCarico
            // 
            cmbFonteCitesCarico.FormattingEnabled = true;
            cmbFonteCitesCarico.Items.AddRange(new object[] { "W: Esemplari prelevati dall’ambiente naturale (selvatici)", "R: Esemplari provenienti da operazioni di \"ranching\"", "D: Animali di cui all’allegato A allevati in cattività per fini commerciali, previsti dal capo III del Reg. (CE) 939/97", "C: Animali dell’allegato A allevati in cattività per fini commerciali e animali dell’allegato B allevati in cattività nei modi previsti dal capo III del Reg. (CE) 939/97", "F: Animali nati in cattività, ma per i quali non ricorrono i presupposti per l’applicazione del capo III del Reg. (CE) 939/97", "I: Esemplari confiscati o sequestrati (indicare solo in combinazione con altro codice)", "O: Esemplari pre-convenzione (indicare solo in combinazione con altro codice)", "U: Origine sconosciuta" });
            cmbFonteCitesCarico.Location = new Point(199, 92);
            cmbFonteCitesCarico.Name = "cmbFonteCitesCarico";
            cmbFonteCitesCarico.Size = new Size(394, 23);
            cmbFonteCitesCarico.TabIndex = 77;
            // 
            // label30
            // 
            label30.AutoSize = true;
            label30.Location = new Point(322, 125);
            label30.Name = "label30";
            label30.Size = new Size(33, 15);
            label30.TabIndex = 76;
            label30.Text = "Note";
            // 
            // txtNoteCarico
            // 
            txtNoteCarico.Location = new Point(322, 143);
            txtNoteCarico.Name = "txtNoteCarico";
            txtNoteCarico.Size = new Size(831, 23);
            txtNoteCarico.TabIndex = 75;
            // 
            // label29
            // 
            label29.AutoSize = true;
            label29.Location = new Point(112, 125);
            label29.Name = "label29";
            label29.Size = new Size(81, 15);
            label29.TabIndex = 74;
            label29.Text = "Luogo nascita";
            // 
            // txtLuogoNascitaCarico
            // 
            txtLuogoNascitaCarico.Location = new Point(112, 143);
            txtLuogoNascitaCarico.Name = "txtLuogoNascitaCarico";
            txtLuogoNascitaCarico.Size = new Size(204, 23);
            txtLuogoNascitaCarico.TabIndex = 73;
            // 
            // label28
            // 
            label28.AutoSize = true;
            label28.Location = new Point(6, 125);
            label28.Name = "label28";
            label28.Size = new Size(71, 15);
            label28.TabIndex = 72;
            label28.Text = "Data nascita";
            // 
            // txtDataNascitaCarico
            // 
            txtDataNascitaCarico.Location = new Point(6, 143);
            txtDataNascitaCarico.Name = "txtDataNascitaCarico";
            txtDataNascitaCarico.Size = new Size(100, 23);
            txtDataNascitaCarico.TabIndex = 71;
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new Point(599, 74);
            label18.Name = "label18";
            label18.Size = new Size(59, 15);
            label18.TabIndex = 70;
            label18.Text = "N° Voliera";
            // 
            // txtVolieraCarico
            // 
            txtVolieraCarico.Location = new Point(599, 92);
            txtVolieraCarico.Name = "txtVolieraCarico";
            txtVolieraCarico.Size = new Size(100, 23);
            txtVolieraCarico.TabIndex = 69;
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Location = new Point(868, 74);
            label21.Name = "label21";
            label21.Size = new Size(139, 15);
            label21.TabIndex = 63;
            label21.Text = "Tipo documento (carico)";
            // 
            // cmbTipoDocumentoCarico
            // 
            cmbTipoDocumentoCarico.FormattingEnabled = true;
            cmbTipoDocumentoCarico.Items.AddRange(new object[] { "A: Fattura", "B: Contratto di affidamento", "C: Cessione gratuita", "D: Donazione", "E: Altro" });
            cmbTipoDocumentoCarico.Location = new Point(868, 92);
            cmbTipoDocumentoCarico.Name = "cmbTipoDocumentoCarico";
            cmbTipoDocumentoCarico.Size = new Size(191, 23);
            cmbTipoDocumentoCarico.TabIndex = 62;
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Location = new Point(705, 74);
            label22.Name = "label22";
            label22.Size = new Size(122, 15);
            label22.TabIndex = 61;
            label22.Text = "Tipo acquisto (carico)";
            // 
            // cmbTipoAcquistoCarico
            // 
            cmbTipoAcquistoCarico.FormattingEnabled = true;
            cmbTipoAcquistoCarico.Items.AddRange(new object[] { "A: Acquisto", "B: Affidamento", "C: Acquisizione gratuita", "D: Donazione", "E: Ritrovamento", "F: Altro" });
            cmbTipoAcquistoCarico.Location = new Point(705, 92);
            cmbTipoAcquistoCarico.Name = "cmbTipoAcquistoCarico";
            cmbTipoAcquistoCarico.Size = new Size(157, 23);
            cmbTipoAcquistoCarico.TabIndex = 60;
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.Location = new Point(199, 74);
            label23.Name = "label23";
            label23.Size = new Size(70, 15);
            label23.TabIndex = 59;
            label23.Text = "Fonte CITES";
            // 
            // label24
            // 
            label24.AutoSize = true;
            label24.Location = new Point(96, 74);
            label24.Name = "label24";
            label24.Size = new Size(97, 15);
            label24.TabIndex = 58;
            label24.Text = "Appendice CITES";
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.Location = new Point(943, 26);
            label25.Name = "label25";
            label25.Size = new Size(75, 15);
            label25.TabIndex = 56;
            label25.Text = "Ufficio CITES";
            // 
            // txtUfficioCitesCarico
            // 
            txtUfficioCitesCarico.BackColor = Color.White;
            txtUfficioCitesCarico.Location = new Point(943, 44);
            txtUfficioCitesCarico.Name = "txtUfficioCitesCarico";
            txtUfficioCitesCarico.Size = new Size(211, 23);
            txtUfficioCitesCarico.TabIndex = 55;
            // 
            // label26
            // 
            label26.AutoSize = true;
            label26.Location = new Point(848, 26);
            label26.Name = "label26";
            label26.Size = new Size(89, 15);
            label26.TabIndex = 54;
            label26.Text = "Data protocollo";
            // 
            // txtDataProtocolloCarico
            // 
            txtDataProtocolloCarico.BackColor = Color.White;
            txtDataProtocolloCarico.Location = new Point(848, 44);
            txtDataProtocolloCarico.Name = "txtDataProtocolloCarico";
            txtDataProtocolloCarico.Size = new Size(89, 23);
            txtDataProtocolloCarico.TabIndex = 53;
            // 
            // label27
            // 
            label27.AutoSize = true;
            label27.Location = new Point(747, 26);
            label27.Name = "label27";
            label27.Size = new Size(95, 15);
            label27.TabIndex = 52;
            label27.Text = "Protocollo CITES";
            // 
            // txtProtocolloCitesCarico
            // 
            txtProtocolloCitesCarico.BackColor = Color.White;
            txtProtocolloCitesCarico.Location = new Point(747, 44);
            txtProtocolloCitesCarico.Name = "txtProtocolloCitesCarico";
            txtProtocolloCitesCarico.Size = new Size(95, 23);
            txtProtocolloCitesCarico.TabIndex = 51;
            // 
            // label31
            // 
            label31.AutoSize = true;
            label31.Location = new Point(1065, 74);
            label31.Name = "label31";
            label31.Size = new Size(36, 15);
            label31.TabIndex = 50;
            label31.Text = "Sesso";
            // 
            // cmbSessoCarico
            // 
            cmbSessoCarico.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSessoCarico.FormattingEnabled = true;
            cmbSessoCarico.Items.AddRange(new object[] { "M: Maschile", "F: Femminile", "I: Indeterminato" });
            cmbSessoCarico.Location = new Point(1065, 92);
            cmbSessoCarico.Name = "cmbSessoCarico";
            cmbSessoCarico.Size = new Size(88, 23);
            cmbSessoCarico.TabIndex = 49;
            // 
            // label32
            // 
            label32.AutoSize = true;
            label32.Location = new Point(6, 74);
            label32.Name = "label32";
            label32.Size = new Size(84, 15);
            label32.TabIndex = 48;
            label32.Text = "Allegato CITES";
            // 
            // txtAllegatoCitesCarico
            // 
            txtAllegatoCitesCarico.BackColor = Color.FromArgb(255, 192, 192);
            txtAllegatoCitesCarico.Location = new Point(6, 92);
            txtAllegatoCitesCarico.Name = "txtAllegatoCitesCarico";
            txtAllegatoCitesCarico.ReadOnly = true;
            txtAllegatoCitesCarico.Size = new Size(84, 23);
            txtAllegatoCitesCarico.TabIndex = 47;
            // 
            // label33
            // 
            label33.AutoSize = true;
            label33.Location = new Point(491, 26);
            label33.Name = "label33";
            label33.Size = new Size(97, 15);
            label33.TabIndex = 46;
            label33.Text = "Nome scientifico";
            // 
            // txtNomeScientificoCarico
            // 
            txtNomeScientificoCarico.BackColor = Color.FromArgb(255, 192, 192);
            txtNomeScientificoCarico.Location = new Point(491, 44);
            txtNomeScientificoCarico.Name = "txtNomeScientificoCarico";
            txtNomeScientificoCarico.ReadOnly = true;
            txtNomeScientificoCarico.Size = new Size(250, 23);
            txtNomeScientificoCarico.TabIndex = 45;
            // 
            // label34
            // 
            label34.AutoSize = true;
            label34.Location = new Point(235, 26);
            label34.Name = "label34";
            label34.Size = new Size(87, 15);
            label34.TabIndex = 44;
            label34.Text = "Nome comune";
            // 
            // txtNomeComuneCarico
            // 
            txtNomeComuneCarico.BackColor = Color.FromArgb(255, 192, 192);
            txtNomeComuneCarico.Location = new Point(235, 44);
            txtNomeComuneCarico.Name = "txtNomeComuneCarico";
            txtNomeComuneCarico.ReadOnly = true;
            txtNomeComuneCarico.Size = new Size(250, 23);
            txtNomeComuneCarico.TabIndex = 43;
            // 
            // label35
            // 
            label35.AutoSize = true;
            label35.Location = new Point(65, 26);
            label35.Name = "label35";
            label35.Size = new Size(111, 15);
            label35.TabIndex = 42;
            label35.Text = "Identificativo anello";
            // 
            // cmbIdentificativoAnelloCarico
            // 
            cmbIdentificativoAnelloCarico.BackColor = Color.White;
            cmbIdentificativoAnelloCarico.Location = new Point(65, 44);
            cmbIdentificativoAnelloCarico.Name = "cmbIdentificativoAnelloCarico";
            cmbIdentificativoAnelloCarico.Size = new Size(164, 23);
            cmbIdentificativoAnelloCarico.TabIndex = 41;
            // 
            // label36
            // 
            label36.AutoSize = true;
            label36.Location = new Point(6, 26);
            label36.Name = "label36";
            label36.Size = new Size(53, 15);
            label36.TabIndex = 40;
            label36.Text = "Quantità";
            // 
            // grpInserimentoMultiplo
            // 
            grpInserimentoMultiplo.BackColor = SystemColors.Control;
            grpInserimentoMultiplo.Controls.Add(label20);
            grpInserimentoMultiplo.Controls.Add(txtUltimoAnello);
            grpInserimentoMultiplo.Controls.Add(label19);
            grpInserimentoMultiplo.Controls.Add(txtProgressivo);
            grpInserimentoMultiplo.Controls.Add(btnIncolla);
            grpInserimentoMultiplo.Controls.Add(btnCopia);
            grpInserimentoMultiplo.ForeColor = Color.Blue;
            grpInserimentoMultiplo.Location = new Point(534, 612);
            grpInserimentoMultiplo.Name = "grpInserimentoMultiplo";
            grpInserimentoMultiplo.Size = new Size(402, 61);
            grpInserimentoMultiplo.TabIndex = 78;
            grpInserimentoMultiplo.TabStop = false;
            grpInserimentoMultiplo.Text = "Inserimento Multiplo";
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.ForeColor = Color.Black;
            label20.Location = new Point(86, 19);
            label20.Name = "label20";
            label20.Size = new Size(109, 15);
            label20.TabIndex = 5;
            label20.Text = "Ultimo Inserimento";
            // 
            // txtUltimoAnello
            // 
            txtUltimoAnello.ForeColor = Color.Blue;
            txtUltimoAnello.Location = new Point(86, 32);
            txtUltimoAnello.Name = "txtUltimoAnello";
            txtUltimoAnello.ReadOnly = true;
            txtUltimoAnello.Size = new Size(129, 23);
            txtUltimoAnello.TabIndex = 4;
            txtUltimoAnello.TabStop = false;
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.ForeColor = Color.Black;
            label19.Location = new Point(12, 19);
            label19.Name = "label19";
            label19.Size = new Size(68, 15);
            label19.TabIndex = 3;
            label19.Text = "Progressivo";
            // 
            // txtProgressivo
            // 
            txtProgressivo.ForeColor = Color.Blue;
            txtProgressivo.Location = new Point(12, 33);
            txtProgressivo.Name = "txtProgressivo";
            txtProgressivo.ReadOnly = true;
            txtProgressivo.Size = new Size(68, 23);
            txtProgressivo.TabIndex = 2;
            txtProgressivo.TabStop = false;
            // 
            // btnIncolla
            // 
            btnIncolla.Location = new Point(322, 30);
            btnIncolla.Name = "btnIncolla";
            btnIncolla.Size = new Size(75, 25);
            btnIncolla.TabIndex = 1;
            btnIncolla.Text = "Incolla";
            btnIncolla.UseVisualStyleBackColor = true;
            // 
            // btnCopia
            // 
            btnCopia.Location = new Point(241, 30);
            btnCopia.Name = "btnCopia";
            btnCopia.Size = new Size(75, 25);
            btnCopia.TabIndex = 0;
            btnCopia.Text = "Copia";
            btnCopia.UseVisualStyleBackColor = true;
            btnCopia.Click += btnCopia_Click;
            // 
            // btnRegistraCarico
            // 
            btnRegistraCarico.Location = new Point(1077, 639);
            btnRegistraCarico.Name = "btnRegistraCarico";
            btnRegistraCarico.Size = new Size(95, 34);
            btnRegistraCarico.TabIndex = 79;
            btnRegistraCarico.Text = "Registra";
            btnRegistraCarico.UseVisualStyleBackColor = true;
            // 
            // errCarico
            // 
            errCarico.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            errCarico.ContainerControl = this;
            // 
            // txtDataRegistrazione
            // 
            txtDataRegistrazione.Location = new Point(966, 646);
            txtDataRegistrazione.Name = "txtDataRegistrazione";
            txtDataRegistrazione.Size = new Size(88, 23);
            txtDataRegistrazione.TabIndex = 80;
            // 
            // label37
            // 
            label37.AutoSize = true;
            label37.ForeColor = Color.Blue;
            label37.Location = new Point(951, 627);
            label37.Name = "label37";
            label37.Size = new Size(117, 15);
            label37.TabIndex = 81;
            label37.Text = "Data di Registrazione";
            // 
            // FormCarico
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1184, 680);
            Controls.Add(label37);
            Controls.Add(txtDataRegistrazione);
            Controls.Add(btnRegistraCarico);
            Controls.Add(grpInserimentoMultiplo);
            Controls.Add(grpEsemplareEntrata);
            Controls.Add(grpSpecie);
            Controls.Add(grpProvenienza);
            Name = "FormCarico";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Movimento di Entrata (Carico)";
            Load += FormCarico_Load;
            grpProvenienza.ResumeLayout(false);
            grpProvenienza.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvProvenienza).EndInit();
            grpSpecie.ResumeLayout(false);
            grpSpecie.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvSpecieCarico).EndInit();
            grpEsemplareEntrata.ResumeLayout(false);
            grpEsemplareEntrata.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudQuantitaCarico).EndInit();
            grpInserimentoMultiplo.ResumeLayout(false);
            grpInserimentoMultiplo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)errCarico).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private GroupBox grpProvenienza;
        private GroupBox grpSpecie;
        private GroupBox grpEsemplareEntrata;
        private RadioButton rbNatoAllevamento;
        private RadioButton rbCessione;
        private Label label1;
        private TextBox txtDestinazione;
        private DataGridView dgvProvenienza;
        private TextBox txtRicercaProvenienza;
        private Label label2;
        private TextBox txtReferenteProvenienza;
        private Label label3;
        private TextBox txtNomeProvenienza;
        private TextBox txtCapProvenienza;
        private Label label5;
        private TextBox txtIndirizzoProvenienza;
        private Label label4;
        private TextBox txtProvinciaProvenienza;
        private Label label7;
        private TextBox txtCittaProvenienza;
        private Label label6;
        private TextBox txtCodiceAllevatoreProvenienza;
        private Label label10;
        private TextBox txtEmailProvenienza;
        private Label label9;
        private TextBox txtTelefonoProvenienza;
        private Label label8;
        private Label label11;
        private Label label14;
        private TextBox txtProvNascitaProvenienza;
        private Label label13;
        private TextBox txtLuogoNascitaProvenienza;
        private Label label12;
        private TextBox txtDataNascitaProvenienza;
        private Label label16;
        private TextBox txtCodiceFiscaleProvenienza;
        private Label label15;
        private TextBox txtPartitaIvaProvenienza;
        private DataGridView dgvSpecieCarico;
        private Label label17;
        private TextBox txtRicercaSpecie;
        private Label label30;
        private TextBox txtNoteCarico;
        private Label label29;
        private TextBox txtLuogoNascitaCarico;
        private Label label28;
        private TextBox txtDataNascitaCarico;
        private Label label18;
        private TextBox txtVolieraCarico;
        private Label label21;
        private ComboBox cmbTipoDocumentoCarico;
        private Label label22;
        private ComboBox cmbTipoAcquistoCarico;
        private Label label23;
        private Label label24;
        private Label label25;
        private TextBox txtUfficioCitesCarico;
        private Label label26;
        private TextBox txtDataProtocolloCarico;
        private Label label27;
        private TextBox txtProtocolloCitesCarico;
        private Label label31;
        private ComboBox cmbSessoCarico;
        private Label label32;
        private TextBox txtAllegatoCitesCarico;
        private Label label33;
        private TextBox txtNomeScientificoCarico;
        private Label label34;
        private TextBox txtNomeComuneCarico;
        private Label label35;
        private TextBox cmbIdentificativoAnelloCarico;
        private Label label36;
        private ComboBox cmbFonteCitesCarico;
        private GroupBox grpInserimentoMultiplo;
        private TextBox txtProgressivo;
        private Button btnIncolla;
        private Button btnCopia;
        private Label label20;
        private TextBox txtUltimoAnello;
        private Label label19;
        private NumericUpDown nudQuantitaCarico;
        private Button btnRegistraCarico;
        private ErrorProvider errCarico;
        private Label label37;
        private TextBox txtDataRegistrazione;
        private ComboBox cmbAppendiceCitesCarico;
    }
}
