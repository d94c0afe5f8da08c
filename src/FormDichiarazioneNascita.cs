/*
 * Shows a birth declaration form whose fields are all filled from the constructor and cannot be
 * edited. The constructor picks one of two layouts from the model string, and CaricaPunto3 loads
 * the specimen rows from the Nascite table by id. The Stampa button calls GeneraPdfCites, which
 * reads the controls' Text values back out and draws them at fixed coordinates onto a PDF
 * template, then saves and opens a timestamped copy. Only after that succeeds is Archivia enabled.
 * Archivia runs one transaction that creates a DichiarazioniNascita row with the next per-year
 * number and links every id in idNasciteDichiarazione to it. It rolls everything back if any
 * specimen is already linked.
 */
using Microsoft.Data.Sqlite;
using PdfSharp.Drawing;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using PdfSharp.Pdf.IO;

namespace GarneRel
{
    public partial class FormDichiarazioneNascita : Form
    {
        #region VariabiliPD 
        /// <summary>
        /// The ids that btnArchivia_Click links to the new declaration. This list is not read back
        /// from the grid, so specimens that are not displayed or not printed are still archived.
        /// </summary>
        List<long> idNasciteDichiarazione = new List<long>();
        /// <summary>
        /// Print document whose PrintPage handler draws only a title and the model label. It is set
        /// to portrait A4 in the constructor.
        /// </summary>
        private PrintDocument documentoStampa = null;
        #endregion

