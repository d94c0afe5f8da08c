/*
 * Tests the births form: saving a new birth, printing and archiving a birth declaration, and
 * refusing bad selections. The constructor repeats two start-up steps from Main, the PDFsharp font
 * resolver and copying the CITES templates, because the declaration dialog writes its PDF into
 * CartellaModelli. InserisciNascita dates its rows in the current year, so numbering and
 * declaration checks follow DateTime.Today. Seleziona sets the grid selection by Id, and
 * btnDichiarazione then acts on that selection.
 */
using System.Diagnostics;
using GarneRel;
using PdfSharp.Fonts;

namespace GarneRel.Tests;

public class NasciteTests : ConDatabase
{
    /// <summary>
    /// This is the folder where the declaration test looks for newly written
    /// Dichiarazione_Nascita_*.pdf files.
    /// </summary>
    private static readonly string CartellaModelli = Path.Combine(Program.CartellaDati, "ModelliCites");

    public NasciteTests()
    {
        // What Main does at the start.
        GlobalFontSettings.FontResolver ??= new PdfSharp.Snippets.Font.FailsafeFontResolver();
        Program.CopiaModelliCites();
    }

    /// <summary>
    /// DataNascita is built in SQL as '01/03/' plus the current year. A null idDichiarazione leaves
    /// the birth undeclared. The method returns the value Esegui gives, which the tests use as the
    /// row Id.
    /// </summary>
    private static long InserisciNascita(int numero, string allegato, long? idDichiarazione = null) =>
        Esegui(@"INSERT INTO Nascite (Anno, NumeroProgressivo, DataNascita, NomeComune, NomeScientifico, AllegatoCites,
                     VolieraGenitori, Identificativo, TipoMarcatura, IdDichiarazioneNascita)
                 VALUES (@anno, @n, '01/03/' || @anno, 'Ara', 'Ara macao', @al, '5', 'PUL-' || @n, 'Anello', @d)",
            ("@anno", DateTime.Today.Year), ("@n", numero), ("@al", allegato), ("@d", idDichiarazione));

    private static FormNascite ApriNascite()
    {
        var form = new FormNascite();
        form.Show();
        return form;
    }

    private static void Seleziona(DataGridView griglia, params long[] id)
    {
        foreach (DataGridViewRow riga in griglia.Rows)
            riga.Selected = id.Contains(Convert.ToInt64(riga.Cells["Id"].Value));
    }

    [Fact]
    public void NascitaSalvataPrendeIlProssimoNumeroDellAnno()
    {
        InserisciSpecie("Cacatua", "B");
        // An existing birth numbered 3 this year, of a different species and Allegato, makes the
        // expected new number 4. The numbering runs per year, not per species or Allegato.
        InserisciNascita(3, "A");

        using var form = ApriNascite();
        Clic(form, "btnNuovo");
        var specie = Controllo<ComboBox>(form, "cmbSpecie");
        specie.SelectedIndex = 0;
        // Setting SelectedIndex from code does not raise SelectionChangeCommitted, so the handler
        // is invoked explicitly.
        Solleva(specie, "OnSelectionChangeCommitted", EventArgs.Empty);
        Scrivi(form, "txtDataNascita", "02/04/" + DateTime.Today.Year);
        Scrivi(form, "txtIdentificativo", "PUL-NEW");
        // The value is typed with a decimal comma. It must be stored as the real 12.5 and shown
        // back as '12,5'.
        Scrivi(form, "txtCosto", "12,50");
        Clic(form, "btnSalva");

        Assert.Equal(4L, Valore("SELECT NumeroProgressivo FROM Nascite WHERE Identificativo = 'PUL-NEW' AND NomeComune = 'Cacatua' AND AllegatoCites = 'B'"));
        Assert.Equal(2, Controllo<DataGridView>(form, "dgvNascite").Rows.Count);
        Assert.Equal(12.5, Valore("SELECT Costo FROM Nascite WHERE Identificativo = 'PUL-NEW' AND typeof(Costo) = 'real'"));
        ClicRiga(Controllo<DataGridView>(form, "dgvNascite"), 1);
        Assert.Equal("12,5", Controllo<TextBox>(form, "txtCosto").Text);

        // A fresh empty record has no birth date, so saving is refused and the count stays at 2.
        Clic(form, "btnNuovo");
        Assert.Contains(Dialoghi.Esegui(() => Clic(form, "btnSalva")), m => m.Contains("data di nascita"));
        Assert.Equal(2, Conta("SELECT COUNT(*) FROM Nascite"));
    }

    [Fact]
    public void DichiarazioneDiDueNasciteAStampaEArchivia()
    {
        Esegui(@"INSERT INTO ConfigurazioneDichiarazioniNascita (Id, UfficioCitesTerritoriale, Punto1Riga1, LuogoDichiarazione)
                 VALUES (1, 'CITES Bologna', 'Rossi Mario', 'Imola')");
        // The parents sit in voliera 5, the same VolieraGenitori that InserisciNascita writes. The
        // dialog is expected to fill the male and female fields from them.
        InserisciEsemplare("PADRE-1", "A", voliera: "5", sesso: "M: Maschile");
        InserisciEsemplare("MADRE-1", "A", voliera: "5", sesso: "F: Femminile");
        long uno = InserisciNascita(1, "A"), due = InserisciNascita(2, "A");
        // This allegato B birth is not selected, so it must not join the declaration.
        InserisciNascita(3, "B");
        // Existing PDFs are recorded so that the one this print produces can be picked out with
        // Single.
        var prima = new HashSet<string>(Directory.GetFiles(CartellaModelli, "Dichiarazione_Nascita_*.pdf"));

        using var form = ApriNascite();
        var griglia = Controllo<DataGridView>(form, "dgvNascite");
        Seleziona(griglia, uno, due);
        string? testoPdf = null;

        Dialoghi.Esegui(() => Clic(form, "btnDichiarazione"), gestore: d =>
        {
            Assert.Equal(2, Controllo<DataGridView>(d, "dgvPunto3").Rows.Count);
            Assert.Equal("CITES Bologna", Controllo<TextBox>(d, "txtUfficioCites").Text);
            Assert.Equal("Rossi Mario", Controllo<TextBox>(d, "txtGeneralita1").Text);
            Assert.Equal("PADRE-1", Controllo<TextBox>(d, "txtAMarcaturaMaschio").Text);
            Assert.Equal("PROT-MADRE-1 del", Controllo<TextBox>(d, "txtACertificatoFemmina").Text);

            // Under Mono the saved PDF cannot be opened, so Archivia is enabled as a successful
            // open would.
            Dialoghi.Esegui(() => Clic(d, "btnStampa"));
            // Single throws if the print wrote no new file or more than one.
            string pdf = Directory.GetFiles(CartellaModelli, "Dichiarazione_Nascita_*.pdf").Single(f => !prima.Contains(f));
            // pdftotext with '-' writes the extracted text to standard output, which is read to
            // the end. The tool must be on the PATH.
            testoPdf = Process.Start(new ProcessStartInfo("pdftotext", $"\"{pdf}\" -")
                { RedirectStandardOutput = true, UseShellExecute = false }).StandardOutput.ReadToEnd();
            // The file is removed so repeated runs don't pile up PDFs in the templates folder.
            File.Delete(pdf);

            Controllo<Button>(d, "btnArchivia").Enabled = true;
            // Yes answers the confirmation that Archivia asks for.
            Dialoghi.Esegui(() => Clic(d, "btnArchivia"), DialogResult.Yes);
        });

        Assert.Contains("CITES Bologna", testoPdf);
        Assert.Contains("Rossi Mario", testoPdf);
        Assert.Contains("PUL-2", testoPdf);
        // The first declaration of the year gets NumeroDichiarazione 1.
        long idDichiarazione = (long)Valore($"SELECT Id FROM DichiarazioniNascita WHERE NumeroDichiarazione = 1 AND Anno = {DateTime.Today.Year}");
        Assert.Equal(2, Conta($"SELECT COUNT(*) FROM Nascite WHERE IdDichiarazioneNascita = {idDichiarazione}"));
        // The form's grid must show the link too, not just the database: both declared rows now
        // carry a declaration id.
        Assert.Equal(2, griglia.Rows.Cast<DataGridViewRow>().Count(r => r.Cells["IdDichiarazioneNascita"].Value != DBNull.Value));
    }

    [Fact]
    public void NascitaGiaDichiarataORAllegatiMistiRifiutati()
    {
        // Only the returned Id matters here. It marks the first birth as already declared.
        long dichiarazione = Esegui("INSERT INTO DichiarazioniNascita (Anno, NumeroDichiarazione, DataDichiarazione) VALUES (2026, 1, '01/01/2026')");
        long dichiarata = InserisciNascita(1, "A", dichiarazione);
        long nuova = InserisciNascita(2, "A");
        long b = InserisciNascita(3, "B");

        using var form = ApriNascite();
        var griglia = Controllo<DataGridView>(form, "dgvNascite");
        var aperte = new List<Form>();

        Seleziona(griglia, dichiarata, nuova);
        // Every dialog opened is added to aperte. An empty list at the end proves both refusals
        // happen before the declaration dialog opens.
        Assert.Contains(Dialoghi.Esegui(() => Clic(form, "btnDichiarazione"), gestore: aperte.Add), m => m.Contains("già stata dichiarata"));
        Seleziona(griglia, nuova, b);
        Assert.Contains(Dialoghi.Esegui(() => Clic(form, "btnDichiarazione"), gestore: aperte.Add), m => m.Contains("stesso Allegato"));

        Assert.Empty(aperte);
    }
}
