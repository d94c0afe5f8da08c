/*
 * Covers the archive browser, the requests form, backup save/restore/reset, and import of an old
 * archive. The import test goes on through a discharge and register generation. Every test
 * instance gets its own temporary folder for files, and Dispose deletes it.
 */
using GarneRel;

namespace GarneRel.Tests;

public class ArchivioEUtilityTests : ConDatabase
{
    /// <summary>
    /// xUnit creates a new instance for each test, so each test gets its own uniquely named folder.
    /// </summary>
    private readonly string _cartella = Directory.CreateDirectory(
        Path.Combine(Path.GetTempPath(), "garnerel_" + Guid.NewGuid().ToString("N"))).FullName;

    public override void Dispose()
    {
        // The base cleanup runs first; the folder is then removed with its contents.
        base.Dispose();
        Directory.Delete(_cartella, true);
    }

    [Fact]
    public void ArchivioElencaEFiltraIMovimentiEMostraGliEsemplari()
    {
        Esegui("INSERT INTO Memoria (ID, UltimoNumeroCessione) VALUES (1, 0)");
        long idUno = InserisciEsemplare("AN-1", "A");
        InserisciEsemplare("XY-2", "B");
        // AN-1 leaves as dead or lost, and its row is linked to the load movement read from
        // Esemplari.
        GestioneScarico.Registra(new DatiScarico
        {
            NumeroDocumento = 1, DataDocumento = "01/02/2026", TipoDestinazione = "Morto/Smarrito",
            Righe = { new RigaScarico { NumeroRiga = 1, IdEsemplare = idUno, Quantita = 1,
                IdMovimentoCarico = (long)Valore($"SELECT IdMovimentoCarico FROM Esemplari WHERE Id = {idUno}") } }
        });

        using var form = new FormArchivio();
        form.Show();
        var movimenti = Controllo<DataGridView>(form, "dgvMovimenti");
        // Three movements: the two loads plus the discharge of AN-1. After that discharge only one
        // specimen is listed.
        Assert.Equal(3, movimenti.Rows.Count);
        Assert.Equal(1, Controllo<DataGridView>(form, "dgvEsemplari").Rows.Count);

        Controllo<RadioButton>(form, "rdbSoloScarico").Checked = true;
        // The discharge-only filter leaves just AN-1's outgoing movement.
        Assert.Equal("AN-1", Assert.Single(movimenti.Rows.Cast<DataGridViewRow>()).Cells["IdentificativoAnello"].Value);

        Controllo<RadioButton>(form, "rdbSoloCarico").Checked = true;
        // The lower-case search, combined with the load-only filter, must match XY-2 alone.
        Scrivi(form, "txtCerca", "xy-");
        Assert.Equal("XY-2", Assert.Single(movimenti.Rows.Cast<DataGridViewRow>()).Cells["IdentificativoAnello"].Value);
    }

    [Fact]
    public void RichiestaSalvataEdEliminataENominativoObbligatorio()
    {
        using var form = new FormRichieste();
        form.Show();
        Clic(form, "btnNuovo");
        Scrivi(form, "txtTipoRichiesta", "Ara giacinto");
        // With only the request type filled in, saving is refused with a message about required
        // fields, and no row is written.
        Assert.Contains(Dialoghi.Esegui(() => Clic(form, "btnSalva")), m => m.Contains("obbligatori"));
        Assert.Equal(0, Conta("SELECT COUNT(*) FROM Richieste"));

        Scrivi(form, "txtNominativo", "Neri Paolo");
        Scrivi(form, "txtRecapiti", "333 123456");
        Clic(form, "btnSalva");
        Assert.Equal("333 123456", Valore("SELECT Recapiti FROM Richieste WHERE Nominativo = 'Neri Paolo' AND TipoRichiesta = 'Ara giacinto'"));

        Dialoghi.Esegui(() => Clic(form, "btnElimina"), DialogResult.Yes);
        Assert.Equal(0, Conta("SELECT COUNT(*) FROM Richieste"));
    }

