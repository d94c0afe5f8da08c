/*
 * Builds and upgrades the application's SQLite schema at startup. InizializzaDatabase opens one
 * connection from Program.StringaConnessione, runs a single script of CREATE TABLE and CREATE
 * INDEX IF NOT EXISTS statements, and seeds ConfigurazioneVoliere. It then passes the same open
 * connection to two helpers: MigraTabellaSpecieSeNecessario rebuilds a Specie table that lacks an
 * Id column, and AggiungiColonnaSeManca adds listed columns to existing tables through ALTER
 * TABLE. Every step checks before it acts, so the method can run on each start against a new or an
 * existing file. The helpers need the tables to exist already, so the creation script must run
 * first.
 */
using System;
using Microsoft.Data.Sqlite;

namespace GarneRel
{
    /// <summary>
    /// Holds no state: the public method opens and disposes its own connection, and the private
    /// helpers work only on the connection handed to them, so nothing is shared between calls.
    /// </summary>
    internal static class DatabaseManager
    {
       /// <summary>
       /// Entry point that can be repeated: objects already present are left as they are, seeded
       /// rows already present are kept, and columns are added only when absent. A SQL error
       /// reaches the caller as a SqliteException. Statements that ran before the failure are not
       /// undone, because only the Specie rebuild uses a transaction.
       /// </summary>
       public static void InizializzaDatabase()
{
    // The using declaration disposes the connection when the method returns or throws; the helpers
    // receive this connection rather than opening their own.
    using var connessione = new SqliteConnection(
        Program.StringaConnessione);

    // Opened once and reused for the script, the 108 inserts and every migration step below.
    connessione.Open();

    // RegistroA and RegistroB differ only in their constraint names. A row is either 'Carico' or
    // 'Scarico', and LatoCompilato requires only the matching side's number to be filled and equal
    // to NumeroProgressivo. For example, a Carico row with NumeroProgressivo 12 needs
    // NumeroMovimentoCarico 12 and a NULL NumeroMovimentoScarico. IdMovimento may appear only
    // once, a progressive number only once per IdRegistroCites, and each quantity must be NULL or
    // above zero.
    string creazioneTabelle = """

        CREATE TABLE IF NOT EXISTS Specie (
            Id INTEGER PRIMARY KEY AUTOINCREMENT,
            NomeComune TEXT NOT NULL,
            NomeScientifico TEXT,
            AllegatoCites TEXT
        );

        CREATE TABLE IF NOT EXISTS ConfigurazioneVoliere (
            NumeroPulsante INTEGER PRIMARY KEY,
            NomeVoliera TEXT NOT NULL
        );
        CREATE TABLE IF NOT EXISTS Anagrafica (
            ID INTEGER PRIMARY KEY AUTOINCREMENT,
            TipoSoggetto TEXT,
            NomeRagioneSociale TEXT,
            Referente TEXT,
            Indirizzo TEXT,
            Cap TEXT,
            Citta TEXT,
            Provincia TEXT,
            Telefono TEXT,
            Email TEXT,
            CodiceAllevatore TEXT,
            DataNascita TEXT,
            LuogoNascita TEXT,
            ProvNascita TEXT,
            PartitaIva TEXT,
            CodiceFiscale TEXT
        );

        CREATE TABLE IF NOT EXISTS RegistroA
        (
            Id INTEGER PRIMARY KEY AUTOINCREMENT,

            IdRegistroCites INTEGER NOT NULL,

            IdMovimento INTEGER NOT NULL,

            TipoMovimento TEXT NOT NULL
                CHECK (TipoMovimento IN ('Carico', 'Scarico')),

            NumeroProgressivo INTEGER NOT NULL,

            DataGenerazioneRegistro TEXT NOT NULL,

            IdMovimentoCaricoRiferimento INTEGER,

            NumeroMovimentoCarico INTEGER,
            DataRegistrazioneCarico TEXT,
            NomeScientificoCarico TEXT,
            NomeComuneCarico TEXT,
            SessoCarico TEXT,
            DataNascitaCarico TEXT,
            LuogoNascitaCarico TEXT,
            TipoAcquistoCarico TEXT,
            FonteCarico TEXT,
            TipoDocumentoCarico TEXT,
            DocumentoCitesCarico TEXT,
            IdentificazioneCarico TEXT,
            QuantitaCarico INTEGER,

            NumeroMovimentoScarico INTEGER,
            DataRegistrazioneScarico TEXT,
            NomeScientificoScarico TEXT,
            NomeComuneScarico TEXT,
            SessoScarico TEXT,
            TipoAcquistoScarico TEXT,
            FonteScarico TEXT,
            TipoDocumentoScarico TEXT,
            DocumentoCitesScarico TEXT,
            IdentificazioneScarico TEXT,
            QuantitaScarico INTEGER,
            RiferimentoCarico INTEGER,
            CausaUscitaScarico TEXT,
            DocumentoUscitaScarico TEXT,
            LuogoUscitaScarico TEXT,

            CONSTRAINT UQ_RegistroA_IdMovimento
                UNIQUE (IdMovimento),

            CONSTRAINT UQ_RegistroA_RegistroProgressivo
            UNIQUE (IdRegistroCites, NumeroProgressivo),

            CONSTRAINT CK_RegistroA_QuantitaCarico
                CHECK (
                    QuantitaCarico IS NULL
                    OR QuantitaCarico > 0
                ),

            CONSTRAINT CK_RegistroA_QuantitaScarico
                CHECK (
                    QuantitaScarico IS NULL
                    OR QuantitaScarico > 0
                ),

            CONSTRAINT CK_RegistroA_LatoCompilato
                CHECK (
                    (
        TipoMovimento = 'Carico'
        AND NumeroMovimentoCarico IS NOT NULL
        AND NumeroMovimentoCarico = NumeroProgressivo
        AND NumeroMovimentoScarico IS NULL
           )
            OR
           (
        TipoMovimento = 'Scarico'
        AND NumeroMovimentoScarico IS NOT NULL
        AND NumeroMovimentoScarico = NumeroProgressivo
        AND NumeroMovimentoCarico IS NULL
              )
          )
        );
        CREATE TABLE IF NOT EXISTS RegistroB
        (
            Id INTEGER PRIMARY KEY AUTOINCREMENT,

            IdRegistroCites INTEGER NOT NULL,

            IdMovimento INTEGER NOT NULL,

            TipoMovimento TEXT NOT NULL
                CHECK (TipoMovimento IN ('Carico', 'Scarico')),

            NumeroProgressivo INTEGER NOT NULL,

            DataGenerazioneRegistro TEXT NOT NULL,

            IdMovimentoCaricoRiferimento INTEGER,

            NumeroMovimentoCarico INTEGER,
            DataRegistrazioneCarico TEXT,
            NomeScientificoCarico TEXT,
            NomeComuneCarico TEXT,
            SessoCarico TEXT,
            DataNascitaCarico TEXT,
            LuogoNascitaCarico TEXT,
            TipoAcquistoCarico TEXT,
            FonteCarico TEXT,
            TipoDocumentoCarico TEXT,
            DocumentoCitesCarico TEXT,
            IdentificazioneCarico TEXT,
            QuantitaCarico INTEGER,

            NumeroMovimentoScarico INTEGER,
            DataRegistrazioneScarico TEXT,
            NomeScientificoScarico TEXT,
            NomeComuneScarico TEXT,
            SessoScarico TEXT,
            TipoAcquistoScarico TEXT,
            FonteScarico TEXT,
            TipoDocumentoScarico TEXT,
            DocumentoCitesScarico TEXT,
            IdentificazioneScarico TEXT,
            QuantitaScarico INTEGER,
            RiferimentoCarico INTEGER,
            CausaUscitaScarico TEXT,
            DocumentoUscitaScarico TEXT,
            LuogoUscitaScarico TEXT,

            CONSTRAINT UQ_RegistroB_IdMovimento
                UNIQUE (IdMovimento),

            CONSTRAINT UQ_RegistroB_RegistroProgressivo
            UNIQUE (IdRegistroCites, NumeroProgressivo),

            CONSTRAINT CK_RegistroB_QuantitaCarico
                CHECK (
                    QuantitaCarico IS NULL
                    OR QuantitaCarico > 0
                ),

            CONSTRAINT CK_RegistroB_QuantitaScarico
                CHECK (
                    QuantitaScarico IS NULL
                    OR QuantitaScarico > 0
                ),

            CONSTRAINT CK_RegistroB_LatoCompilato
                CHECK (
                    (
                        TipoMovimento = 'Carico'
                        AND NumeroMovimentoCarico IS NOT NULL
                        AND NumeroMovimentoCarico = NumeroProgressivo
                        AND NumeroMovimentoScarico IS NULL
                    )
                    OR
                    (
                        TipoMovimento = 'Scarico'
                        AND NumeroMovimentoScarico IS NOT NULL
                        AND NumeroMovimentoScarico = NumeroProgressivo
                        AND NumeroMovimentoCarico IS NULL
                    )
                )
        );

        CREATE TABLE IF NOT EXISTS Esemplari (
            Id INTEGER PRIMARY KEY AUTOINCREMENT,
            IdMovimentoCarico INTEGER,
            DataRegistrazione TEXT,
            Quantita INTEGER NOT NULL DEFAULT 1,
            IdentificativoAnello TEXT,
            NomeComune TEXT NOT NULL,
            NomeScientifico TEXT,
            AllegatoCites TEXT,
            AppendiceCites TEXT,
            FonteCites TEXT,
            ProtocolloCites TEXT,
            DataProtocollo TEXT,
            UfficioCites TEXT,
            DataNascita TEXT,
            LuogoNascita TEXT,
            Sesso TEXT,
            TipoAcquistoCarico TEXT,
            TipoDocumentoCarico TEXT,
            Padre TEXT,
            Madre TEXT,
            NonnoPadre TEXT,
            NonnaPadre TEXT,
            NonnoMadre TEXT,
            NonnaMadre TEXT,
            Voliera TEXT,
            Provenienza TEXT,
            DataProvenienza TEXT,
            Destinazione TEXT,
            DataDestinazione TEXT,
            IdRegistroCitesCarico INTEGER,
            NumeroCaricoOrigine INTEGER,
            Note TEXT
        );

        CREATE TABLE IF NOT EXISTS Movimenti (
            Id INTEGER PRIMARY KEY AUTOINCREMENT,
            NumeroMovimento INTEGER,
            TipoMovimento TEXT NOT NULL,
            DataRegistrazione TEXT,
            RegistroGenerato INTEGER NOT NULL DEFAULT 0,
            Quantita INTEGER NOT NULL DEFAULT 1,
            IdentificativoAnello TEXT,
            NomeComune TEXT,
            NomeScientifico TEXT,
            AllegatoCites TEXT,
            AppendiceCites TEXT,
            FonteCites TEXT,
            ProtocolloCites TEXT,
            DataProtocollo TEXT,
            UfficioCites TEXT,
            DataNascita TEXT,
            LuogoNascita TEXT,
            Sesso TEXT,
            TipoAcquistoCarico TEXT,
            TipoDocumentoCarico TEXT,
            Padre TEXT,
            Madre TEXT,
            NonnoPadre TEXT,
            NonnaPadre TEXT,
            NonnoMadre TEXT,
            NonnaMadre TEXT,
            Voliera TEXT,
            Provenienza TEXT,
            DataProvenienza TEXT,
            Destinazione TEXT,
            DataDestinazione TEXT,
            TipoAcquistoScarico TEXT,
            TipoDocumentoScarico TEXT,
            CausaUscitaScarico TEXT,
            DocumentoUscitaScarico TEXT,
            LuogoUscitaScarico TEXT,
            RiferimentoMovimentoCarico INTEGER,
            IdRegistroCitesCarico INTEGER,
            NumeroCaricoOrigine INTEGER,
            Note TEXT
        );

        CREATE TABLE IF NOT EXISTS Cessioni (
            Id INTEGER PRIMARY KEY AUTOINCREMENT,

            NumeroDocumento INTEGER NOT NULL UNIQUE,
            DataDocumento TEXT NOT NULL,

            TipoDestinazione TEXT NOT NULL,

            NumeroFattura TEXT,
            DataFattura TEXT,

            IdDestinatario INTEGER,

            NominativoRicevente TEXT,
            ReferenteRicevente TEXT,
            IndirizzoRicevente TEXT,
            CapRicevente TEXT,
            CittaRicevente TEXT,
            ProvinciaRicevente TEXT,

            LuogoNato TEXT,
            DataNato TEXT,

            CodiceFiscale TEXT,
            CodiceIva TEXT,

            Telefono TEXT,
            Mail TEXT,
            CodiceAllevatore TEXT,

            DataRegistrazione TEXT,
            Note TEXT
        );

        CREATE TABLE IF NOT EXISTS DettagliCessione (
            Id INTEGER PRIMARY KEY AUTOINCREMENT,

            IdCessione INTEGER NOT NULL,
            NumeroRiga INTEGER NOT NULL,

            IdMovimentoScarico INTEGER,

            Quantita INTEGER NOT NULL DEFAULT 1,
            Identificativo TEXT,

            NomeComune TEXT,
            NomeScientifico TEXT,

            NumeroProtocollo TEXT,
            DataProtocollo TEXT,
            UfficioCites TEXT,

            AllegatoCites TEXT,
            AppendiceCites TEXT,
            FonteCites TEXT,

            CausaUscita TEXT,
            DocumentoUscita TEXT,

            FOREIGN KEY (IdCessione)
                REFERENCES Cessioni(Id)
        );

                CREATE INDEX IF NOT EXISTS
                    IX_DettagliCessione_IdCessione
                    ON DettagliCessione(IdCessione);

                CREATE INDEX IF NOT EXISTS
                    IX_Cessioni_NumeroDocumento
                                ON Cessioni(NumeroDocumento);
            CREATE TABLE IF NOT EXISTS RegistriCites
            (
                Id INTEGER PRIMARY KEY AUTOINCREMENT,

                AllegatoCites TEXT NOT NULL
                    CHECK (AllegatoCites IN ('A', 'B')),

                NumeroRegistro TEXT NOT NULL,

                DataVidimazione TEXT,

                NumeroMassimoMovimenti INTEGER NOT NULL
                    CHECK (NumeroMassimoMovimenti > 0),

                UltimoNumeroRegistrato INTEGER NOT NULL DEFAULT 0
                    CHECK (UltimoNumeroRegistrato >= 0),

                UltimaDataRegistrazione TEXT,

                Attivo INTEGER NOT NULL DEFAULT 1
                    CHECK (Attivo IN (0, 1)),

                DataChiusura TEXT,

                Note TEXT,

                CONSTRAINT UQ_RegistriCites_NumeroRegistro
                    UNIQUE (AllegatoCites, NumeroRegistro),

                CONSTRAINT CK_RegistriCites_UltimoNumero
                    CHECK (UltimoNumeroRegistrato <= NumeroMassimoMovimenti)
            );

            CREATE UNIQUE INDEX IF NOT EXISTS
                UX_RegistriCites_AllegatoAttivo
            ON RegistriCites (AllegatoCites)
            WHERE Attivo = 1;

            CREATE TABLE IF NOT EXISTS Richieste
            (
                Id INTEGER PRIMARY KEY AUTOINCREMENT,
                DataRegistrazione TEXT NOT NULL,
                Nominativo TEXT NOT NULL,
                Recapiti TEXT,
                TipoRichiesta TEXT NOT NULL
            );
                       CREATE TABLE IF NOT EXISTS Titolare 
            (
                    ID INTEGER PRIMARY KEY,
                    TipoSoggetto TEXT,
                    NomeRagioneSociale TEXT,
                    Referente TEXT,
                    Indirizzo TEXT,
                    Cap TEXT,
                    Citta TEXT,
                    Provincia TEXT,
                    Telefono TEXT,
                    Email TEXT,
                    CodiceAllevatore TEXT,
                    DataNascita TEXT,
                    LuogoNascita TEXT,
                    ProvNascita TEXT,
                    PartitaIva TEXT,
                    CodiceFiscale TEXT
                    NumeroRegistroA TEXT,
                    DataVidimazioneRegistroA TEXT,
                    NumeroRegistroB TEXT,
                    DataVidimazioneRegistroB TEXT
                );
            CREATE TABLE IF NOT EXISTS Memoria 
            (
                    ID INTEGER PRIMARY KEY,
                    UltimoNumeroCessione INTEGER DEFAULT 0,
                    UltimaDataCessione TEXT,
                    UltimoNumeroRegistroA INTEGER DEFAULT 0,
                    UltimaDataRegistroA TEXT,
                    UltimoNumeroRegistroB INTEGER DEFAULT 0,
                    UltimaDataRegistroB TEXT
                );
               CREATE TABLE IF NOT EXISTS Anagrafica 
                (
                    ID INTEGER PRIMARY KEY AUTOINCREMENT,
                    TipoSoggetto TEXT,
                    NomeRagioneSociale TEXT,
                    Referente TEXT,
                    Indirizzo TEXT,
                    Cap TEXT,
                    Citta TEXT,
                    Provincia TEXT,
                    Telefono TEXT,
                    Email TEXT,
                    CodiceAllevatore TEXT,
                    DataNascita TEXT,
                    LuogoNascita TEXT,
                    ProvNascita TEXT,
                    PartitaIva TEXT,
                    CodiceFiscale TEXT
                );
                CREATE TABLE IF NOT EXISTS Licenza
                (
                    Id INTEGER PRIMARY KEY,

                    Email TEXT NOT NULL,
                    IdComputer TEXT NOT NULL,

                    DataAttivazione TEXT,
                    DataScadenza TEXT NOT NULL,

                    CodiceLicenza TEXT NOT NULL,

                    TipoLicenza TEXT NOT NULL DEFAULT 'Prova',
                    Attiva INTEGER NOT NULL DEFAULT 0,

                    DataUltimaVerifica TEXT,
                    Note TEXT
                );
                CREATE TABLE IF NOT EXISTS Impostazioni
                (
                    Chiave TEXT PRIMARY KEY,
                    Valore TEXT
                );
            CREATE TABLE IF NOT EXISTS DichiarazioniNascita
            (
                Id INTEGER PRIMARY KEY AUTOINCREMENT,

                Anno INTEGER NOT NULL,
                NumeroDichiarazione INTEGER NOT NULL,

                DataDichiarazione TEXT NOT NULL,
                DataArchiviazione TEXT,

                ProtocolloCites TEXT,
                DataProtocollo TEXT,
                UfficioCites TEXT,
                DataRegistrazione TEXT,

                PassataInAllevamento INTEGER NOT NULL DEFAULT 0
                    CHECK (PassataInAllevamento IN (0, 1)),

                Note TEXT,

                CONSTRAINT UQ_DichiarazioniNascita_AnnoNumero
                    UNIQUE (Anno, NumeroDichiarazione)
            );


            CREATE TABLE IF NOT EXISTS Nascite
            (
                Id INTEGER PRIMARY KEY AUTOINCREMENT,

                Anno INTEGER NOT NULL,
                NumeroProgressivo INTEGER NOT NULL,

                DataNascita TEXT NOT NULL,
                DataNascitaDichiarata TEXT,
                LuogoNascita TEXT,

                NomeComune TEXT NOT NULL,
                NomeScientifico TEXT,
                AllegatoCites TEXT,
                AppendiceCites TEXT,
                FonteCites TEXT,

                VolieraGenitori TEXT,
                Sesso TEXT,

                DiametroAnello TEXT,
                Identificativo TEXT,
                TipoMarcatura TEXT,
                TipoGestione TEXT,

                Costo REAL NOT NULL DEFAULT 0,
                Pagato REAL NOT NULL DEFAULT 0,

                IdDichiarazioneNascita INTEGER,
                IdMovimentoCarico INTEGER,

                Note TEXT,

                CONSTRAINT UQ_Nascite_AnnoProgressivo
                    UNIQUE (Anno, NumeroProgressivo),

                FOREIGN KEY (IdDichiarazioneNascita)
                    REFERENCES DichiarazioniNascita(Id),

                FOREIGN KEY (IdMovimentoCarico)
                    REFERENCES Movimenti(Id)
            );


            CREATE INDEX IF NOT EXISTS
            IX_Nascite_IdDichiarazione
            ON Nascite(IdDichiarazioneNascita);


            CREATE INDEX IF NOT EXISTS
            IX_Nascite_Anno
            ON Nascite(Anno);
            CREATE TABLE IF NOT EXISTS ConfigurazioneDichiarazioniNascita
            (
                Id INTEGER PRIMARY KEY,

                UfficioCitesTerritoriale TEXT,

                Punto1Riga1 TEXT,
                Punto1Riga2 TEXT,
                Punto1Riga3 TEXT,
                Punto1Riga4 TEXT,

                Punto2Riga1 TEXT,
                Punto2Riga2 TEXT,
                Punto2Riga3 TEXT,
                Punto2Riga4 TEXT,

                LuogoDichiarazione TEXT,

                BConformitaSi INTEGER NOT NULL DEFAULT 0
                    CHECK (BConformitaSi IN (0, 1)),

                BDataPresentazione TEXT,
                BEstremiProtocollo TEXT,

                BLicenzaImportazione TEXT,
                BCertificatoCites TEXT,
                BMarcaturaRiproduttori TEXT,
                BAltro TEXT
            );
        """;

    // The script also enforces other rules. The partial index UX_RegistriCites_AllegatoAttivo lets
    // at most one row per AllegatoCites have Attivo = 1, so activating a second 'A' register fails
    // while the first is still 1. UltimoNumeroRegistrato must stay from 0 to
    // NumeroMassimoMovimenti, for example 0..200 for a limit of 200. Nascite and
    // DichiarazioniNascita numbers are unique within each Anno, and Cessioni.NumeroDocumento is
    // unique overall.
    using var comando = new SqliteCommand(
        creazioneTabelle,
        connessione);

    // ExecuteNonQuery runs every statement of the script in order. IF NOT EXISTS makes each CREATE
    // do nothing for an object that is already present, so an existing table keeps its current
    // columns; the AggiungiColonnaSeManca calls below add what such a table lacks.
    comando.ExecuteNonQuery();

    // Seeds the rows NumeroPulsante 1 to 108, each named after its own number; for example, i = 7
    // gives (7, "7"). NumeroPulsante is the primary key and the insert is OR IGNORE, so a row that
    // already exists is left untouched on later starts, even if its NomeVoliera was changed.
    for (int i = 1; i <= 108; i++)
    {
        // A new parameterised command is built and disposed on each pass; with no surrounding
        // transaction, each insert commits on its own.
        using var insertVoliera = new SqliteCommand(
            @"INSERT OR IGNORE INTO ConfigurazioneVoliere
          (NumeroPulsante, NomeVoliera)
          VALUES (@NumeroPulsante, @NomeVoliera);",
            connessione);

        insertVoliera.Parameters.AddWithValue("@NumeroPulsante", i);
        insertVoliera.Parameters.AddWithValue("@NomeVoliera", i.ToString());

        insertVoliera.ExecuteNonQuery();
    }
    // Runs after the script, so Specie is sure to exist; when that table was just created with Id,
    // the method returns at once.
    MigraTabellaSpecieSeNecessario(connessione);
    // Each call reads the live table first, so naming a column that is already present does
    // nothing. In existing rows a new column holds NULL, or its declared default.
    AggiungiColonnaSeManca(connessione, "Titolare", "NumeroRegistroA", "TEXT");
    AggiungiColonnaSeManca(connessione, "Titolare", "DataVidimazioneRegistroA", "TEXT");
    AggiungiColonnaSeManca(connessione, "Titolare", "NumeroRegistroB", "TEXT");
    AggiungiColonnaSeManca(connessione, "Titolare", "DataVidimazioneRegistroB", "TEXT");
    AggiungiColonnaSeManca(connessione, "Esemplari", "IdMovimentoCarico", "INTEGER");
    AggiungiColonnaSeManca(connessione, "Esemplari", "DataRegistrazione", "TEXT");
    AggiungiColonnaSeManca(connessione, "Cessioni", "ProvinciaNascita", "TEXT");
    // The column is NOT NULL, and SQLite accepts that in ADD COLUMN only with a non-null default;
    // existing movement rows therefore read Annullato = 0.
    AggiungiColonnaSeManca(connessione, "Movimenti", "Annullato", "INTEGER NOT NULL DEFAULT 0");
    AggiungiColonnaSeManca(connessione, "Movimenti", "DataAnnullamento", "TEXT");
    AggiungiColonnaSeManca(connessione, "DichiarazioniNascita", "DataRegistrazione", "TEXT");
    
}

private static void AggiungiColonnaSeManca(
    SqliteConnection connessione,
    string nomeTabella,
    string nomeColonna,
    string tipoColonna)
{
    bool colonnaEsiste = false;

    // A table name cannot be bound as a SQL parameter, so it is interpolated into the text; the
    // callers in this class pass only fixed literals.
    using (var comandoPragma = new SqliteCommand(
        $"PRAGMA table_info({nomeTabella});",
        connessione))
    using (var reader = comandoPragma.ExecuteReader())
    {
        // Each row describes one column; the loop stops at the first match.
        while (reader.Read())
        {
            // A missing name becomes "" and so never matches.
            string nomeColonnaEsistente =
                reader["name"]?.ToString() ?? "";

            if (nomeColonnaEsistente.Equals(
                nomeColonna,
                StringComparison.OrdinalIgnoreCase))
            {
                colonnaEsiste = true;
                break;
            }
        }
    }

    if (!colonnaEsiste)
    {
        // Name and type are concatenated into the DDL; for example, ("Movimenti",
        // "DataAnnullamento", "TEXT") gives ALTER TABLE Movimenti ADD COLUMN DataAnnullamento
        // TEXT;
        string sql =
            $"ALTER TABLE {nomeTabella} " +
            $"ADD COLUMN {nomeColonna} {tipoColonna};";

        using var comando = new SqliteCommand(sql, connessione);
        comando.ExecuteNonQuery();
    }
}
/// <summary>
/// Rebuilds Specie with an Id INTEGER PRIMARY KEY AUTOINCREMENT column when the current table has
/// none. Only NomeComune, NomeScientifico and AllegatoCites are carried over; any other column goes
/// with the old table. Each copied row receives a new generated Id. Nothing changes when an Id
/// column, in any letter case, is already present.
/// </summary>
private static void MigraTabellaSpecieSeNecessario(
    SqliteConnection connessione)
{
    bool esisteId = false;

    using (var comandoPragma = new SqliteCommand(
        "PRAGMA table_info(Specie);",
        connessione))
    using (var reader = comandoPragma.ExecuteReader())
    {
        while (reader.Read())
        {
            string nomeColonna =
                reader["name"]?.ToString() ?? "";

            if (nomeColonna.Equals(
                "Id",
                StringComparison.OrdinalIgnoreCase))
            {
                esisteId = true;
                break;
            }
        }
    }
    // Once the rebuild has run, this early return makes every later call do nothing.
    if (esisteId)
    {
        return;
    }

    // The transaction makes the drop, copy and rename all or nothing. If any step fails, the
    // rollback restores the original Specie instead of leaving it dropped with only Specie_Nuova
    // behind.
    using var transazione = connessione.BeginTransaction();

    try
    {
        // Dropping Specie_Nuova first clears any leftover table of that name, so the CREATE that
        // follows cannot fail on it. The copy names its three columns and lets Id be generated.
        string migrazioneSpecie = """
            DROP TABLE IF EXISTS Specie_Nuova;

            CREATE TABLE Specie_Nuova (
                Id INTEGER PRIMARY KEY AUTOINCREMENT,
                NomeComune TEXT NOT NULL,
                NomeScientifico TEXT,
                AllegatoCites TEXT
            );

            INSERT INTO Specie_Nuova
                (NomeComune, NomeScientifico, AllegatoCites)
            SELECT
                NomeComune,
                NomeScientifico,
                AllegatoCites
            FROM Specie;

            DROP TABLE Specie;

            ALTER TABLE Specie_Nuova
            RENAME TO Specie;
            """;

        // The command must carry the transaction: Microsoft.Data.Sqlite rejects a command on a
        // connection whose open transaction it does not reference.
        using var comando = new SqliteCommand(
            migrazioneSpecie,
            connessione,
            transazione);

        comando.ExecuteNonQuery();
        // Reached only after all five statements succeed.
        transazione.Commit();
    }
    catch
    {
        // The rollback is followed by a rethrow, so the failure reaches InizializzaDatabase's
        // caller instead of being swallowed.
        transazione.Rollback();
        throw;
    }
}
    }
}