        public FormDichiarazioneNascita(
            string modello,
            List<long> idNascite,
            string ufficioCites,
            string generalita1,
            string generalita2,
            string domicilio1,
            string domicilio2,
            string indirizzo1,
            string indirizzo2,
            string telefonoFax1,
            string telefonoFax2,
            string luogo,

            // Modello A
            string certificatoMaschio,
            string certificatoFemmina,
            string marcaturaMaschio,
            string marcaturaFemmina,
            string licenzaMaschio,
            string licenzaFemmina,
            string altroMaschio,
            string altroFemmina,

            // Modello B
            bool conformitaSi,
            DateTime dataPresentazione,
            string estremoProtocollo,
            string licenzaImportazioneB,
            string certificatoCitesB,
            string marcaturaRiproduttoriB,
            string altroB)
        {
            // Must run first, because every statement below writes to controls that
            // InitializeComponent creates.
            InitializeComponent();

            // Takes a copy of the caller's list, so later changes the caller makes to its own list
            // do not change which specimens get archived.
            idNasciteDichiarazione =new List<long>(idNascite);

            // =========================
            // EVENTI FORM
            // =========================
            this.btnStampa.Click += new EventHandler(this.btnStampa_Click);
            // The button handlers are attached here rather than in the designer file, so removing
            // these lines leaves the buttons inert.
            this.btnAnnulla.Click += new EventHandler(this.btnAnnulla_Click);
            this.btnArchivia.Click += new EventHandler(this.btnArchivia_Click);

            // Created once per form instance and reused for every print request.
            documentoStampa = new PrintDocument();

            // A4 verticale
            documentoStampa.DefaultPageSettings.PaperSize = new PaperSize("A4", 827, 1169);
            // PaperSize takes hundredths of an inch, so 827 by 1169 is 8.27 by 11.69 inches, the
            // A4 sheet, kept upright.
            documentoStampa.DefaultPageSettings.Landscape = false;

            // Only DocumentoStampa_PrintPage draws on this document. It produces a single fixed
            // page.
            documentoStampa.PrintPage += new PrintPageEventHandler(DocumentoStampa_PrintPage);
            // =========================
            // DATI COMUNI
            // =========================
            lblModello.Text = "Modello " + modello;

            // The common fields are filled for both models. GeneraPdfCites later reads these same
            // Text values back, so the controls act as the data store for printing.
            txtUfficioCites.Text = ufficioCites;
            txtGeneralita1.Text = generalita1;
            txtGeneralita2.Text = generalita2;
            txtDomicilio1.Text = domicilio1;
            txtDomicilio2.Text = domicilio2;
            txtIndirizzo1.Text = indirizzo1;
            txtIndirizzo2.Text = indirizzo2;
            txtTelefonoFax1.Text = telefonoFax1;
            txtTelefonoFax2.Text = telefonoFax2;
            txtLuogo.Text = luogo;

            // =========================
            // MODELLO A
            // =========================
            if (modello == "SCT1/A")
            {
                // Both group boxes sit at the same location and size in the designer, so exactly
                // one must be visible or they overlap. For model A the B arguments are ignored.
                grpPunto4A.Visible = true;
                grpPunto4B.Visible = false;

                // The A fields are copied as given. Null arguments leave the boxes empty, and
                // GeneraPdfCites then prints nothing for them.
                txtACertificatoMaschio.Text = certificatoMaschio;
                txtACertificatoFemmina.Text = certificatoFemmina;
                txtAMarcaturaMaschio.Text = marcaturaMaschio;
                txtAMarcaturaFemmina.Text = marcaturaFemmina;
                txtALicenzaMaschio.Text = licenzaMaschio;
                txtALicenzaFemmina.Text = licenzaFemmina;
                txtAAltroMaschio.Text = altroMaschio;
                txtAAltroFemmina.Text = altroFemmina;
            }
            // =========================
            // MODELLO B
            // =========================
            else
            {
                // Any model string other than exactly "SCT1/A" takes this branch, and the A
                // arguments are ignored.
                grpPunto4A.Visible = false;
                grpPunto4B.Visible = true;

                // Both radio buttons are set explicitly, so the state does not depend on the
                // designer default, where No is checked.
                rbBConformitaSi.Checked = conformitaSi;
                rbBConformitaNo.Checked = !conformitaSi;

                // DateTimePicker.Value throws if the date lies outside the picker's MinDate to
                // MaxDate range, for example a default DateTime. That would abort construction of
                // the form.
                dtpBDataPresentazione.Value = dataPresentazione;

                // The B text fields are copied verbatim. GeneraPdfCites decides whether each one
                // gets a check mark by testing it for whitespace-only content.
                txtBEstremiProtocollo.Text = estremoProtocollo;
                txtBLicenzaImportazione.Text = licenzaImportazioneB;
                txtBCertificatoCites.Text = certificatoCitesB;
                txtBMarcaturaRiproduttori.Text = marcaturaRiproduttoriB;
                txtBAltro.Text = altroB;
            }

            // Archiving is blocked until btnStampa_Click gets true back from GeneraPdfCites. This
            // ties the archive to a generated PDF within this form instance.
            btnArchivia.Enabled = false;

            // =========================
            // CARICA PUNTO 3
            // =========================
            CaricaPunto3(idNascite);

            // Icon loading is best-effort. Any exception from path resolution or from reading the
            // file is swallowed, and the form keeps the default icon.
            try
            {
                
                // Program.PercorsoImmagine maps the file name to a path. Existence is checked
                // before the Icon constructor tries to read it.
                string icona =
                    Program.PercorsoImmagine("Logo.ico");
                // A missing icon file is skipped without an exception being raised.
                if (File.Exists(icona))
                {
                    // Replaces the window icon only when the file exists and loads.
                    this.Icon = new Icon(icona);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds the specimen grid by running one parameterized query per id on a single open
        /// connection. Rows appear in the order of idNascite. Any failure shows a message and
        /// leaves whatever rows were already added.
        /// </summary>
        private void CaricaPunto3(List<long> idNascite)
        {
            try
            {
                // Clearing first makes a repeated call replace the rows instead of appending
                // duplicates.
                dgvPunto3.Rows.Clear();

                using (SqliteConnection conn =
                    new SqliteConnection(Program.StringaConnessione))
                {
                    conn.Open();

                    // The row number advances only when a record is found, so numbering stays
                    // contiguous. Ids [5, 9, 12] with 9 missing give rows numbered 1 and 2.
                    int numero = 1;

                    foreach (long id in idNascite)
                    {
                        // Both date columns are read so the row can prefer the declared birth date
                        // over the stored one.
                        string sql = @"
                    SELECT
                        NomeScientifico,
                        NomeComune,
                        DataNascita,
                        DataNascitaDichiarata,
                        TipoMarcatura,
                        Identificativo
                    FROM Nascite
                    WHERE Id = @Id;
                                ";

                        using (SqliteCommand cmd =
                            new SqliteCommand(sql, conn))
                        {
                            // The id is bound as a parameter rather than concatenated into the SQL
                            // text.
                            cmd.Parameters.AddWithValue("@Id", id);

                            using (SqliteDataReader rdr =
                                cmd.ExecuteReader())
                            {
                                // An id with no matching row is skipped with no message. The id
                                // still remains in idNasciteDichiarazione.
                                if (!rdr.Read())
                                    continue;

                                // The six values follow the column order colNumero through
                                // colEstremiMarcatura. A null column becomes an empty string. The
                                // date cell uses DataNascitaDichiarata when it is non-null and
                                // non-blank, otherwise DataNascita. So a declared date of "  "
                                // falls back to the stored birth date.
                                dgvPunto3.Rows.Add(
                                    numero,

                                    rdr["NomeScientifico"]?.ToString() ?? "",
                                    rdr["NomeComune"]?.ToString() ?? "",

                                    rdr["DataNascitaDichiarata"] != DBNull.Value &&
                                    !string.IsNullOrWhiteSpace(
                                        rdr["DataNascitaDichiarata"]?.ToString())
                                        ? rdr["DataNascitaDichiarata"]?.ToString() ?? ""
                                        : rdr["DataNascita"]?.ToString() ?? "",

                                    rdr["TipoMarcatura"]?.ToString() ?? "",
                                    rdr["Identificativo"]?.ToString() ?? ""
                                );

                                numero++;
                            }
                        }
                    }

                    // Removes the default first-row selection so no row appears highlighted when
                    // the form opens.
                    dgvPunto3.ClearSelection();
                }
            }
            catch (Exception ex)
            {
                // The exception text is shown to the user. The constructor then continues, so the
                // form opens with an empty or partial grid.
                MessageBox.Show(
                    "Errore durante il caricamento degli esemplari:\n\n" +
                    ex.Message,
                    "Errore",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Draws a single page with a bold title and a test line at fixed positions.
        /// lblModello.Text already begins with "Modello ", so the second line reads "Prova stampa
        /// modello Modello SCT1/A".
        /// </summary>
        private void DocumentoStampa_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;

            using (Font fontTitolo = new Font("Arial", 16, FontStyle.Bold))
            using (Font fontTesto = new Font("Arial", 10, FontStyle.Regular))
            {
                g.DrawString(
                    "DICHIARAZIONE DI NASCITA",
                    fontTitolo,
                    Brushes.Black,
                    70,
                    70);

                g.DrawString(
                    "Prova stampa modello " + lblModello.Text,
                    fontTesto,
                    Brushes.Black,
                    70,
                    110);

                // A single page only, so the print engine stops after this call.
                e.HasMorePages = false;
            }
        }
        /// <summary>
        /// Generates the PDF and, on success, unlocks archiving. A failed or cancelled generation
        /// leaves Archivia disabled.
        /// </summary>
        private void btnStampa_Click(object sender, EventArgs e)
        {
            // GeneraPdfCites reports its own errors, so this handler only reacts to the boolean
            // result.
            if (GeneraPdfCites())
            {
                btnArchivia.Enabled = true;
            }
        }

        /// <summary>
        /// Opens the model template from the local application data folder in modify mode and draws
        /// text on page 1 only. Each model uses its own coordinate set. The method then saves a
        /// timestamped copy and opens it with the shell. It returns true only after the save and
        /// the launch both succeed, and false when the template is missing or any exception occurs.
        /// </summary>
        private bool GeneraPdfCites()
        {
            try
            {
                // Templates and generated files share this folder, a GarneRel\ModelliCites
                // subfolder under the user's LocalApplicationData.
                string cartellaModelli =
                    Path.Combine(
                        Environment.GetFolderPath(
                            Environment.SpecialFolder.LocalApplicationData),
                        "GarneRel",
                        "ModelliCites");

                // Any label without "SCT1/A" selects the B template. If the label contains neither
                // "SCT1/A" nor "SCT1/B", the B file is opened but neither drawing block below
                // runs.
                string nomeFile =
                    lblModello.Text.Contains("SCT1/A")
                    ? "SCT1_A.pdf"
                    : "SCT1_B.pdf";

                string pdfModello =
                    Path.Combine(cartellaModelli, nomeFile);

                // The name carries the current time to the second in yyyyMMdd_HHmmss form, so
                // repeated prints create separate files and the template is never overwritten.
                string pdfOutput =
                    Path.Combine(
                        cartellaModelli,
                        "Dichiarazione_Nascita_" +
                        DateTime.Now.ToString("yyyyMMdd_HHmmss") +
                        ".pdf");

                // Checked before PdfReader.Open so a missing template produces a specific warning
                // rather than the generic error below.
                if (!File.Exists(pdfModello))
                {
                    MessageBox.Show(
                        "Modello CITES non trovato:\n\n" + pdfModello,
                        "Modello mancante",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                    // Returning false keeps Archivia disabled.
                    return false;
                }

                // Modify mode allows drawing onto the existing page content. Only Pages[0] gets a
                // graphics context, so any further template pages are saved unchanged.
                using (PdfSharp.Pdf.PdfDocument documento =
                    PdfReader.Open(
                        pdfModello,
                        PdfSharp.Pdf.IO.PdfDocumentOpenMode.Modify))
                using (XGraphics gfx =
                    XGraphics.FromPdfPage(documento.Pages[0]))
                {
                    // Regular 10-point Arial is used for the header fields and for the place and
                    // date line.
                    XFont font =
                        new XFont("Arial", 10, XFontStyleEx.Regular);

                    // The same black brush is used for every string on the page.
                    XBrush brush = XBrushes.Black;

                    // =========================
                    // INTESTAZIONE COMUNE
                    // =========================

                    if (lblModello.Text.Contains("SCT1/A"))
                    {
                        // =========================
                        // UFFICIO CITES
                        // =========================
                        gfx.DrawString(
                            txtUfficioCites.Text.Trim(),
                            font,
                            brush,
                            new XPoint(400, 46));

                        // =========================
                        // DATI DICHIARANTE
                        // =========================
                        gfx.DrawString(
                            txtGeneralita1.Text.Trim(),
                            font,
                            brush,
                            new XPoint(30, 138));

                        // Paired lines are drawn 17 points apart (138 and 155 here), and the
                        // right-hand column starts at x 325.
                        gfx.DrawString(
                            txtGeneralita2.Text.Trim(),
                            font,
                            brush,
                            new XPoint(30, 155));

                        gfx.DrawString(
                            txtDomicilio1.Text.Trim(),
                            font,
                            brush,
                            new XPoint(30, 190));

                        gfx.DrawString(
                            txtDomicilio2.Text.Trim(),
                            font,
                            brush,
                            new XPoint(30, 207));

                        gfx.DrawString(
                            txtIndirizzo1.Text.Trim(),
                            font,
                            brush,
                            new XPoint(325, 138));

                        gfx.DrawString(
                            txtIndirizzo2.Text.Trim(),
                            font,
                            brush,
                            new XPoint(325, 155));

                        gfx.DrawString(
                            txtTelefonoFax1.Text.Trim(),
                            font,
                            brush,
                            new XPoint(325, 190));

                        gfx.DrawString(
                            txtTelefonoFax2.Text.Trim(),
                            font,
                            brush,
                            new XPoint(325, 207));

                        // =========================
                        // PUNTO 3 - ESEMPLARI
                        // =========================

                        XFont fontTabella =
                            new XFont("Arial", 8, XFontStyleEx.Regular);

                        // The row y is yIniziale + (rigaCorrente - 1) * altezzaRiga. The third row
                        // lands at 278 + 2 * 17 = 312, and the sixth at 363.
                        double yIniziale = 278;
                        double altezzaRiga = 17;

                        // The counter starts at 1 so the first row uses yIniziale exactly.
                        int rigaCorrente = 1;

                        foreach (DataGridViewRow riga in dgvPunto3.Rows)
                        {
                            // Skips the grid's placeholder input row if it is ever present, so it
                            // never uses up a printed slot.
                            if (riga.IsNewRow)
                                continue;

                            // At most six specimens are printed. Any later grid rows are left off
                            // the PDF, yet their ids are still archived.
                            if (rigaCorrente > 6)
                                break;

                            // The cells are looked up by column name, so renaming a designer
                            // column breaks this lookup.
                            string nomeScientifico =
                                riga.Cells["colNomeScientifico"].Value?.ToString() ?? "";

                            string nomeComune =
                                riga.Cells["colNomeComune"].Value?.ToString() ?? "";

                            // Names are cut to their first 25 characters so they stay inside the
                            // template's column. A 30-character name loses its last 5 characters.
                            if (nomeScientifico.Length > 25)
                                nomeScientifico = nomeScientifico.Substring(0, 25);

                            if (nomeComune.Length > 25)
                                nomeComune = nomeComune.Substring(0, 25);

                            string dataNascita =
                                riga.Cells["colDataNascita"].Value?.ToString() ?? "";

                            string tipoMarcatura =
                                riga.Cells["colTipoMarcatura"].Value?.ToString() ?? "";

                            string estremi =
                                riga.Cells["colEstremiMarcatura"].Value?.ToString() ?? "";

                            // The stored date text is parsed with the current culture and
                            // rewritten as dd/MM/yyyy. Text that does not parse is printed
                            // unchanged.
                            if (DateTime.TryParse(dataNascita, out DateTime dataTmp))
                            {
                                dataNascita = dataTmp.ToString("dd/MM/yyyy");
                            }

                            // The position is recomputed per row from the counter, not
                            // accumulated, so a skipped row leaves no gap.
                            double y = yIniziale +
                                       ((rigaCorrente - 1) * altezzaRiga);

                            // nome scientifico
                            gfx.DrawString(
                                nomeScientifico,
                                fontTabella,
                                brush,
                                new XPoint(51, y));

                            // nome comune
                            gfx.DrawString(
                                nomeComune,
                                fontTabella,
                                brush,
                                new XPoint(158, y));

                            // data nascita
                            gfx.DrawString(
                                dataNascita,
                                fontTabella,
                                brush,
                                new XPoint(275, y));

                            // tipo marcatura
                            gfx.DrawString(
                                tipoMarcatura,
                                fontTabella,
                                brush,
                                new XPoint(350, y));

                            // estremi marcatura
                            gfx.DrawString(
                                estremi,
                                fontTabella,
                                brush,
                                new XPoint(455, y));

                            // The counter is advanced only for drawn rows, and it drives both the
                            // y position and the six-row limit.
                            rigaCorrente++;
                        }
                        // =========================
                        // PUNTO 4A - LICENZA / CERTIFICATO / MARCATURA
                        // =========================

                        XFont fontDatiA =
                            new XFont("Arial", 9, XFontStyleEx.Regular);

                        // The bold font is used only for the X check marks. The data lines use
                        // fontDatiA.
                        XFont fontSpunta =
                            new XFont("Arial", 9, XFontStyleEx.Bold);

                        // -------------------------
                        // LICENZA
                        // punto 4 lett. a)
                        // -------------------------

                        bool licenzaPresente =
                            !string.IsNullOrWhiteSpace(txtALicenzaMaschio.Text) ||
                            !string.IsNullOrWhiteSpace(txtALicenzaFemmina.Text);
                        // The box is marked when either the male or the female field has
                        // non-whitespace text. The two text lines below are drawn in either case.
                        if (licenzaPresente)
                        {
                            // The X sits at x 28, written as 10 + 18, which is the same column
                            // used by every A-model check mark.
                            gfx.DrawString(
                                "X",
                                fontSpunta,
                                brush,
                                new XPoint(
                                    10 + 18,
                                    467));
                        }

                        // The male and female lines for each A block are drawn 16 or 17 points
                        // apart at x 72, below that block's check mark.
                        gfx.DrawString(
                            txtALicenzaMaschio.Text.Trim(),
                            fontDatiA,
                            brush,
                            new XPoint(72, 480));

                        // The female licence line is drawn at y 497, just below the male line at
                        // 480.
                        gfx.DrawString(
                            txtALicenzaFemmina.Text.Trim(),
                            fontDatiA,
                            brush,
                            new XPoint(72, 497));

                        // -------------------------
                        // CERTIFICATO
                        // punto 4 lett. a)
                        // -------------------------

                        bool certificatoPresente =
                            !string.IsNullOrWhiteSpace(txtACertificatoMaschio.Text) ||
                            !string.IsNullOrWhiteSpace(txtACertificatoFemmina.Text);

                        // The certificate box follows the same either-sex rule as the licence box.
                        if (certificatoPresente)
                        {
                            gfx.DrawString(
                                "X",
                                fontSpunta,
                                brush,
                                new XPoint(10 + 18,
                                515));
                        }

                        // The male certificate line is drawn at y 529.
                        gfx.DrawString(
                            txtACertificatoMaschio.Text.Trim(),
                            fontDatiA,
                            brush,
                            new XPoint(72, 529));

                        // The female certificate line is drawn at y 545.
                        gfx.DrawString(
                            txtACertificatoFemmina.Text.Trim(),
                            fontDatiA,
                            brush,
                            new XPoint(72, 545));

                        // -------------------------
                        // MARCATURA
                        // punto 4 lett. a)
                        // -------------------------

                        bool marcaturaPresente =
                            !string.IsNullOrWhiteSpace(txtAMarcaturaMaschio.Text) ||
                            !string.IsNullOrWhiteSpace(txtAMarcaturaFemmina.Text);

                        // The marking box is marked when either marking field is non-blank.
                        if (marcaturaPresente)
                        {
                            gfx.DrawString(
                                "X",
                                fontSpunta,
                                brush,
                                new XPoint(10 + 18,
                                566));
                        }

                        // The male marking line is drawn at y 578.
                        gfx.DrawString(
                            txtAMarcaturaMaschio.Text.Trim(),
                            fontDatiA,
                            brush,
                            new XPoint(72, 578));

                        // The female marking line is drawn at y 594.
                        gfx.DrawString(
                            txtAMarcaturaFemmina.Text.Trim(),
                            fontDatiA,
                            brush,
                            new XPoint(72, 594));

                        // -------------------------
                        // ALTRO
                        // -------------------------

                        bool altroPresente =
                            !string.IsNullOrWhiteSpace(txtAAltroMaschio.Text) ||
                            !string.IsNullOrWhiteSpace(txtAAltroFemmina.Text);

                        // The "altro" box follows the same either-sex rule as the three blocks
                        // above.
                        if (altroPresente)
                        {
                            gfx.DrawString(
                                "X",
                                fontSpunta,
                                brush,
                                new XPoint(10 + 18,
                                611));
                        }

                        // The male "altro" line is drawn at y 623.
                        gfx.DrawString(
                            txtAAltroMaschio.Text.Trim(),
                            fontDatiA,
                            brush,
                            new XPoint(72, 623));

                        // The female "altro" line is drawn at y 640.
                        gfx.DrawString(
                            txtAAltroFemmina.Text.Trim(),
                            fontDatiA,
                            brush,
                            new XPoint(72, 640));
                        // =========================
                        // LUOGO E DATA FINALI
                        // =========================

                        string testoLuogoData =
                            txtLuogo.Text.Trim() +
                            ", " +
                            DateTime.Today.ToString("dd/MM/yyyy");
                            
                        // Prints the place followed by today's date at generation time, such as
                        // "Roma, 05/03/2025". An empty place still prints ", " and the date.
                        gfx.DrawString(
                            testoLuogoData,
                            font,
                            brush,
                            new XPoint(110, 692));
                    }


                    // This is a separate if rather than else, so exactly one block runs only when
                    // the label holds one of the two model codes.
                    if (lblModello.Text.Contains("SCT1/B"))
                    {
                       
                        // =========================
                        // INTESTAZIONE COMUNE MODELLO B
                        // =========================

                        // =========================
                        // UFFICIO CITES
                        // =========================
                        gfx.DrawString(
                            txtUfficioCites.Text.Trim(),
                            font,
                            brush,
                            new XPoint(400, 46));

                        // =========================
                        // DATI DICHIARANTE
                        // =========================
                        gfx.DrawString(
                            txtGeneralita1.Text.Trim(),
                            font,
                            brush,
                            new XPoint(30, 126));

                        // The B header uses the same x positions as A, but every y is 12 points
                        // higher (126 instead of 138).
                        gfx.DrawString(
                            txtGeneralita2.Text.Trim(),
                            font,
                            brush,
                            new XPoint(30, 143));

                        // The first domicile line is drawn at y 178, 12 points above its A
                        // position.
                        gfx.DrawString(
                            txtDomicilio1.Text.Trim(),
                            font,
                            brush,
                            new XPoint(30, 178));

                        // The second domicile line is drawn at y 195.
                        gfx.DrawString(
                            txtDomicilio2.Text.Trim(),
                            font,
                            brush,
                            new XPoint(30, 195));

                        // The first address line is drawn at y 126 in the right-hand column.
                        gfx.DrawString(
                            txtIndirizzo1.Text.Trim(),
                            font,
                            brush,
                            new XPoint(325, 126));

                        // The second address line is drawn at y 143.
                        gfx.DrawString(
                            txtIndirizzo2.Text.Trim(),
                            font,
                            brush,
                            new XPoint(325, 143));

                        // The first phone/fax line is drawn at y 178.
                        gfx.DrawString(
                            txtTelefonoFax1.Text.Trim(),
                            font,
                            brush,
                            new XPoint(325, 178));

                        // The second phone/fax line is drawn at y 195.
                        gfx.DrawString(
                            txtTelefonoFax2.Text.Trim(),
                            font,
                            brush,
                            new XPoint(325, 195));

                       

                        // =========================
                        // PUNTO 3 - ESEMPLARI
                        // =========================

                        XFont fontTabella =
                            new XFont("Arial", 8, XFontStyleEx.Regular);

                        // The B table starts 2 points higher than A's 278, so the third row lands
                        // at 276 + 34 = 310. The other rules match the A table.
                        double yIniziale = 276;
                        double altezzaRiga = 17;

                        // The counter starts at 1, as in the A table.
                        int rigaCorrente = 1;

                        foreach (DataGridViewRow riga in dgvPunto3.Rows)
                        {
                            // The placeholder row is skipped exactly as in the A loop.
                            if (riga.IsNewRow)
                                continue;

                            // Here too only the first six rows are printed.
                            if (rigaCorrente > 6)
                                break;

                            // The cells are read by the same designer column names as the A loop.
                            string nomeScientifico =
                                riga.Cells["colNomeScientifico"].Value?.ToString() ?? "";

                            // The common name is read here and trimmed to 25 characters just
                            // below.
                            string nomeComune =
                                riga.Cells["colNomeComune"].Value?.ToString() ?? "";

                            // The same 25-character cut as the A table applies.
                            if (nomeScientifico.Length > 25)
                                nomeScientifico = nomeScientifico.Substring(0, 25);

                            // The common name is cut in the same way.
                            if (nomeComune.Length > 25)
                                nomeComune = nomeComune.Substring(0, 25);

                            // The date text comes from the cell already chosen between declared
                            // and stored date in CaricaPunto3.
                            string dataNascita =
                                riga.Cells["colDataNascita"].Value?.ToString() ?? "";

                            // The marking type is printed without truncation.
                            string tipoMarcatura =
                                riga.Cells["colTipoMarcatura"].Value?.ToString() ?? "";

                            // The marking details are printed without truncation.
                            string estremi =
                                riga.Cells["colEstremiMarcatura"].Value?.ToString() ?? "";

                            // The same culture-dependent parse and dd/MM/yyyy reformat as the A
                            // table is applied.
                            if (DateTime.TryParse(dataNascita, out DateTime dataTmp))
                            {
                                dataNascita = dataTmp.ToString("dd/MM/yyyy");
                            }

                            // The y for the nth row is 276 + (n - 1) * 17.
                            double y = yIniziale +
                                       ((rigaCorrente - 1) * altezzaRiga);

                            // nome scientifico
                            gfx.DrawString(
                                nomeScientifico,
                                fontTabella,
                                brush,
                                new XPoint(51, y));

                            // nome comune
                            gfx.DrawString(
                                nomeComune,
                                fontTabella,
                                brush,
                                new XPoint(158, y));

                            // data nascita
                            gfx.DrawString(
                                dataNascita,
                                fontTabella,
                                brush,
                                new XPoint(275, y));

                            // tipo marcatura
                            gfx.DrawString(
                                tipoMarcatura,
                                fontTabella,
                                brush,
                                new XPoint(350, y));

                            // estremi marcatura
                            gfx.DrawString(
                                estremi,
                                fontTabella,
                                brush,
                                new XPoint(455, y));

                            // The counter drives both the row position and the six-row limit.
                            rigaCorrente++;
                        }
                        // =========================
                        // PUNTO 4B - DICHIARAZIONE CONFORMITÀ
                        // =========================

                        XFont fontMarcaB =
                            new XFont("Arial", 9, XFontStyleEx.Regular);

                        // The bold font serves only the X marks in the B section.
                        XFont fontSpuntaB =
                            new XFont("Arial", 9, XFontStyleEx.Bold);

                        // -------------------------
                        // SPUNTA CONFORME / NON CONFORME
                        // -------------------------

                        if (rbBConformitaSi.Checked)
                        {
                            // Exactly one of the two boxes is marked, because the else branch
                            // covers every case where Si is unchecked.
                            gfx.DrawString(
                                "X",
                                fontSpuntaB,
                                brush,
                                new XPoint(28, 479));
                        }
                        else
                        {
                            // The No box is 19 points below the Si box.
                            gfx.DrawString(
                                "X",
                                fontSpuntaB,
                                brush,
                                 new XPoint(28, 498));
                        }

                        // -------------------------
                        // DATA PRESENTAZIONE
                        // -------------------------
                        gfx.DrawString(
                            dtpBDataPresentazione.Value.ToString("dd/MM/yyyy"),
                            fontMarcaB,
                            brush,
                            new XPoint(190, 479));

                        // -------------------------
                        // ESTREMO PROTOCOLLO
                        // -------------------------
                        gfx.DrawString(
                            txtBEstremiProtocollo.Text.Trim(),
                            fontMarcaB,
                            brush,
                            new XPoint(385, 479));

                        // -------------------------
                        // DATI AGGIUNTIVI
                        // -------------------------

                        XFont fontDatiB =
                            new XFont("Arial", 8.5, XFontStyleEx.Regular);

                        // Licenza importazione CITES
                        if (!string.IsNullOrWhiteSpace(txtBLicenzaImportazione.Text))
                        {
                            // Unlike model A, each optional B item draws its mark and its text
                            // only when the field is non-blank. Empty fields leave that part of
                            // the template untouched.
                            gfx.DrawString(
                                "X",
                                fontSpuntaB,
                                brush,
                                new XPoint(28, 540));

                            // The text goes 13 points under its check mark, at the same x 28.
                            gfx.DrawString(
                                txtBLicenzaImportazione.Text.Trim(),
                                fontDatiB,
                                brush,
                                new XPoint(28, 553));
                        }

                        // Certificato CITES
                        if (!string.IsNullOrWhiteSpace(txtBCertificatoCites.Text))
                        {
                            // The certificate mark is drawn 33 points below the licence mark.
                            gfx.DrawString(
                                "X",
                                fontSpuntaB,
                                brush,
                                new XPoint(28, 573));

                            // The certificate text is drawn 14 points under its mark.
                            gfx.DrawString(
                                txtBCertificatoCites.Text.Trim(),
                                fontDatiB,
                                brush,
                                new XPoint(28, 587));
                        }

                        // Marcatura riproduttori
                        if (!string.IsNullOrWhiteSpace(txtBMarcaturaRiproduttori.Text))
                        {
                            // The marking item follows the same mark-then-text pattern.
                            gfx.DrawString(
                                "X",
                                fontSpuntaB,
                                brush,
                                new XPoint(28, 606));

                            // The marking text is drawn at y 620.
                            gfx.DrawString(
                                txtBMarcaturaRiproduttori.Text.Trim(),
                                fontDatiB,
                                brush,
                                new XPoint(28, 620));
                        }

                        // Altro
                        if (!string.IsNullOrWhiteSpace(txtBAltro.Text))
                        {
                            // The last optional item is drawn at y 639 and 653.
                            gfx.DrawString(
                                "X",
                                fontSpuntaB,
                                brush,
                                new XPoint(28, 639));

                            // The "altro" text is trimmed before drawing, like every other field.
                            gfx.DrawString(
                                txtBAltro.Text.Trim(),
                                fontDatiB,
                                brush,
                                new XPoint(28, 653));
                        }

                        // =========================
                        // LUOGO E DATA FINALI
                        // =========================

                        string testoLuogoData =
                            txtLuogo.Text.Trim() +
                            ", " +
                            DateTime.Today.ToString("dd/MM/yyyy");

                        gfx.DrawString(
                            testoLuogoData,
                            font,
                            brush,
                            new XPoint(110, 681));
                    }

                    // Saved under the timestamped name, so the template file read above stays
                    // unchanged for the next print.
                    documento.Save(pdfOutput);

                    // UseShellExecute hands the file to the system's default PDF handler. An
                    // exception thrown here makes the method return false even though the file has
                    // already been saved.
                    System.Diagnostics.Process.Start(
                        new System.Diagnostics.ProcessStartInfo
                        {
                            FileName = pdfOutput,
                            UseShellExecute = true
                        });

                        // Only this return enables Archivia.
                        return true;
                }
            }
            catch (Exception ex)
            {
                // Any exception from opening, drawing, saving or launching lands here and is shown
                // with its message.
                MessageBox.Show(
                    "Errore durante la generazione del PDF:\n\n" +
                    ex.Message,
                    "Errore PDF",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                // Returning false leaves Archivia in its current state.
                return false;
            }
        }

        /// <summary>
        /// Closes the form only after a Yes answer. Nothing has been written to the database before
        /// archiving, so closing discards nothing stored.
        /// </summary>
        private void btnAnnulla_Click(object sender, EventArgs e)
        {
            DialogResult risposta =
                MessageBox.Show(
                    "Vuoi annullare la dichiarazione di nascita?",
                    "Annulla dichiarazione",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);

            if (risposta == DialogResult.Yes)
            {
                // Close is used without setting DialogResult, so a ShowDialog caller receives the
                // default result.
                this.Close();
            }
        }

        /// <summary>
        /// Archives the declaration. Within a single transaction it takes the next per-year number,
        /// inserts the header row, then checks and links each specimen. If any specimen is already
        /// linked, the whole operation is rolled back and nothing is stored.
        /// </summary>
        private void btnArchivia_Click(object sender, EventArgs e)
        {
            // Guards against a form built with an empty id list. Without it, an empty declaration
            // row would be created.
            if (idNasciteDichiarazione == null ||
                idNasciteDichiarazione.Count == 0)
            {
                MessageBox.Show(
                    "Non risultano esemplari associati alla dichiarazione.",
                    "Archivia dichiarazione",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                // No confirmation is asked and nothing is written.
                return;
            }

            // Button2 makes No the default, so pressing Enter does not archive.
            DialogResult risposta =
                MessageBox.Show(
                    "Vuoi archiviare definitivamente questa dichiarazione di nascita?\n\n" +
                    "Gli esemplari associati non potranno più essere inseriti in un'altra dichiarazione.",
                    "Conferma archiviazione",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2);

            // Any answer other than Yes leaves the database and the form untouched.
            if (risposta != DialogResult.Yes)
            {
                return;
            }

            try
            {
                // A fresh connection is opened here. CaricaPunto3's connection was already
                // disposed.
                using (SqliteConnection conn =
                    new SqliteConnection(Program.StringaConnessione))
                {
                    conn.Open();

                    // Every command below is bound to this transaction, so the numbering, the
                    // insert and all the links commit or roll back together.
                    using (SqliteTransaction transazione =
                        conn.BeginTransaction())
                    {
                        try
                        {
                            // The year is taken once and reused for the number query, the insert
                            // and the final message, so all three agree.
                            int annoCorrente = DateTime.Today.Year;

                            // ricava prossimo numero dichiarazione dell'anno
                            string sqlProssimoNumero = @"
                SELECT COALESCE(MAX(NumeroDichiarazione), 0) + 1
                FROM DichiarazioniNascita
                WHERE Anno = @Anno;
            ";

                            // MAX over an empty year returns NULL, and COALESCE turns that into 0,
                            // so the first declaration of a year gets 1. If the year's highest
                            // number is 7, the next one is 8.
                            int prossimoNumero;

                            using (SqliteCommand cmdNumero =
                                new SqliteCommand(
                                    sqlProssimoNumero,
                                    conn,
                                    transazione))
                            {
                                cmdNumero.Parameters.AddWithValue(
                                    "@Anno",
                                    annoCorrente);

                                // ExecuteScalar returns the computed value, and Convert.ToInt32
                                // turns the SQLite integer into the int that is stored and shown.
                                prossimoNumero = Convert.ToInt32(
                                    cmdNumero.ExecuteScalar());
                            }

                            // crea dichiarazione
                            string sqlDichiarazione = @"
                INSERT INTO DichiarazioniNascita
                (
                    Anno,
                    NumeroDichiarazione,
                    DataDichiarazione,
                    DataArchiviazione,
                    ProtocolloCites,
                    DataProtocollo,
                    UfficioCites,
                    PassataInAllevamento,
                    Note
                )
                VALUES
                (
                    @Anno,
                    @NumeroDichiarazione,
                    @DataDichiarazione,
                    @DataArchiviazione,
                    '',
                    '',
                    '',
                    0,
                    ''
                );

                SELECT last_insert_rowid();
            ";

                            // The insert and last_insert_rowid run as one batch on this
                            // connection. ExecuteScalar returns the SELECT's value, which is the
                            // new row's id.
                            long idDichiarazione;

                            using (SqliteCommand cmdDich =
                                new SqliteCommand(
                                    sqlDichiarazione,
                                    conn,
                                    transazione))
                            {
                                // The year parameter matches the one used in the number query.
                                cmdDich.Parameters.AddWithValue(
                                    "@Anno",
                                    annoCorrente);

                                // The number computed inside the same transaction is stored here.
                                cmdDich.Parameters.AddWithValue(
                                    "@NumeroDichiarazione",
                                    prossimoNumero);

                                // Both dates are stored as text. The declaration date has day
                                // precision and the archive time has second precision. The
                                // protocol fields, the office and the notes are inserted as empty
                                // strings, and PassataInAllevamento as 0.
                                cmdDich.Parameters.AddWithValue(
                                    "@DataDichiarazione",
                                    DateTime.Today.ToString("dd/MM/yyyy"));

                                cmdDich.Parameters.AddWithValue(
                                    "@DataArchiviazione",
                                    DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));

                                // This id becomes the IdDichiarazioneNascita value written to each
                                // specimen below.
                                idDichiarazione = Convert.ToInt64(
                                    cmdDich.ExecuteScalar());
                            }

                            // aggiorna esemplari
                            foreach (long idNascita in idNasciteDichiarazione)
                            {
                                // Each specimen is checked right before it is updated, inside the
                                // transaction.
                                string sqlCheck = @"
                    SELECT IdDichiarazioneNascita
                    FROM Nascite
                    WHERE Id = @Id;
                ";

                                using (SqliteCommand cmdCheck =
                                    new SqliteCommand(
                                        sqlCheck,
                                        conn,
                                        transazione))
                                {
                                    cmdCheck.Parameters.AddWithValue(
                                        "@Id",
                                        idNascita);

                                    // This is null when the id has no Nascite row, and DBNull when
                                    // the row exists but is unlinked. Both pass the check. A
                                    // missing row then makes the UPDATE affect zero rows, with no
                                    // error.
                                    object valore = cmdCheck.ExecuteScalar();

                                    if (valore != null &&
                                        valore != DBNull.Value)
                                    {
                                        // Throwing here jumps to the inner catch, which rolls back
                                        // the declaration row and any links already made in this
                                        // loop.
                                        throw new Exception(
                                            "Uno degli esemplari risulta già associato a una dichiarazione di nascita.");
                                    }
                                }

                                string sqlUpdate = @"
                    UPDATE Nascite
                    SET IdDichiarazioneNascita = @IdDichiarazione
                    WHERE Id = @Id;
                ";

                                // The link is bound to the declaration created above and to the
                                // current specimen id.
                                using (SqliteCommand cmdUpdate =
                                    new SqliteCommand(
                                        sqlUpdate,
                                        conn,
                                        transazione))
                                {
                                    cmdUpdate.Parameters.AddWithValue(
                                        "@IdDichiarazione",
                                        idDichiarazione);

                                    cmdUpdate.Parameters.AddWithValue(
                                        "@Id",
                                        idNascita);

                                    // The affected-row count is not checked.
                                    cmdUpdate.ExecuteNonQuery();
                                }
                            }

                            // Nothing becomes visible to other connections until this commit.
                            transazione.Commit();

                            // The number is shown as number/year, for example 8/2025.
                            MessageBox.Show(
                                "Dichiarazione archiviata correttamente.\n\n" +
                                "Numero interno: " +
                                prossimoNumero.ToString() + "/" +
                                annoCorrente.ToString(),
                                "Archiviazione completata",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);

                            // Setting DialogResult tells a ShowDialog caller that archiving
                            // happened. Close then ends the form.
                            this.DialogResult = DialogResult.OK;
                            this.Close();
                        }
                        catch
                        {
                            // Rollback discards the inserted declaration and all links. The
                            // rethrow sends the exception to the outer catch, which shows its
                            // message.
                            transazione.Rollback();
                            throw;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The form stays open after an error, so the user can retry or cancel.
                MessageBox.Show(
                    "Errore durante l'archiviazione:\n\n" +
                    ex.Message,
                    "Errore",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }
    }
}
