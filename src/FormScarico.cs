/*
 * Assembles one outgoing document in memory and hands it to GestioneScarico.Registra as a
 * DatiScarico. The document number is the last stored cession number plus one. The recipient comes
 * from an Anagrafica row, or is left blank for Morto/Smarrito. Each row records one Esemplari
 * record with the chosen quantity and exit data. _righe is the only source for the rows grid,
 * which MostraRighe redraws after every change. Only a successful registration resets the form
 * through PreparaNuovoDocumento, so a failed one keeps the user's input for a retry.
 */
using Microsoft.Data.Sqlite;

namespace GarneRel
{
    /// <summary>
    /// MOVIMENTI IN USCITA: builds one discharge document (DatiScarico with its RigaScarico rows)
    /// and registers it through GestioneScarico. FormCessioni lists and prints what it writes.
    /// </summary>
    public class FormScarico : Form
    {
        private TextBox txtNumeroDocumento;
        private TextBox txtDataDocumento;
        private TextBox txtNumeroFattura;
        private TextBox txtDataFattura;
        private TextBox txtNote;
        private RadioButton rbDestinatario;
        private RadioButton rbMortoSmarrito;
        private TextBox txtRicercaDestinatario;
        private DataGridView dgvDestinatari;
        private TextBox txtNomeDestinatario;
        private TextBox txtRicercaEsemplari;
        private DataGridView dgvEsemplari;
        private NumericUpDown nudQuantita;
        private TextBox txtCausaUscita;
        private TextBox txtDocumentoUscita;
        private DataGridView dgvRighe;

        /// <summary>
        /// The recipient picked from Anagrafica; null with none or for "Morto/Smarrito".
        /// </summary>
        private Anagrafica? _destinatario;

        /// <summary>
        /// Pending rows in display order. NumeroRiga always equals position plus one, and each
        /// IdEsemplare appears at most once.
        /// </summary>
        private readonly List<RigaScarico> _righe = new();

        public FormScarico()
        {
            InitializeComponent();
            ModuloCampi.CaricaIcona(this);

            txtDataDocumento.Text = DateTime.Today.ToString("dd/MM/yyyy");
            CaricaDestinatari();
            PreparaNuovoDocumento();
        }

        /// <summary>
        /// Reads the next document number and the birds still present, and empties the rows, the
        /// invoice and the notes.
        /// </summary>
        private void PreparaNuovoDocumento()
        {
            using (var conn = new SqliteConnection(Program.StringaConnessione))
            {
                conn.Open();
                using var cmd = new SqliteCommand(
                    "SELECT COALESCE(UltimoNumeroCessione, 0) FROM Memoria LIMIT 1;", conn);
                object? ultimo = cmd.ExecuteScalar();
                // COALESCE turns a NULL counter into 0, and an empty Memoria returns null, which
                // is also taken as 0. So the first document gets number 1, and a stored 41 shows
                // 42.
                txtNumeroDocumento.Text = ((ultimo == null ? 0 : Convert.ToInt32(ultimo)) + 1).ToString();
            }

            txtNumeroFattura.Clear();
            txtDataFattura.Clear();
            txtNote.Clear();
            _righe.Clear();
            MostraRighe();
            CaricaEsemplari();
        }

        private void CaricaDestinatari()
        {
            ModuloCampi.CaricaGriglia(dgvDestinatari,
                @"SELECT ID, NomeRagioneSociale, Citta, Telefono FROM Anagrafica
                  WHERE NomeRagioneSociale LIKE @Filtro OR Referente LIKE @Filtro OR Citta LIKE @Filtro
                  ORDER BY NomeRagioneSociale;",
                ("@Filtro", "%" + txtRicercaDestinatario.Text.Trim() + "%"));
            dgvDestinatari.Columns["ID"].Visible = false;
            dgvDestinatari.ClearSelection();
        }

