/*
 * Runs the other screens end to end: loading (FormCarico), the specimen list with genealogy, the
 * aviaries and their name configuration, past cessions with their printed document, and the
 * register archive. Apri creates and shows the form inside Dialoghi.Esegui, so any dialog raised
 * while the form opens is handled. Scarica builds unload data for GestioneScarico.Registra and
 * inserts extra specimens when more than one row is asked for. Printed documents are rendered with
 * Disegna, checked with Disegnata, and compared with Impronta.
 */
using GarneRel;

namespace GarneRel.Tests;

public class SchermateTests : ConDatabase
{
    private static T Apri<T>() where T : Form, new()
    {
        // default! only satisfies definite assignment. The lambda assigns the real form before it
        // is returned.
        T form = default!;
        Dialoghi.Esegui(() => { form = new T(); form.Show(); });
        return form;
    }

    /// <summary>
    /// Picks the first species row, then fills in ring, CITES protocol, office and aviary 4.
    /// Provenance is left to the caller.
    /// </summary>
    private static void CompilaEsemplare(FormCarico form, string anello)
    {
        ClicRiga(Controllo<DataGridView>(form, "dgvSpecieCarico"), 0);
        Scrivi(form, "cmbIdentificativoAnelloCarico", anello);
        Scrivi(form, "txtProtocolloCitesCarico", "IT/123");
        Scrivi(form, "txtUfficioCitesCarico", "Roma");
        Scrivi(form, "txtVolieraCarico", "4");
    }

