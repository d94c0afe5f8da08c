/*
 * Shows two read-only grids: movements filtered by type and by a text search, and the birds
 * currently in Esemplari. The constructor fills both grids once. After that, only the movement
 * grid is reloaded, through Filtro_Changed, whenever the search text or the chosen radio button
 * changes. Each reload runs the whole query again with the current type and search text.
 */
namespace GarneRel
{
    /// <summary>
    /// ARCHIVIO MOVIMENTI E PRESENZE: every movement, Carico and Scarico, with a filter by type and
    /// a search on ring, common and scientific name; and the birds present. Read only.
    /// </summary>
    public class FormArchivio : Form
    {
        private DataGridView dgvMovimenti;
        private DataGridView dgvEsemplari;
        private TextBox txtCerca;
        private RadioButton rdbTutti;
        private RadioButton rdbSoloCarico;
        private RadioButton rdbSoloScarico;

        public FormArchivio()
        {
            InitializeComponent();
            ModuloCampi.CaricaIcona(this);
            CaricaMovimenti();

            ModuloCampi.CaricaGriglia(dgvEsemplari,
                @"SELECT Id, IdentificativoAnello, NomeComune, NomeScientifico, AllegatoCites, Sesso, Quantita,
                         Voliera, DataRegistrazione, ProtocolloCites
                  FROM Esemplari ORDER BY NomeComune, NomeScientifico;");
            dgvEsemplari.Columns["Id"].Visible = false;
        }

        private void CaricaMovimenti()
        {
            // An empty string for Tutti makes the "@Tipo = ''" test true, so rows of every type
            // pass; Solo Scarico sends "Scarico" and only those rows pass.
            string tipo = rdbSoloCarico.Checked ? "Carico" : rdbSoloScarico.Checked ? "Scarico" : "";

            // The trimmed search text is wrapped in % so LIKE finds it anywhere in the ring,
            // common or scientific name; an empty box gives "%%", which keeps every row where at
            // least one of those three columns is not NULL.
            ModuloCampi.CaricaGriglia(dgvMovimenti,
                @"SELECT Id, TipoMovimento, NumeroMovimento, DataRegistrazione, IdentificativoAnello, NomeComune,
                         NomeScientifico, AllegatoCites, Quantita, Provenienza, Destinazione, CausaUscitaScarico
                  FROM Movimenti
                  WHERE (@Tipo = '' OR TipoMovimento = @Tipo)
                    AND (IdentificativoAnello LIKE @Cerca OR NomeComune LIKE @Cerca OR NomeScientifico LIKE @Cerca)
                  ORDER BY Id;",
                ("@Tipo", tipo), ("@Cerca", "%" + txtCerca.Text.Trim() + "%"));
            dgvMovimenti.Columns["Id"].Visible = false;
        }

        private void Filtro_Changed(object? sender, EventArgs e)
        {
            // Moving the radio selection raises CheckedChanged twice, once on the button that
            // loses the check and once on the one that gains it; reloading only for the checked
            // one runs the query once, while text changes always reload.
            if (sender is not RadioButton rdb || rdb.Checked)
                CaricaMovimenti();
        }

        private void InitializeComponent()
        {
            Controls.Add(new Label { Text = "Cerca", Location = new Point(12, 15), AutoSize = true });
            txtCerca = new TextBox { Name = "txtCerca", Location = new Point(60, 12), Width = 300 };
            txtCerca.TextChanged += Filtro_Changed;
            Controls.Add(txtCerca);

            rdbTutti = new RadioButton { Name = "rdbTutti", Text = "Tutti", Location = new Point(380, 12), AutoSize = true, Checked = true };
            rdbSoloCarico = new RadioButton { Name = "rdbSoloCarico", Text = "Solo Carico", Location = new Point(490, 12), AutoSize = true };
            rdbSoloScarico = new RadioButton { Name = "rdbSoloScarico", Text = "Solo Scarico", Location = new Point(600, 12), AutoSize = true };
            foreach (RadioButton rdb in new[] { rdbTutti, rdbSoloCarico, rdbSoloScarico })
            {
                rdb.CheckedChanged += Filtro_Changed;
                Controls.Add(rdb);
            }

            dgvMovimenti = ModuloCampi.AggiungiGriglia(this, "dgvMovimenti", new Rectangle(12, 42, 1060, 300));
            Controls.Add(new Label { Text = "Esemplari presenti", Location = new Point(12, 352), AutoSize = true });
            dgvEsemplari = ModuloCampi.AggiungiGriglia(this, "dgvEsemplari", new Rectangle(12, 372, 1060, 240));

            ClientSize = new Size(1084, 624);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Archivio movimenti e presenze";
        }
    }
}
