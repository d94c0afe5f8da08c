/*
 * Lists stored CITES transfer documents (cessioni) with a free-text filter, and renders the
 * selected one as a landscape A4 document that is shown in an embedded preview and printed on
 * request. The constructor builds the controls, sets up the grid, loads the unfiltered list and
 * attaches one PrintDocument to the preview panel. Typing in the search box runs the list query
 * again. Clicking a row loads that cessione's header row and detail rows into two shared
 * DataTables and invalidates the preview. The PrintPage handler reads only those tables plus the
 * first Titolare row and spreads the detail rows over as many pages as needed. It carries the next
 * row to print in _rigaDaStampare, which BeginPrint resets to 0 before every preview or print run.
 */
using Microsoft.Data.Sqlite;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace GarneRel
{
    /// <summary>
    /// The selected cessione lives in two DataTables that the click handlers fill and the PrintPage
    /// handler only reads. The preview and the printer draw from the same PrintDocument, so the
    /// printed pages come from the same handler and data the preview shows.
    /// </summary>
    public class FormCessioni : Form
    {
        // ============================================================
        // VARIABILI
        // ============================================================
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// These controls are created and placed by InitializeComponent, which also wires the
        /// TextChanged, CellClick, CellContentClick and Click handlers. They are null until the
        /// constructor has called it.
        /// </summary>
        private TextBox txtRicercaCessioni;
        private Label label1;
        private DataGridView dgvCessioni;
        private Panel pnlAnteprimaCessione;
        private Button btnStampaCessione;
        private Label label2;

        /// <summary>
        /// One document is reused for every preview refresh and every real print.
        /// ConfiguraAnteprimaCessione attaches its PrintPage and BeginPrint handlers once, so a new
        /// instance created later would have neither.
        /// </summary>
        private PrintDocument documentoCessioneStorica = new PrintDocument();
        /// <summary>
        /// This preview renders documentoCessioneStorica. It is docked inside pnlAnteprimaCessione
        /// and regenerated through InvalidatePreview whenever a cessione is loaded.
        /// </summary>
        private PrintPreviewControl anteprimaCessioneStorica = new PrintPreviewControl();
        /// <summary>
        /// Holds the Cessioni row for the selected id, which the query by Id limits to at most one.
        /// It starts empty, so PrintPage draws a blank page and the print button refuses to print
        /// until a cessione is loaded.
        /// </summary>
        private DataTable _datiCessioneSelezionata = new DataTable();
        /// <summary>
        /// Holds the detail rows of the selected cessione in NumeroRiga order. PrintPage walks this
        /// table by index, starting from _rigaDaStampare.
        /// </summary>
        private DataTable _dettagliCessioneSelezionata = new DataTable();

        /// <summary>
        /// Set only after both tables have loaded. Null means nothing has been selected yet, and
        /// btnStampaCessione_Click checks it together with the header row count.
        /// </summary>
        private long? _idCessioneSelezionata = null;

        /// <summary>
        /// The first detail row of the page being drawn. Every print or preview starts again at 0.
        /// </summary>
        private int _rigaDaStampare;

        // ============================================================
        // COSTRUTTORE
        // ============================================================
        public FormCessioni()
        {
            // This call must come first, because the calls that follow use the grid, the panel and
            // the other controls it creates.
            InitializeComponent();

            // The grid settings are applied before the first load so the data binds into a
            // read-only grid with single full-row selection.
            ConfiguraGriglia();
            // With no filter, the empty string makes the query's @Ricerca = '' test true, so every
            // cessione is listed.
            CaricaCessioni();
            // Hooks the print handlers and puts the preview into its panel. Until a row is
            // clicked, the preview shows one blank page.
            ConfiguraAnteprimaCessione();

            // A missing or unreadable icon file is ignored and the form keeps its default icon.
            // Any exception from the path lookup or from the Icon constructor is swallowed here.
            try
            {
                string percorsoIcona = Program.PercorsoImmagine("Logo.ico");

                if (File.Exists(percorsoIcona))
                {
                    this.Icon = new Icon(percorsoIcona);
                }
            }
            catch
            {
            }
        }

        // ============================================================
        // CONFIGURA GRIGLIA
        // ============================================================
        private void ConfiguraGriglia()
        {
            // The grid is read-only, users cannot add or delete rows, and selection is a single
            // full row. Each click therefore identifies exactly one cessione, whose hidden Id the
            // click handlers read.
            dgvCessioni.ReadOnly = true;
            dgvCessioni.AllowUserToAddRows = false;
            dgvCessioni.AllowUserToDeleteRows = false;
            dgvCessioni.AllowUserToResizeRows = false;
            dgvCessioni.MultiSelect = false;
            dgvCessioni.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvCessioni.RowHeadersVisible = false;

            // The custom header colours take effect only because EnableHeadersVisualStyles is off;
            // with visual styles on, the theme would override BackColor and ForeColor.
            dgvCessioni.RowTemplate.Height = 20;
            dgvCessioni.EnableHeadersVisualStyles = false;
            dgvCessioni.ColumnHeadersDefaultCellStyle.BackColor = Color.LightGray;
            dgvCessioni.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
            dgvCessioni.ColumnHeadersDefaultCellStyle.Font = new Font(dgvCessioni.Font, FontStyle.Bold);
            dgvCessioni.ColumnHeadersHeight = 22;
            // Automatic column sizing is off so the fixed widths that CaricaCessioni sets after
            // each load stay as given.
            dgvCessioni.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
        }

        // ============================================================
        // CARICA CESSIONI
        // ============================================================
        private void CaricaCessioni(string ricerca = "")
        {
            // Each call opens its own connection. Any exception ends in a message box instead of
            // propagating into the TextChanged event that triggered the call.
            try
            {
                using (SqliteConnection conn = new SqliteConnection(Program.StringaConnessione))
                {
                    conn.Open();

                    // Returns one row per cessione. The LEFT JOIN with COUNT(d.Id) keeps a
                    // cessione that has no detail rows and reports 0 esemplari for it. The CASE
                    // shows the type itself in place of the recipient for dead or lost entries.
                    // The filter matches the number, the recipient, the type or, through EXISTS,
                    // any detail row's identifier or names. Because the join itself is not
                    // filtered, the count stays the full total even when only one bird matched.
                    // The newest document numbers come first.
                    string sql = @"
            SELECT
                c.Id,
                c.NumeroDocumento AS 'N. cessione',
                c.DataDocumento AS 'Data',
            CASE
                WHEN c.TipoDestinazione = 'Morto/Smarrito'
                    THEN 'Morto/Smarrito'
                ELSE
                    COALESCE(c.NominativoRicevente, '')
            END AS 'Destinatario',
                COUNT(d.Id) AS 'N. esemplari',
                c.NumeroFattura AS 'N. fattura',
                c.DataFattura AS 'Data fattura'
            FROM Cessioni c
            LEFT JOIN DettagliCessione d
                ON d.IdCessione = c.Id
            WHERE
                @Ricerca = ''
                OR CAST(c.NumeroDocumento AS TEXT) LIKE @Filtro
                OR c.NominativoRicevente LIKE @Filtro
                OR c.TipoDestinazione LIKE @Filtro
                OR EXISTS
                (
                    SELECT 1
                    FROM DettagliCessione dx
                    WHERE dx.IdCessione = c.Id
                      AND
                      (
                          dx.Identificativo LIKE @Filtro
                          OR dx.NomeComune LIKE @Filtro
                          OR dx.NomeScientifico LIKE @Filtro
                      )
                )
            GROUP BY
                c.Id,
                c.NumeroDocumento,
                c.DataDocumento,
                c.NominativoRicevente,
                c.NumeroFattura,
                c.DataFattura
            ORDER BY
                c.NumeroDocumento DESC;";

                    using (SqliteCommand cmd = new SqliteCommand(sql, conn))
                    {
                        // @Ricerca carries the raw text only for the empty-string test, while
                        // @Filtro wraps it in % to match anywhere. For example, "12" becomes
                        // "%12%" and matches document 312 as well as an identifier containing
                        // "12". A % or _ typed by the user acts as a LIKE wildcard.
                        cmd.Parameters.AddWithValue("@Ricerca", ricerca);
                        cmd.Parameters.AddWithValue("@Filtro", "%" + ricerca + "%");

                        using (SqliteDataReader rd = cmd.ExecuteReader())
                        {
                            DataTable dt = new DataTable();
                            // Load reads the whole result into a new table, so every search
                            // rebinds the grid to a fresh DataTable rather than filtering the
                            // previous one.
                            dt.Load(rd);

                            // Binding regenerates the columns, named after the SQL aliases. That
                            // is why the Id column is hidden and the widths are set again after
                            // every load.
                            dgvCessioni.DataSource = dt;

                            if (dgvCessioni.Columns["Id"] != null)
                                dgvCessioni.Columns["Id"].Visible = false;

                            // Colonne visibili compatte
                            dgvCessioni.Columns["N. cessione"].Width = 90;
                            dgvCessioni.Columns["Data"].Width = 90;
                            dgvCessioni.Columns["Destinatario"].Width = 260;
                            dgvCessioni.Columns["N. esemplari"].Width = 85;
                            dgvCessioni.Columns["N. fattura"].Width = 110;
                            dgvCessioni.Columns["Data fattura"].Width = 100;

                            // Binding can leave the first row selected, so the selection is
                            // cleared. Clearing it raises no click event, so the preview keeps
                            // showing the last cessione loaded, if any.
                            dgvCessioni.ClearSelection();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Errore durante il caricamento delle cessioni:\n\n" + ex.Message,
                    "Cessioni", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // ============================================================
        // RICERCA
        // ============================================================
        private void txtRicercaCessioni_TextChanged(object sender, EventArgs e)
        {
            // Trimming makes input of only spaces count as empty, which lists all cessioni. Every
            // keystroke runs a new database query.
            string ricerca = txtRicercaCessioni.Text.Trim();
            CaricaCessioni(ricerca);
        }

        // ============================================================
        // CARICA ANTEPRIMA
        // ============================================================
        private void dgvCessioni_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a click on the column header, which carries no cessione.
            if (e.RowIndex < 0)
                return;

            DataGridViewRow row = dgvCessioni.Rows[e.RowIndex];

            // Id is the hidden column from the list query, and its value is the key used by both
            // preview queries.
            if (row.Cells["Id"].Value == null)
                return;

            long idCessione = Convert.ToInt64(row.Cells["Id"].Value);

            CaricaAnteprimaCessione(idCessione);
        }

        /// <summary>
        /// Loads the same preview as dgvCessioni_CellClick, but also rejects DBNull before
        /// converting. A click on cell content raises both events, so that cessione is loaded by
        /// each handler with the same id.
        /// </summary>
        private void dgvCessioni_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            object valore = dgvCessioni.Rows[e.RowIndex].Cells["Id"].Value;

            if (valore == null || valore == DBNull.Value)
                return;

            long idCessione = Convert.ToInt64(valore);

            CaricaAnteprimaCessione(idCessione);
        }

        /// <summary>
        /// Loads the header row and the detail rows over one connection and replaces both tables.
        /// It then records the id and asks the preview to redraw, which replays PrintPage against
        /// the new data.
        /// </summary>
        private void CaricaAnteprimaCessione(long idCessione)
        {
            try
            {
                using (SqliteConnection conn = new SqliteConnection(Program.StringaConnessione))
                {
                    conn.Open();

                    // SELECT * keeps every column, and PrintPage reads fields by name through
                    // Valore. Valore returns an empty string for any column that is not present.
                    using (SqliteCommand cmd = new SqliteCommand(@"
            SELECT *
            FROM Cessioni
            WHERE Id = @IdCessione;", conn))
                    {
                        cmd.Parameters.AddWithValue("@IdCessione", idCessione);

                        using (SqliteDataReader rd = cmd.ExecuteReader())
                        {
                            _datiCessioneSelezionata = new DataTable();
                            _datiCessioneSelezionata.Load(rd);
                        }
                    }

                    // Sorting by NumeroRiga fixes the order in which the table rows are printed.
                    using (SqliteCommand cmd = new SqliteCommand(@"
            SELECT *
            FROM DettagliCessione
            WHERE IdCessione = @IdCessione
            ORDER BY NumeroRiga;", conn))
                    {
                        cmd.Parameters.AddWithValue("@IdCessione", idCessione);

                        using (SqliteDataReader rd = cmd.ExecuteReader())
                        {
                            _dettagliCessioneSelezionata = new DataTable();
                            _dettagliCessioneSelezionata.Load(rd);
                        }
                    }

                    // Reached only after both queries have succeeded.
                    _idCessioneSelezionata = idCessione;
                    // InvalidatePreview makes the preview regenerate its pages. That raises
                    // BeginPrint, which resets _rigaDaStampare, and then PrintPage once per page.
                    anteprimaCessioneStorica.InvalidatePreview();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Errore durante il caricamento della cessione:\n\n" + ex.Message,
                    "Cessioni", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads a column as trimmed text and turns a missing column, a null or a DBNull into an
        /// empty string. The drawing code can then test every field with IsNullOrWhiteSpace and
        /// needs no null checks.
        /// </summary>
        private static string Valore(DataRow riga, string nomeColonna)
        {
            if (!riga.Table.Columns.Contains(nomeColonna))
                return "";

            object valore = riga[nomeColonna];

            if (valore == null || valore == DBNull.Value)
                return "";

            return valore.ToString()?.Trim() ?? "";
        }

        private void ConfiguraAnteprimaCessione()
        {
            // PaperSize is in hundredths of an inch, so 827 x 1169 is A4 portrait; Landscape turns
            // the page so it is 1169 wide and 827 high. With 40 margins, MarginBounds is 1089 wide
            // and its bottom is at 787. The column widths and page breaks below depend on these
            // figures.
            documentoCessioneStorica.DefaultPageSettings.Landscape = true;
            documentoCessioneStorica.DefaultPageSettings.PaperSize =
                new PaperSize("A4", 827, 1169);

            documentoCessioneStorica.DefaultPageSettings.Margins =
                new Margins(40, 40, 40, 40);

            // Attached here only, and the constructor calls this method once, so each handler runs
            // once per page or run.
            documentoCessioneStorica.PrintPage +=
                DocumentoCessioneStorica_PrintPage;
            // Every print or preview run begins with BeginPrint, so the row cursor restarts at 0
            // even if a previous run stopped partway.
            documentoCessioneStorica.BeginPrint += (s, e) => _rigaDaStampare = 0;

            // Fill plus AutoZoom scales the whole page to fit the panel. The panel is cleared
            // first so that it holds only the preview.
            anteprimaCessioneStorica.Dock = DockStyle.Fill;
            anteprimaCessioneStorica.Document = documentoCessioneStorica;
            anteprimaCessioneStorica.AutoZoom = true;

            pnlAnteprimaCessione.Controls.Clear();
            pnlAnteprimaCessione.Controls.Add(anteprimaCessioneStorica);
        }

        /// <summary>
        /// Draws one page in this order: logos, title, the document and invoice references, the
        /// cedente from the Titolare table, the destinatario, as many detail rows as fit, then
        /// place, date and signatures. Everything above the table is redrawn on every page. Only
        /// the table rows and the signature block move between pages, tracked by _rigaDaStampare.
        /// </summary>
        private void DocumentoCessioneStorica_PrintPage(object sender, PrintPageEventArgs e)
        {
            // With nothing loaded, the preview shows one blank page and no further pages are
            // requested.
            if (_datiCessioneSelezionata.Rows.Count == 0)
            {
                e.HasMorePages = false;
                return;
            }

            // Only the first row is used; the query filters by Id, so there is at most one.
            DataRow r = _datiCessioneSelezionata.Rows[0];

            string numeroDocumento = Valore(r, "NumeroDocumento");
            string dataDocumento = Valore(r, "DataDocumento");

            string numeroFattura = Valore(r, "NumeroFattura");
            string dataFattura = Valore(r, "DataFattura");

            // A dead or lost cessione replaces the recipient block with a fixed label and turns
            // the signature area into the owner's declaration. The comparison ignores case.
            bool morte = Valore(r, "TipoDestinazione")
                .Equals("Morto/Smarrito", StringComparison.OrdinalIgnoreCase);

            // These are the recipient fields. A missing column yields empty text, and the line
            // that would show it is then skipped or printed with gaps.
            string nominativoRicevente = Valore(r, "NominativoRicevente");
            string indirizzoRicevente = Valore(r, "IndirizzoRicevente");
            string capRicevente = Valore(r, "CapRicevente");
            string cittaRicevente = Valore(r, "CittaRicevente");
            string provinciaRicevente = Valore(r, "ProvinciaRicevente");
            string dataNato = Valore(r, "DataNato");
            string luogoNato = Valore(r, "LuogoNato");
            string provinciaNascita = Valore(r, "ProvinciaNascita");
            string codiceFiscaleRicevente = Valore(r, "CodiceFiscale");
            string codiceIvaRicevente = Valore(r, "CodiceIva");
            string telefonoRicevente = Valore(r, "Telefono");
            string mailRicevente = Valore(r, "Mail");

            // Detail rows and the signatures that would run past the bottom margin go on the next
            // page, below the same headers.
            e.HasMorePages = false;
            // A copy of the cursor as it stood when the page began. Below, it decides whether a
            // row is the first on this page and whether this page may still move the signatures to
            // a new page.
            int primaRigaPagina = _rigaDaStampare;

            Graphics g = e.Graphics;

            float left = e.MarginBounds.Left;
            float right = e.MarginBounds.Right;
            float width = e.MarginBounds.Width;
            float top = e.MarginBounds.Top;

            // Both logos are optional. If either file is missing, its corner of the page stays
            // empty.
            string percorsoLogoSinistro = Program.PercorsoImmagine("logo_sinistro.jpg");
            string percorsoLogoDestro = Program.PercorsoImmagine("logo_destro.jpg");

            // The vertical space reserved for the logo band. The logos themselves are drawn 65
            // high, and the rest is left as a gap.
            float altezzaLogoCessioni = 70;

            if (File.Exists(percorsoLogoSinistro))
            {
                // The image is read from disk and disposed on every page. It is stretched into a
                // fixed 105 x 65 frame whatever its proportions.
                using (Image logoSinistro = Image.FromFile(percorsoLogoSinistro))
                {
                    float larghezzaFrame = 105;
                    float altezzaFrame = 65;

                    g.DrawImage(
                        logoSinistro,
                        left,
                        top,
                        larghezzaFrame,
                        altezzaFrame
                    );
                }
            }

            if (File.Exists(percorsoLogoDestro))
            {
                using (Image logoDestro = Image.FromFile(percorsoLogoDestro))
                {
                    float larghezzaFrame = 105;
                    float altezzaFrame = 65;

                    // Drawn right-aligned: its frame ends exactly at the right margin.
                    g.DrawImage(
                        logoDestro,
                        right - larghezzaFrame,
                        top,
                        larghezzaFrame,
                        altezzaFrame
                    );
                }
            }

            // Fonts, pen and format are created for each page and disposed when the page ends,
            // including on the early returns below.
            using (Font fontTitolo = new Font("Arial", 16, FontStyle.Bold))
            using (Font fontSottotitolo = new Font("Arial", 10, FontStyle.Bold))
            using (Font fontTesto = new Font("Arial", 9, FontStyle.Regular))
            using (Font fontPiccolo = new Font("Arial", 8, FontStyle.Regular))
            using (Pen penna = new Pen(Color.Black, 1))
            using (StringFormat fmtCentro = new StringFormat { Alignment = StringAlignment.Center })
            {
                // The title box is inset 120 on each side so the centred text clears the two
                // 105-wide logos.
                g.DrawString(
                    "DOCUMENTO DI CESSIONE AI FINI C.I.T.E.S.",
                    fontTitolo,
                    Brushes.Black,
                    new RectangleF(left + 120, top + 10, width - 240, 30),
                    fmtCentro
                );

                // Moves below the logo band; with a top margin of 40, the next line starts at 120.
                top += altezzaLogoCessioni + 10;

                string testoCessione =
                    $"Documento n. {numeroDocumento} Data cessione {dataDocumento}";

                g.DrawString(
                    testoCessione,
                    fontSottotitolo,
                    Brushes.Black,
                    left,
                    top
                );

                top += 24;

                // The invoice line appears if either the number or the date is present. With only
                // a date, the number slot is left blank before " del ".
                if (!string.IsNullOrWhiteSpace(numeroFattura) ||
                    !string.IsNullOrWhiteSpace(dataFattura))
                {
                    string testo =
                        $"Rif. fattura o documento commerciale n. {numeroFattura}";

                    if (!string.IsNullOrWhiteSpace(dataFattura))
                        testo += $" del {dataFattura}";

                    g.DrawString(
                        testo,
                        fontTesto,
                        Brushes.Black,
                        left,
                        top
                    );

                    top += 22;
                }

                string oggetto =
                    "OGGETTO: Cessione di esemplari vivi (uccelli) di specie iscritte nell’allegato B del Regolamento CE del Consiglio n.338/97 del 09/12/1996 e successive modifiche ed incluse nell’appendice II della C.I.T.E.S.";

                // A fixed 45-high box lets the long subject text wrap within the page width, and
                // anything beyond it is clipped. top then moves down 50, leaving a small gap
                // before the rule.
                RectangleF rectOggetto = new RectangleF(
                    left,
                    top,
                    width,
                    45
                );

                g.DrawString(
                    oggetto,
                    fontTesto,
                    Brushes.Black,
                    rectOggetto
                );

                top += 50;

                g.DrawLine(penna, left, top, right, top);
                top += 15;

                // ================= INTESTAZIONE =================

                string nomeTitolare = "";
                string indirizzoTitolare = "";
                string capTitolare = "";
                string cittaTitolare = "";
                string provinciaTitolare = "";
                string codiceFiscaleTitolare = "";
                string partitaIvaTitolare = "";
                string telefonoTitolare = "";
                string mailTitolare = "";
                string codiceAllevatore = "";

                string numeroRegistroA = "";
                string dataVidimazioneRegistroA = "";
                string numeroRegistroB = "";
                string dataVidimazioneRegistroB = "";

                // The cedente data is queried again on every page from the first row of Titolare.
                // If that table has no row, the block prints with empty fields and only the
                // separators.
                using (SqliteConnection conn =
                    new SqliteConnection(Program.StringaConnessione))
                {
                    conn.Open();

                    string sql = @"
        SELECT
            NomeRagioneSociale,
            Indirizzo,
            Cap,
            Citta,
            Provincia,
            Telefono,
            Email,
            CodiceAllevatore,
            PartitaIva,
            CodiceFiscale,
            NumeroRegistroA,
            DataVidimazioneRegistroA,
            NumeroRegistroB,
            DataVidimazioneRegistroB
        FROM Titolare
        LIMIT 1;";

                    using (SqliteCommand cmd = new SqliteCommand(sql, conn))
                    using (SqliteDataReader rd = cmd.ExecuteReader())
                    {
                        if (rd.Read())
                        {
                            // A DBNull value turns into an empty string here, so null columns
                            // print blank.
                            nomeTitolare = rd["NomeRagioneSociale"]?.ToString() ?? "";
                            indirizzoTitolare = rd["Indirizzo"]?.ToString() ?? "";
                            capTitolare = rd["Cap"]?.ToString() ?? "";
                            cittaTitolare = rd["Citta"]?.ToString() ?? "";
                            provinciaTitolare = rd["Provincia"]?.ToString() ?? "";
                            telefonoTitolare = rd["Telefono"]?.ToString() ?? "";
                            mailTitolare = rd["Email"]?.ToString() ?? "";
                            codiceAllevatore = rd["CodiceAllevatore"]?.ToString() ?? "";
                            partitaIvaTitolare = rd["PartitaIva"]?.ToString() ?? "";
                            codiceFiscaleTitolare = rd["CodiceFiscale"]?.ToString() ?? "";

                            numeroRegistroA = rd["NumeroRegistroA"]?.ToString() ?? "";
                            dataVidimazioneRegistroA = rd["DataVidimazioneRegistroA"]?.ToString() ?? "";

                            numeroRegistroB = rd["NumeroRegistroB"]?.ToString() ?? "";
                            dataVidimazioneRegistroB = rd["DataVidimazioneRegistroB"]?.ToString() ?? "";
                        }
                    }
                }

                g.DrawString(
                    "Cedente:",
                    fontSottotitolo,
                    Brushes.Black,
                    left,
                    top
                );

                top += 20;

                // The cedente block always takes four lines of 16, even when fields are empty, so
                // its height does not depend on the stored data.
                string riga1 = nomeTitolare;
                string riga2 = $"{indirizzoTitolare} - {capTitolare} {cittaTitolare} ({provinciaTitolare})";
                string riga3 = $"Codice fiscale: {codiceFiscaleTitolare}   Partita IVA: {partitaIvaTitolare}";
                string riga4 = $"Telefono: {telefonoTitolare}   E-mail: {mailTitolare}   Cod. allevatore: {codiceAllevatore}";

                g.DrawString(
                    riga1,
                    fontTesto,
                    Brushes.Black,
                    left,
                    top
                );

                top += 16;

                g.DrawString(
                    riga2,
                    fontTesto,
                    Brushes.Black,
                    left,
                    top
                );

                top += 16;

                g.DrawString(
                    riga3,
                    fontTesto,
                    Brushes.Black,
                    left,
                    top
                );

                top += 16;

                g.DrawString(
                    riga4,
                    fontTesto,
                    Brushes.Black,
                    left,
                    top
                );

                top += 16;

                // =================================================
                // RIGA REGISTRI ALLEGATO A / ALLEGATO B
                // =================================================

                string righeRegistri = "";

                // Builds one line from whichever registers have a number. A date is added only
                // next to its own number, and three spaces separate A from B. For example, if only
                // register B has the number X, the line is "Registro Allegato B: n. X".
                if (!string.IsNullOrWhiteSpace(numeroRegistroA))
                {
                    righeRegistri +=
                        $"Registro Allegato A: n. {numeroRegistroA}";

                    if (!string.IsNullOrWhiteSpace(dataVidimazioneRegistroA))
                    {
                        righeRegistri +=
                            $" - vidimato/rilasciato il {dataVidimazioneRegistroA}";
                    }
                }

                if (!string.IsNullOrWhiteSpace(numeroRegistroB))
                {
                    if (!string.IsNullOrWhiteSpace(righeRegistri))
                        righeRegistri += "   ";

                    righeRegistri +=
                        $"Registro Allegato B: n. {numeroRegistroB}";

                    if (!string.IsNullOrWhiteSpace(dataVidimazioneRegistroB))
                    {
                        righeRegistri +=
                            $" - vidimato/rilasciato il {dataVidimazioneRegistroB}";
                    }
                }

                if (!string.IsNullOrWhiteSpace(righeRegistri))
                {
                    g.DrawString(
                        righeRegistri,
                        fontTesto,
                        Brushes.Black,
                        left,
                        top
                    );
                }

                // 35 is added whether or not the register line was drawn, so the recipient block
                // starts at the same height either way.
                top += 35;

                // ================= DESTINATARIO =================

                g.DrawString(
                    "Destinatario:",
                    fontSottotitolo,
                    Brushes.Black,
                    left,
                    top
                );

                top += 20;

                // A dead or lost cessione has no recipient, so one label line replaces all the
                // recipient details.
                if (morte)
                {
                    g.DrawString(
                        "Morto/Smarrito",
                        fontTesto,
                        Brushes.Black,
                        left,
                        top
                    );

                    top += 16;
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(nominativoRicevente))
                    {
                        g.DrawString(
                            nominativoRicevente,
                            fontTesto,
                            Brushes.Black,
                            left,
                            top
                        );

                        top += 16;
                    }

                    // Address and locality are joined with " - " only when both exist. Locality is
                    // the CAP, the city and "(province)" joined by single spaces; for example,
                    // city X with province Y gives "X (Y)".
                    string riga =
                        indirizzoRicevente;

                    string localita = "";

                    if (!string.IsNullOrWhiteSpace(capRicevente))
                        localita += capRicevente;

                    if (!string.IsNullOrWhiteSpace(cittaRicevente))
                    {
                        if (localita.Length > 0)
                            localita += " ";

                        localita += cittaRicevente;
                    }

                    if (!string.IsNullOrWhiteSpace(provinciaRicevente))
                    {
                        if (localita.Length > 0)
                            localita += " ";

                        localita += $"({provinciaRicevente})";
                    }

                    if (!string.IsNullOrWhiteSpace(localita))
                    {
                        if (!string.IsNullOrWhiteSpace(riga))
                            riga += " - ";

                        riga += localita;
                    }

                    if (!string.IsNullOrWhiteSpace(riga))
                    {
                        g.DrawString(
                            riga,
                            fontTesto,
                            Brushes.Black,
                            left,
                            top
                        );

                        top += 16;
                    }

                    // Birth details take priority over tax codes: the fiscal line prints only when
                    // the date, place and province of birth are all empty.
                    if (!string.IsNullOrWhiteSpace(dataNato) ||
                        !string.IsNullOrWhiteSpace(luogoNato) ||
                        !string.IsNullOrWhiteSpace(provinciaNascita))
                    {
                        // The parts join as "Nato/a il D a L (P)". With only a place, the line
                        // starts with the place; with only a province, it is the bracketed
                        // province after a leading space.
                        string rigaNascita = "";

                        if (!string.IsNullOrWhiteSpace(dataNato))
                            rigaNascita = $"Nato/a il {dataNato}";

                        if (!string.IsNullOrWhiteSpace(luogoNato))
                        {
                            if (rigaNascita.Length > 0)
                                rigaNascita += " a ";

                            rigaNascita += luogoNato;
                        }

                        if (!string.IsNullOrWhiteSpace(provinciaNascita))
                            rigaNascita += $" ({provinciaNascita})";

                        if (!string.IsNullOrWhiteSpace(rigaNascita))
                        {
                            g.DrawString(
                                rigaNascita,
                                fontTesto,
                                Brushes.Black,
                                left,
                                top
                            );

                            top += 16;
                        }
                    }
                    else if (!string.IsNullOrWhiteSpace(codiceFiscaleRicevente) ||
                             !string.IsNullOrWhiteSpace(codiceIvaRicevente))
                    {
                        // The tax code and the VAT number share one line, separated by a single
                        // space.
                        string rigaFiscale = "";

                        if (!string.IsNullOrWhiteSpace(codiceFiscaleRicevente))
                            rigaFiscale = $"Codice fiscale: {codiceFiscaleRicevente}";

                        if (!string.IsNullOrWhiteSpace(codiceIvaRicevente))
                        {
                            if (rigaFiscale.Length > 0)
                                rigaFiscale += " ";

                            rigaFiscale += $"Partita IVA: {codiceIvaRicevente}";
                        }

                        g.DrawString(
                            rigaFiscale,
                            fontTesto,
                            Brushes.Black,
                            left,
                            top
                        );

                        top += 16;
                    }

                    // The contact line does not depend on the birth or fiscal branch and can
                    // follow either one.
                    if (!string.IsNullOrWhiteSpace(telefonoRicevente) ||
                        !string.IsNullOrWhiteSpace(mailRicevente))
                    {
                        string rigaContatti = "";

                        if (!string.IsNullOrWhiteSpace(telefonoRicevente))
                            rigaContatti = $"Telefono: {telefonoRicevente}";

                        if (!string.IsNullOrWhiteSpace(mailRicevente))
                        {
                            if (rigaContatti.Length > 0)
                                rigaContatti += "   ";

                            rigaContatti += $"E-mail: {mailRicevente}";
                        }

                        g.DrawString(
                            rigaContatti,
                            fontTesto,
                            Brushes.Black,
                            left,
                            top
                        );

                        top += 16;
                    }
                }

                // Gap before the table. The table starts wherever the variable-height blocks above
                // ended.
                top += 35;

                // ================= TABELLA =================

                using (Font fontIntestazioneTabella = new Font("Arial", 7, FontStyle.Bold))
                using (Font fontTabella = new Font("Arial", 7, FontStyle.Regular))
                {
                    // The header row is 28 high and every detail row 20.
                    float altezzaIntestazione = 28;

                    // ================= CALCOLO DINAMICO LARGHEZZA =================

                    float larghezzaQt = 30;
                    float larghezzaIdentificativo = 115;
                    float larghezzaComune = 250;
                    float larghezzaScientifico = 280;
                    float larghezzaAll = 35;
                    float larghezzaApp = 40;
                    float larghezzaFonte = 45;
                    float larghezzaProtocollo = 90;
                    float larghezzaDataProt = 70;

                    // The Ufficio column takes the width that is left: 1089 - 955 = 134 on this
                    // page. Widening any other column shrinks it, and it turns negative once the
                    // fixed widths pass 1089.
                    float larghezzaUfficio =
                        width -
                        larghezzaQt -
                        larghezzaIdentificativo -
                        larghezzaComune -
                        larghezzaScientifico -
                        larghezzaAll -
                        larghezzaApp -
                        larghezzaFonte -
                        larghezzaProtocollo -
                        larghezzaDataProt;

                    // x walks rightwards across the page, and each cell starts where the previous
                    // one ended.
                    float x = left;

                    RectangleF cQt = new RectangleF(
                        x, top, larghezzaQt, altezzaIntestazione); x += larghezzaQt;

                    RectangleF cId = new RectangleF(
                        x, top, larghezzaIdentificativo, altezzaIntestazione); x += larghezzaIdentificativo;

                    RectangleF cComune = new RectangleF(
                        x, top, larghezzaComune, altezzaIntestazione); x += larghezzaComune;

                    RectangleF cSc = new RectangleF(
                        x, top, larghezzaScientifico, altezzaIntestazione); x += larghezzaScientifico;

                    RectangleF cAll = new RectangleF(
                        x, top, larghezzaAll, altezzaIntestazione); x += larghezzaAll;

                    RectangleF cApp = new RectangleF(
                        x, top, larghezzaApp, altezzaIntestazione); x += larghezzaApp;

                    RectangleF cFonte = new RectangleF(
                        x, top, larghezzaFonte, altezzaIntestazione); x += larghezzaFonte;

                    RectangleF cProt = new RectangleF(
                        x, top, larghezzaProtocollo, altezzaIntestazione); x += larghezzaProtocollo;

                    RectangleF cData = new RectangleF(
                        x, top, larghezzaDataProt, altezzaIntestazione); x += larghezzaDataProt;

                    RectangleF cUfficio = new RectangleF(
                        x, top, larghezzaUfficio, altezzaIntestazione);

                    using (SolidBrush sfondo = new SolidBrush(
                        Color.Gainsboro))
                    {
                        // Each header cell gets a grey fill and then a border. The border is drawn
                        // after the fill so the fill does not cover it.
                        foreach (RectangleF rect in new[]
                        {
                            cQt, cId, cComune, cSc,
                            cAll, cApp, cFonte, cProt,
                            cData, cUfficio
                        })
                        {
                            g.FillRectangle(sfondo, rect);
                            g.DrawRectangle(
                                penna,
                                Rectangle.Round(rect)
                            );
                        }

                        using (StringFormat fmt =
                            new StringFormat
                            {
                                Alignment = StringAlignment.Center,
                                LineAlignment = StringAlignment.Center
                            })
                        using (StringFormat fmtTesto =
                            new StringFormat
                            {
                                Alignment = StringAlignment.Near,
                                LineAlignment = StringAlignment.Center,
                                Trimming = StringTrimming.EllipsisCharacter
                            })
                        {
                            g.DrawString("Qt.", fontIntestazioneTabella, Brushes.Black, cQt, fmt);
                            g.DrawString("Identificativo", fontIntestazioneTabella, Brushes.Black, cId, fmt);
                            g.DrawString("Nome comune", fontIntestazioneTabella, Brushes.Black, cComune, fmt);
                            g.DrawString("Nome scientifico", fontIntestazioneTabella, Brushes.Black, cSc, fmt);
                            g.DrawString("All.", fontIntestazioneTabella, Brushes.Black, cAll, fmt);
                            g.DrawString("App.", fontIntestazioneTabella, Brushes.Black, cApp, fmt);
                            g.DrawString("Fonte", fontIntestazioneTabella, Brushes.Black, cFonte, fmt);
                            g.DrawString("N° protocollo", fontIntestazioneTabella, Brushes.Black, cProt, fmt);
                            g.DrawString("Data prot.", fontIntestazioneTabella, Brushes.Black, cData, fmt);
                            g.DrawString("Ufficio Cites", fontIntestazioneTabella, Brushes.Black, cUfficio, fmt);

                            // Detail rows start directly under the header band.
                            top += altezzaIntestazione;

                            // Resumes at the first row not yet printed, which is 0 on the first
                            // page.
                            for (int i = primaRigaPagina; i < _dettagliCessioneSelezionata.Rows.Count; i++)
                            {
                                DataRow d = _dettagliCessioneSelezionata.Rows[i];
                                float altezzaRiga = 20;
                                x = left;

                                // A row that would pass the bottom margin (787 here) moves to the
                                // next page, and its index is saved for that page. The test is
                                // skipped for the first row of a page, so every page prints at
                                // least one row and pagination always moves forward. For example,
                                // with top at 770, 770 + 20 = 790 > 787, so that row moves to the
                                // next page.
                                if (i > primaRigaPagina && top + altezzaRiga > e.MarginBounds.Bottom)
                                {
                                    _rigaDaStampare = i;
                                    e.HasMorePages = true;
                                    return;
                                }

                                string quantita = Valore(d, "Quantita");
                                string identificativo = Valore(d, "Identificativo");
                                string comune = Valore(d, "NomeComune");
                                string scientifico = Valore(d, "NomeScientifico");
                                string allegato = Valore(d, "AllegatoCites");
                                string appendice = Valore(d, "AppendiceCites");
                                string fonte = Valore(d, "FonteCites");
                                string protocollo = Valore(d, "NumeroProtocollo");
                                string dataProt = Valore(d, "DataProtocollo");
                                string ufficio = Valore(d, "UfficioCites");

                                // The same widths and x walk as the header, so each data cell
                                // lines up under its title.
                                RectangleF gQt = new RectangleF(x, top, larghezzaQt, altezzaRiga); x += larghezzaQt;
                                RectangleF gId = new RectangleF(x, top, larghezzaIdentificativo, altezzaRiga); x += larghezzaIdentificativo;
                                RectangleF gComune = new RectangleF(x, top, larghezzaComune, altezzaRiga); x += larghezzaComune;
                                RectangleF gSc = new RectangleF(x, top, larghezzaScientifico, altezzaRiga); x += larghezzaScientifico;
                                RectangleF gAll = new RectangleF(x, top, larghezzaAll, altezzaRiga); x += larghezzaAll;
                                RectangleF gApp = new RectangleF(x, top, larghezzaApp, altezzaRiga); x += larghezzaApp;
                                RectangleF gFonte = new RectangleF(x, top, larghezzaFonte, altezzaRiga); x += larghezzaFonte;
                                RectangleF gProt = new RectangleF(x, top, larghezzaProtocollo, altezzaRiga); x += larghezzaProtocollo;
                                RectangleF gData = new RectangleF(x, top, larghezzaDataProt, altezzaRiga); x += larghezzaDataProt;
                                RectangleF gUfficio = new RectangleF(x, top, larghezzaUfficio, altezzaRiga);

                                foreach (RectangleF rect in new[]
                                {
                                    gQt, gId, gComune, gSc,
                                    gAll, gApp, gFonte, gProt,
                                    gData, gUfficio
                                })
                                {
                                    g.DrawRectangle(
                                        penna,
                                        Rectangle.Round(rect)
                                    );
                                }

                                // Names and free text align left and are cut at a word boundary
                                // when too long for the 20-high cell. Short codes, dates and
                                // quantities are centred.
                                using (StringFormat fmtTestoRiga =
                                    new StringFormat
                                    {
                                        Alignment = StringAlignment.Near,
                                        LineAlignment = StringAlignment.Center,
                                        Trimming = StringTrimming.Word
                                    })
                                using (StringFormat fmtCentrato =
                                    new StringFormat
                                    {
                                        Alignment = StringAlignment.Center,
                                        LineAlignment = StringAlignment.Center
                                    })
                                {
                                    g.DrawString(quantita, fontTabella, Brushes.Black, gQt, fmtCentrato);
                                    g.DrawString(identificativo, fontTabella, Brushes.Black, gId, fmtTestoRiga);
                                    g.DrawString(comune, fontTabella, Brushes.Black, gComune, fmtTestoRiga);
                                    g.DrawString(scientifico, fontTabella, Brushes.Black, gSc, fmtTestoRiga);
                                    g.DrawString(allegato, fontTabella, Brushes.Black, gAll, fmtCentrato);
                                    g.DrawString(appendice, fontTabella, Brushes.Black, gApp, fmtCentrato);
                                    g.DrawString(fonte, fontTabella, Brushes.Black, gFonte, fmtCentrato);
                                    g.DrawString(protocollo, fontTabella, Brushes.Black, gProt, fmtCentrato);
                                    g.DrawString(dataProt, fontTabella, Brushes.Black, gData, fmtCentrato);
                                    g.DrawString(ufficio, fontTabella, Brushes.Black, gUfficio, fmtTestoRiga);

                                    // After the last row, top sits right below the table, where
                                    // the signature fit check measures from.
                                    top += altezzaRiga;
                                }
                            }

                            // Place, date and signatures stay together: 120 high, 175 for the
                            // dead/lost declaration.
                            _rigaDaStampare = _dettagliCessioneSelezionata.Rows.Count;

                            // Only a page that has printed table rows may move the signatures on.
                            // The next page then starts at Rows.Count, prints the header blocks
                            // and an empty table header, and must draw the signatures even if they
                            // overflow, so the document always ends. With no detail rows at all,
                            // they are drawn on the first page. The 120 is the 35 + 40 + 45 of the
                            // steps below, and 175 adds the 55 for the declaration.
                            if (primaRigaPagina < _rigaDaStampare &&
                                top + (morte ? 175 : 120) > e.MarginBounds.Bottom)
                            {
                                e.HasMorePages = true;
                                return;
                            }

                            top += 35;

                            // The place is the cedente's city. The comma is added only when there
                            // is a city; otherwise only the document date prints.
                            string luogoData = cittaTitolare;

                            if (!string.IsNullOrWhiteSpace(luogoData))
                                luogoData += ", ";

                            luogoData += dataDocumento;

                            g.DrawString(luogoData, fontTesto, Brushes.Black, left, top);

                            top += 40;

                            // =================================================
                            // AREA FIRMA
                            // =================================================

                            if (morte)
                            {
                                // The declaration is drawn at a point rather than in a box, so it
                                // prints as one line from the left margin without wrapping.
                                string testoMorte =
                                    "Il cedente dichiara sotto la propria responsabilità che gli esemplari sopra indicati risultano morti o smarriti.";

                                g.DrawString(
                                    testoMorte,
                                    fontTesto,
                                    Brushes.Black,
                                    left,
                                    top
                                );

                                top += 55;

                                // A single signature is centred on the page: 40 + 1089 / 2 =
                                // 584.5. Its 260-wide line runs from 454.5 to 714.5.
                                float centroPagina = left + (width / 2);

                                using (StringFormat fmtFirma =
                                    new StringFormat()
                                    {
                                        Alignment = StringAlignment.Center
                                    })
                                {
                                    g.DrawString(
                                        "Firma del titolare",
                                        fontSottotitolo,
                                        Brushes.Black,
                                        centroPagina,
                                        top,
                                        fmtFirma
                                    );

                                    top += 45;

                                    g.DrawLine(
                                        penna,
                                        centroPagina - 130,
                                        top,
                                        centroPagina + 130,
                                        top
                                    );
                                }
                            }
                            else
                            {
                                // Two signatures, each centred 190 in from its own margin: the
                                // centres are at 230 and 939. Their 260-wide lines span 100 to 360
                                // and 809 to 1069.
                                float xCedente = left + 190;
                                float xRicevente = right - 190;

                                using (StringFormat fmtFirma =
                                    new StringFormat()
                                    {
                                        Alignment = StringAlignment.Center
                                    })
                                {
                                    g.DrawString(
                                        "Cedente",
                                        fontSottotitolo,
                                        Brushes.Black,
                                        xCedente,
                                        top,
                                        fmtFirma
                                    );

                                    g.DrawString(
                                        "Ricevente",
                                        fontSottotitolo,
                                        Brushes.Black,
                                        xRicevente,
                                        top,
                                        fmtFirma
                                    );

                                    top += 45;

                                    g.DrawLine(
                                        penna,
                                        xCedente - 130,
                                        top,
                                        xCedente + 130,
                                        top
                                    );

                                    g.DrawLine(
                                        penna,
                                        xRicevente - 130,
                                        top,
                                        xRicevente + 130,
                                        top
                                    );
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Printing needs a loaded cessione. The id alone is not enough: the header row must also
        /// be there, because PrintPage would draw a blank page without it.
        /// </summary>
        private void btnStampaCessione_Click(object sender, EventArgs e)
        {
            if (!_idCessioneSelezionata.HasValue ||
                _datiCessioneSelezionata.Rows.Count == 0)
            {
                MessageBox.Show(
                    "Selezionare prima una cessione da stampare.",
                    "Stampa Cessione",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

                return;
            }

            try
            {
                using (PrintDialog pd = new PrintDialog())
                {
                    // The dialog writes the chosen printer and settings into the same document the
                    // preview uses. Cancelling leaves without printing.
                    pd.Document = documentoCessioneStorica;
                    pd.UseEXDialog = true;

                    if (pd.ShowDialog(this) != DialogResult.OK)
                        return;

                    // Print raises BeginPrint, so pagination restarts at row 0 whatever the
                    // preview's last run left. PrintPage then runs until a page reports no more
                    // pages.
                    documentoCessioneStorica.Print();

                    // Shown once Print returns without throwing.
                    MessageBox.Show(
                        "Stampa della cessione completata.",
                        "Stampa Cessione",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Errore durante la stampa della cessione:\n\n" + ex.Message,
                    "Stampa Cessione",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Disposes the component container if there is one, then lets the base Form dispose the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the six controls, places them at fixed positions in an 936 x 810 client area and
        /// wires the handlers. Layout is suspended meanwhile so it is computed once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            txtRicercaCessioni = new TextBox();
            label1 = new Label();
            dgvCessioni = new DataGridView();
            pnlAnteprimaCessione = new Panel();
            btnStampaCessione = new Button();
            label2 = new Label();
            ((System.ComponentModel.ISupportInitialize)dgvCessioni).BeginInit();
            SuspendLayout();
            // 
            // txtRicercaCessioni
            // 
            txtRicercaCessioni.Location = new Point(156, 12);
            txtRicercaCessioni.Name = "txtRicercaCessioni";
            txtRicercaCessioni.Size = new Size(297, 23);
            txtRicercaCessioni.TabIndex = 0;
            txtRicercaCessioni.TextChanged += txtRicercaCessioni_TextChanged;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(63, 20);
            label1.Name = "label1";
            label1.Size = new Size(90, 15);
            label1.TabIndex = 1;
            label1.Text = "Cerca Cessione:";
            // 
            // dgvCessioni
            // 
            dgvCessioni.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvCessioni.Location = new Point(12, 41);
            dgvCessioni.Name = "dgvCessioni";
            dgvCessioni.Size = new Size(912, 175);
            dgvCessioni.TabIndex = 2;
            dgvCessioni.CellClick += dgvCessioni_CellClick;
            dgvCessioni.CellContentClick += dgvCessioni_CellContentClick;
            // 
            // pnlAnteprimaCessione
            // 
            pnlAnteprimaCessione.Location = new Point(12, 222);
            pnlAnteprimaCessione.Name = "pnlAnteprimaCessione";
            pnlAnteprimaCessione.Size = new Size(912, 547);
            pnlAnteprimaCessione.TabIndex = 3;
            // 
            // btnStampaCessione
            // 
            btnStampaCessione.BackColor = Color.FromArgb(192, 255, 255);
            btnStampaCessione.Location = new Point(778, 775);
            btnStampaCessione.Name = "btnStampaCessione";
            btnStampaCessione.Size = new Size(146, 23);
            btnStampaCessione.TabIndex = 4;
            btnStampaCessione.Text = "Stampa Cessione";
            btnStampaCessione.UseVisualStyleBackColor = false;
            btnStampaCessione.Click += btnStampaCessione_Click;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label2.ForeColor = Color.Blue;
            label2.Location = new Point(456, 16);
            label2.Name = "label2";
            label2.Size = new Size(473, 13);
            label2.TabIndex = 5;
            label2.Text = "Cerca su: Numero cessione - Destinatario - Identificativo - Nome comune - Nome scientifico";
            // 
            // FormCessioni
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(936, 810);
            Controls.Add(label2);
            Controls.Add(btnStampaCessione);
            Controls.Add(pnlAnteprimaCessione);
            Controls.Add(dgvCessioni);
            Controls.Add(label1);
            Controls.Add(txtRicercaCessioni);
            Name = "FormCessioni";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "FormCessioni";
            ((System.ComponentModel.ISupportInitialize)dgvCessioni).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
