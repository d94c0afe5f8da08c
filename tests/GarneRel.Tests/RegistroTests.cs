/*
 * Tests CITES register generation for Allegato A, both through FormRegistro and by calling
 * GestioneRegistro directly. PreparaMovimenti leaves three A movements waiting plus one B load
 * that must stay untouched. NuovoRegistro answers the new-register dialog that btnGenera opens
 * when a register has to be created. Genera always sets the generation date to 31/01/2026 first.
 * The tests cover a first register in date order, a full register being archived with the rest
 * going to a new one, cancelling, resetting and the date limit.
 */
using GarneRel;

namespace GarneRel.Tests;

public class RegistroTests : ConDatabase
{
    /// <summary>
    /// Two A birds in, one of them out, and one B bird in: three A movements wait.
    /// </summary>
    private static void PreparaMovimenti()
    {
        // Memoria starts at 0, so document 1 is the correct next number. ScaricoTests shows that
        // Registra refuses when this row is missing.
        Esegui("INSERT INTO Memoria (ID, UltimoNumeroCessione) VALUES (1, 0)");
        InserisciEsemplare("AN-1", "A", data: "12/01/2026");
        // AN-2 is loaded on 10/01, before AN-1 on 12/01, so date order puts AN-2 first in the
        // register.
        long idDue = InserisciEsemplare("AN-2", "A", data: "10/01/2026");
        InserisciEsemplare("BN-1", "B", data: "11/01/2026");

        // An unload needs the specimen's load movement, which is read from Esemplari.
        var risultato = GestioneScarico.Registra(new DatiScarico
        {
            NumeroDocumento = 1,
            DataDocumento = "15/01/2026",
            TipoDestinazione = "Morto/Smarrito",
            Righe = { new RigaScarico { NumeroRiga = 1, IdEsemplare = idDue, Quantita = 1,
                IdMovimentoCarico = (long)Valore($"SELECT IdMovimentoCarico FROM Esemplari WHERE Id = {idDue}") } }
        });
        Assert.True(risultato.Riuscito, risultato.Messaggio);
    }

    /// <summary>
    /// Builds the handler for the new-register dialog. It fills in the number and capacity,
    /// confirms, and closes the dialog only if confirming left it open.
    /// </summary>
    private static Action<Form> NuovoRegistro(string numero, int capienza) => f =>
    {
        Scrivi(f, "txtNumeroRegistro", numero);
        Controllo<NumericUpDown>(f, "nudNumeroMassimoMovimenti").Value = capienza;
        Dialoghi.Esegui(() => Clic(f, "btnConferma"));
        if (f.Visible)
            f.Close();
    };

    private static FormRegistro Genera(FormRegistro form, Action<Form>? dialogo = null)
    {
        Scrivi(form, "txtDataGenerazione", "31/01/2026");
        Dialoghi.Esegui(() => Clic(form, "btnGenera"), gestore: dialogo);
        return form;
    }

    private static FormRegistro ApriRegistroA()
    {
        var form = new FormRegistro("A");
        form.Show();
        return form;
    }

