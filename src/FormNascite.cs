/*
 * Manages the Nascite rows of the year chosen in the spinner, editing one at a time through boxes
 * that ModuloCampi fills, and builds one declaration from several selected rows. Picking a species
 * fills the read-only name and Allegato boxes from the Specie table. Saving gives a new birth the
 * next number of its year, writes the row, then rewrites Costo and Pagato as numbers. The
 * declaration reads the configuration row and the parents in the first selected birth's aviary,
 * passes them to FormDichiarazioneNascita, and reloads the list if that form returns OK.
 */
using System.Globalization;
using Microsoft.Data.Sqlite;

namespace GarneRel
{
    /// <summary>
    /// NASCITE: the births of a year, and their declaration through FormDichiarazioneNascita,
    /// filled from ConfigurazioneDichiarazioniNascita and from the parents in the births' aviary.
    /// </summary>
    public class FormNascite : Form
    {
        private NumericUpDown nudAnnoElenco;
        private DataGridView dgvNascite;
        private ComboBox cmbSpecie;
        private TextBox txtAnno;
        private TextBox txtNumeroProgressivo;
        private TextBox txtDataNascita;
        private TextBox txtNomeComune;
        private TextBox txtNomeScientifico;
        private TextBox txtAllegatoCites;
        private TextBox txtCosto;
        private TextBox txtPagato;

        /// <summary>
        /// The Id of the birth on screen; null for a new one.
        /// </summary>
        private long? _idNascita;

        public FormNascite()
        {
            InitializeComponent();
            ModuloCampi.CaricaIcona(this);

            // The year is set before the ValueChanged handler is attached, so only the explicit
            // CaricaNascite below fills the grid.
            nudAnnoElenco.Value = DateTime.Today.Year;
            nudAnnoElenco.ValueChanged += (s, e) => CaricaNascite();
            CaricaSpecie();
            CaricaNascite();
            PulisciCampi();
        }

        private void CaricaSpecie()
        {
            using var conn = new SqliteConnection(Program.StringaConnessione);
            conn.Open();
            using var cmd = new SqliteCommand(
                "SELECT NomeComune, NomeScientifico, AllegatoCites FROM Specie ORDER BY NomeComune;", conn);
            using var reader = cmd.ExecuteReader();
            var specie = new System.Data.DataTable();
            specie.Load(reader);

            cmbSpecie.DisplayMember = "NomeComune";
            cmbSpecie.DataSource = specie;
            // -1 leaves no species picked after binding, so nothing is copied into the boxes until
            // the user makes a choice.
            cmbSpecie.SelectedIndex = -1;
        }

        private void CaricaNascite()
        {
            ModuloCampi.CaricaGriglia(dgvNascite,
                @"SELECT Id, Anno, NumeroProgressivo, DataNascita, NomeComune, NomeScientifico, AllegatoCites,
                         Identificativo, VolieraGenitori, Sesso, IdDichiarazioneNascita
                  FROM Nascite WHERE Anno = @Anno ORDER BY NumeroProgressivo;",
                ("@Anno", (int)nudAnnoElenco.Value));
            dgvNascite.Columns["Id"].Visible = false;
        }

        private void PulisciCampi()
        {
            _idNascita = null;
            ModuloCampi.SvuotaCampi(this);
            // Anno defaults to the year being listed, so a new birth appears in the current list;
            // Costo and Pagato start at 0 so that they parse on save.
            txtAnno.Text = nudAnnoElenco.Value.ToString(CultureInfo.InvariantCulture);
            txtCosto.Text = "0";
            txtPagato.Text = "0";
        }

        private void dgvNascite_CellClick(object? sender, DataGridViewCellEventArgs e)
        {
            // When no id is found, _idNascita becomes null while the boxes keep their text, so a
            // later Salva inserts them as a new birth.
            _idNascita = ModuloCampi.IdSelezionato(dgvNascite);

            if (_idNascita != null)
                ModuloCampi.CaricaRiga(this, "Nascite", "Id", _idNascita.Value);
        }