        private void CaricaEsemplari()
        {
            ModuloCampi.CaricaGriglia(dgvEsemplari,
                @"SELECT Id, IdentificativoAnello, NomeComune, NomeScientifico, AllegatoCites, Quantita, Voliera
                  FROM Esemplari
                  WHERE NomeComune LIKE @Filtro OR NomeScientifico LIKE @Filtro
                     OR IdentificativoAnello LIKE @Filtro OR Voliera LIKE @Filtro
                  ORDER BY NomeComune, NomeScientifico;",
                ("@Filtro", "%" + txtRicercaEsemplari.Text.Trim() + "%"));
            dgvEsemplari.Columns["Id"].Visible = false;
            // After ClearSelection, SelectedRows is empty, so btnAggiungi_Click refuses to add
            // until a bird is clicked again.
            dgvEsemplari.ClearSelection();
        }

        private void dgvDestinatari_CellClick(object? sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with RowIndex -1 and are ignored.
            if (e.RowIndex < 0)
                return;

            _destinatario = FormClienti.LeggiCliente(
                Convert.ToInt64(dgvDestinatari.Rows[e.RowIndex].Cells["ID"].Value));
            txtNomeDestinatario.Text = _destinatario.NomeRagioneSociale;
            // Picking a recipient also switches the destination back to Cessione.
            rbDestinatario.Checked = true;
        }

        private void dgvEsemplari_CellClick(object? sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            // One bird can leave at most as many as it has in stock.
            nudQuantita.Maximum = Math.Max(1, Convert.ToInt32(dgvEsemplari.Rows[e.RowIndex].Cells["Quantita"].Value));
            // Value is reset after Maximum changes so it stays in range. Math.Max lets a stock of
            // 0 still allow 1, and a stock of 3 allows 1 to 3.
            nudQuantita.Value = 1;
        }

        private void TipoDestinazione_CheckedChanged(object? sender, EventArgs e)
        {
            // Only the switch to Morto/Smarrito drops the recipient. Switching back to Cessione
            // leaves the recipient empty until a row is clicked.
            if (rbMortoSmarrito.Checked)
            {
                _destinatario = null;
                txtNomeDestinatario.Clear();
            }
        }

