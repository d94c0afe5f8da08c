/*
 * Records an incoming animal (a Carico) in the SQLite register. The user either picks a source
 * from the Anagrafica grid or marks the animal as born on site, then picks a species from the
 * Specie grid, fills the specimen and CITES fields and presses Registra. That button runs
 * ControllaCampiObbligatori, then SalvaCarico, which writes one Movimenti row and one Esemplari
 * row linked by the new movimento id inside a single transaction; it then advances the
 * multiple-insert counter and clears the specimen fields. Search boxes requery the database on
 * every text change, and grid clicks copy the chosen row into read-only boxes that the save later
 * reads back. Copia and Incolla keep a snapshot of the specimen fields so a run of similar animals
 * can be entered changing only the ring, and invalid fields are highlighted by saving each
 * control's original BackColor in its Tag.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Data.Sqlite;

namespace GarneRel
{
    public partial class FormCarico : Form
    {
        /// <summary>
        /// Snapshot filled by the Copia handler and read by Incolla. It is null until the first
        /// copy, which is why Incolla starts disabled and still checks for null before pasting.
        /// </summary>
        private DatiInserimentoMultiplo? datiMultipliCopiati;
        /// <summary>
        /// Count of loads saved in Nato in Allevamento mode during this form's lifetime. It is
        /// shown in txtProgressivo and advanced only after a save has succeeded.
        /// </summary>
        private int progressivoInserimentoMultiplo;

        /// <summary>
        /// True while txtDataRegistrazione still shows the date proposed by the constructor. The
        /// first time the field gets focus it is cleared and the flag goes false, so later visits
        /// keep whatever the user typed.
        /// </summary>
        private bool dataRegistrazionePropostaAttiva = true;




        public FormCarico()
        {
            // Must run first, because every control referenced below is created inside
            // InitializeComponent.
            InitializeComponent();

            // Multiple-insert state starts empty: counter at 0, no last ring shown, and Incolla
            // disabled until Copia has stored a snapshot.
            progressivoInserimentoMultiplo = 0;

            txtProgressivo.Text = "0";
            txtUltimoAnello.Clear();
            btnIncolla.Enabled = false;

            // Registra is wired here rather than in the designer; its handler runs validation, the
            // transactional save and the post-save cleanup in that order.
            this.btnRegistraCarico.Click += btnRegistraCarico_Click;

            // The same static formatter serves all three date boxes (protocol, registration and
            // birth date), inserting slashes as digits are typed.
            this.txtDataProtocolloCarico.KeyUp += CampoData_KeyUp;
            this.txtDataRegistrazione.KeyUp += CampoData_KeyUp;
            // Enter on the registration date clears the proposed value only once; see
            // dataRegistrazionePropostaAttiva.
            this.txtDataRegistrazione.Enter += txtDataRegistrazione_Enter;

            this.txtDataNascitaCarico.KeyUp += CampoData_KeyUp;

            txtProgressivo.Text = "0";
            txtUltimoAnello.Clear();
            btnIncolla.Enabled = false;

            // Proposed registration date, in the same dd/MM/yyyy pattern that ProvaLeggereData
            // accepts and that SalvaCarico stores.
            txtDataRegistrazione.Text = DateTime.Today.ToString("dd/MM/yyyy");

            // Incolla is wired here, while Copia is wired in the designer through btnCopia_Click.
            btnIncolla.Click += btnIncollaMultiplo_Click;

            txtProgressivo.Text = "0";
            txtUltimoAnello.Clear();
            btnIncolla.Enabled = false;

            // Icon loading is best effort: a missing file is skipped by File.Exists and an
            // unreadable one by the empty catch, so the form still opens with the default icon.
            try
            {
                string percorsoIcona = Program.PercorsoImmagine("Logo.ico");

                if (File.Exists(percorsoIcona))
                {
                    Icon = new Icon(percorsoIcona);
                }
            }
            catch
            {
                // Se l’icona non viene trovata o non è valida,
                // il programma continua normalmente senza lanciare errori.
            }

            // Both grids act as read-only single-row pickers; full-row selection lets a click on
            // any cell identify the row that the CellClick handlers read.
            dgvSpecieCarico.ReadOnly = true;
            dgvSpecieCarico.MultiSelect = false;
            dgvSpecieCarico.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvSpecieCarico.AllowUserToAddRows = false;
            dgvSpecieCarico.AllowUserToDeleteRows = false;
            dgvSpecieCarico.RowHeadersVisible = false;
            dgvSpecieCarico.AutoSizeColumnsMode =
                DataGridViewAutoSizeColumnsMode.Fill;

            // Same picker setup for the source grid, whose designer settings only cover header
            // sizing.
            dgvProvenienza.ReadOnly = true;
            dgvProvenienza.MultiSelect = false;
            dgvProvenienza.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvProvenienza.AllowUserToAddRows = false;
            dgvProvenienza.AllowUserToDeleteRows = false;
            dgvProvenienza.RowHeadersVisible = false;
            dgvProvenienza.AutoSizeColumnsMode =
                DataGridViewAutoSizeColumnsMode.Fill;

            // Row autosizing is disabled and rows are fixed at 18 pixels, so more rows fit in the
            // short grids (79 and 96 pixels tall in the designer).
            dgvProvenienza.AutoSizeRowsMode =
                DataGridViewAutoSizeRowsMode.None;

            // Riga di intestazione più bassa
            dgvProvenienza.ColumnHeadersHeightSizeMode =
                DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            // Riga dati più bassa
            dgvProvenienza.RowTemplate.Height = 18;
            dgvSpecieCarico.RowTemplate.Height = 18;

            // Altezza fissa intestazione
            dgvProvenienza.ColumnHeadersHeight = 20;
            // Fixed header heights: 20 pixels for the source grid, 18 for the species grid.
            dgvSpecieCarico.ColumnHeadersHeight = 18;

            // Evita autosize righe
            dgvProvenienza.AutoSizeRowsMode =
                DataGridViewAutoSizeRowsMode.None;
            dgvSpecieCarico.AutoSizeRowsMode =
                DataGridViewAutoSizeRowsMode.None;








            // Each keystroke in a search box reruns the matching query; a click on a data row
            // loads that row into the form.
            this.txtRicercaSpecie.TextChanged +=
                txtRicercaSpecie_TextChanged;
            this.dgvSpecieCarico.CellClick +=
                dgvSpecieCarico_CellClick;

            // Both radio buttons share one handler, which acts only for the button that has just
            // become checked.
            this.rbCessione.CheckedChanged +=
                ModalitaProvenienza_CheckedChanged;

            this.rbNatoAllevamento.CheckedChanged +=
                ModalitaProvenienza_CheckedChanged;

            this.txtRicercaProvenienza.TextChanged +=
                txtRicercaProvenienza_TextChanged;

            this.dgvProvenienza.CellClick +=
                dgvProvenienza_CellClick;

            // Applies the starting mode (Cessione, checked in the designer): the multiple-insert
            // box is hidden and source search stays enabled.
            AggiornaModalitaProvenienza();

            // An empty filter skips the WHERE clause, so both grids start with every row.
            CaricaSpecie("");
            CaricaProvenienze("");

            // Header colours set below only take effect with header visual styles turned off;
            // otherwise the system theme draws the headers.
            dgvSpecieCarico.EnableHeadersVisualStyles = false;

            dgvSpecieCarico.ColumnHeadersDefaultCellStyle.BackColor =
                System.Drawing.Color.Gainsboro;

            dgvSpecieCarico.ColumnHeadersDefaultCellStyle.ForeColor =
                System.Drawing.Color.Black;

            dgvSpecieCarico.ColumnHeadersDefaultCellStyle.Font =
                new System.Drawing.Font("Segoe UI", 9F,
                System.Drawing.FontStyle.Bold);

            dgvProvenienza.EnableHeadersVisualStyles = false;

            dgvProvenienza.ColumnHeadersDefaultCellStyle.BackColor =
                System.Drawing.Color.Gainsboro;

            dgvProvenienza.ColumnHeadersDefaultCellStyle.ForeColor =
                System.Drawing.Color.Black;

            dgvProvenienza.ColumnHeadersDefaultCellStyle.Font =
                new System.Drawing.Font("Segoe UI", 9F,
                System.Drawing.FontStyle.Bold);

            // Selected rows are drawn in SteelBlue with white text in both grids.
            dgvSpecieCarico.DefaultCellStyle.SelectionBackColor =
                System.Drawing.Color.SteelBlue;

            dgvSpecieCarico.DefaultCellStyle.SelectionForeColor =
                System.Drawing.Color.White;

            dgvProvenienza.DefaultCellStyle.SelectionBackColor =
                System.Drawing.Color.SteelBlue;

            dgvProvenienza.DefaultCellStyle.SelectionForeColor =
                System.Drawing.Color.White;

            // Header selection colours are set equal to the normal ones, so headers keep the same
            // Gainsboro and black look in every state.
            dgvSpecieCarico.EnableHeadersVisualStyles = false;

            dgvSpecieCarico.ColumnHeadersDefaultCellStyle.BackColor =
                System.Drawing.Color.Gainsboro;

            dgvSpecieCarico.ColumnHeadersDefaultCellStyle.SelectionBackColor =
                System.Drawing.Color.Gainsboro;

            dgvSpecieCarico.ColumnHeadersDefaultCellStyle.ForeColor =
                System.Drawing.Color.Black;

            dgvSpecieCarico.ColumnHeadersDefaultCellStyle.SelectionForeColor =
                System.Drawing.Color.Black;

            dgvProvenienza.EnableHeadersVisualStyles = false;

            dgvProvenienza.ColumnHeadersDefaultCellStyle.BackColor =
                System.Drawing.Color.Gainsboro;

            dgvProvenienza.ColumnHeadersDefaultCellStyle.SelectionBackColor =
                System.Drawing.Color.Gainsboro;

            dgvProvenienza.ColumnHeadersDefaultCellStyle.ForeColor =
                System.Drawing.Color.Black;

            dgvProvenienza.ColumnHeadersDefaultCellStyle.SelectionForeColor =
                System.Drawing.Color.Black;









            // Fills the read-only destination box last; a failure there is reported but does not
            // stop the form from opening.
            CaricaDestinazioneTitolare();

        }

        /// <summary>
        /// Runs on every entry into the registration date box but clears it only the first time, so
        /// the user types a date from scratch; if they leave it empty, validation flags it.
        /// </summary>
        private void txtDataRegistrazione_Enter(object? sender, EventArgs e)
        {
            if (!dataRegistrazionePropostaAttiva)
            {
                return;
            }

            txtDataRegistrazione.Clear();

            dataRegistrazionePropostaAttiva = false;
        }
        /// <summary>
        /// Static and internal so other forms can attach it to their date boxes too. On each key
        /// release it rebuilds the text from its digits, keeping at most 8 and inserting slashes
        /// after day and month. Traces: 1 gives 1, 12 gives 12/, 123 gives 12/3, 1203 gives 12/03/,
        /// 120320 gives 12/03/20, 12032024 gives 12/03/2024; a ninth digit is dropped.
        /// </summary>
        internal static void CampoData_KeyUp(object? sender, KeyEventArgs e)
        {
            if (sender is not TextBox campoData)
            {
                return;
            }

            // Backspace and Delete are left alone; otherwise deleting the slash after 12/ would
            // immediately re-add it and the user could never move back over it.
            if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
            {
                return;
            }

            // Non-digits are discarded, so pasted text such as 1.2.2024 is reread as 122024 and
            // reformatted to 12/20/24.
            string soloNumeri = new string(
                campoData.Text
                    .Where(char.IsDigit)
                    .Take(8)
                    .ToArray());

            string dataFormattata;

            if (soloNumeri.Length < 2)
            {
                dataFormattata = soloNumeri;
            }
            else if (soloNumeri.Length == 2)
            {
                dataFormattata = soloNumeri + "/";
            }
            else if (soloNumeri.Length < 4)
            {
                dataFormattata =
                    soloNumeri.Substring(0, 2) +
                    "/" +
                    soloNumeri.Substring(2);
            }
            else if (soloNumeri.Length == 4)
            {
                dataFormattata =
                    soloNumeri.Substring(0, 2) +
                    "/" +
                    soloNumeri.Substring(2, 2) +
                    "/";
            }
            else
            {
                dataFormattata =
                    soloNumeri.Substring(0, 2) +
                    "/" +
                    soloNumeri.Substring(2, 2) +
                    "/" +
                    soloNumeri.Substring(4);
            }

            // Replacing Text moves the caret to the start, so it is put back at the end to let
            // typing continue.
            campoData.Text = dataFormattata;

            campoData.SelectionStart =
                campoData.Text.Length;
        }

        /// <summary>
        /// Marks a control as invalid with a Moccasin background. The original colour is saved in
        /// Tag only when Tag is empty, so highlighting the same control twice does not overwrite
        /// the saved colour with Moccasin.
        /// </summary>
        private void EvidenziaCampo(
    Control controllo)
        {
            if (controllo.Tag == null)
            {
                controllo.Tag = controllo.BackColor;
            }

            controllo.BackColor =
                Color.Moccasin;
        }

        /// <summary>
        /// Puts back the colour saved by EvidenziaCampo. A control never highlighted has no Color
        /// in Tag and is left unchanged. Tag stays set afterwards and keeps serving as the saved
        /// original for later highlights.
        /// </summary>
        private void RipristinaCampo(
            Control controllo)
        {
            if (controllo.Tag is Color coloreOriginale)
            {
                controllo.BackColor =
                    coloreOriginale;
            }
        }

        /// <summary>
        /// Accepts only dd/MM/yyyy or dd/MM/yy after trimming, parsed with the invariant culture so
        /// the result does not depend on the computer's regional settings. A two-digit year is
        /// placed by the calendar's two-digit-year rule. Empty or differently shaped text returns
        /// false.
        /// </summary>
        internal static bool ProvaLeggereData(
    string testo,
    out DateTime data)
        {
            string[] formati =
            {
                "dd/MM/yyyy",
                "dd/MM/yy"
            };

            return DateTime.TryParseExact(
                testo.Trim(),
                formati,
                System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.None,
                out data);
        }

        /// <summary>
        /// Clears the highlight from every field that ControllaCampiObbligatori can mark; this list
        /// must be kept in step with the checks there.
        /// </summary>
        private void RipristinaColoriCampiObbligatori()
        {
            RipristinaCampo(txtNomeProvenienza);

            RipristinaCampo(nudQuantitaCarico);

            RipristinaCampo(txtNomeComuneCarico);

            RipristinaCampo(txtProtocolloCitesCarico);

            RipristinaCampo(txtDataProtocolloCarico);

            RipristinaCampo(txtUfficioCitesCarico);

            RipristinaCampo(cmbIdentificativoAnelloCarico);

            RipristinaCampo(txtDataRegistrazione);
        }

        /// <summary>
        /// Checks all required fields in one pass, highlighting each failure instead of stopping at
        /// the first, and returns whether every check passed. It also rewrites valid dates in
        /// dd/MM/yyyy with a four-digit year, so the save stores normalised text.
        /// </summary>
        private bool ControllaCampiObbligatori()
        {
            // Old highlights are cleared first so that fields fixed since the last attempt lose
            // their colour.
            RipristinaColoriCampiObbligatori();

            bool datiValidi = true;
            Control? primoControlloErrato = null;

            // Local helper: highlights the control, records the failure, and remembers only the
            // first failing control for the final Focus.
            void EvidenziaErrore(Control controllo)
            {
                EvidenziaCampo(controllo);

                datiValidi = false;

                primoControlloErrato ??= controllo;
            }

            // In Nato in Allevamento mode this box holds the fixed text set by
            // AggiornaModalitaProvenienza, so it passes; in Cessione mode a source row must have
            // been clicked.
            if (string.IsNullOrWhiteSpace(txtNomeProvenienza.Text))
            {
                EvidenziaErrore(txtNomeProvenienza);
            }

            // The up-down keeps the default minimum of 0 from the designer, so 0 is the case
            // caught here.
            if (nudQuantitaCarico.Value <= 0)
            {
                EvidenziaErrore(nudQuantitaCarico);
            }

            // This box is filled only by clicking a species row, so an empty value means no
            // species was chosen.
            if (string.IsNullOrWhiteSpace(txtNomeComuneCarico.Text))
            {
                EvidenziaErrore(txtNomeComuneCarico);
            }

            if (string.IsNullOrWhiteSpace(txtProtocolloCitesCarico.Text))
            {
                EvidenziaErrore(txtProtocolloCitesCarico);
            }

            // The protocol date is optional, but when present it must parse; a valid value is
            // rewritten with a four-digit year.
            if (!string.IsNullOrWhiteSpace(
                    txtDataProtocolloCarico.Text))
            {
                if (!ProvaLeggereData(
                        txtDataProtocolloCarico.Text,
                        out DateTime dataProtocollo))
                {
                    EvidenziaErrore(
                        txtDataProtocolloCarico);
                }
                else
                {
                    txtDataProtocolloCarico.Text =
                        dataProtocollo.ToString(
                            "dd/MM/yyyy");
                }
            }

            if (string.IsNullOrWhiteSpace(txtUfficioCitesCarico.Text))
            {
                EvidenziaErrore(txtUfficioCitesCarico);
            }

            // Unlike the protocol date, the registration date is mandatory: empty text fails
            // ProvaLeggereData and is flagged.
            if (!ProvaLeggereData(
                    txtDataRegistrazione.Text,
                    out DateTime dataRegistrazione))
            {
                EvidenziaErrore(txtDataRegistrazione);
            }
            else
            {
                txtDataRegistrazione.Text =
                    dataRegistrazione.ToString("dd/MM/yyyy");
            }











            // A ring identifier is required only for species whose Allegato CITES is A
            // (case-insensitive, surrounding spaces ignored); other species may be saved without
            // one.
            bool allegatoA =
                txtAllegatoCitesCarico.Text.Trim()
                    .Equals(
                        "A",
                        StringComparison.OrdinalIgnoreCase);

            if (allegatoA &&
                string.IsNullOrWhiteSpace(
                    cmbIdentificativoAnelloCarico.Text))
            {
                EvidenziaErrore(
                    cmbIdentificativoAnelloCarico);
            }

            // Focus goes to the first failure in check order, which is not necessarily the one
            // highest on screen.
            if (!datiValidi)
            {
                primoControlloErrato?.Focus();
            }

            return datiValidi;
        }

        /// <summary>
        /// Validates, saves, then updates the counter and clears the specimen fields. If validation
        /// fails nothing is written. If the save throws, the transaction has already rolled back,
        /// the counter is not advanced and the fields are kept so the user can retry.
        /// </summary>
        private void btnRegistraCarico_Click(object? sender, EventArgs e)
        {
            if (!ControllaCampiObbligatori())
            {
                MessageBox.Show(
                    "Compilare i campi obbligatori evidenziati.",
                    "Dati incompleti",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                return;
            }

            try
            {
                // Read before saving and clearing, because PulisciCampiEsemplare empties this box
                // and the counter update needs the value afterwards.
                string identificativoRegistrato = cmbIdentificativoAnelloCarico.Text.Trim();
                SalvaCarico();
                AggiornaInserimentoMultiploDopoSalvataggio(identificativoRegistrato);

                MessageBox.Show(
                    "Carico registrato correttamente.",
                    "Registrazione completata",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

                // Only the specimen fields are cleared; source, destination and registration date
                // stay for the next entry.
                PulisciCampiEsemplare();

                txtRicercaSpecie.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Errore durante la registrazione del carico:\n\n" + ex.Message,
                    "Errore",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }




        /// <summary>
        /// Fills the source grid from Anagrafica, optionally filtered. The filter is wrapped in %
        /// on both sides and matched with LIKE against name, Referente and Citta, so any name
        /// containing the text matches; Referente is searched even though it is not shown. On any
        /// error a message box appears and the grid keeps its previous content.
        /// </summary>
        private void CaricaProvenienze(string filtro)
        {
            try
            {

                using SqliteConnection conn = new(
                    Program.StringaConnessione);

                conn.Open();

                string sql = @"
            SELECT
                Id,
                NomeRagioneSociale,
                Citta,
                Telefono
            FROM Anagrafica
        ";

                // The WHERE clause and the parameter are added under the same test, so the SQL
                // never references @Filtro without a value.
                if (!string.IsNullOrWhiteSpace(filtro))
                {
                    sql += @"
                WHERE
                    NomeRagioneSociale LIKE @Filtro
                    OR Referente LIKE @Filtro
                    OR Citta LIKE @Filtro
            ";
                }

                sql += @"
            ORDER BY NomeRagioneSociale;
        ";

                using SqliteCommand cmd =
                    new(sql, conn);

                if (!string.IsNullOrWhiteSpace(filtro))
                {
                    cmd.Parameters.AddWithValue(
                        "@Filtro",
                        "%" + filtro.Trim() + "%");
                }

                using SqliteDataReader reader = cmd.ExecuteReader();

                // DataTable.Load reads the whole result set before the reader and connection are
                // disposed.
                DataTable dt = new();

                dt.Load(reader);

                // Binding a new DataTable regenerates the columns, so headers, weights and
                // visibility must be reapplied after every reload.
                dgvProvenienza.DataSource = dt;

                if (dgvProvenienza.Columns.Contains("NomeRagioneSociale"))
                {
                    dgvProvenienza.Columns[
                        "NomeRagioneSociale"
                    ].HeaderText = "Nome / Ragione sociale";
                    // In Fill mode these weights split the width 55:25:20 among the visible
                    // columns.
                    dgvProvenienza.Columns[
                        "NomeRagioneSociale"
                    ].FillWeight = 55;
                }

                if (dgvProvenienza.Columns.Contains("Citta"))
                {
                    dgvProvenienza.Columns[
                        "Citta"
                    ].HeaderText = "Città";
                    dgvProvenienza.Columns[
                        "Citta"
                    ].FillWeight = 25;
                }

                if (dgvProvenienza.Columns.Contains("Telefono"))
                {
                    dgvProvenienza.Columns[
                        "Telefono"
                    ].HeaderText = "Telefono";
                    dgvProvenienza.Columns[
                        "Telefono"
                    ].FillWeight = 20;
                }





                // Id stays in the data but is hidden; dgvProvenienza_CellClick reads it to fetch
                // the full record.
                if (dgvProvenienza.Columns.Contains("Id"))
                {
                    dgvProvenienza.Columns["Id"].Visible = false;
                }

                if (dgvProvenienza.Columns.Contains("Id"))
                {
                    dgvProvenienza.Columns["Id"].Visible = false;
                }

                if (dgvProvenienza.Columns.Contains(
                        "NomeRagioneSociale"))
                {
                    dgvProvenienza.Columns[
                        "NomeRagioneSociale"
                    ].HeaderText =
                        "Nome / Ragione sociale";
                }

                if (dgvProvenienza.Columns.Contains("Citta"))
                {
                    dgvProvenienza.Columns[
                        "Citta"
                    ].HeaderText = "Città";
                }

                if (dgvProvenienza.Columns.Contains("Telefono"))
                {
                    dgvProvenienza.Columns[
                        "Telefono"
                    ].HeaderText = "Telefono";
                }

                // No row is preselected, so a click is needed before any source data is copied
                // into the boxes.
                dgvProvenienza.ClearSelection();
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Errore durante il caricamento dei Clienti/Fornitori:\n\n" +
                    ex.Message,
                    "Errore",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Runs a new query on each change of the search text, including the change made when
        /// AggiornaModalitaProvenienza clears a non-empty box, which reloads the full list.
        /// </summary>
        private void txtRicercaProvenienza_TextChanged(
            object? sender,
            EventArgs e)
        {
            CaricaProvenienze(txtRicercaProvenienza.Text);

        }

        /// <summary>
        /// Loads the clicked source's full Anagrafica record into the read-only boxes. The header
        /// row has index -1 and is ignored. The record is fetched by the hidden Id; if it no longer
        /// exists, the boxes keep their previous values. NULL columns arrive as DBNull, whose
        /// ToString gives empty text.
        /// </summary>
        private void dgvProvenienza_CellClick(
       object? sender,
       DataGridViewCellEventArgs e)
        {

            if (e.RowIndex < 0)
                return;

            try
            {

                // A cell value that cannot convert to an integer throws here and is shown by the
                // catch below.
                int id =
                    Convert.ToInt32(
                        dgvProvenienza.Rows[e.RowIndex]
                            .Cells["Id"]
                            .Value);

                    using SqliteConnection conn =
                        new SqliteConnection(
                            Program.StringaConnessione);

                conn.Open();

                string sql = @"
            SELECT *
            FROM Anagrafica
            WHERE Id = @Id";

                using SqliteCommand cmd =
                    new SqliteCommand(sql, conn);

                cmd.Parameters.AddWithValue(
                    "@Id",
                    id);


                using SqliteDataReader reader =
                    cmd.ExecuteReader();

                if (!reader.Read())
                    return;

                txtNomeProvenienza.Text =
                    reader["NomeRagioneSociale"]
                        .ToString();

                txtReferenteProvenienza.Text =
                    reader["Referente"].ToString();

                txtIndirizzoProvenienza.Text =
                    reader["Indirizzo"].ToString();

                txtCapProvenienza.Text =
                    reader["Cap"].ToString();

                txtCittaProvenienza.Text =
                    reader["Citta"].ToString();

                txtProvinciaProvenienza.Text =
                    reader["Provincia"].ToString();

                txtTelefonoProvenienza.Text =
                            reader["Telefono"].ToString();

                txtEmailProvenienza.Text =
                    reader["Email"].ToString();

                txtCodiceAllevatoreProvenienza.Text =
                    reader["CodiceAllevatore"].ToString();

                txtDataNascitaProvenienza.Text =
                    reader["DataNascita"].ToString();

                txtLuogoNascitaProvenienza.Text =
                    reader["LuogoNascita"].ToString();

                txtProvNascitaProvenienza.Text =
                    reader["ProvNascita"].ToString();

                txtPartitaIvaProvenienza.Text =
                    reader["PartitaIva"].ToString();

                txtCodiceFiscaleProvenienza.Text =
                    reader["CodiceFiscale"].ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    ex.Message,
                    "Errore",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }



        }

        /// <summary>
        /// Copies the clicked species into the read-only specimen boxes, including its Allegato
        /// CITES, which later decides whether a ring identifier is required.
        /// </summary>
        private void dgvSpecieCarico_CellClick(
    object? sender,
    DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            DataGridViewRow riga =
                dgvSpecieCarico.Rows[e.RowIndex];

            txtNomeComuneCarico.Text =
                riga.Cells["NomeComune"].Value?.ToString() ?? "";

            txtNomeScientificoCarico.Text =
                riga.Cells["NomeScientifico"].Value?.ToString() ?? "";

            // ---------------------------------------------------
            // Allegato CITES recuperato dal database Specie
            // ---------------------------------------------------
            txtAllegatoCitesCarico.Text =
                riga.Cells["AllegatoCites"].Value?.ToString() ?? "";

            // A new species starts at quantity 1, and the appendix and source selections are
            // cleared so values chosen for the previous species are not carried over.
            nudQuantitaCarico.Value = 1;

            // Reset campi dipendenti dall'allegato
            cmbAppendiceCitesCarico.SelectedIndex = -1;
            cmbFonteCitesCarico.SelectedIndex = -1;

            nudQuantitaCarico.Focus();
        }

        /// <summary>
        /// Switching modes raises CheckedChanged on both buttons, once for the button losing its
        /// check; the Checked test lets only the newly checked button run the update, so the fields
        /// are cleared once.
        /// </summary>
        private void ModalitaProvenienza_CheckedChanged(
    object? sender,
    EventArgs e)
        {
            if (sender is not RadioButton rb)
                return;

            if (!rb.Checked)
                return;

            AggiornaModalitaProvenienza();

            // Specimen fields are cleared as well, so data typed under one mode is not saved under
            // the other.
            PulisciCampiEsemplare();
        }

        /// <summary>
        /// Sets the form up for the current mode. Nato in Allevamento shows the multiple-insert
        /// box, disables source search and writes a fixed source name. Cessione does the reverse
        /// and leaves the source empty until a row is clicked.
        /// </summary>
        private void AggiornaModalitaProvenienza()
        {
            bool natoAllevamento =
                rbNatoAllevamento.Checked;

            grpInserimentoMultiplo.Visible =
                natoAllevamento;

            txtRicercaProvenienza.Enabled =
                !natoAllevamento;

            dgvProvenienza.Enabled =
                !natoAllevamento;

            // Source data is always cleared first, so switching back to Cessione forces a new
            // source choice.
            PulisciDatiProvenienza();

            txtRicercaProvenienza.Clear();

            dgvProvenienza.ClearSelection();

            if (natoAllevamento)
            {
                // This text is what SalvaCarico stores as Provenienza, and it satisfies the
                // required-name check.
                txtNomeProvenienza.Text =
                    "Nato in Allevamento";
            }
        }

        /// <summary>
        /// Empties every read-only source box that dgvProvenienza_CellClick fills.
        /// </summary>
        private void PulisciDatiProvenienza()
        {
            txtNomeProvenienza.Clear();
            txtReferenteProvenienza.Clear();
            txtIndirizzoProvenienza.Clear();
            txtCapProvenienza.Clear();
            txtCittaProvenienza.Clear();
            txtProvinciaProvenienza.Clear();
            txtTelefonoProvenienza.Clear();
            txtEmailProvenienza.Clear();
            txtCodiceAllevatoreProvenienza.Clear();
            txtDataNascitaProvenienza.Clear();
            txtLuogoNascitaProvenienza.Clear();
            txtProvNascitaProvenienza.Clear();
            txtPartitaIvaProvenienza.Clear();
            txtCodiceFiscaleProvenienza.Clear();
        }

        /// <summary>
        /// Fills the species grid from Specie, filtering by common or scientific name with the same
        /// %text% LIKE pattern as the source search, sorted by common then scientific name. The
        /// NomeComune, NomeScientifico and AllegatoCites column names are the ones
        /// dgvSpecieCarico_CellClick reads, so renaming them in the query breaks the click handler.
        /// </summary>
        private void CaricaSpecie(string filtro)
        {
            try
            {

                using SqliteConnection conn = new(
                    Program.StringaConnessione);

                conn.Open();

                string sql = @"
            SELECT
                NomeComune,
                NomeScientifico,
                AllegatoCites
            FROM Specie
        ";

                if (!string.IsNullOrWhiteSpace(filtro))
                {
                    sql += @"
                WHERE
                    NomeComune LIKE @Filtro
                    OR NomeScientifico LIKE @Filtro
            ";
                }

                sql += @"
            ORDER BY NomeComune, NomeScientifico;
        ";

                using SqliteCommand cmd =
                    new(sql, conn);

                if (!string.IsNullOrWhiteSpace(filtro))
                {
                    cmd.Parameters.AddWithValue(
                        "@Filtro",
                        "%" + filtro.Trim() + "%");
                }

                using SqliteDataReader reader = cmd.ExecuteReader();

                DataTable dt = new();

                dt.Load(reader);

                dgvSpecieCarico.DataSource = dt;

                if (dgvSpecieCarico.Columns.Contains("NomeComune"))
                {
                    dgvSpecieCarico.Columns[
                        "NomeComune"
                    ].HeaderText = "Nome comune";
                }

                if (dgvSpecieCarico.Columns.Contains("NomeScientifico"))
                {
                    dgvSpecieCarico.Columns[
                        "NomeScientifico"
                    ].HeaderText = "Nome scientifico";
                }

                if (dgvSpecieCarico.Columns.Contains("AllegatoCites"))
                {
                    dgvSpecieCarico.Columns[
                        "AllegatoCites"
                    ].HeaderText = "Allegato CITES";
                }



                // No row is preselected, so the specimen boxes fill only after an explicit click.
                dgvSpecieCarico.ClearSelection();
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Errore durante il caricamento delle specie:\n\n" +
                    ex.Message,
                    "Errore",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Requeries the species list on each change of the search text.
        /// </summary>
        private void txtRicercaSpecie_TextChanged(
            object? sender,
            EventArgs e)
        {
            CaricaSpecie(txtRicercaSpecie.Text);

        }

        private void FormCarico_Load(object? sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns the code before the colon of the selected item: A: Fattura gives A and M:
        /// Maschile gives M. No selection gives an empty string. Text without a colon, or with the
        /// colon in first position, is returned whole after trimming. Only the list item is read,
        /// so text typed into an editable combo that matches no item yields an empty string.
        /// </summary>
        private string EstraiCodiceCombo(ComboBox combo)
        {
            if (combo.SelectedIndex == -1 ||
                combo.SelectedItem == null)
            {
                return "";
            }

            string testo = combo.SelectedItem.ToString() ?? "";

            int posizione = testo.IndexOf(':');

            if (posizione > 0)
            {
                return testo.Substring(0, posizione).Trim();
            }

            return testo.Trim();
        }
        /// <summary>
        /// Writes one load as two rows in one transaction: a Movimenti row of type Carico, then an
        /// Esemplari row carrying the new movimento id. Either both are committed or, on any
        /// exception, both are rolled back and the exception is rethrown for
        /// btnRegistraCarico_Click to report. Values come straight from the controls, so validation
        /// must have run first.
        /// </summary>
        private void SalvaCarico()
        {


            using SqliteConnection conn = new(
                Program.StringaConnessione);

            conn.Open();

            using SqliteTransaction tran =
                conn.BeginTransaction();

            // Combo codes are extracted once and reused by both inserts, so the two rows always
            // carry the same codes.
            try
            {
                // ---------------------------------------------------
                // Variabili complete di tendina
                // ---------------------------------------------------
                string fonteCites =
                    EstraiCodiceCombo(cmbFonteCitesCarico);

                string tipoAcquisto =
                    EstraiCodiceCombo(cmbTipoAcquistoCarico);

                string tipoDocumento =
                    EstraiCodiceCombo(cmbTipoDocumentoCarico);

                string sesso =
                    EstraiCodiceCombo(cmbSessoCarico);

                // The trailing SELECT last_insert_rowid() runs on the same connection right after
                // the INSERT, so ExecuteScalar returns the id of the Movimenti row just added.
                string sqlMovimenti = @"
            INSERT INTO Movimenti
            (
                DataRegistrazione,
                TipoMovimento,
                RegistroGenerato,
                Quantita,
                IdentificativoAnello,
                NomeComune,
                NomeScientifico,
                AllegatoCites,
                AppendiceCites,
                FonteCites,
                ProtocolloCites,
                DataProtocollo,
                UfficioCites,
                DataNascita,
                LuogoNascita,
                TipoAcquistoCarico,
                TipoDocumentoCarico,
                Sesso,
                Voliera,
                Provenienza,
                DataProvenienza,
                Destinazione,
                DataDestinazione,
                Note
            )
            VALUES
            (
                @DataRegistrazione,
                @TipoMovimento,
                @RegistroGenerato,
                @Quantita,
                @IdentificativoAnello,
                @NomeComune,
                @NomeScientifico,
                @AllegatoCites,
                @AppendiceCites,
                @FonteCites,
                @ProtocolloCites,
                @DataProtocollo,
                @UfficioCites,
                @DataNascita,
                @LuogoNascita,
                @TipoAcquistoCarico,
                @TipoDocumentoCarico,
                @Sesso,
                @Voliera,
                @Provenienza,
                @DataProvenienza,
                @Destinazione,
                @DataDestinazione,
                @Note
            );

            SELECT last_insert_rowid();
        ";

                using SqliteCommand cmdMovimenti =
                    new SqliteCommand(
                        sqlMovimenti,
                        conn,
                        tran);

                // ---------------------------------------------------
                // Dati temporali
                // ---------------------------------------------------
                cmdMovimenti.Parameters.AddWithValue(
                    "@DataRegistrazione",
                    txtDataRegistrazione.Text.Trim());

                // ---------------------------------------------------
                // Dati generali movimento
                // ---------------------------------------------------
                cmdMovimenti.Parameters.AddWithValue(
                    "@TipoMovimento",
                    "Carico");

                // New movements are stored with RegistroGenerato set to 0.
                cmdMovimenti.Parameters.AddWithValue(
                    "@RegistroGenerato",
                    0);

                // The up-down's decimal value is converted to an integer for storage.
                cmdMovimenti.Parameters.AddWithValue(
                    "@Quantita",
                    Convert.ToInt32(
                        nudQuantitaCarico.Value));

                cmdMovimenti.Parameters.AddWithValue(
                    "@IdentificativoAnello",
                    cmbIdentificativoAnelloCarico.Text.Trim());

                // ---------------------------------------------------
                // Dati specie
                // ---------------------------------------------------
                cmdMovimenti.Parameters.AddWithValue(
                    "@NomeComune",
                    txtNomeComuneCarico.Text.Trim());

                cmdMovimenti.Parameters.AddWithValue(
                    "@NomeScientifico",
                    txtNomeScientificoCarico.Text.Trim());

                cmdMovimenti.Parameters.AddWithValue(
                    "@AllegatoCites",
                    txtAllegatoCitesCarico.Text.Trim());

                // The appendix is stored as its combo text (I, II, III or anything typed) rather
                // than through EstraiCodiceCombo.
                cmdMovimenti.Parameters.AddWithValue(
                    "@AppendiceCites",
                    cmbAppendiceCitesCarico.Text.Trim());

                cmdMovimenti.Parameters.AddWithValue(
                    "@FonteCites",
                    fonteCites);

                cmdMovimenti.Parameters.AddWithValue(
                    "@ProtocolloCites",
                    txtProtocolloCitesCarico.Text.Trim());

                // Stored as the text in the box, which validation has already normalised to
                // dd/MM/yyyy or left empty.
                cmdMovimenti.Parameters.AddWithValue(
                    "@DataProtocollo",
                    txtDataProtocolloCarico.Text.Trim());

                cmdMovimenti.Parameters.AddWithValue(
                    "@UfficioCites",
                    txtUfficioCitesCarico.Text.Trim());

                // ---------------------------------------------------
                // Dati esemplare
                // ---------------------------------------------------
                cmdMovimenti.Parameters.AddWithValue(
                    "@DataNascita",
                    txtDataNascitaCarico.Text.Trim());

                cmdMovimenti.Parameters.AddWithValue(
                    "@LuogoNascita",
                    txtLuogoNascitaCarico.Text.Trim());

                cmdMovimenti.Parameters.AddWithValue(
                    "@TipoAcquistoCarico",
                    tipoAcquisto);

                cmdMovimenti.Parameters.AddWithValue(
                    "@TipoDocumentoCarico",
                    tipoDocumento);

                cmdMovimenti.Parameters.AddWithValue(
                    "@Sesso",
                    sesso);

                cmdMovimenti.Parameters.AddWithValue(
                    "@Voliera",
                    txtVolieraCarico.Text.Trim());

                // ---------------------------------------------------
                // Origine
                // ---------------------------------------------------
                cmdMovimenti.Parameters.AddWithValue(
                    "@Provenienza",
                    txtNomeProvenienza.Text.Trim());

                // The provenance and destination dates both take the registration date; the form
                // has no separate field for either.
                cmdMovimenti.Parameters.AddWithValue(
                    "@DataProvenienza",
                    txtDataRegistrazione.Text.Trim());

                cmdMovimenti.Parameters.AddWithValue(
                    "@Destinazione",
                    txtDestinazione.Text.Trim());

                cmdMovimenti.Parameters.AddWithValue(
                    "@DataDestinazione",
                    txtDataRegistrazione.Text.Trim());

                cmdMovimenti.Parameters.AddWithValue(
                    "@Note",
                    txtNoteCarico.Text.Trim());

                // This id links the Esemplari row below to its Movimenti row.
                long idMovimentoCarico =
                    Convert.ToInt64(
                        cmdMovimenti.ExecuteScalar());

                // Same field set as the movement without TipoMovimento and RegistroGenerato, plus
                // IdMovimentoCarico; the parameters are added again because each command has its
                // own collection.
                string sqlEsemplari = @"
            INSERT INTO Esemplari
            (
                IdMovimentoCarico,
                DataRegistrazione,
                Quantita,
                IdentificativoAnello,
                NomeComune,
                NomeScientifico,
                AllegatoCites,
                AppendiceCites,
                FonteCites,
                ProtocolloCites,
                DataProtocollo,
                UfficioCites,
                DataNascita,
                LuogoNascita,
                TipoAcquistoCarico,
                TipoDocumentoCarico,
                Sesso,
                Voliera,
                Provenienza,
                DataProvenienza,
                Destinazione,
                DataDestinazione,
                Note
            )
            VALUES
            (
                @IdMovimentoCarico,
                @DataRegistrazione,
                @Quantita,
                @IdentificativoAnello,
                @NomeComune,
                @NomeScientifico,
                @AllegatoCites,
                @AppendiceCites,
                @FonteCites,
                @ProtocolloCites,
                @DataProtocollo,
                @UfficioCites,
                @DataNascita,
                @LuogoNascita,
                @TipoAcquistoCarico,
                @TipoDocumentoCarico,
                @Sesso,
                @Voliera,
                @Provenienza,
                @DataProvenienza,
                @Destinazione,
                @DataDestinazione,
                @Note
            );
        ";

                using SqliteCommand cmdEsemplari =
                    new SqliteCommand(
                        sqlEsemplari,
                        conn,
                        tran);

                cmdEsemplari.Parameters.AddWithValue(
                    "@IdMovimentoCarico",
                    idMovimentoCarico);

                cmdEsemplari.Parameters.AddWithValue(
                    "@DataRegistrazione",
                    txtDataRegistrazione.Text.Trim());

                cmdEsemplari.Parameters.AddWithValue(
                    "@Quantita",
                    Convert.ToInt32(
                        nudQuantitaCarico.Value));

                cmdEsemplari.Parameters.AddWithValue(
                    "@IdentificativoAnello",
                    cmbIdentificativoAnelloCarico.Text.Trim());

                cmdEsemplari.Parameters.AddWithValue(
                    "@NomeComune",
                    txtNomeComuneCarico.Text.Trim());

                cmdEsemplari.Parameters.AddWithValue(
                    "@NomeScientifico",
                    txtNomeScientificoCarico.Text.Trim());

                cmdEsemplari.Parameters.AddWithValue(
                    "@AllegatoCites",
                    txtAllegatoCitesCarico.Text.Trim());

                cmdEsemplari.Parameters.AddWithValue(
                    "@AppendiceCites",
                    cmbAppendiceCitesCarico.Text.Trim());

                cmdEsemplari.Parameters.AddWithValue(
                    "@FonteCites",
                    fonteCites);

                cmdEsemplari.Parameters.AddWithValue(
                    "@ProtocolloCites",
                    txtProtocolloCitesCarico.Text.Trim());

                cmdEsemplari.Parameters.AddWithValue(
                    "@DataProtocollo",
                    txtDataProtocolloCarico.Text.Trim());

                cmdEsemplari.Parameters.AddWithValue(
                    "@UfficioCites",
                    txtUfficioCitesCarico.Text.Trim());

                cmdEsemplari.Parameters.AddWithValue(
                    "@DataNascita",
                    txtDataNascitaCarico.Text.Trim());

                cmdEsemplari.Parameters.AddWithValue(
                    "@LuogoNascita",
                    txtLuogoNascitaCarico.Text.Trim());

                cmdEsemplari.Parameters.AddWithValue(
                    "@TipoAcquistoCarico",
                    tipoAcquisto);

                cmdEsemplari.Parameters.AddWithValue(
                    "@TipoDocumentoCarico",
                    tipoDocumento);

                cmdEsemplari.Parameters.AddWithValue(
                    "@Sesso",
                    sesso);

                cmdEsemplari.Parameters.AddWithValue(
                    "@Voliera",
                    txtVolieraCarico.Text.Trim());

                cmdEsemplari.Parameters.AddWithValue(
                    "@Provenienza",
                    txtNomeProvenienza.Text.Trim());

                cmdEsemplari.Parameters.AddWithValue(
                    "@DataProvenienza",
                    txtDataRegistrazione.Text.Trim());

                cmdEsemplari.Parameters.AddWithValue(
                    "@Destinazione",
                    txtDestinazione.Text.Trim());

                cmdEsemplari.Parameters.AddWithValue(
                    "@DataDestinazione",
                    txtDataRegistrazione.Text.Trim());

                cmdEsemplari.Parameters.AddWithValue(
                    "@Note",
                    txtNoteCarico.Text.Trim());

                cmdEsemplari.ExecuteNonQuery();

                // Commit happens only after both inserts have succeeded.
                tran.Commit();
            }
            catch
            {
                // Undoes the movement row if the specimen insert failed, then rethrows so the
                // caller shows the error and keeps the fields.
                tran.Rollback();

                throw;
            }
        }

        /// <summary>
        /// Resets the specimen and CITES fields for the next entry, leaving source, destination,
        /// registration date and the multiple-insert state intact. Quantity returns to 1, a value
        /// the quantity check accepts.
        /// </summary>
        private void PulisciCampiEsemplare()
        {
            nudQuantitaCarico.Value = 1;
            cmbIdentificativoAnelloCarico.Clear();
            txtNomeComuneCarico.Clear();
            txtNomeScientificoCarico.Clear();

            txtProtocolloCitesCarico.Clear();
            txtDataProtocolloCarico.Clear();
            txtUfficioCitesCarico.Clear();

            txtAllegatoCitesCarico.Clear();

            cmbAppendiceCitesCarico.SelectedIndex = -1;
            cmbFonteCitesCarico.SelectedIndex = -1;

            txtVolieraCarico.Clear();

            cmbTipoAcquistoCarico.SelectedIndex = -1;
            cmbTipoDocumentoCarico.SelectedIndex = -1;
            cmbSessoCarico.SelectedIndex = -1;

            txtDataNascitaCarico.Clear();
            txtLuogoNascitaCarico.Clear();

            txtNoteCarico.Clear();

            // Also removes any leftover error highlight from the required fields.
            RipristinaColoriCampiObbligatori();

            dgvSpecieCarico.ClearSelection();
        }

        /// <summary>
        /// Copia stores the current specimen fields in datiMultipliCopiati, replacing any earlier
        /// copy, and enables Incolla. Three combos are saved by index so Incolla reselects the same
        /// list item; the appendix is saved as text. Source fields are not part of the snapshot.
        /// </summary>
        private void btnCopiaMultiplo_Click(object? sender, EventArgs e)
        {
            datiMultipliCopiati = new DatiInserimentoMultiplo
            {
                Quantita = nudQuantitaCarico.Value,

                IdentificativoAnello = cmbIdentificativoAnelloCarico.Text.Trim(),
                NomeComune = txtNomeComuneCarico.Text.Trim(),
                NomeScientifico = txtNomeScientificoCarico.Text.Trim(),
                AllegatoCites = txtAllegatoCitesCarico.Text.Trim(),
                AppendiceCites = cmbAppendiceCitesCarico.Text.Trim(),
                FonteCitesIndex = cmbFonteCitesCarico.SelectedIndex,

                ProtocolloCites = txtProtocolloCitesCarico.Text.Trim(),
                DataProtocollo = txtDataProtocolloCarico.Text.Trim(),
                UfficioCites = txtUfficioCitesCarico.Text.Trim(),

                Voliera = txtVolieraCarico.Text.Trim(),

                TipoAcquistoIndex = cmbTipoAcquistoCarico.SelectedIndex,
                TipoDocumentoIndex = cmbTipoDocumentoCarico.SelectedIndex,
                SessoIndex = cmbSessoCarico.SelectedIndex,

                DataNascita = txtDataNascitaCarico.Text.Trim(),
                LuogoNascita = txtLuogoNascitaCarico.Text.Trim(),

                Note = txtNoteCarico.Text.Trim()
            };

            btnIncolla.Enabled = true;

            MessageBox.Show(
                "Dati dell'esemplare copiati.",
                "Inserimento multiplo",
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        /// <summary>
        /// Incolla writes the snapshot back into the specimen fields. Saved indexes of -1 clear the
        /// combo selection. The caret ends after the pasted ring identifier so the user can change
        /// just its final characters before saving the next animal.
        /// </summary>
        private void btnIncollaMultiplo_Click(object? sender, EventArgs e)
        {
            if (datiMultipliCopiati == null)
            {
                MessageBox.Show(
                    "Non sono presenti dati copiati.",
                    "Inserimento multiplo",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                return;
            }

            nudQuantitaCarico.Value = datiMultipliCopiati.Quantita;

            cmbIdentificativoAnelloCarico.Text = datiMultipliCopiati.IdentificativoAnello;
            txtNomeComuneCarico.Text = datiMultipliCopiati.NomeComune;
            txtNomeScientificoCarico.Text = datiMultipliCopiati.NomeScientifico;
            txtAllegatoCitesCarico.Text = datiMultipliCopiati.AllegatoCites;
            cmbAppendiceCitesCarico.Text = datiMultipliCopiati.AppendiceCites;
            cmbFonteCitesCarico.SelectedIndex = datiMultipliCopiati.FonteCitesIndex;

            txtProtocolloCitesCarico.Text = datiMultipliCopiati.ProtocolloCites;
            txtDataProtocolloCarico.Text = datiMultipliCopiati.DataProtocollo;
            txtUfficioCitesCarico.Text = datiMultipliCopiati.UfficioCites;

            txtVolieraCarico.Text = datiMultipliCopiati.Voliera;

            cmbTipoAcquistoCarico.SelectedIndex = datiMultipliCopiati.TipoAcquistoIndex;
            cmbTipoDocumentoCarico.SelectedIndex = datiMultipliCopiati.TipoDocumentoIndex;
            cmbSessoCarico.SelectedIndex = datiMultipliCopiati.SessoIndex;

            txtDataNascitaCarico.Text = datiMultipliCopiati.DataNascita;
            txtLuogoNascitaCarico.Text = datiMultipliCopiati.LuogoNascita;

            txtNoteCarico.Text = datiMultipliCopiati.Note;

            // Pasted values may fill previously flagged fields, so highlights are cleared.
            RipristinaColoriCampiObbligatori();

            cmbIdentificativoAnelloCarico.Focus();
            cmbIdentificativoAnelloCarico.SelectionStart =
                cmbIdentificativoAnelloCarico.Text.Length;
        }

        /// <summary>
        /// Designer-wired Copia handler; forwards to btnCopiaMultiplo_Click.
        /// </summary>
        private void btnCopia_Click(object sender, EventArgs e)
        {
            btnCopiaMultiplo_Click(sender, e);
        }

        /// <summary>
        /// Forwards to btnIncollaMultiplo_Click.
        /// </summary>
        private void btnIncolla_Click(object sender, EventArgs e)
        {
            btnIncollaMultiplo_Click(sender, e);
        }
        /// <summary>
        /// Runs only after a successful save. It increases the counter and shows the identifier
        /// just saved, or Senza identificativo when none was entered; after three saved animals,
        /// for example, the counter box shows 3.
        /// </summary>
        private void AggiornaInserimentoMultiploDopoSalvataggio(
            string ultimoIdentificativo)
        {
            // Contatore disponibile solo con spunta Nato in Allevamento
            if (!rbNatoAllevamento.Checked)
                return;

            progressivoInserimentoMultiplo++;

            txtProgressivo.Text =
                progressivoInserimentoMultiplo.ToString();

            txtUltimoAnello.Text =
                string.IsNullOrWhiteSpace(ultimoIdentificativo)
                    ? "Senza identificativo"
                    : ultimoIdentificativo;

        }

        /// <summary>
        /// The destination is the name of the first Titolare row. On error the field is left empty.
        /// </summary>
        private void CaricaDestinazioneTitolare()
        {
            try
            {
                txtDestinazione.Text = LeggiNomeTitolare();
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Errore durante il caricamento del Titolare:\n\n" +
                    ex.Message,
                    "Errore",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                txtDestinazione.Clear();
            }
        }

        /// <summary>
        /// The name of the first Titolare row: the Destinazione of a Carico and the Provenienza of
        /// a Scarico. With no row the result is null, which gives "".
        /// </summary>
        internal static string LeggiNomeTitolare()
        {
            using SqliteConnection conn = new(
                Program.StringaConnessione);

            conn.Open();

            const string sql = @"
                SELECT NomeRagioneSociale
                FROM Titolare
                LIMIT 1;
        ";

            using SqliteCommand cmd =
                new(sql, conn);

            // A stored NULL name arrives as DBNull rather than null and also turns into an empty
            // string.
            object? risultato = cmd.ExecuteScalar();
            return risultato?.ToString() ?? "";
        }

        /// <summary>
        /// Plain snapshot of the specimen fields for Copia and Incolla. Index properties default to
        /// -1, the ComboBox value for no selection, so an unset index pastes as a cleared combo.
        /// </summary>
        private sealed class DatiInserimentoMultiplo
        {
            /// <summary>
            /// Kept as decimal to match NumericUpDown.Value, so pasting needs no conversion.
            /// </summary>
            public decimal Quantita { get; set; }

            public string IdentificativoAnello { get; set; } = "";
            public string NomeComune { get; set; } = "";
            public string NomeScientifico { get; set; } = "";
            public string AllegatoCites { get; set; } = "";
            public string AppendiceCites { get; set; } = "";
            public int FonteCitesIndex { get; set; } = -1;

            public string ProtocolloCites { get; set; } = "";
            public string DataProtocollo { get; set; } = "";
            public string UfficioCites { get; set; } = "";

            public string Voliera { get; set; } = "";

            public int TipoAcquistoIndex { get; set; } = -1;
            public int TipoDocumentoIndex { get; set; } = -1;
            public int SessoIndex { get; set; } = -1;

            public string DataNascita { get; set; } = "";
            public string LuogoNascita { get; set; } = "";

            public string Note { get; set; } = "";

        }


    }



}