        private void cmbSpecie_SelectionChangeCommitted(object? sender, EventArgs e)
        {
            // SelectionChangeCommitted fires only when the user picks an item; the bound items are
            // DataRowView, and anything else is ignored.
            if (cmbSpecie.SelectedItem is not System.Data.DataRowView specie)
                return;

            txtNomeComune.Text = specie["NomeComune"].ToString();
            txtNomeScientifico.Text = specie["NomeScientifico"].ToString();
            txtAllegatoCites.Text = specie["AllegatoCites"].ToString();
        }

        private void btnSalva_Click(object? sender, EventArgs e)
        {
            // All five checks must pass; Costo and Pagato are parsed with the current culture's
            // number format.
            if (!int.TryParse(txtAnno.Text.Trim(), out int anno) ||
                !FormCarico.ProvaLeggereData(txtDataNascita.Text, out DateTime dataNascita) ||
                string.IsNullOrWhiteSpace(txtNomeComune.Text) ||
                !double.TryParse(txtCosto.Text.Trim(), out double costo) ||
                !double.TryParse(txtPagato.Text.Trim(), out double pagato))
            {
                MessageBox.Show("Indicare anno, data di nascita (gg/mm/aaaa), specie, costo e pagato.", "Nascite",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The date is rewritten as dd/MM/yyyy before SalvaRiga stores the box text, so every
            // saved date has the same form whatever accepted form was typed.
            txtDataNascita.Text = dataNascita.ToString("dd/MM/yyyy");

            try
            {
                // A new birth takes the next free number of its year.
                if (_idNascita == null)
                {
                    using var conn = new SqliteConnection(Program.StringaConnessione);
                    conn.Open();
                    // Births of the year numbered 1, 2 and 5 give 6, and a year with none gives
                    // COALESCE(NULL, 0) + 1 = 1; gaps are not filled. An existing birth keeps its
                    // number even if its year is changed.
                    using var cmd = new SqliteCommand(
                        "SELECT COALESCE(MAX(NumeroProgressivo), 0) + 1 FROM Nascite WHERE Anno = @Anno;", conn);
                    cmd.Parameters.AddWithValue("@Anno", anno);
                    txtNumeroProgressivo.Text = Convert.ToString(cmd.ExecuteScalar(), CultureInfo.InvariantCulture);
                }

                // The Id returned here is used by the UPDATE below and by later saves of the same
                // row.
                _idNascita = ModuloCampi.SalvaRiga(this, "Nascite", "Id", _idNascita);

                // SalvaRiga writes the typed text: Costo and Pagato are stored as the parsed numbers.
                using (var conn = new SqliteConnection(Program.StringaConnessione))
                {
                    conn.Open();
                    using var cmd = new SqliteCommand("UPDATE Nascite SET Costo = @Costo, Pagato = @Pagato WHERE Id = @Id;", conn);
                    cmd.Parameters.AddWithValue("@Costo", costo);
                    cmd.Parameters.AddWithValue("@Pagato", pagato);
                    cmd.Parameters.AddWithValue("@Id", _idNascita.Value);
                    cmd.ExecuteNonQuery();
                }

                CaricaNascite();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Errore durante il salvataggio:\n\n" + ex.Message, "Nascite",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnElimina_Click(object? sender, EventArgs e)
        {
            // The list and the boxes are cleared only when EliminaDopoConferma reports the row
            // deleted.
            if (ModuloCampi.EliminaDopoConferma("Nascite", "Id", _idNascita,
                    "Eliminare la nascita n. " + txtNumeroProgressivo.Text + "?", "Nascite"))
            {
                CaricaNascite();
                PulisciCampi();
            }
        }

        private void btnDichiarazione_Click(object? sender, EventArgs e)
        {
            // Sorting by grid index passes the ids in list order, which is NumeroProgressivo
            // order, not the order in which rows were clicked.
            var selezionate = dgvNascite.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index).ToList();
            // Values are trimmed and upper-cased before comparing, so " a" and "A" count as one
            // Allegato; a null cell becomes "".
            string[] allegati = selezionate.Select(r => r.Cells["AllegatoCites"].Value?.ToString()?.Trim().ToUpperInvariant() ?? "")
                .Distinct().ToArray();

            // The tests run in order, and the first keeps allegati[0] from being read when nothing
            // is selected; a mix of A and B gives two distinct values and is refused.
            string? errore =
                selezionate.Count == 0 ? "Selezionare le nascite da dichiarare." :
                selezionate.Any(r => r.Cells["IdDichiarazioneNascita"].Value != DBNull.Value)
                    ? "Una delle nascite selezionate è già stata dichiarata." :
                allegati.Length != 1 || (allegati[0] != "A" && allegati[0] != "B")
                    ? "Le nascite selezionate devono essere tutte dello stesso Allegato, A oppure B." : null;

            if (errore != null)
            {
                MessageBox.Show(errore, "Dichiarazione di nascita", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            using var conn = new SqliteConnection(Program.StringaConnessione);
            conn.Open();

            var configurazione = new Dictionary<string, string>();
            // Each column of row Id = 1 becomes a key; if the row is missing, the dictionary stays
            // empty and C returns "" for every column.
            using (var cmd = new SqliteCommand("SELECT * FROM ConfigurazioneDichiarazioniNascita WHERE Id = 1;", conn))
            using (var reader = cmd.ExecuteReader())
                if (reader.Read())
                    for (int i = 0; i < reader.FieldCount; i++)
                        configurazione[reader.GetName(i)] = reader.IsDBNull(i) ? "" : reader.GetValue(i).ToString();

            string C(string colonna) => configurazione.TryGetValue(colonna, out string? v) ? v : "";

            // The parents are the male and the female in the births' aviary.
            var genitori = new Dictionary<string, (string certificato, string marcatura)>();
            // UPPER(SUBSTR(TRIM(Sesso), 1, 1)) reduces " maschio" to "M", so only the first letter
            // decides the sex.
            using (var cmd = new SqliteCommand(
                       @"SELECT UPPER(SUBSTR(TRIM(Sesso), 1, 1)) AS Sesso, IdentificativoAnello, ProtocolloCites, DataProtocollo
                         FROM Esemplari WHERE Voliera = @Voliera ORDER BY Id;", conn))
            {
                // Only the first selected birth's aviary is searched for parents.
                cmd.Parameters.AddWithValue("@Voliera", selezionate[0].Cells["VolieraGenitori"].Value?.ToString() ?? "");
                using var reader = cmd.ExecuteReader();
                // Rows come in Id order and a letter is stored only once, so the earliest bird of
                // each sex wins. The certificate is the CITES protocol and its date joined by "
                // del ", and the marking is the ring id.
                while (reader.Read())
                    if (!genitori.ContainsKey(reader["Sesso"].ToString()))
                        genitori[reader["Sesso"].ToString()] = (
                            $"{reader["ProtocolloCites"]} del {reader["DataProtocollo"]}".Trim(),
                            reader["IdentificativoAnello"].ToString());
            }

            // A sex with no bird leaves the default tuple with null strings, which the ?? "" in
            // the call below turns into empty text.
            genitori.TryGetValue("M", out var maschio);
            genitori.TryGetValue("F", out var femmina);

            // Falls back to today when BDataPresentazione is blank or not a readable date.
            DateTime dataPresentazione = FormCarico.ProvaLeggereData(C("BDataPresentazione"), out DateTime data)
                ? data
                : DateTime.Today;

            // Allegato A selects model SCT1/A and B selects SCT1/B; conformity is ticked only when
            // the configuration text is exactly "1".
            using var dichiarazione = new FormDichiarazioneNascita(
                allegati[0] == "A" ? "SCT1/A" : "SCT1/B",
                selezionate.Select(r => Convert.ToInt64(r.Cells["Id"].Value)).ToList(),
                C("UfficioCitesTerritoriale"),
                C("Punto1Riga1"), C("Punto1Riga2"), C("Punto1Riga3"), C("Punto1Riga4"),
                C("Punto2Riga1"), C("Punto2Riga2"), C("Punto2Riga3"), C("Punto2Riga4"),
                C("LuogoDichiarazione"),
                maschio.certificato ?? "", femmina.certificato ?? "",
                maschio.marcatura ?? "", femmina.marcatura ?? "",
                "", "", "", "",
                C("BConformitaSi") == "1",
                dataPresentazione,
                C("BEstremiProtocollo"), C("BLicenzaImportazione"), C("BCertificatoCites"),
                C("BMarcaturaRiproduttori"), C("BAltro"));

            // Reloading on OK refreshes IdDichiarazioneNascita in the grid, which the
            // already-declared check above reads.
            if (dichiarazione.ShowDialog(this) == DialogResult.OK)
                CaricaNascite();
        }

        /// <summary>
        /// MultiSelect on the grid lets several births go into one declaration; name, scientific
        /// name, Allegato and number are read-only, so they change only through cmbSpecie and
        /// btnSalva_Click.
        /// </summary>
        private void InitializeComponent()
        {
            Controls.Add(new Label { Text = "Anno", Location = new Point(12, 15), AutoSize = true });
            nudAnnoElenco = new NumericUpDown { Name = "nudAnnoElenco", Location = new Point(60, 12), Width = 80, Minimum = 1900, Maximum = 2999 };
            Controls.Add(nudAnnoElenco);

            dgvNascite = ModuloCampi.AggiungiGriglia(this, "dgvNascite", new Rectangle(12, 42, 560, 470));
            dgvNascite.MultiSelect = true;
            dgvNascite.CellClick += dgvNascite_CellClick;

            Controls.Add(new Label { Text = "Specie", Location = new Point(590, 12), AutoSize = true });
            cmbSpecie = new ComboBox { Name = "cmbSpecie", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(590, 30), Width = 460 };
            cmbSpecie.SelectionChangeCommitted += cmbSpecie_SelectionChangeCommitted;
            Controls.Add(cmbSpecie);

            ModuloCampi.AggiungiCampi(this, new[]
            {
                ("NomeComune", "Nome comune"),
                ("NomeScientifico", "Nome scientifico"),
                ("AllegatoCites", "Allegato CITES"),
                ("Anno", "Anno"),
                ("NumeroProgressivo", "Numero progressivo"),
                ("DataNascita", "Data di nascita (gg/mm/aaaa)"),
                ("DataNascitaDichiarata", "Data di nascita dichiarata"),
                ("LuogoNascita", "Luogo di nascita"),
                ("AppendiceCites", "Appendice CITES"),
                ("FonteCites", "Fonte CITES"),
                ("VolieraGenitori", "Voliera dei genitori"),
                ("Sesso", "Sesso"),
                ("DiametroAnello", "Diametro anello"),
                ("Identificativo", "Identificativo"),
                ("TipoMarcatura", "Tipo di marcatura"),
                ("TipoGestione", "Tipo di gestione"),
                ("Costo", "Costo"),
                ("Pagato", "Pagato"),
                ("Note", "Note")
            }, 590, 58);

            txtNomeComune = (TextBox)Controls["txtNomeComune"];
            txtNomeScientifico = (TextBox)Controls["txtNomeScientifico"];
            txtAllegatoCites = (TextBox)Controls["txtAllegatoCites"];
            txtAnno = (TextBox)Controls["txtAnno"];
            txtNumeroProgressivo = (TextBox)Controls["txtNumeroProgressivo"];
            txtDataNascita = (TextBox)Controls["txtDataNascita"];
            txtCosto = (TextBox)Controls["txtCosto"];
            txtPagato = (TextBox)Controls["txtPagato"];
            foreach (TextBox campo in new[] { txtNomeComune, txtNomeScientifico, txtAllegatoCites, txtNumeroProgressivo })
                campo.ReadOnly = true;
            txtDataNascita.KeyUp += FormCarico.CampoData_KeyUp;

            ModuloCampi.AggiungiPulsante(this, "btnNuovo", "Nuovo", 12, 520, (s, e) => PulisciCampi());
            ModuloCampi.AggiungiPulsante(this, "btnSalva", "Salva", 132, 520, btnSalva_Click);
            ModuloCampi.AggiungiPulsante(this, "btnElimina", "Elimina", 252, 520, btnElimina_Click);
            var btnDichiarazione = ModuloCampi.AggiungiPulsante(this, "btnDichiarazione", "Dichiarazione di nascita", 372, 520, btnDichiarazione_Click);
            btnDichiarazione.Width = 200;

            ClientSize = new Size(1070, 560);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Nascite";
        }
    }
}
