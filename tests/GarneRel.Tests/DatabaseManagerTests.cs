/*
 * Checks InizializzaDatabase on a new database, on a second run and on tables in an older layout.
 */
using GarneRel;

namespace GarneRel.Tests;

public class DatabaseManagerTests : ConDatabase
{
    [Fact]
    public void NuovoDatabaseHaTutteLeTabelleE108Voliere()
    {
        // Each of the 18 tables must appear exactly once in sqlite_master.
        foreach (string tabella in new[] { "Specie", "ConfigurazioneVoliere", "Anagrafica", "RegistroA", "RegistroB",
                     "Esemplari", "Movimenti", "Cessioni", "DettagliCessione", "RegistriCites", "Richieste", "Titolare",
                     "Memoria", "Licenza", "Impostazioni", "DichiarazioniNascita", "Nascite",
                     "ConfigurazioneDichiarazioniNascita" })
            Assert.Equal(1, Conta($"SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = '{tabella}'"));

        Assert.Equal(108, Conta("SELECT COUNT(*) FROM ConfigurazioneVoliere"));
        foreach (string colonna in new[] { "NumeroRegistroA", "DataVidimazioneRegistroA", "NumeroRegistroB", "DataVidimazioneRegistroB" })
            Assert.Equal(1, Conta($"SELECT COUNT(*) FROM pragma_table_info('Titolare') WHERE name = '{colonna}'"));
    }

    [Fact]
    public void SecondoAvvioTieneIlNomeDiUnaVoliera()
    {
        Esegui("UPDATE ConfigurazioneVoliere SET NomeVoliera = 'Ara' WHERE NumeroPulsante = 7");
        // A second run must not reseed the aviaries: the edited name survives and the count stays
        // at 108.
        DatabaseManager.InizializzaDatabase();

        Assert.Equal("Ara", Valore("SELECT NomeVoliera FROM ConfigurazioneVoliere WHERE NumeroPulsante = 7"));
        Assert.Equal(108, Conta("SELECT COUNT(*) FROM ConfigurazioneVoliere"));
    }

    [Fact]
    public void VecchiaSpecieSenzaIdVieneRicostruitaConLeSueRighe()
    {
        // Rebuilds Specie in the old layout without an Id column, holding one row.
        Esegui("DROP TABLE Specie");
        Esegui("CREATE TABLE Specie (NomeComune TEXT NOT NULL, NomeScientifico TEXT, AllegatoCites TEXT)");
        Esegui("INSERT INTO Specie VALUES ('Cacatua', 'Cacatua alba', 'A')");

        DatabaseManager.InizializzaDatabase();

        // The rebuilt table keeps the row and gives it Id 1.
        Assert.Equal(1L, Valore("SELECT Id FROM Specie WHERE NomeComune = 'Cacatua' AND AllegatoCites = 'A'"));
    }

    [Fact]
    public void VecchioTitolareRiceveLeColonneDelRegistro()
    {
        Esegui("DROP TABLE Titolare");
        Esegui("CREATE TABLE Titolare (ID INTEGER PRIMARY KEY, NomeRagioneSociale TEXT)");

        DatabaseManager.InizializzaDatabase();

        // This insert succeeds only if initialisation added the register columns to the old table.
        Esegui("INSERT INTO Titolare (ID, NumeroRegistroA, DataVidimazioneRegistroB) VALUES (1, 'R1', '01/01/2026')");
        Assert.Equal("R1", Valore("SELECT NumeroRegistroA FROM Titolare"));
    }
}