    [Fact]
    public void PrimoRegistroDalDialogoEGeneraInOrdineDiData()
    {
        PreparaMovimenti();
        using (var form = ApriRegistroA())
        {
            // Set to 30 here, then read back from a reopened form to show the value is kept.
            Controllo<NumericUpDown>(form, "nudGiorniMassimi").Value = 30;

            // The dialog's own date is confirmed where the date separator is not a slash.
            var cultura = Thread.CurrentThread.CurrentCulture;
            // A copy is changed because the culture in use can be read-only. The original is
            // restored in finally so other tests are not affected.
            var conPunti = (System.Globalization.CultureInfo)cultura.Clone();
            conPunti.DateTimeFormat.DateSeparator = ".";
            Thread.CurrentThread.CurrentCulture = conPunti;
            try
            {
                Genera(form, NuovoRegistro("R-1", 100));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = cultura;
            }

            Assert.Equal(3, Controllo<DataGridView>(form, "dgvRegistro").Rows.Count);
        }

        Assert.Equal("R-1", Valore("SELECT NumeroRegistro FROM RegistriCites WHERE AllegatoCites = 'A' AND Attivo = 1"));
        // Ordered by NumeroProgressivo: the AN-2 load (10/01), the AN-1 load (12/01), then the
        // AN-2 unload (15/01).
        Assert.Equal("Carico:AN-2,Carico:AN-1,Scarico:AN-2", Valore(
            @"SELECT group_concat(r.TipoMovimento || ':' || m.IdentificativoAnello) FROM
              (SELECT * FROM RegistroA ORDER BY NumeroProgressivo) r JOIN Movimenti m ON m.Id = r.IdMovimento"));
        // Each registered A movement gets RegistroGenerato = 1 and a NumeroMovimento, while the B
        // load stays pending.
        Assert.Equal(3, Conta("SELECT COUNT(*) FROM Movimenti WHERE AllegatoCites = 'A' AND RegistroGenerato = 1 AND NumeroMovimento IS NOT NULL"));
        Assert.Equal(1, Conta("SELECT COUNT(*) FROM Movimenti WHERE AllegatoCites = 'B' AND RegistroGenerato = 0"));

        using var riaperto = ApriRegistroA();
        Assert.Equal(30, Controllo<NumericUpDown>(riaperto, "nudGiorniMassimi").Value);
        Assert.Contains("da registrare: 0", Controllo<Label>(riaperto, "lblDaRegistrare").Text);
    }

    [Fact]
    public void RegistroPienoVieneArchiviatoEIlRestoVaNelNuovo()
    {
        PreparaMovimenti();
        using var form = ApriRegistroA();
        // With capacity 2, two of the three movements fit and one stays pending.
        Genera(form, NuovoRegistro("R-1", 2));
        Assert.Equal(1, Conta("SELECT COUNT(*) FROM Movimenti WHERE AllegatoCites = 'A' AND RegistroGenerato = 0"));

        // R-1 is full, so the second run opens the dialog again. R-1 is closed, and the leftover
        // unload becomes number 1 of R-2, since numbering restarts per register.
        Genera(form, NuovoRegistro("R-2", 100));

        Assert.Equal(0L, Valore("SELECT Attivo FROM RegistriCites WHERE NumeroRegistro = 'R-1'"));
        Assert.NotNull(Valore("SELECT DataChiusura FROM RegistriCites WHERE NumeroRegistro = 'R-1'"));
        Assert.Equal("Scarico:1", Valore(
            @"SELECT r.TipoMovimento || ':' || r.NumeroProgressivo FROM RegistroA r
              JOIN RegistriCites c ON c.Id = r.IdRegistroCites WHERE c.NumeroRegistro = 'R-2'"));
    }

    [Fact]
    public void AnnullaDelDialogoLasciaTuttoComEra()
    {
        PreparaMovimenti();
        using var form = ApriRegistroA();
        // Cancelling the dialog must create no register and mark no movement.
        Genera(form, f => Clic(f, "btnAnnulla"));

        Assert.Equal(0, Conta("SELECT COUNT(*) FROM RegistriCites"));
        Assert.Equal(0, Conta("SELECT COUNT(*) FROM Movimenti WHERE RegistroGenerato = 1"));
    }

    [Fact]
    public void AzzeraRiportaIMovimentiInAttesa()
    {
        PreparaMovimenti();
        using var form = ApriRegistroA();
        Genera(form, NuovoRegistro("R-1", 100));

        // Yes confirms the reset. RegistroA is then emptied and all three movements count as
        // pending again.
        Dialoghi.Esegui(() => Clic(form, "btnAzzera"), DialogResult.Yes);

        Assert.Equal(0, Conta("SELECT COUNT(*) FROM RegistroA"));
        Assert.Equal(0, Conta("SELECT COUNT(*) FROM Movimenti WHERE RegistroGenerato = 1 OR NumeroMovimento IS NOT NULL"));
        Assert.Contains("da registrare: 3", Controllo<Label>(form, "lblDaRegistrare").Text);
    }

    [Fact]
    public void GeneraRegistroRispettaTermineERegistroAttivo()
    {
        // GeneraRegistro returns the number of rows written.
        var gestione = new GestioneRegistro();
        InserisciEsemplare("AN-1", "A", data: "10/01/2026");

        // With no active register for A, the call throws before any date check.
        var senzaRegistro = Assert.Throws<InvalidOperationException>(() =>
            gestione.GeneraRegistro("A", new DateTime(2026, 1, 12), false, 7));
        Assert.Contains("attivo", senzaRegistro.Message);

        gestione.CreaNuovoRegistro("A", "R-1", new DateTime(2026, 1, 1), 100);

        // A movement dated 10/01 with a 7-day limit can be registered until 10 + 7 = 17/01. So
        // 18/01 is refused, and the message names that last date.
        var scaduto = Assert.Throws<InvalidOperationException>(() =>
            gestione.GeneraRegistro("A", new DateTime(2026, 1, 18), true, 7));
        Assert.Contains("17/01/2026", scaduto.Message);
        // The refused call wrote no register rows.
        Assert.Equal(0, Conta("SELECT COUNT(*) FROM RegistroA"));

        Assert.Equal(1, gestione.GeneraRegistro("A", new DateTime(2026, 1, 17), true, 7));
        // The registration date stored is the date passed in.
        Assert.Equal("17/01/2026", Valore("SELECT DataRegistrazioneCarico FROM RegistroA"));
    }
}