        private void btnAggiungi_Click(object? sender, EventArgs e)
        {
            // CurrentRow supplies the Id, while SelectedRows confirms that a row is actually
            // selected.
            if (dgvEsemplari.CurrentRow == null || dgvEsemplari.SelectedRows.Count == 0)
            {
                MessageBox.Show("Selezionare un esemplare.", "Scarico",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            long idEsemplare = Convert.ToInt64(dgvEsemplari.CurrentRow.Cells["Id"].Value);

            // A bird already in the document is skipped without a message, so its quantity is
            // never split over two rows.
            if (_righe.Any(r => r.IdEsemplare == idEsemplare))
                return;

            using var conn = new SqliteConnection(Program.StringaConnessione);
            conn.Open();
            using var cmd = new SqliteCommand("SELECT * FROM Esemplari WHERE Id = @Id;", conn);
            cmd.Parameters.AddWithValue("@Id", idEsemplare);
            using var r = cmd.ExecuteReader();

            // If the bird is no longer in the table, nothing is added.
            if (!r.Read())
                return;

            // These local helpers turn NULL columns into empty text or 0, so a bird with missing
            // load data does not throw.
            string Testo(string colonna) => r[colonna] == DBNull.Value ? "" : r[colonna].ToString();
            long Numero(string colonna) => r[colonna] == DBNull.Value ? 0 : Convert.ToInt64(r[colonna]);

            // The row records the bird's load references and CITES data at this moment, together
            // with the current quantity, cause and document fields. Editing those fields later
            // does not change rows already added.
            _righe.Add(new RigaScarico
            {
                NumeroRiga = _righe.Count + 1,
                IdEsemplare = idEsemplare,
                IdMovimentoCarico = Numero("IdMovimentoCarico"),
                IdRegistroCitesCarico = Numero("IdRegistroCitesCarico"),
                NumeroCaricoOrigine = (int)Numero("NumeroCaricoOrigine"),
                IdentificativoAnello = Testo("IdentificativoAnello"),
                NomeComune = Testo("NomeComune"),
                NomeScientifico = Testo("NomeScientifico"),
                AllegatoCites = Testo("AllegatoCites"),
                AppendiceCites = Testo("AppendiceCites"),
                FonteCites = Testo("FonteCites"),
                ProtocolloCites = Testo("ProtocolloCites"),
                DataProtocollo = Testo("DataProtocollo"),
                UfficioCites = Testo("UfficioCites"),
                TipoAcquistoCarico = Testo("TipoAcquistoCarico"),
                TipoDocumentoCarico = Testo("TipoDocumentoCarico"),
                Quantita = (int)nudQuantita.Value,
                CausaUscita = txtCausaUscita.Text.Trim(),
                DocumentoUscita = txtDocumentoUscita.Text.Trim()
            });
            MostraRighe();
        }

        private void btnRimuovi_Click(object? sender, EventArgs e)
        {
            if (dgvRighe.CurrentRow == null)
                return;

            // The grid is bound to a projection of _righe in the same order, so the grid index is
            // the list index.
            _righe.RemoveAt(dgvRighe.CurrentRow.Index);

            // Removing row 2 of 4 leaves 1, 3, 4, which this loop renumbers to 1, 2, 3.
            for (int i = 0; i < _righe.Count; i++)
                _righe[i].NumeroRiga = i + 1;

            MostraRighe();
        }

        private void MostraRighe()
        {
            // A new projected list is bound on each call, so the grid shows only these columns and
            // never edits _righe directly.
            dgvRighe.DataSource = _righe
                .Select(r => new { r.NumeroRiga, r.IdentificativoAnello, r.NomeComune, r.Quantita, r.CausaUscita, r.DocumentoUscita })
                .ToList();
        }

        private void btnRegistra_Click(object? sender, EventArgs e)
        {
            if (!FormCarico.ProvaLeggereData(txtDataDocumento.Text, out DateTime dataDocumento))
            {
                MessageBox.Show("Inserire una data valida nel formato gg/mm/aaaa.", "Scarico",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtDataDocumento.Focus();
                return;
            }

            txtDataDocumento.Text = dataDocumento.ToString("dd/MM/yyyy");
            // With no recipient, an empty Anagrafica supplies the fields, each turned into empty
            // text by ??, while IdDestinatario stays null.
            Anagrafica destinatario = _destinatario ?? new Anagrafica();

            var dati = new DatiScarico
            {
                NumeroDocumento = int.Parse(txtNumeroDocumento.Text),
                DataDocumento = txtDataDocumento.Text,
                TipoDestinazione = rbMortoSmarrito.Checked ? "Morto/Smarrito" : "Cessione",
                Provenienza = FormCarico.LeggiNomeTitolare(),
                NumeroFattura = txtNumeroFattura.Text.Trim(),
                DataFattura = txtDataFattura.Text.Trim(),
                IdDestinatario = _destinatario?.ID,
                NominativoRicevente = destinatario.NomeRagioneSociale ?? "",
                ReferenteRicevente = destinatario.Referente ?? "",
                IndirizzoRicevente = destinatario.Indirizzo ?? "",
                CapRicevente = destinatario.Cap ?? "",
                CittaRicevente = destinatario.Citta ?? "",
                ProvinciaRicevente = destinatario.Provincia ?? "",
                LuogoNato = destinatario.LuogoNascita ?? "",
                ProvinciaNascita = destinatario.ProvNascita ?? "",
                DataNato = destinatario.DataNascita ?? "",
                CodiceFiscale = destinatario.CodiceFiscale ?? "",
                CodiceIva = destinatario.PartitaIva ?? "",
                Telefono = destinatario.Telefono ?? "",
                Mail = destinatario.Email ?? "",
                CodiceAllevatore = destinatario.CodiceAllevatore ?? "",
                Note = txtNote.Text.Trim(),
                Righe = _righe.ToList()
            };

            RisultatoRegistrazioneScarico risultato = GestioneScarico.Registra(dati);

            MessageBox.Show(risultato.Messaggio, "Scarico", MessageBoxButtons.OK,
                risultato.Riuscito ? MessageBoxIcon.Information : MessageBoxIcon.Error);

            // On failure the rows, recipient and number stay as they are, so the user can correct
            // and retry.
            if (risultato.Riuscito)
                PreparaNuovoDocumento();
        }

        /// <summary>
        /// nudQuantita starts with Maximum 1 until a bird row sets it from that bird's stock.
        /// </summary>
        private void InitializeComponent()
        {
            txtNumeroDocumento = ModuloCampi.AggiungiCampo(this, "NumeroDocumento", "Numero documento", 12, 12, 120);
            txtNumeroDocumento.ReadOnly = true;
            txtDataDocumento = ModuloCampi.AggiungiCampo(this, "DataDocumento", "Data documento", 142, 12, 100);
            txtDataDocumento.KeyUp += FormCarico.CampoData_KeyUp;
            txtNumeroFattura = ModuloCampi.AggiungiCampo(this, "NumeroFattura", "Numero fattura", 252, 12, 120);
            txtDataFattura = ModuloCampi.AggiungiCampo(this, "DataFattura", "Data fattura", 382, 12, 100);
            txtDataFattura.KeyUp += FormCarico.CampoData_KeyUp;
            txtNote = ModuloCampi.AggiungiCampo(this, "Note", "Note", 492, 12, 380);

            rbDestinatario = new RadioButton { Name = "rbDestinatario", Text = "Cessione a destinatario", Location = new Point(12, 64), AutoSize = true, Checked = true };
            rbMortoSmarrito = new RadioButton { Name = "rbMortoSmarrito", Text = "Morto/Smarrito", Location = new Point(200, 64), AutoSize = true };
            rbMortoSmarrito.CheckedChanged += TipoDestinazione_CheckedChanged;
            Controls.Add(rbDestinatario);
            Controls.Add(rbMortoSmarrito);

            txtRicercaDestinatario = ModuloCampi.AggiungiCampo(this, "RicercaDestinatario", "Cerca destinatario", 12, 90, 300);
            txtRicercaDestinatario.TextChanged += (s, e) => CaricaDestinatari();
            txtNomeDestinatario = ModuloCampi.AggiungiCampo(this, "NomeDestinatario", "Destinatario", 330, 90, 300);
            txtNomeDestinatario.ReadOnly = true;
            dgvDestinatari = ModuloCampi.AggiungiGriglia(this, "dgvDestinatari", new Rectangle(12, 136, 860, 120));
            dgvDestinatari.CellClick += dgvDestinatari_CellClick;

            txtRicercaEsemplari = ModuloCampi.AggiungiCampo(this, "RicercaEsemplari", "Cerca esemplare", 12, 264, 300);
            txtRicercaEsemplari.TextChanged += (s, e) => CaricaEsemplari();
            dgvEsemplari = ModuloCampi.AggiungiGriglia(this, "dgvEsemplari", new Rectangle(12, 310, 860, 150));
            dgvEsemplari.CellClick += dgvEsemplari_CellClick;

            Controls.Add(new Label { Text = "Quantità", Location = new Point(12, 468), AutoSize = true });
            nudQuantita = new NumericUpDown { Name = "nudQuantita", Location = new Point(12, 486), Width = 70, Minimum = 1, Maximum = 1 };
            Controls.Add(nudQuantita);
            txtCausaUscita = ModuloCampi.AggiungiCampo(this, "CausaUscita", "Causa uscita", 92, 468);
            txtDocumentoUscita = ModuloCampi.AggiungiCampo(this, "DocumentoUscita", "Documento uscita", 322, 468);
            ModuloCampi.AggiungiPulsante(this, "btnAggiungi", "Aggiungi", 552, 484, btnAggiungi_Click);
            ModuloCampi.AggiungiPulsante(this, "btnRimuovi", "Rimuovi", 672, 484, btnRimuovi_Click);

            dgvRighe = ModuloCampi.AggiungiGriglia(this, "dgvRighe", new Rectangle(12, 520, 860, 120));
            ModuloCampi.AggiungiPulsante(this, "btnRegistra", "Registra", 762, 650, btnRegistra_Click);

            ClientSize = new Size(884, 690);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Movimenti in uscita - Scarico";
        }
    }
}