    [Fact]
    public void CaricoDaFornitoreScriveMovimentoEdEsemplareCollegatiESenzaProtocolloRifiuta()
    {
        InserisciCliente("Fornitore Uno");
        InserisciSpecie("Ara", "A");

        using var form = Apri<FormCarico>();
        ClicRiga(Controllo<DataGridView>(form, "dgvProvenienza"), 0);
        CompilaEsemplare(form, "RING-1");
        // Clearing the protocol makes the required-field check fail, so nothing is written.
        Scrivi(form, "txtProtocolloCitesCarico", "");
        Assert.Contains(Dialoghi.Esegui(() => Clic(form, "btnRegistraCarico")), m => m.Contains("campi obbligatori"));
        Assert.Equal(0, Conta("SELECT COUNT(*) FROM Movimenti") + Conta("SELECT COUNT(*) FROM Esemplari"));

        Scrivi(form, "txtProtocolloCitesCarico", "IT/123");
        var messaggi = Dialoghi.Esegui(() => Clic(form, "btnRegistraCarico"));

        Assert.Contains(messaggi, m => m.Contains("registrato correttamente"));
        Assert.Equal(1, Conta(@"SELECT COUNT(*) FROM Movimenti m JOIN Esemplari e ON e.IdMovimentoCarico = m.Id
                                WHERE m.TipoMovimento = 'Carico' AND m.Provenienza = 'Fornitore Uno'
                                  AND e.IdentificativoAnello = 'RING-1' AND e.AllegatoCites = 'A' AND e.Voliera = '4'"));
        // The refused first attempt added no movement, so there is exactly one.
        Assert.Equal(1, Conta("SELECT COUNT(*) FROM Movimenti"));
    }

    [Fact]
    public void NatoInAllevamentoConCopiaEIncollaPerIlSuccessivo()
    {
        InserisciSpecie("Cacatua", "B");

        using var form = Apri<FormCarico>();
        Controllo<RadioButton>(form, "rbNatoAllevamento").Checked = true;
        CompilaEsemplare(form, "NATO-1");
        // Copia is clicked before registering, because registering clears the fields (checked
        // right after).
        Dialoghi.Esegui(() => Clic(form, "btnCopia"));
        Dialoghi.Esegui(() => Clic(form, "btnRegistraCarico"));

        Assert.Equal("Nato in Allevamento", Valore("SELECT Provenienza FROM Esemplari WHERE IdentificativoAnello = 'NATO-1'"));
        Assert.Equal("", Controllo<Control>(form, "txtNomeComuneCarico").Text);

        // Incolla restores species, ring and aviary. The ring is then changed so the second
        // specimen differs, while aviary '4' comes from the copy.
        Clic(form, "btnIncolla");
        Assert.Equal("Cacatua", Controllo<Control>(form, "txtNomeComuneCarico").Text);
        Assert.Equal("NATO-1", Controllo<Control>(form, "cmbIdentificativoAnelloCarico").Text);
        Scrivi(form, "cmbIdentificativoAnelloCarico", "NATO-2");
        Dialoghi.Esegui(() => Clic(form, "btnRegistraCarico"));

        Assert.Equal("4", Valore("SELECT Voliera FROM Esemplari WHERE IdentificativoAnello = 'NATO-2' AND NomeComune = 'Cacatua'"));
        Assert.Equal("2", Controllo<Control>(form, "txtProgressivo").Text);
    }

    [Fact]
    public void EsemplariElencoRicercaDettaglioGenealogiaESalva()
    {
        InserisciEsemplare("FIGLIO", "A", voliera: "1");
        InserisciEsemplare("MAMMA", "A", voliera: "8", sesso: "F");
        InserisciEsemplare("PAPA", "A", voliera: "8", sesso: "M");
        InserisciEsemplare("ZIA", "A", voliera: "9", sesso: "F");
        InserisciEsemplare("NONNA", "A", voliera: "9", sesso: "F");
        // The date is stored in ISO form, and the form must show it as dd/MM/yyyy.
        Esegui("UPDATE Esemplari SET DataNascita = '2023-05-14' WHERE IdentificativoAnello = 'FIGLIO'");

        using var form = Apri<FormEsemplari>();
        var griglia = Controllo<DataGridView>(form, "dgvEsemplari");
        Assert.Equal(5, griglia.Rows.Count);

        // The search ignores case: 'figl' finds only FIGLIO.
        Scrivi(form, "txtRicerca", "figl");
        Assert.Equal(1, griglia.Rows.Count);
        ClicRiga(griglia, 0);
        Assert.Equal("FIGLIO", Controllo<TextBox>(form, "txtIdentificativoAnello").Text);
        Assert.Equal("14/05/2023", Controllo<TextBox>(form, "txtDataNascita").Text);

        Controllo<ComboBox>(form, "cmbTipoRicercaGenealogia").SelectedIndex = 0;
        // Voliera 9 holds two females, so the search is refused and no father is filled in.
        // Voliera 8 holds one female and one male.
        Scrivi(form, "txtVolieraGenealogia", "9");
        Assert.Contains(Dialoghi.Esegui(() => Clic(form, "btnCercaGenealogia")), m => m.Contains("stesso sesso"));
        Assert.Equal("", Controllo<TextBox>(form, "txtPadre").Text);
        Scrivi(form, "txtVolieraGenealogia", "8");
        Clic(form, "btnCercaGenealogia");
        Assert.Equal("MAMMA", Controllo<TextBox>(form, "txtMadre").Text);
        Assert.Equal("PAPA", Controllo<TextBox>(form, "txtPadre").Text);

        Scrivi(form, "txtVoliera", "12");
        Dialoghi.Esegui(() => Clic(form, "btnSalva"));
        // Saving writes mother and aviary to Esemplari and keeps the birth date. The same father
        // and aviary appear on the specimen's load movement.
        Assert.Equal("MAMMA|12|14/05/2023", Valore("SELECT Madre || '|' || Voliera || '|' || DataNascita FROM Esemplari WHERE IdentificativoAnello = 'FIGLIO'"));
        Assert.Equal("PAPA|12", Valore("SELECT Padre || '|' || Voliera FROM Movimenti WHERE IdentificativoAnello = 'FIGLIO' AND TipoMovimento = 'Carico'"));
    }

    [Fact]
    public void VoliereElencaSpostaEStampa()
    {
        // Button 7 is renamed 'Ara', so a specimen whose Voliera is 'Ara' is found from that
        // button.
        Esegui("UPDATE ConfigurazioneVoliere SET NomeVoliera = 'Ara' WHERE NumeroPulsante = 7");
        InserisciEsemplare("V-1", "A", voliera: "Ara");
        InserisciEsemplare("V-2", "A", voliera: "3");

        using var form = Apri<FormVoliere>();
        var pulsanti = Controllo<TableLayoutPanel>(form, "tlpVoliere").Controls.OfType<Button>().ToList();
        Assert.Equal(108, pulsanti.Count);
        var griglia = Controllo<DataGridView>(form, "dgvEsemplariVoliera");

        pulsanti.Single(b => b.Text == "Ara").PerformClick();
        Assert.Equal("V-1", Assert.Single(griglia.Rows.Cast<DataGridViewRow>()).Cells["Identificativo"].Value);
        // The aviary's print document must render as exactly one page, which Disegnata must
        // accept.
        Assert.True(Disegnata(Assert.Single(Disegna(form, "documentoVoliera"))));

        Scrivi(form, "txtNumeroVoliera", "3");
        Clic(form, "btnCercaVoliera");
        Assert.Equal("V-2", Assert.Single(griglia.Rows.Cast<DataGridViewRow>()).Cells["Identificativo"].Value);

        // Double-clicking cell (column 1, row 0) adds V-2 to the selection grid used for moving
        // and printing.
        Solleva(griglia, "OnCellDoubleClick", new DataGridViewCellEventArgs(1, 0));
        var selezionati = Controllo<DataGridView>(form, "dgvSelezionati");
        ClicRiga(selezionati, 0);
        Assert.True(Disegnata(Assert.Single(Disegna(form, "documentoSelezionati"))));
        Scrivi(form, "txtVolieraA", "9");
        // Yes confirms the move to aviary 9. Aviary 3's list is then refreshed to empty.
        Dialoghi.Esegui(() => Clic(form, "btnSpostaVoliera"), DialogResult.Yes);

        Assert.Equal("9", Valore("SELECT Voliera FROM Esemplari WHERE IdentificativoAnello = 'V-2'"));
        Assert.Empty(griglia.Rows.Cast<DataGridViewRow>());
    }

    [Fact]
    public void ConfigurazioneVoliereDaVariaNomiSalvaERipristina()
    {
        using var voliere = Apri<FormVoliere>();

        // Yes answers the question btnVariaNomiPulsanti asks, and the handler edits the
        // configuration form it opens.
        Dialoghi.Esegui(() => Clic(voliere, "btnVariaNomiPulsanti"), DialogResult.Yes, f =>
        {
            var griglia = Controllo<DataGridView>(f, "dgvConfigurazioneVoliere");
            griglia.Rows[1].Cells["NomeVoliera"].Value = "Cocorite";
            // A blank name is saved as the button's number, '3'.
            griglia.Rows[2].Cells["NomeVoliera"].Value = " ";
            Dialoghi.Esegui(() => Clic(f, "btnSalva"));
            f.Close();
        });

        Assert.Equal("Cocorite", Valore("SELECT NomeVoliera FROM ConfigurazioneVoliere WHERE NumeroPulsante = 2"));
        Assert.Equal("3", Valore("SELECT NomeVoliera FROM ConfigurazioneVoliere WHERE NumeroPulsante = 3"));
        // The open aviaries form shows the new name after the configuration is saved.
        Assert.Contains(Controllo<TableLayoutPanel>(voliere, "tlpVoliere").Controls.OfType<Button>(), b => b.Text == "Cocorite");

        using var configurazione = Apri<FormConfigurazioneVoliere>();
        // Restore followed by save puts the default name back, so button 2 reads '2' again.
        Dialoghi.Esegui(() => Clic(configurazione, "btnRipristina"), DialogResult.Yes);
        Dialoghi.Esegui(() => Clic(configurazione, "btnSalva"));
        Assert.Equal("2", Valore("SELECT NomeVoliera FROM ConfigurazioneVoliere WHERE NumeroPulsante = 2"));
    }

    /// <summary>
    /// An empty nominativo also leaves the city empty.
    /// </summary>
    private static void Scarica(long idEsemplare, int numero, string tipo, string nominativo = "", int righe = 1)
    {
        var dati = new DatiScarico
        {
            NumeroDocumento = numero, DataDocumento = "01/02/2026", TipoDestinazione = tipo,
            NominativoRicevente = nominativo, CittaRicevente = nominativo == "" ? "" : "Pisa"
        };
        for (int i = 1; i <= righe; i++)
        {
            // Rows after the first each insert a new specimen named nominativo-i, so 34 rows for
            // Neri add 33 specimens.
            long id = i == 1 ? idEsemplare : InserisciEsemplare($"{nominativo}-{i}", "A");
            dati.Righe.Add(new RigaScarico { NumeroRiga = i, IdEsemplare = id, Quantita = 1, NomeComune = "Ara",
                IdentificativoAnello = "X", IdMovimentoCarico = (long)Valore($"SELECT IdMovimentoCarico FROM Esemplari WHERE Id = {id}") });
        }
        Assert.True(GestioneScarico.Registra(dati).Riuscito);
    }

    [Fact]
    public void CessioniElencaCercaMostraEStampaNeiDueFormati()
    {
        Esegui("INSERT INTO Memoria (ID, UltimoNumeroCessione) VALUES (1, 0)");
        Scarica(InserisciEsemplare("C-1", "A"), 1, "Cessione", "Verdi Anna");
        Scarica(InserisciEsemplare("C-2", "A"), 2, "Morto/Smarrito");

        using var form = Apri<FormCessioni>();
        var griglia = Controllo<DataGridView>(form, "dgvCessioni");
        Assert.Equal(2, griglia.Rows.Count);

        var pagine = new List<Bitmap>();
        // The searches match the recipient and then the destination type. Each finds one cession,
        // whose printed page is kept.
        foreach (string ricerca in new[] { "Verdi", "Morto" })
        {
            Scrivi(form, "txtRicercaCessioni", ricerca);
            Assert.Single(griglia.Rows.Cast<DataGridViewRow>());
            ClicRiga(griglia, 0);
            pagine.Add(Assert.Single(Disegna(form, "documentoCessioneStorica")));
        }

        Assert.All(pagine, p => Assert.True(Disegnata(p)));
        // The sale and the death must print differently.
        Assert.NotEqual(Impronta(pagine[0]), Impronta(pagine[1]));

        // 34 rows: 17 on each of two pages, then the signatures on a third.
        Scarica(InserisciEsemplare("Neri-1", "A"), 3, "Cessione", "Neri", 34);
        Scrivi(form, "txtRicercaCessioni", "Neri");
        ClicRiga(griglia, 0);
        // All three pages must be drawn.
        Assert.Equal(3, Disegna(form, "documentoCessioneStorica").Count(Disegnata));
    }

    /// <summary>
    /// Samples every 4th pixel in both directions, writing '0' for white and '1' otherwise. An
    /// 800×600 page gives 200 × 150 = 30000 characters. Equal strings mean the pages look the same
    /// at that sampling.
    /// </summary>
    private static string Impronta(Bitmap pagina)
    {
        var pixel = new System.Text.StringBuilder();
        for (int y = 0; y < pagina.Height; y += 4)
            for (int x = 0; x < pagina.Width; x += 4)
                pixel.Append(pagina.GetPixel(x, y).ToArgb() == Color.White.ToArgb() ? '0' : '1');
        return pixel.ToString();
    }

    [Fact]
    public void ArchivioRegistriMostraLeRigheDelRegistroSceltoFiltrate()
    {
        Esegui("INSERT INTO Memoria (ID, UltimoNumeroCessione) VALUES (1, 0)");
        // One specimen loaded and then unloaded gives two A movements.
        Scarica(InserisciEsemplare("R-1", "A"), 1, "Morto/Smarrito");
        var gestione = new GestioneRegistro();
        gestione.CreaNuovoRegistro("A", "VECCHIO", new DateTime(2026, 1, 1), 100);
        // Both movements go into VECCHIO, which is then archived. NUOVO is active, so it is not
        // listed among the archived registers.
        gestione.GeneraRegistro("A", new DateTime(2026, 2, 1), false, 7);
        gestione.ArchiviaRegistro("A", new DateTime(2026, 2, 2));
        gestione.CreaNuovoRegistro("A", "NUOVO", new DateTime(2026, 2, 2), 100);

        using var form = Apri<FormArchivioRegistri>();
        var registri = Controllo<DataGridView>(form, "dgvRegistriArchiviati");
        var dettaglio = Controllo<DataGridView>(form, "dgvDettaglioRegistro");
        Assert.Equal("VECCHIO", Assert.Single(registri.Rows.Cast<DataGridViewRow>()).Cells["NumeroRegistro"].Value);

        ClicRiga(registri, 0);
        // The load comes before the unload.
        Assert.Equal(new object[] { "Carico", "Scarico" }, dettaglio.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["TipoMovimento"].Value));

        Controllo<RadioButton>(form, "rdbSoloScarico").Checked = true;
        Assert.Equal("Scarico", Assert.Single(dettaglio.Rows.Cast<DataGridViewRow>()).Cells["TipoMovimento"].Value);

        // There is no B register, so switching to B empties both grids.
        Controllo<RadioButton>(form, "rdbRegistroB").Checked = true;
        Assert.Empty(registri.Rows.Cast<DataGridViewRow>());
        Assert.Empty(dettaglio.Rows.Cast<DataGridViewRow>());
    }
}
