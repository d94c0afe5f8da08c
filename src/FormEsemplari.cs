/*
 * Lists the Esemplari table in a searchable grid, shows one row's full record in editable and
 * read-only fields, and writes the editable fields back to both Esemplari and the linked Carico
 * row in Movimenti. Typing in the search box reloads the grid and clears the selection. Clicking a
 * row stores its Id in idEsemplareSelezionato and fills the detail fields, and saving needs that
 * Id. The genealogy search reads the two animals recorded in one aviary, decides which is female
 * and which male, and copies their ring identifiers into the parent or grandparent boxes picked in
 * a combo. Combo values are stored as the code before the colon of items such as "M: Maschile",
 * and each database call opens its own connection from Program.StringaConnessione.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Data.Sqlite;

namespace GarneRel
{
    /// <summary>
    /// Form that browses and edits specimens; InitializeComponent further down builds the controls,
    /// and the fields at the end of the class hold them.
    /// </summary>
    public class FormEsemplari : Form
    {
        /// <summary>
        /// One row read by CercaOccupantiVoliera: the animal's Id, its ring identifier and its sex
        /// text exactly as stored, with no normalisation yet.
        /// </summary>
        private class OccupanteVoliera
        {
            public int Id { get; set; }

            public string Identificativo { get; set; } = "";

            public string Sesso { get; set; } = "";
        }

        /// <summary>
        /// Id of the row last clicked in the grid; 0 means nothing is selected, and btnSalva_Click
        /// refuses to save while it is 0 or less. Only a grid click sets it, and a new search
        /// resets it.
        /// </summary>
        private int idEsemplareSelezionato = 0;
        /// <summary>
        /// Re-entrancy guard for txtDataNascita_TextChanged_1: that handler assigns Text itself,
        /// which raises TextChanged again, and this flag makes the nested call return at once.
        /// </summary>
        private bool _isFormattingDataNascita = false;
        /// <summary>
        /// Builds the controls, then wires the handlers that the designer code does not wire, so
        /// each event reaches its handler once.
        /// </summary>
        public FormEsemplari()
        {
            // Must run first: every control used below is created here, and subscribing to an
            // event of a control that is still null would throw.
            InitializeComponent();
            
            dgvEsemplari.CellFormatting += dgvEsemplari_CellFormatting;
            
            // Loads the window icon from the program's image folder; a missing file is skipped,
            // and any error while reading it is swallowed so the form still opens.
            try
            {
                string iconPath = Program.PercorsoImmagine("Logo.ico");
                if (File.Exists(iconPath))
                {
                    this.Icon = new Icon(iconPath);
                }
            }
            catch
            {
                // Se l'icona non viene trovata, il programma continua senza bloccarsi
            }
            
            // DropDownList stops free typing, so each combo holds either no selection (-1) or one
            // of its listed items, which is what SelezionaComboPerCodice and EstraiCodiceCombo
            // expect.
            cmbSesso.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTipoAcquistoCarico.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTipoDocumentoCarico.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTipoRicercaGenealogia.DropDownStyle = ComboBoxStyle.DropDownList;
            // Search runs on every keystroke, so each typed character causes one full query and
            // grid rebind.
            this.txtRicerca.TextChanged += txtRicerca_TextChanged;
            dgvEsemplari.CellClick += dgvEsemplari_CellClick;
            this.btnCercaGenealogia.Click += btnCercaGenealogia_Click;
            this.btnSalva.Click += btnSalva_Click;
        }

        /// <summary>
        /// Initial load: the whole table with no filter, then no row highlighted and empty detail
        /// fields, so nothing counts as selected until the user clicks.
        /// </summary>
        private void FormEsemplari_Load(object sender, EventArgs e)
        {
            CaricaDatiDaDatabase("");
            dgvEsemplari.ClearSelection();
            PulisciCampi();
        }

        /// <summary>
        /// Rebinds the grid to a new DataTable read from Esemplari, keeping only rows where any of
        /// five text columns contains the filter. A blank or whitespace filter loads every row.
        /// Errors are shown in a message box and are not rethrown, so callers continue afterwards.
        /// </summary>
        private void CaricaDatiDaDatabase(string filtro)
        {
            try
            {
                using (SqliteConnection conn =
                    new SqliteConnection(Program.StringaConnessione))
                {
                    conn.Open();

                    string sql = @"
                    SELECT
                        Id,
                        Quantita,
                        IdentificativoAnello,
                        NomeComune,
                        NomeScientifico,
                        ProtocolloCites,
                        DataProtocollo,
                        UfficioCites,
                        Voliera
                    FROM Esemplari
                ";

                    // The WHERE clause is added only for a non-blank filter, and the matching
                    // parameter is added under the same test below, so the SQL text and its
                    // parameters always agree.
                    if (!string.IsNullOrWhiteSpace(filtro))
                    {
                        sql += @"
                        WHERE
                            NomeComune LIKE @cerca
                            OR NomeScientifico LIKE @cerca
                            OR IdentificativoAnello LIKE @cerca
                            OR ProtocolloCites LIKE @cerca
                            OR Voliera LIKE @cerca
                    ";
                    }

                    // Sorted by common name, then scientific name; this is also the order in which
                    // rows appear in the grid.
                    sql += " ORDER BY NomeComune, NomeScientifico;";

                    using (SqliteCommand cmd = new SqliteCommand(sql, conn))
                    {
                        if (!string.IsNullOrWhiteSpace(filtro))
                        {
                            // One parameter serves all five LIKE tests; wrapping it in % makes
                            // each a contains match, e.g. filter " pappa " becomes "%pappa%".
                            // SQLite's LIKE ignores case for ASCII letters.
                            cmd.Parameters.AddWithValue(
                                "@cerca",
                                "%" + filtro.Trim() + "%"
                            );
                        }

                        using (SqliteDataReader reader = cmd.ExecuteReader())
                        {
                            DataTable dt = new DataTable();
                            // Reads all rows into memory and closes over the reader, so the grid
                            // holds no link to the database connection.
                            dt.Load(reader);

                            dgvEsemplari.DataSource = dt;

                            // Each column is looked up before it is changed, so a missing column
                            // leaves the grid as it is instead of throwing. Id is hidden but stays
                            // in the row, and the click handler reads it from there.
                            if (dgvEsemplari.Columns.Contains("Id"))
                                dgvEsemplari.Columns["Id"].Visible = false;

                            if (dgvEsemplari.Columns.Contains("Quantita"))
                                dgvEsemplari.Columns["Quantita"].HeaderText = "Qt.";

                            if (dgvEsemplari.Columns.Contains("IdentificativoAnello"))
                                dgvEsemplari.Columns["IdentificativoAnello"].HeaderText = "Identificativo anello";

                            if (dgvEsemplari.Columns.Contains("NomeComune"))
                                dgvEsemplari.Columns["NomeComune"].HeaderText = "Nome comune";

                            if (dgvEsemplari.Columns.Contains("NomeScientifico"))
                                dgvEsemplari.Columns["NomeScientifico"].HeaderText = "Nome scientifico";

                            if (dgvEsemplari.Columns.Contains("ProtocolloCites"))
                                dgvEsemplari.Columns["ProtocolloCites"].HeaderText = "Protocollo CITES";

                            if (dgvEsemplari.Columns.Contains("DataProtocollo"))
                                dgvEsemplari.Columns["DataProtocollo"].HeaderText = "Data protocollo";

                            if (dgvEsemplari.Columns.Contains("UfficioCites"))
                                dgvEsemplari.Columns["UfficioCites"].HeaderText = "Ufficio CITES";

                            if (dgvEsemplari.Columns.Contains("Voliera"))
                                dgvEsemplari.Columns["Voliera"].HeaderText = "N° Voliera";

                            // Binding can leave the first row highlighted; clearing it keeps the
                            // grid consistent with idEsemplareSelezionato, which still refers to
                            // the last click, not to a highlighted row.
                            dgvEsemplari.ClearSelection();
                            AggiornaContatoreEsemplari();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Errore durante il caricamento degli esemplari:\n\n" + ex.Message,
                    "Errore",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }

        /// <summary>
        /// After a new search the earlier selection may no longer be in the grid, so the Id goes
        /// back to 0 and the detail and genealogy fields are emptied; Save then asks the user to
        /// click a row again.
        /// </summary>
        private void txtRicerca_TextChanged(object sender, EventArgs e)
        {
            CaricaDatiDaDatabase(txtRicerca.Text);

            idEsemplareSelezionato = 0;

            PulisciCampi();
            dgvEsemplari.ClearSelection();
        }

        /// <summary>
        /// Selects the clicked specimen: reads the hidden Id cell of that row and loads its full
        /// record into the detail fields.
        /// </summary>
        private void dgvEsemplari_CellClick(
            object sender,
            DataGridViewCellEventArgs e
        )
        {
            // A click on the column header gives RowIndex -1, which has no data row.
            if (e.RowIndex < 0)
                return;

            DataGridViewRow row = dgvEsemplari.Rows[e.RowIndex];

            if (row.Cells["Id"].Value == null)
                return;

            // SQLite integers arrive as long, so Convert is used instead of a cast.
            idEsemplareSelezionato = Convert.ToInt32(row.Cells["Id"].Value);

            CaricaDettaglioEsemplare(idEsemplareSelezionato);
        }

        /// <summary>
        /// Reads one Esemplari row by Id with SELECT * and copies each column into its box or
        /// combo. If no row has that Id, the fields keep their earlier values. Any error, including
        /// a column name that is not in the table, is shown in a message box.
        /// </summary>
        private void CaricaDettaglioEsemplare(int id)
        {
            try
            {
                using (SqliteConnection conn =
                    new SqliteConnection(Program.StringaConnessione))
                {
                    conn.Open();

                    string sql = @"
                    SELECT *
                    FROM Esemplari
                    WHERE Id = @Id;
                ";

                    using (SqliteCommand cmd = new SqliteCommand(sql, conn))
                    {
                        cmd.Parameters.AddWithValue("@Id", id);

                        using (SqliteDataReader reader = cmd.ExecuteReader())
                        {
                            // Only the first row is used; Id is the key, so at most one is
                            // expected.
                            if (!reader.Read())
                                return;

                            // LeggiTesto turns NULL into "" and other values into their text, so
                            // every box gets a string.
                            txtQuantita.Text = LeggiTesto(reader, "Quantita");
                            txtIdentificativoAnello.Text = LeggiTesto(reader, "IdentificativoAnello");
                            txtNomeComune.Text = LeggiTesto(reader, "NomeComune");
                            txtNomeScientifico.Text = LeggiTesto(reader, "NomeScientifico");

                            txtAllegatoCites.Text = LeggiTesto(reader, "AllegatoCites");
                            txtAppendiceCites.Text = LeggiTesto(reader, "AppendiceCites");
                            txtFonteCites.Text = LeggiTesto(reader, "FonteCites");
                            txtProtocolloCites.Text = LeggiTesto(reader, "ProtocolloCites");

                            // Stored dates in any of the accepted layouts show as dd/MM/yyyy; a
                            // value that cannot be parsed leaves these read-only boxes empty.
                            txtDataProtocollo.Text = FormattaDataDaDatabase(
                                LeggiTesto(reader, "DataProtocollo")
                            );

                            txtUfficioCites.Text = LeggiTesto(reader, "UfficioCites");
                            txtProvenienza.Text = LeggiTesto(reader, "Provenienza");

                            txtDataProvenienza.Text = FormattaDataDaDatabase(
                                LeggiTesto(reader, "DataProvenienza")
                            );

                            txtVoliera.Text = LeggiTesto(reader, "Voliera");

                            // Assigning Text here fires txtDataNascita_TextChanged_1, which keeps
                            // only digits and re-masks them. A date the other fields read, such as
                            // "2023-05-14", comes in as "14/05/2023" first; any other stored layout
                            // is reshaped digit by digit.
                            string dataNascita = LeggiTesto(reader, "DataNascita");
                            txtDataNascita.Text = FormattaDataDaDatabase(dataNascita) is { Length: > 0 } dataLetta
                                ? dataLetta
                                : dataNascita;
                            txtLuogoNascita.Text = LeggiTesto(reader, "LuogoNascita");
                            txtNote.Text = LeggiTesto(reader, "Note");

                            // Stored codes such as "F" select the matching "F: Femminile" item; an
                            // empty or unknown code leaves the combo with no selection.
                            SelezionaComboPerCodice(
                                cmbSesso,
                                LeggiTesto(reader, "Sesso")
                            );

                            SelezionaComboPerCodice(
                                cmbTipoAcquistoCarico,
                                LeggiTesto(reader, "TipoAcquistoCarico")
                            );

                            SelezionaComboPerCodice(
                                cmbTipoDocumentoCarico,
                                LeggiTesto(reader, "TipoDocumentoCarico")
                            );

                            // Parent and grandparent identifiers are plain text and are editable;
                            // the genealogy search can overwrite them before saving.
                            txtPadre.Text = LeggiTesto(reader, "Padre");
                            txtMadre.Text = LeggiTesto(reader, "Madre");

                            txtNonnoPadre.Text = LeggiTesto(reader, "NonnoPadre");
                            txtNonnaPadre.Text = LeggiTesto(reader, "NonnaPadre");

                            txtNonnoMadre.Text = LeggiTesto(reader, "NonnoMadre");
                            txtNonnaMadre.Text = LeggiTesto(reader, "NonnaMadre");
                            // The read-only "Esemplare selezionato" box mirrors the ring
                            // identifier so the family tree shows whose ancestors are being
                            // edited.
                            txtEsemplareGenealogia.Text = txtIdentificativoAnello.Text;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Errore durante il caricamento dei dettagli:\n\n" + ex.Message,
                    "Errore",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }

        /// <summary>
        /// Looks the column up by name and returns its value as text, or "" for NULL; for example
        /// an integer Quantita of 3 returns "3".
        /// </summary>
        private string LeggiTesto(SqliteDataReader reader, string nomeCampo)
        {
            int indice = reader.GetOrdinal(nomeCampo);

            if (reader.IsDBNull(indice))
                return "";

            return reader.GetValue(indice).ToString() ?? "";
        }

        /// <summary>
        /// Selects the combo item matching a stored code, trying an exact case-insensitive match
        /// first and then an item starting with the code followed by a colon. For stored "a" in
        /// cmbTipoAcquistoCarico, no item equals "a", but "A: Acquisto" starts with "a:" ignoring
        /// case, so index 0 is chosen.
        /// </summary>
        private void SelezionaComboPerCodice(ComboBox combo, string valoreDatabase)
        {
            // Clearing first means a blank or unmatched value leaves no stale selection from the
            // previous specimen.
            combo.SelectedIndex = -1;

            if (string.IsNullOrWhiteSpace(valoreDatabase))
                return;

            string codice = valoreDatabase.Trim();

            // The exact pass lets a full stored text such as "M: Maschile" select its own item
            // before the prefix pass runs.
            for (int i = 0; i < combo.Items.Count; i++)
            {
                string voce = combo.Items[i]?.ToString() ?? "";

                if (voce.Equals(codice, StringComparison.OrdinalIgnoreCase))
                {
                    combo.SelectedIndex = i;
                    return;
                }
            }

            // Adding the colon keeps a code from matching items that only begin with the same
            // letter, since every item has the form "code: description".
            for (int i = 0; i < combo.Items.Count; i++)
            {
                string voce = combo.Items[i]?.ToString() ?? "";

                if (voce.StartsWith(codice + ":", StringComparison.OrdinalIgnoreCase))
                {
                    combo.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Fills a pair of ancestor boxes from the animals in one aviary. It needs a search type
        /// and an aviary number, and it goes on only when exactly two animals are found, the two
        /// are not both M or both F, and both have ring identifiers; each other case shows a
        /// message and changes nothing.
        /// </summary>
        private void btnCercaGenealogia_Click(object sender, EventArgs e)
        {
            if (cmbTipoRicercaGenealogia.SelectedIndex == -1)
            {
                MessageBox.Show(
                    "Seleziona prima il tipo di progenitori da cercare.",
                    "Attenzione",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );

                return;
            }

            // Trimmed here because the query compares with TRIM(Voliera), so surrounding spaces on
            // either side do not stop a match.
            string numeroVoliera = txtVolieraGenealogia.Text.Trim();

            if (string.IsNullOrWhiteSpace(numeroVoliera))
            {
                MessageBox.Show(
                    "Inserisci il numero della voliera.",
                    "Attenzione",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );

                txtVolieraGenealogia.Focus();
                return;
            }

            try
            {
                // The list is ordered by Id, so index 0 is the row with the lower Id.
                List<OccupanteVoliera> occupanti = CercaOccupantiVoliera(numeroVoliera);

                if (occupanti.Count == 0)
                {
                    MessageBox.Show(
                        "Nella voliera " + numeroVoliera + " non risultano esemplari presenti.",
                        "Nessun esemplare",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information
                    );

                    return;
                }

                if (occupanti.Count == 1)
                {
                    MessageBox.Show(
                        "Nella voliera " + numeroVoliera + " risulta un solo esemplare.\n" +
                        "Non è possibile individuare automaticamente una coppia.",
                        "Coppia non trovata",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                    );

                    return;
                }

                // With three or more animals no pair is guessed and the boxes stay as they were.
                if (occupanti.Count > 2)
                {
                    MessageBox.Show(
                        "Nella voliera " + numeroVoliera + " risultano " + occupanti.Count +
                        " esemplari.\n\n" +
                        "Per evitare assegnazioni errate, la selezione automatica non verrà effettuata.\n" +
                        "Successivamente aggiungeremo la scelta assistita degli esemplari.",
                        "Più esemplari presenti",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                    );

                    return;
                }

                OccupanteVoliera esemplare1 = occupanti[0];
                OccupanteVoliera esemplare2 = occupanti[1];

                OccupanteVoliera? femmina = null;
                OccupanteVoliera? maschio = null;

                // Each sex reduces to M, F or I; for example "f: femminile" becomes F and an empty
                // value becomes I.
                string sesso1 = NormalizzaSesso(esemplare1.Sesso);
                string sesso2 = NormalizzaSesso(esemplare2.Sesso);

                // Two males or two females are no pair: nothing is assigned.
                if (sesso1 == sesso2 && sesso1 != "I")
                {
                    MessageBox.Show(
                        "Nella voliera " + numeroVoliera + " i due esemplari sono dello stesso sesso.\n" +
                        "Non è possibile individuare automaticamente una coppia.",
                        "Coppia non trovata",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                    );

                    return;
                }

                // Both animals are checked in turn, so an M/F pair in either order fills both
                // roles here, and neither role is filled when both are I.
                if (sesso1 == "F")
                    femmina = esemplare1;

                if (sesso1 == "M")
                    maschio = esemplare1;

                if (sesso2 == "F")
                    femmina = esemplare2;

                if (sesso2 == "M")
                    maschio = esemplare2;

                // Se uno dei due è certamente F o certamente M,
                // compatta come secondo riferimento l'esemplare rimanente.
                if (femmina != null && maschio == null)
                {
                    maschio = ReferenceEquals(esemplare1, femmina)
                        ? esemplare2
                        : esemplare1;
                }
                else if (maschio != null && femmina == null)
                {
                    femmina = ReferenceEquals(esemplare1, maschio)
                        ? esemplare2
                        : esemplare1;
                }

                // Se il sesso non è definito chiaramente usiamo l'ordine del database,
                // che è l'inserimento in voliera: ID minore = prima entrata.
                if (femmina == null && maschio == null)
                {
                    femmina = esemplare1; // primo inserito
                    maschio = esemplare2; // secondo inserito
                }

                // Stops before writing anything when either identifier is blank, so a box is never
                // overwritten with an empty value.
                if (string.IsNullOrWhiteSpace(femmina.Identificativo) ||
                    string.IsNullOrWhiteSpace(maschio.Identificativo))
                {
                    MessageBox.Show(
                        "Uno o entrambi gli esemplari trovati non hanno un identificativo.\n" +
                        "Non è possibile compilare automaticamente la genealogia.",
                        "Identificativo mancante",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                    );

                    return;
                }

                // Female goes to the mother-side box and male to the father-side box of the chosen
                // level.
                AssegnaGenealogia(
                    femmina.Identificativo,
                    maschio.Identificativo
                );
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Errore durante la ricerca genealogica:\n\n" + ex.Message,
                    "Errore",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }

        /// <summary>
        /// Returns every Esemplari row whose Voliera, with spaces trimmed, equals the given number,
        /// in ascending Id order. It opens and closes its own connection, and errors are not caught
        /// here but reach the caller's catch in btnCercaGenealogia_Click.
        /// </summary>
        private List<OccupanteVoliera> CercaOccupantiVoliera(string numeroVoliera)
        {
            List<OccupanteVoliera> occupanti = new List<OccupanteVoliera>();

            using (SqliteConnection conn =
                new SqliteConnection(Program.StringaConnessione))
            {
                conn.Open();

                string sql = @"
        SELECT
            Id,
            IdentificativoAnello,
            Sesso
        FROM Esemplari
        WHERE TRIM(Voliera) = @Voliera
        ORDER BY Id;
    ";

                using (SqliteCommand cmd = new SqliteCommand(sql, conn))
                {
                    // The number is compared as text, so "3" and "03" count as different aviaries.
                    cmd.Parameters.AddWithValue("@Voliera", numeroVoliera);

                    using (SqliteDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // A NULL column reads as DBNull, whose ToString is "", so missing
                            // identifiers and sexes become empty strings.
                            occupanti.Add(new OccupanteVoliera
                            {
                                Id = Convert.ToInt32(reader["Id"]),
                                Identificativo =
                                    reader["IdentificativoAnello"]?.ToString() ?? "",
                                Sesso =
                                    reader["Sesso"]?.ToString() ?? ""
                            });
                        }
                    }
                }
            }

            return occupanti;
        }

        /// <summary>
        /// Maps any stored sex text to one letter by its first non-space character, ignoring case:
        /// "Maschio" or "M: Maschile" give M, "F" gives F, and blank or anything else gives I.
        /// </summary>
        private string NormalizzaSesso(string valore)
        {
            if (string.IsNullOrWhiteSpace(valore))
                return "I";

            string sesso = valore.Trim().ToUpperInvariant();

            if (sesso.StartsWith("M"))
                return "M";

            if (sesso.StartsWith("F"))
                return "F";

            return "I";
        }

        /// <summary>
        /// Writes the female and male identifiers into the pair of boxes for the search type chosen
        /// in cmbTipoRicercaGenealogia. Nothing is saved; the values reach the database only when
        /// Salva is pressed.
        /// </summary>
        private void AssegnaGenealogia(
            string identificativoFemmina,
            string identificativoMaschio)
        {
            // The combo items carry trailing spaces, such as "Genitori ", and trimming is what
            // lets them equal the case labels below.
            string tipoRicerca = cmbTipoRicercaGenealogia.Text.Trim();

            switch (tipoRicerca)
            {
                case "Genitori":
                    txtMadre.Text = identificativoFemmina;
                    txtPadre.Text = identificativoMaschio;
                    break;

                case "Nonni materni":
                    txtNonnaMadre.Text = identificativoFemmina;
                    txtNonnoMadre.Text = identificativoMaschio;
                    break;

                case "Nonni paterni":
                    txtNonnaPadre.Text = identificativoFemmina;
                    txtNonnoPadre.Text = identificativoMaschio;
                    break;

                // Reached only for text that matches no case; with the DropDownList style and
                // these three items this needs a selection outside the listed ones.
                default:
                    MessageBox.Show(
                        "Tipo di ricerca genealogica non riconosciuto.",
                        "Attenzione",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                    );
                    break;
            }
        }

        /// <summary>
        /// Saves the editable fields of the selected specimen to Esemplari and to the Carico
        /// movement it points to, inside one transaction. Read-only fields such as names, CITES
        /// data, quantity and provenance are not written. Any failure rolls back both updates and
        /// is shown in one error message.
        /// </summary>
        private void btnSalva_Click(object sender, EventArgs e)
        {
            // 0 means no row was clicked since the last load or search, so there is no row to
            // update.
            if (idEsemplareSelezionato <= 0)
            {
                MessageBox.Show(
                    "Seleziona prima un esemplare dalla griglia.",
                    "Attenzione",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );

                return;
            }

            try
            {
                using (SqliteConnection conn =
                    new SqliteConnection(Program.StringaConnessione))
                {
                    conn.Open();

                    // Recupero ID del Carico originale
                    long? idMovimentoCarico = null;

                    // Reads the link to the Carico movement before changing anything; this read
                    // runs outside the transaction.
                    using (SqliteCommand cmdRecupero = new SqliteCommand(
                        @"SELECT IdMovimentoCarico
                  FROM Esemplari
                  WHERE Id = @Id;",
                        conn
                    ))
                    {
                        cmdRecupero.Parameters.AddWithValue("@Id", idEsemplareSelezionato);

                        object risultato = cmdRecupero.ExecuteScalar();

                        // ExecuteScalar returns null when no row has this Id and DBNull when the
                        // column is NULL; both leave the link unset.
                        if (risultato != null && risultato != DBNull.Value)
                        {
                            idMovimentoCarico =
                                Convert.ToInt64(risultato);
                        }
                    }

                    // Without a valid link the second UPDATE would have no row to change, so the
                    // save stops before anything is written.
                    if (idMovimentoCarico == null || idMovimentoCarico <= 0)
                    {
                        MessageBox.Show(
                            "Questo esemplare non risulta collegato " +
                            "al suo movimento di Carico.\n\n" +
                            "Per sicurezza il " +
                            "salvataggio non è stato eseguito.",
                            "Collegamento movimento mancante",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning
                        );

                        return;
                    }

                    // Both UPDATE commands join this transaction, so either both tables change or
                    // neither does.
                    using (SqliteTransaction transaction =
                        conn.BeginTransaction())
                    {
                        try
                        {
                            // 1. Aggiorna Esemplari
                            using (SqliteCommand cmdEsemplari = new SqliteCommand(
                                @"
                UPDATE Esemplari
                SET
                    DataNascita = @DataNascita,
                    LuogoNascita = @LuogoNascita,

                    TipoAcquistoCarico = @TipoAcquistoCarico,
                    TipoDocumentoCarico = @TipoDocumentoCarico,

                    Sesso = @Sesso,

                    Padre = @Padre,
                    Madre = @Madre,

                    NonnoPadre = @NonnoPadre,
                    NonnaPadre = @NonnaPadre,

                    NonnoMadre = @NonnoMadre,
                    NonnaMadre = @NonnaMadre,

                    Voliera = @Voliera,
                    Note = @Note

                WHERE Id = @Id;
            ",
                                conn,
                                transaction
                            ))
                            {
                                // The same helper fills both commands, so Esemplari and Movimenti
                                // receive identical values taken from the form at this moment.
                                AggiungiParametriModificabili(cmdEsemplari);
                                cmdEsemplari.Parameters.AddWithValue(
                                    "@Id",
                                    idEsemplareSelezionato
                                );

                                int righeEsemplari =
                                    cmdEsemplari.ExecuteNonQuery();

                                // Exactly one row must change; zero means the Id no longer exists,
                                // and the exception sends control to the rollback below.
                                if (righeEsemplari != 1)
                                {
                                    throw new Exception(
                                        "Impossibile aggiornare " +
                                        "correttamente la tabella Esemplari."
                                    );
                                }
                            }

                            // 2. Aggiorna SOLO il movimento originale di Carico
                            using (SqliteCommand cmdMovimenti = new SqliteCommand(
                                @"
                UPDATE Movimenti
                SET
                    DataNascita = @DataNascita,
                    LuogoNascita = @LuogoNascita,

                    TipoAcquistoCarico = @TipoAcquistoCarico,
                    TipoDocumentoCarico = @TipoDocumentoCarico,

                    Sesso = @Sesso,

                    Padre = @Padre,
                    Madre = @Madre,

                    NonnoPadre = @NonnoPadre,
                    NonnaPadre = @NonnaPadre,

                    NonnoMadre = @NonnoMadre,
                    NonnaMadre = @NonnaMadre,

                    Voliera = @Voliera,
                    Note = @Note

                WHERE Id = @IdMovimentoCarico
                  AND TipoMovimento = 'Carico';
            ",
                                conn,
                                transaction
                            ))
                            {
                                // The WHERE also requires TipoMovimento = 'Carico', so a linked Id
                                // pointing at any other movement type changes no row and triggers
                                // the error below.
                                AggiungiParametriModificabili(cmdMovimenti);
                                cmdMovimenti.Parameters.AddWithValue(
                                    "@IdMovimentoCarico",
                                    idMovimentoCarico.Value
                                );

                                int righeMovimenti =
                                    cmdMovimenti.ExecuteNonQuery();

                                if (righeMovimenti != 1)
                                {
                                    throw new Exception(
                                        "Non è stato trovato il movimento " +
                                        "di Carico collegato all'esemplare."
                                    );
                                }
                            }

                            // Commit comes only after both row-count checks pass.
                            transaction.Commit();

                            MessageBox.Show(
                                "Salvataggio effettuato correttamente.",
                                "Salvataggio",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information
                            );

                            // Reloads the grid with the current search text so edited values such
                            // as Voliera appear in the list. The reload does not clear
                            // idEsemplareSelezionato, so the detail reload below uses the same Id.
                            CaricaDatiDaDatabase(txtRicerca.Text);
                            dgvEsemplari.ClearSelection();

                            // Riapre il dettaglio così l'utente vede subito
                            // il dato corretto e conferma il cambiamento.
                            CaricaDettaglioEsemplare(idEsemplareSelezionato);
                        }
                        catch
                        {
                            // Undoes the Esemplari update when the Movimenti update fails, then
                            // rethrows so the outer catch shows the message.
                            transaction.Rollback();
                            throw;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Errore durante il salvataggio:\n\n" + ex.Message,
                    "Errore",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }

        /// <summary>
        /// Adds the thirteen editable values as parameters: text boxes trimmed, and the three
        /// combos reduced to their code letter or "" when nothing is selected. Blank boxes are
        /// written as empty strings, not NULL.
        /// </summary>
        private void AggiungiParametriModificabili(SqliteCommand comando)
        {
            comando.Parameters.AddWithValue("@DataNascita", txtDataNascita.Text.Trim());
            comando.Parameters.AddWithValue("@LuogoNascita", txtLuogoNascita.Text.Trim());

            comando.Parameters.AddWithValue(
                "@TipoAcquistoCarico",
                EstraiCodiceCombo(cmbTipoAcquistoCarico)
            );

            comando.Parameters.AddWithValue(
                "@TipoDocumentoCarico",
                EstraiCodiceCombo(cmbTipoDocumentoCarico)
            );

            comando.Parameters.AddWithValue(
                "@Sesso",
                EstraiCodiceCombo(cmbSesso)
            );

            comando.Parameters.AddWithValue("@Padre", txtPadre.Text.Trim());
            comando.Parameters.AddWithValue("@Madre", txtMadre.Text.Trim());

            comando.Parameters.AddWithValue("@NonnoPadre", txtNonnoPadre.Text.Trim());
            comando.Parameters.AddWithValue("@NonnaPadre", txtNonnaPadre.Text.Trim());

            comando.Parameters.AddWithValue("@NonnoMadre", txtNonnoMadre.Text.Trim());
            comando.Parameters.AddWithValue("@NonnaMadre", txtNonnaMadre.Text.Trim());

            comando.Parameters.AddWithValue("@Voliera", txtVoliera.Text.Trim());
            comando.Parameters.AddWithValue("@Note", txtNote.Text.Trim());
        }

        /// <summary>
        /// Returns the code before the first colon of the selected item, trimmed; "B: Contratto di
        /// affidamento" gives "B". With no selection it returns "", and an item without a colon, or
        /// one starting with a colon, returns its whole trimmed text.
        /// </summary>
        private string EstraiCodiceCombo(ComboBox combo)
        {
            if (combo.SelectedIndex == -1 || combo.SelectedItem == null)
                return "";

            string testo = combo.SelectedItem.ToString() ?? "";

            int indice = testo.IndexOf(':');

            if (indice > 0)
                return testo.Substring(0, indice).Trim();

            return testo.Trim();
        }

        /// <summary>
        /// Empties every detail, genealogy and genealogy-search input and clears all four combos.
        /// It does not change idEsemplareSelezionato; callers reset that themselves when needed.
        /// </summary>
        private void PulisciCampi()
        {
            txtQuantita.Clear();
            txtIdentificativoAnello.Clear();
            txtNomeComune.Clear();
            txtNomeScientifico.Clear();

            txtAllegatoCites.Clear();
            txtAppendiceCites.Clear();
            txtFonteCites.Clear();
            txtProtocolloCites.Clear();
            txtDataProtocollo.Clear();
            txtUfficioCites.Clear();

            txtProvenienza.Clear();
            txtDataProvenienza.Clear();
            txtVoliera.Clear();

            // Clearing raises txtDataNascita_TextChanged_1, which turns "" into "" and leaves the
            // box empty.
            txtDataNascita.Clear();
            txtLuogoNascita.Clear();
            txtNote.Clear();

            cmbSesso.SelectedIndex = -1;
            cmbTipoAcquistoCarico.SelectedIndex = -1;
            cmbTipoDocumentoCarico.SelectedIndex = -1;

            txtPadre.Clear();
            txtMadre.Clear();

            txtNonnoPadre.Clear();
            txtNonnaPadre.Clear();

            txtNonnoMadre.Clear();
            txtNonnaMadre.Clear();
            txtEsemplareGenealogia.Clear();

            cmbTipoRicercaGenealogia.SelectedIndex = -1;
            txtVolieraGenealogia.Clear();
        }


        /// <summary>
        /// Empty handler wired to grpDettagli.Enter in InitializeComponent; removing it also
        /// requires removing that subscription.
        /// </summary>
        private void grpDettagli_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reshapes the birth-date box into a dd/MM/yyyy mask while the user types or code assigns
        /// text. Only digits are kept, at most eight, with slashes after the 2nd and 4th: "1405"
        /// becomes "14/05", "140520231" becomes "14/05/2023", and "2023-05-14" becomes
        /// "20/23/0514". Nothing checks that the digits form a real date.
        /// </summary>
        private void txtDataNascita_TextChanged_1(object? sender, EventArgs e)
        {
            // Setting Text below raises this event again, and the flag makes that nested call do
            // nothing.
            if (_isFormattingDataNascita)
                return;

            _isFormattingDataNascita = true;

            string originale = txtDataNascita.Text.Replace("/", "");
            string cifre = "";

            foreach (char c in originale)
            {
                if (char.IsDigit(c))
                    cifre += c;
            }

            // Digits beyond eight are dropped, which caps the text at the ten characters of
            // "dd/MM/yyyy".
            if (cifre.Length > 8)
                cifre = cifre.Substring(0, 8);

            string formattata;

            // Up to two digits get no slash, so "1" stays "1"; three or four digits get one slash,
            // e.g. "140" becomes "14/0".
            if (cifre.Length <= 2)
            {
                formattata = cifre;
            }
            else if (cifre.Length <= 4)
            {
                formattata = cifre.Substring(0, 2) + "/" +
                             cifre.Substring(2);
            }
            else
            {
                formattata = cifre.Substring(0, 2) + "/" +
                             cifre.Substring(2, 2) + "/" +
                             cifre.Substring(4);
            }

            txtDataNascita.Text = formattata;
            // Rewriting Text moves the caret to the start, so it is put back at the end to let
            // typing continue.
            txtDataNascita.SelectionStart = txtDataNascita.Text.Length;

            _isFormattingDataNascita = false;
        }

        /// <summary>
        /// Parses a stored date in one of five layouts and returns it as dd/MM/yyyy, or "" when the
        /// value is blank or fits none of them. For example "5/3/2024" matches d/M/yyyy and returns
        /// "05/03/2024".
        /// </summary>
        private static string FormattaDataDaDatabase(string valore)
        {
            if (string.IsNullOrWhiteSpace(valore))
                return "";

            string[] formatiAccettati =
            {
                "yyyy-MM-dd",
                "dd/MM/yyyy",
                "d/M/yyyy",
                "dd/MM/yy",
                "d/M/yy"
            };

            // Invariant culture fixes the meaning of "/" as a literal slash, so the result does
            // not depend on the PC's regional settings.
            if (DateTime.TryParseExact(
                valore.Trim(),
                formatiAccettati,
                CultureInfo.InvariantCulture,
                DateTimeStyles.None,
                out DateTime data))
            {
                return data.ToString("dd/MM/yyyy");
            }

            return "";
        }

        /// <summary>
        /// Shows date columns in the grid as dd/MM/yyyy without changing the bound DataTable. Blank
        /// values show as empty, and values that fit none of the layouts show unchanged because
        /// FormattingApplied stays false for them.
        /// </summary>
        private void dgvEsemplari_CellFormatting(
            object? sender,
            DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex < 0)
                return;

            string nomeColonna =
                dgvEsemplari.Columns[e.ColumnIndex].Name;

            // Only these three column names are formatted; every other column keeps the grid's
            // default display.
            if (nomeColonna != "DataProtocollo" &&
                nomeColonna != "DataProvenienza" &&
                nomeColonna != "DataNascita")
                return;

            string valore =
                e.Value?.ToString()?.Trim() ?? "";

            if (string.IsNullOrWhiteSpace(valore))
            {
                e.Value = "";
                e.FormattingApplied = true;
                return;
            }

            string[] formatiAccettati =
            {
                "yyyy-MM-dd",
                "dd/MM/yyyy",
                "d/M/yyyy",
                "dd/MM/yy",
                "d/M/yy"
            };

            // Uses the same five layouts as FormattaDataDaDatabase, so grid and detail boxes read
            // a stored date the same way.
            if (DateTime.TryParseExact(
                valore,
                formatiAccettati,
                CultureInfo.InvariantCulture,
                DateTimeStyles.None,
                out DateTime data))
            {
                e.Value = data.ToString("dd/MM/yyyy");
                e.FormattingApplied = true;
            }
            // Refreshes the row counter each time a non-blank date cell is formatted.
            AggiornaContatoreEsemplari();
        }

        /// <summary>
        /// Writes the number of data rows in the grid to the counter box. The new-row placeholder
        /// is left out, so the count equals the rows loaded by the last query.
        /// </summary>
        private void AggiornaContatoreEsemplari()
        {
            txtNumeroEsemplari.Text = dgvEsemplari.Rows
                .Cast<DataGridViewRow>()
                .Count(r => !r.IsNewRow)
                .ToString();
        }

        /// <summary>
        /// Releases the designer's components container, if created, before the base form disposes
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places every control. Pink read-only boxes are filled on load but never
        /// saved. Combo items follow the "code: description" shape that the code-extraction and
        /// matching helpers rely on. This is also where Load, txtDataNascita.TextChanged and
        /// grpDettagli.Enter are wired.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEsemplari));
            lblRicerca = new Label();
            txtRicerca = new TextBox();
            dgvEsemplari = new DataGridView();
            grpDettagli = new GroupBox();
            label30 = new Label();
            txtNote = new TextBox();
            label29 = new Label();
            txtLuogoNascita = new TextBox();
            label28 = new Label();
            txtDataNascita = new TextBox();
            label16 = new Label();
            txtVoliera = new TextBox();
            label15 = new Label();
            label14 = new Label();
            txtDataProvenienza = new TextBox();
            txtProvenienza = new TextBox();
            txtFonteCites = new TextBox();
            label13 = new Label();
            cmbTipoDocumentoCarico = new ComboBox();
            label12 = new Label();
            cmbTipoAcquistoCarico = new ComboBox();
            label11 = new Label();
            label10 = new Label();
            txtAppendiceCites = new TextBox();
            label9 = new Label();
            txtUfficioCites = new TextBox();
            label8 = new Label();
            txtDataProtocollo = new TextBox();
            label7 = new Label();
            txtProtocolloCites = new TextBox();
            label6 = new Label();
            cmbSesso = new ComboBox();
            label5 = new Label();
            txtAllegatoCites = new TextBox();
            label4 = new Label();
            txtNomeScientifico = new TextBox();
            label3 = new Label();
            txtNomeComune = new TextBox();
            label2 = new Label();
            txtIdentificativoAnello = new TextBox();
            label1 = new Label();
            txtQuantita = new TextBox();
            grpVoliere = new GroupBox();
            picMappaVoliere = new PictureBox();
            grpGenealogia = new GroupBox();
            grpRicercaGenealogia = new GroupBox();
            btnCercaGenealogia = new Button();
            label27 = new Label();
            label26 = new Label();
            txtVolieraGenealogia = new TextBox();
            cmbTipoRicercaGenealogia = new ComboBox();
            label25 = new Label();
            label24 = new Label();
            label23 = new Label();
            label22 = new Label();
            label21 = new Label();
            txtPadre = new TextBox();
            txtEsemplareGenealogia = new TextBox();
            txtMadre = new TextBox();
            label20 = new Label();
            label19 = new Label();
            txtNonnaPadre = new TextBox();
            txtNonnoPadre = new TextBox();
            label18 = new Label();
            txtNonnoMadre = new TextBox();
            label17 = new Label();
            txtNonnaMadre = new TextBox();
            btnSalva = new Button();
            txtNumeroEsemplari = new TextBox();
            lblNumeroEsemplari = new Label();
            ((System.ComponentModel.ISupportInitialize)dgvEsemplari).BeginInit();
            grpDettagli.SuspendLayout();
            grpVoliere.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picMappaVoliere).BeginInit();
            grpGenealogia.SuspendLayout();
            grpRicercaGenealogia.SuspendLayout();
            SuspendLayout();
            // 
            // lblRicerca
            // 
            lblRicerca.AutoSize = true;
            lblRicerca.Location = new Point(12, 20);
            lblRicerca.Name = "lblRicerca";
            lblRicerca.Size = new Size(124, 15);
            lblRicerca.TabIndex = 0;
            lblRicerca.Text = "Ricerca dell'Esemplare";
            // 
            // txtRicerca
            // 
            txtRicerca.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtRicerca.Location = new Point(142, 12);
            txtRicerca.Name = "txtRicerca";
            txtRicerca.Size = new Size(410, 23);
            txtRicerca.TabIndex = 1;
            // 
            // dgvEsemplari
            // 
            dgvEsemplari.AllowUserToAddRows = false;
            dgvEsemplari.AllowUserToDeleteRows = false;
            dgvEsemplari.AllowUserToResizeColumns = false;
            dgvEsemplari.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvEsemplari.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvEsemplari.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvEsemplari.Location = new Point(12, 41);
            dgvEsemplari.MultiSelect = false;
            dgvEsemplari.Name = "dgvEsemplari";
            dgvEsemplari.ReadOnly = true;
            dgvEsemplari.RowHeadersVisible = false;
            dgvEsemplari.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvEsemplari.Size = new Size(1160, 171);
            dgvEsemplari.TabIndex = 2;
            // 
            // grpDettagli
            // 
            grpDettagli.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grpDettagli.Controls.Add(label30);
            grpDettagli.Controls.Add(txtNote);
            grpDettagli.Controls.Add(label29);
            grpDettagli.Controls.Add(txtLuogoNascita);
            grpDettagli.Controls.Add(label28);
            grpDettagli.Controls.Add(txtDataNascita);
            grpDettagli.Controls.Add(label16);
            grpDettagli.Controls.Add(txtVoliera);
            grpDettagli.Controls.Add(label15);
            grpDettagli.Controls.Add(label14);
            grpDettagli.Controls.Add(txtDataProvenienza);
            grpDettagli.Controls.Add(txtProvenienza);
            grpDettagli.Controls.Add(txtFonteCites);
            grpDettagli.Controls.Add(label13);
            grpDettagli.Controls.Add(cmbTipoDocumentoCarico);
            grpDettagli.Controls.Add(label12);
            grpDettagli.Controls.Add(cmbTipoAcquistoCarico);
            grpDettagli.Controls.Add(label11);
            grpDettagli.Controls.Add(label10);
            grpDettagli.Controls.Add(txtAppendiceCites);
            grpDettagli.Controls.Add(label9);
            grpDettagli.Controls.Add(txtUfficioCites);
            grpDettagli.Controls.Add(label8);
            grpDettagli.Controls.Add(txtDataProtocollo);
            grpDettagli.Controls.Add(label7);
            grpDettagli.Controls.Add(txtProtocolloCites);
            grpDettagli.Controls.Add(label6);
            grpDettagli.Controls.Add(cmbSesso);
            grpDettagli.Controls.Add(label5);
            grpDettagli.Controls.Add(txtAllegatoCites);
            grpDettagli.Controls.Add(label4);
            grpDettagli.Controls.Add(txtNomeScientifico);
            grpDettagli.Controls.Add(label3);
            grpDettagli.Controls.Add(txtNomeComune);
            grpDettagli.Controls.Add(label2);
            grpDettagli.Controls.Add(txtIdentificativoAnello);
            grpDettagli.Controls.Add(label1);
            grpDettagli.Controls.Add(txtQuantita);
            grpDettagli.Location = new Point(12, 218);
            grpDettagli.Name = "grpDettagli";
            grpDettagli.Size = new Size(1160, 168);
            grpDettagli.TabIndex = 3;
            grpDettagli.TabStop = false;
            grpDettagli.Text = "Dettagli dell'esemplare";
            grpDettagli.Enter += grpDettagli_Enter;
            // 
            // label30
            // 
            label30.AutoSize = true;
            label30.Location = new Point(410, 121);
            label30.Name = "label30";
            label30.Size = new Size(33, 15);
            label30.TabIndex = 38;
            label30.Text = "Note";
            // 
            // txtNote
            // 
            txtNote.Location = new Point(410, 139);
            txtNote.Name = "txtNote";
            txtNote.Size = new Size(742, 23);
            txtNote.TabIndex = 37;
            // 
            // label29
            // 
            label29.AutoSize = true;
            label29.Location = new Point(112, 121);
            label29.Name = "label29";
            label29.Size = new Size(81, 15);
            label29.TabIndex = 36;
            label29.Text = "Luogo nascita";
            // 
            // txtLuogoNascita
            // 
            txtLuogoNascita.Location = new Point(112, 139);
            txtLuogoNascita.Name = "txtLuogoNascita";
            txtLuogoNascita.Size = new Size(292, 23);
            txtLuogoNascita.TabIndex = 35;
            // 
            // label28
            // 
            label28.AutoSize = true;
            label28.Location = new Point(6, 121);
            label28.Name = "label28";
            label28.Size = new Size(71, 15);
            label28.TabIndex = 34;
            label28.Text = "Data nascita";
            // 
            // txtDataNascita
            // 
            txtDataNascita.Location = new Point(6, 139);
            txtDataNascita.Name = "txtDataNascita";
            txtDataNascita.Size = new Size(100, 23);
            txtDataNascita.TabIndex = 33;
            txtDataNascita.TextChanged += txtDataNascita_TextChanged_1;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new Point(598, 74);
            label16.Name = "label16";
            label16.Size = new Size(59, 15);
            label16.TabIndex = 32;
            label16.Text = "N° Voliera";
            // 
            // txtVoliera
            // 
            txtVoliera.Location = new Point(598, 92);
            txtVoliera.Name = "txtVoliera";
            txtVoliera.Size = new Size(100, 23);
            txtVoliera.TabIndex = 31;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new Point(508, 74);
            label15.Name = "label15";
            label15.Size = new Size(67, 15);
            label15.TabIndex = 30;
            label15.Text = "Data Prove.";
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new Point(284, 74);
            label14.Name = "label14";
            label14.Size = new Size(71, 15);
            label14.TabIndex = 29;
            label14.Text = "Provenienza";
            // 
            // txtDataProvenienza
            // 
            txtDataProvenienza.BackColor = Color.FromArgb(255, 192, 192);
            txtDataProvenienza.Location = new Point(508, 92);
            txtDataProvenienza.Name = "txtDataProvenienza";
            txtDataProvenienza.ReadOnly = true;
            txtDataProvenienza.Size = new Size(80, 23);
            txtDataProvenienza.TabIndex = 28;
            // 
            // txtProvenienza
            // 
            txtProvenienza.BackColor = Color.FromArgb(255, 192, 192);
            txtProvenienza.Location = new Point(284, 92);
            txtProvenienza.Name = "txtProvenienza";
            txtProvenienza.ReadOnly = true;
            txtProvenienza.Size = new Size(218, 23);
            txtProvenienza.TabIndex = 27;
            // 
            // txtFonteCites
            // 
            txtFonteCites.BackColor = Color.FromArgb(255, 192, 192);
            txtFonteCites.Location = new Point(199, 92);
            txtFonteCites.Name = "txtFonteCites";
            txtFonteCites.ReadOnly = true;
            txtFonteCites.Size = new Size(79, 23);
            txtFonteCites.TabIndex = 26;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new Point(867, 74);
            label13.Name = "label13";
            label13.Size = new Size(139, 15);
            label13.TabIndex = 25;
            label13.Text = "Tipo documento (carico)";
            // 
            // cmbTipoDocumentoCarico
            // 
            cmbTipoDocumentoCarico.FormattingEnabled = true;
            cmbTipoDocumentoCarico.Items.AddRange(new object[] { "A: Fattura", "B: Contratto di affidamento", "C: Cessione gratuita", "D: Donazione", "E: Altro" });
            cmbTipoDocumentoCarico.Location = new Point(867, 92);
            cmbTipoDocumentoCarico.Name = "cmbTipoDocumentoCarico";
            cmbTipoDocumentoCarico.Size = new Size(191, 23);
            cmbTipoDocumentoCarico.TabIndex = 24;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new Point(704, 74);
            label12.Name = "label12";
            label12.Size = new Size(122, 15);
            label12.TabIndex = 23;
            label12.Text = "Tipo acquisto (carico)";
            // 
            // cmbTipoAcquistoCarico
            // 
            cmbTipoAcquistoCarico.FormattingEnabled = true;
            cmbTipoAcquistoCarico.Items.AddRange(new object[] { "A: Acquisto", "B: Affidamento", "C: Acquisizione gratuita", "D: Donazione", "E: Ritrovamento", "F: Altro" });
            cmbTipoAcquistoCarico.Location = new Point(704, 92);
            cmbTipoAcquistoCarico.Name = "cmbTipoAcquistoCarico";
            cmbTipoAcquistoCarico.Size = new Size(157, 23);
            cmbTipoAcquistoCarico.TabIndex = 22;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(199, 74);
            label11.Name = "label11";
            label11.Size = new Size(70, 15);
            label11.TabIndex = 21;
            label11.Text = "Fonte CITES";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(96, 74);
            label10.Name = "label10";
            label10.Size = new Size(97, 15);
            label10.TabIndex = 19;
            label10.Text = "Appendice CITES";
            // 
            // txtAppendiceCites
            // 
            txtAppendiceCites.BackColor = Color.FromArgb(255, 192, 192);
            txtAppendiceCites.Location = new Point(96, 92);
            txtAppendiceCites.Name = "txtAppendiceCites";
            txtAppendiceCites.ReadOnly = true;
            txtAppendiceCites.Size = new Size(97, 23);
            txtAppendiceCites.TabIndex = 18;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(943, 26);
            label9.Name = "label9";
            label9.Size = new Size(75, 15);
            label9.TabIndex = 17;
            label9.Text = "Ufficio CITES";
            // 
            // txtUfficioCites
            // 
            txtUfficioCites.BackColor = Color.FromArgb(255, 192, 192);
            txtUfficioCites.Location = new Point(943, 44);
            txtUfficioCites.Name = "txtUfficioCites";
            txtUfficioCites.ReadOnly = true;
            txtUfficioCites.Size = new Size(211, 23);
            txtUfficioCites.TabIndex = 16;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(848, 26);
            label8.Name = "label8";
            label8.Size = new Size(89, 15);
            label8.TabIndex = 15;
            label8.Text = "Data protocollo";
            // 
            // txtDataProtocollo
            // 
            txtDataProtocollo.BackColor = Color.FromArgb(255, 192, 192);
            txtDataProtocollo.Location = new Point(848, 44);
            txtDataProtocollo.Name = "txtDataProtocollo";
            txtDataProtocollo.ReadOnly = true;
            txtDataProtocollo.Size = new Size(89, 23);
            txtDataProtocollo.TabIndex = 14;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(747, 26);
            label7.Name = "label7";
            label7.Size = new Size(95, 15);
            label7.TabIndex = 13;
            label7.Text = "Protocollo CITES";
            // 
            // txtProtocolloCites
            // 
            txtProtocolloCites.BackColor = Color.FromArgb(255, 192, 192);
            txtProtocolloCites.Location = new Point(747, 44);
            txtProtocolloCites.Name = "txtProtocolloCites";
            txtProtocolloCites.ReadOnly = true;
            txtProtocolloCites.Size = new Size(95, 23);
            txtProtocolloCites.TabIndex = 12;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(1064, 74);
            label6.Name = "label6";
            label6.Size = new Size(36, 15);
            label6.TabIndex = 11;
            label6.Text = "Sesso";
            // 
            // cmbSesso
            // 
            cmbSesso.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSesso.FormattingEnabled = true;
            cmbSesso.Items.AddRange(new object[] { "M: Maschile", "F: Femminile", "I: Indeterminato" });
            cmbSesso.Location = new Point(1064, 92);
            cmbSesso.Name = "cmbSesso";
            cmbSesso.Size = new Size(88, 23);
            cmbSesso.TabIndex = 10;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(6, 74);
            label5.Name = "label5";
            label5.Size = new Size(84, 15);
            label5.TabIndex = 9;
            label5.Text = "Allegato CITES";
            // 
            // txtAllegatoCites
            // 
            txtAllegatoCites.BackColor = Color.FromArgb(255, 192, 192);
            txtAllegatoCites.Location = new Point(6, 92);
            txtAllegatoCites.Name = "txtAllegatoCites";
            txtAllegatoCites.ReadOnly = true;
            txtAllegatoCites.Size = new Size(84, 23);
            txtAllegatoCites.TabIndex = 8;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(491, 26);
            label4.Name = "label4";
            label4.Size = new Size(97, 15);
            label4.TabIndex = 7;
            label4.Text = "Nome scientifico";
            // 
            // txtNomeScientifico
            // 
            txtNomeScientifico.BackColor = Color.FromArgb(255, 192, 192);
            txtNomeScientifico.Location = new Point(491, 44);
            txtNomeScientifico.Name = "txtNomeScientifico";
            txtNomeScientifico.ReadOnly = true;
            txtNomeScientifico.Size = new Size(250, 23);
            txtNomeScientifico.TabIndex = 6;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(235, 26);
            label3.Name = "label3";
            label3.Size = new Size(87, 15);
            label3.TabIndex = 5;
            label3.Text = "Nome comune";
            // 
            // txtNomeComune
            // 
            txtNomeComune.BackColor = Color.FromArgb(255, 192, 192);
            txtNomeComune.Location = new Point(235, 44);
            txtNomeComune.Name = "txtNomeComune";
            txtNomeComune.ReadOnly = true;
            txtNomeComune.Size = new Size(250, 23);
            txtNomeComune.TabIndex = 4;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(65, 26);
            label2.Name = "label2";
            label2.Size = new Size(111, 15);
            label2.TabIndex = 3;
            label2.Text = "Identificativo anello";
            // 
            // txtIdentificativoAnello
            // 
            txtIdentificativoAnello.BackColor = Color.FromArgb(255, 192, 192);
            txtIdentificativoAnello.Location = new Point(65, 44);
            txtIdentificativoAnello.Name = "txtIdentificativoAnello";
            txtIdentificativoAnello.ReadOnly = true;
            txtIdentificativoAnello.Size = new Size(164, 23);
            txtIdentificativoAnello.TabIndex = 2;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(6, 26);
            label1.Name = "label1";
            label1.Size = new Size(53, 15);
            label1.TabIndex = 1;
            label1.Text = "Quantità";
            // 
            // txtQuantita
            // 
            txtQuantita.BackColor = Color.FromArgb(255, 192, 192);
            txtQuantita.Location = new Point(6, 44);
            txtQuantita.Name = "txtQuantita";
            txtQuantita.ReadOnly = true;
            txtQuantita.Size = new Size(53, 23);
            txtQuantita.TabIndex = 0;
            // 
            // grpVoliere
            // 
            grpVoliere.Controls.Add(picMappaVoliere);
            grpVoliere.Location = new Point(12, 392);
            grpVoliere.Name = "grpVoliere";
            grpVoliere.Size = new Size(575, 359);
            grpVoliere.TabIndex = 4;
            grpVoliere.TabStop = false;
            grpVoliere.Text = "Mappa delle Voliere";
            // 
            // picMappaVoliere
            // 
            picMappaVoliere.Image = (Image)resources.GetObject("picMappaVoliere.Image");
            picMappaVoliere.Location = new Point(6, 22);
            picMappaVoliere.Name = "picMappaVoliere";
            picMappaVoliere.Size = new Size(563, 331);
            picMappaVoliere.SizeMode = PictureBoxSizeMode.Zoom;
            picMappaVoliere.TabIndex = 0;
            picMappaVoliere.TabStop = false;
            // 
            // grpGenealogia
            // 
            grpGenealogia.Controls.Add(grpRicercaGenealogia);
            grpGenealogia.Controls.Add(label25);
            grpGenealogia.Controls.Add(label24);
            grpGenealogia.Controls.Add(label23);
            grpGenealogia.Controls.Add(label22);
            grpGenealogia.Controls.Add(label21);
            grpGenealogia.Controls.Add(txtPadre);
            grpGenealogia.Controls.Add(txtEsemplareGenealogia);
            grpGenealogia.Controls.Add(txtMadre);
            grpGenealogia.Controls.Add(label20);
            grpGenealogia.Controls.Add(label19);
            grpGenealogia.Controls.Add(txtNonnaPadre);
            grpGenealogia.Controls.Add(txtNonnoPadre);
            grpGenealogia.Controls.Add(label18);
            grpGenealogia.Controls.Add(txtNonnoMadre);
            grpGenealogia.Controls.Add(label17);
            grpGenealogia.Controls.Add(txtNonnaMadre);
            grpGenealogia.Location = new Point(593, 392);
            grpGenealogia.Name = "grpGenealogia";
            grpGenealogia.Size = new Size(579, 321);
            grpGenealogia.TabIndex = 5;
            grpGenealogia.TabStop = false;
            grpGenealogia.Text = "Genealogia";
            // 
            // grpRicercaGenealogia
            // 
            grpRicercaGenealogia.Controls.Add(btnCercaGenealogia);
            grpRicercaGenealogia.Controls.Add(label27);
            grpRicercaGenealogia.Controls.Add(label26);
            grpRicercaGenealogia.Controls.Add(txtVolieraGenealogia);
            grpRicercaGenealogia.Controls.Add(cmbTipoRicercaGenealogia);
            grpRicercaGenealogia.Location = new Point(142, 207);
            grpRicercaGenealogia.Name = "grpRicercaGenealogia";
            grpRicercaGenealogia.Size = new Size(295, 100);
            grpRicercaGenealogia.TabIndex = 16;
            grpRicercaGenealogia.TabStop = false;
            grpRicercaGenealogia.Text = "Ricerca genealogia per voliera";
            // 
            // btnCercaGenealogia
            // 
            btnCercaGenealogia.Location = new Point(214, 72);
            btnCercaGenealogia.Name = "btnCercaGenealogia";
            btnCercaGenealogia.Size = new Size(75, 23);
            btnCercaGenealogia.TabIndex = 4;
            btnCercaGenealogia.Text = "Cerca";
            btnCercaGenealogia.UseVisualStyleBackColor = true;
            // 
            // label27
            // 
            label27.AutoSize = true;
            label27.Location = new Point(6, 23);
            label27.Name = "label27";
            label27.Size = new Size(118, 15);
            label27.TabIndex = 3;
            label27.Text = "Seleziona Progenitori";
            // 
            // label26
            // 
            label26.AutoSize = true;
            label26.Location = new Point(189, 23);
            label26.Name = "label26";
            label26.Size = new Size(59, 15);
            label26.TabIndex = 2;
            label26.Text = "N° Voliera";
            // 
            // txtVolieraGenealogia
            // 
            txtVolieraGenealogia.Location = new Point(189, 41);
            txtVolieraGenealogia.Name = "txtVolieraGenealogia";
            txtVolieraGenealogia.Size = new Size(100, 23);
            txtVolieraGenealogia.TabIndex = 1;
            // 
            // cmbTipoRicercaGenealogia
            // 
            cmbTipoRicercaGenealogia.FormattingEnabled = true;
            cmbTipoRicercaGenealogia.Items.AddRange(new object[] { "Genitori ", "Nonni materni ", "Nonni paterni" });
            cmbTipoRicercaGenealogia.Location = new Point(6, 41);
            cmbTipoRicercaGenealogia.Name = "cmbTipoRicercaGenealogia";
            cmbTipoRicercaGenealogia.Size = new Size(121, 23);
            cmbTipoRicercaGenealogia.TabIndex = 0;
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.Location = new Point(189, 131);
            label25.Name = "label25";
            label25.Size = new Size(212, 15);
            label25.TabIndex = 15;
            label25.Text = "\\                                                                 /";
            // 
            // label24
            // 
            label24.AutoSize = true;
            label24.Location = new Point(116, 69);
            label24.Name = "label24";
            label24.Size = new Size(345, 15);
            label24.TabIndex = 14;
            label24.Text = "\\         /                                                                                         \\        /";
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.Location = new Point(189, 150);
            label23.Name = "label23";
            label23.Size = new Size(123, 15);
            label23.TabIndex = 13;
            label23.Text = "Esemplare selezionato";
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Location = new Point(379, 84);
            label22.Name = "label22";
            label22.Size = new Size(37, 15);
            label22.TabIndex = 12;
            label22.Text = "Padre";
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Location = new Point(78, 84);
            label21.Name = "label21";
            label21.Size = new Size(41, 15);
            label21.TabIndex = 11;
            label21.Text = "Madre";
            // 
            // txtPadre
            // 
            txtPadre.Location = new Point(379, 102);
            txtPadre.Name = "txtPadre";
            txtPadre.Size = new Size(130, 23);
            txtPadre.TabIndex = 10;
            // 
            // txtEsemplareGenealogia
            // 
            txtEsemplareGenealogia.BackColor = Color.FromArgb(255, 192, 192);
            txtEsemplareGenealogia.Location = new Point(190, 168);
            txtEsemplareGenealogia.Name = "txtEsemplareGenealogia";
            txtEsemplareGenealogia.ReadOnly = true;
            txtEsemplareGenealogia.Size = new Size(202, 23);
            txtEsemplareGenealogia.TabIndex = 9;
            // 
            // txtMadre
            // 
            txtMadre.Location = new Point(78, 102);
            txtMadre.Name = "txtMadre";
            txtMadre.Size = new Size(130, 23);
            txtMadre.TabIndex = 8;
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Location = new Point(443, 22);
            label20.Name = "label20";
            label20.Size = new Size(77, 15);
            label20.TabIndex = 7;
            label20.Text = "Nonno Padre";
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Location = new Point(307, 22);
            label19.Name = "label19";
            label19.Size = new Size(76, 15);
            label19.TabIndex = 6;
            label19.Text = "Nonna Padre";
            // 
            // txtNonnaPadre
            // 
            txtNonnaPadre.Location = new Point(307, 40);
            txtNonnaPadre.Name = "txtNonnaPadre";
            txtNonnaPadre.Size = new Size(130, 23);
            txtNonnaPadre.TabIndex = 5;
            // 
            // txtNonnoPadre
            // 
            txtNonnoPadre.Location = new Point(443, 40);
            txtNonnoPadre.Name = "txtNonnoPadre";
            txtNonnoPadre.Size = new Size(130, 23);
            txtNonnoPadre.TabIndex = 4;
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new Point(142, 22);
            label18.Name = "label18";
            label18.Size = new Size(81, 15);
            label18.TabIndex = 3;
            label18.Text = "Nonno Madre";
            // 
            // txtNonnoMadre
            // 
            txtNonnoMadre.Location = new Point(142, 40);
            txtNonnoMadre.Name = "txtNonnoMadre";
            txtNonnoMadre.Size = new Size(130, 23);
            txtNonnoMadre.TabIndex = 2;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new Point(6, 22);
            label17.Name = "label17";
            label17.Size = new Size(80, 15);
            label17.TabIndex = 1;
            label17.Text = "Nonna Madre";
            // 
            // txtNonnaMadre
            // 
            txtNonnaMadre.Location = new Point(6, 40);
            txtNonnaMadre.Name = "txtNonnaMadre";
            txtNonnaMadre.Size = new Size(130, 23);
            txtNonnaMadre.TabIndex = 0;
            // 
            // btnSalva
            // 
            btnSalva.BackColor = Color.FromArgb(255, 255, 192);
            btnSalva.Location = new Point(1072, 719);
            btnSalva.Name = "btnSalva";
            btnSalva.Size = new Size(100, 32);
            btnSalva.TabIndex = 6;
            btnSalva.Text = "Salva";
            btnSalva.UseVisualStyleBackColor = false;
            // 
            // txtNumeroEsemplari
            // 
            txtNumeroEsemplari.Location = new Point(1106, 17);
            txtNumeroEsemplari.Name = "txtNumeroEsemplari";
            txtNumeroEsemplari.ReadOnly = true;
            txtNumeroEsemplari.Size = new Size(66, 23);
            txtNumeroEsemplari.TabIndex = 7;
            txtNumeroEsemplari.TabStop = false;
            // 
            // lblNumeroEsemplari
            // 
            lblNumeroEsemplari.AutoSize = true;
            lblNumeroEsemplari.Location = new Point(1025, 25);
            lblNumeroEsemplari.Name = "lblNumeroEsemplari";
            lblNumeroEsemplari.Size = new Size(75, 15);
            lblNumeroEsemplari.TabIndex = 8;
            lblNumeroEsemplari.Text = "N° esemplari";
            // 
            // FormEsemplari
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1184, 761);
            Controls.Add(lblNumeroEsemplari);
            Controls.Add(txtNumeroEsemplari);
            Controls.Add(btnSalva);
            Controls.Add(grpGenealogia);
            Controls.Add(grpVoliere);
            Controls.Add(grpDettagli);
            Controls.Add(dgvEsemplari);
            Controls.Add(txtRicerca);
            Controls.Add(lblRicerca);
            MinimumSize = new Size(1200, 700);
            Name = "FormEsemplari";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Esemplari presenti in allevamento";
            Load += FormEsemplari_Load;
            ((System.ComponentModel.ISupportInitialize)dgvEsemplari).EndInit();
            grpDettagli.ResumeLayout(false);
            grpDettagli.PerformLayout();
            grpVoliere.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)picMappaVoliere).EndInit();
            grpGenealogia.ResumeLayout(false);
            grpGenealogia.PerformLayout();
            grpRicercaGenealogia.ResumeLayout(false);
            grpRicercaGenealogia.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Container the designer may use for non-visual components; Dispose releases it when it is
        /// not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label lblRicerca;
        private TextBox txtRicerca;
        /// <summary>
        /// Read-only, single full-row selection; each reload replaces its DataSource with a new
        /// DataTable.
        /// </summary>
        private DataGridView dgvEsemplari;
        private GroupBox grpDettagli;
        private Label label1;
        private TextBox txtQuantita;
        private Label label3;
        private TextBox txtNomeComune;
        private Label label2;
        private TextBox txtIdentificativoAnello;
        private Label label4;
        private TextBox txtNomeScientifico;
        private Label label5;
        private TextBox txtAllegatoCites;
        private Label label6;
        private ComboBox cmbSesso;
        private TextBox txtProtocolloCites;
        private Label label9;
        private TextBox txtUfficioCites;
        private Label label8;
        private TextBox txtDataProtocollo;
        private Label label7;
        private Label label10;
        private TextBox txtAppendiceCites;
        private Label label11;
        private Label label12;
        private ComboBox cmbTipoAcquistoCarico;
        private Label label13;
        private ComboBox cmbTipoDocumentoCarico;
        private TextBox txtFonteCites;
        private TextBox txtProvenienza;
        private TextBox txtDataProvenienza;
        private Label label16;
        private TextBox txtVoliera;
        private Label label15;
        private Label label14;
        private GroupBox grpVoliere;
        private PictureBox picMappaVoliere;
        private GroupBox grpGenealogia;
        private TextBox txtNonnoPadre;
        private TextBox txtNonnaPadre;
        private Label label18;
        private TextBox txtNonnoMadre;
        private Label label17;
        private TextBox txtNonnaMadre;
        private TextBox txtMadre;
        private TextBox txtPadre;
        private Label label20;
        private Label label19;
        /// <summary>
        /// Read-only copy of the selected ring identifier; PulisciCampi clears it and saving does
        /// not write it.
        /// </summary>
        private TextBox txtEsemplareGenealogia;
        private Label label23;
        private Label label22;
        private Label label21;
        private Label label24;
        private Label label25;
        private GroupBox grpRicercaGenealogia;
        /// <summary>
        /// Picks which pair of ancestor boxes the aviary search fills; its item texts drive the
        /// switch in AssegnaGenealogia.
        /// </summary>
        private ComboBox cmbTipoRicercaGenealogia;
        private Label label27;
        private Label label26;
        /// <summary>
        /// Aviary number typed for the genealogy search, compared with the trimmed Voliera column.
        /// </summary>
        private TextBox txtVolieraGenealogia;
        private Button btnCercaGenealogia;
        private Button btnSalva;
        private TextBox txtLuogoNascita;
        private Label label28;
        /// <summary>
        /// Birth-date box masked by txtDataNascita_TextChanged_1; its trimmed text is saved as-is,
        /// slashes included.
        /// </summary>
        private TextBox txtDataNascita;
        private Label label30;
        private TextBox txtNote;
        private Label label29;
        /// <summary>
        /// Read-only counter filled by AggiornaContatoreEsemplari and skipped by the Tab key.
        /// </summary>
        private TextBox txtNumeroEsemplari;
        private Label lblNumeroEsemplari;
    }
}