    [Fact]
    public void SalvaModificaRipristinoRiportaIlValoreEdAzzeramentoSvuota()
    {
        Esegui("INSERT INTO Titolare (ID, NomeRagioneSociale) VALUES (1, 'Prima')");
        string copia = Path.Combine(_cartella, "copia.db");

        using var form = new FormBackup();
        form.Show();
        // ScegliFile answers the save dialog with the path, so the copy is written there.
        Dialoghi.Esegui(() => Clic(form, "btnSalva"), gestore: Dialoghi.ScegliFile(copia));
        Assert.True(File.Exists(copia));

        Esegui("UPDATE Titolare SET NomeRagioneSociale = 'Dopo'");
        // Restoring the copy made before the update must bring back the old name.
        Dialoghi.Esegui(() => Clic(form, "btnRipristino"), gestore: Dialoghi.ScegliFile(copia));
        Assert.Equal("Prima", Valore("SELECT NomeRagioneSociale FROM Titolare"));

        InserisciEsemplare("AN-1", "A");
        // After a confirmed reset, these three tables are empty, while the 108 aviary rows are
        // present again.
        Dialoghi.Esegui(() => Clic(form, "btnAzzeramento"), DialogResult.Yes);
        Assert.Equal(0, Conta("SELECT COUNT(*) FROM Titolare") + Conta("SELECT COUNT(*) FROM Esemplari") + Conta("SELECT COUNT(*) FROM Movimenti"));
        Assert.Equal(108, Conta("SELECT COUNT(*) FROM ConfigurazioneVoliere"));
    }

    [Fact]
    public void ImportazioneDiDueEsemplariPoiScaricatiERegistratiERigaSenzaNomeRifiutata()
    {
        // A semicolon-separated file with a header row. OLD-2 has an empty quantity, and OLD-3
        // lacks a common name, so only two rows should import.
        string file = Path.Combine(_cartella, "vecchi.txt");
        File.WriteAllLines(file, new[]
        {
            "IdentificativoAnello;NomeComune;NomeScientifico;AllegatoCites;DataRegistrazione;Quantita;NumeroCaricoOrigine",
            "OLD-1;Ara;Ara macao;A;05/01/2025;1;41",
            "OLD-2;Cacatua;Cacatua alba;A;06/01/2025;;42",
            "OLD-3;;Senza nome;A;07/01/2025;1;43"
        });

        using var form = new FormImportazioneArchivi();
        form.Show();
        Dialoghi.Esegui(() => Clic(form, "btnImporta"), gestore: Dialoghi.ScegliFile(file));

        string esito = Controllo<Label>(form, "lblEsito").Text;
        Assert.Contains("importati: 2", esito);
        Assert.Contains("rifiutate", esito);
        // Both imported loads must be marked as already in the register and numbered with their
        // NumeroCaricoOrigine from the file.
        Assert.Equal(2, Conta("SELECT COUNT(*) FROM Movimenti m JOIN Esemplari e ON e.IdMovimentoCarico = m.Id WHERE m.TipoMovimento = 'Carico' AND m.RegistroGenerato = 1 AND m.NumeroMovimento = e.NumeroCaricoOrigine"));

        Esegui("INSERT INTO Memoria (ID, UltimoNumeroCessione) VALUES (1, 0)");
        // OLD-2 is discharged even though its quantity was blank in the file.
        long id = (long)Valore("SELECT Id FROM Esemplari WHERE IdentificativoAnello = 'OLD-2'");
        var scarico = GestioneScarico.Registra(new DatiScarico
        {
            NumeroDocumento = 1, DataDocumento = "01/02/2026", TipoDestinazione = "Morto/Smarrito",
            Righe = { new RigaScarico { NumeroRiga = 1, IdEsemplare = id, Quantita = 1,
                IdMovimentoCarico = (long)Valore($"SELECT IdMovimentoCarico FROM Esemplari WHERE Id = {id}") } }
        });
        Assert.True(scarico.Riuscito, scarico.Messaggio);

        var gestione = new GestioneRegistro();
        // Register A is created, and generation is expected to write one line: OLD-2's discharge,
        // which refers back to load 42.
        gestione.CreaNuovoRegistro("A", "R-1", new DateTime(2026, 1, 1), 100);
        Assert.Equal(1, gestione.GeneraRegistro("A", new DateTime(2026, 2, 1), false, 7));
        Assert.Equal(42L, Valore("SELECT RiferimentoCarico FROM RegistroA WHERE TipoMovimento = 'Scarico'"));
    }
}
