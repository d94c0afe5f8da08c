/*
 * Keeps the CITES registers for annexes A and B in SQLite. Pending rows of Movimenti are copied
 * into the RegistroA or RegistroB table under consecutive progressive numbers, and the class can
 * also undo that, archive the active register or open a new one. GeneraRegistro reads the active
 * RegistriCites row and the pending movements on their own connections. It then writes the
 * register rows, marks each movement as registered and updates the counters in RegistriCites and
 * Memoria, all inside one transaction. ResetRegistro, ArchiviaRegistro and CreaNuovoRegistro also
 * do all their writes in one transaction and roll back on any exception. Methods that go through
 * LeggiRegistroAttivo throw when the annex has no row with Attivo = 1, and the last two methods
 * read and write a key/value store in Impostazioni.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace GarneRel
{
    /// <summary>
    /// Holds no fields: every public method opens its own connection from
    /// Program.StringaConnessione, so instances carry no state between calls.
    /// </summary>
    internal class GestioneRegistro
    {
        /// <summary>
        /// In-memory copy of one Movimenti row waiting to be registered.
        /// CaricaMovimentiDaRegistrare fills it and the insert helpers consume it; NULL text
        /// columns arrive here as empty strings.
        /// </summary>
        private sealed class MovimentoDaRegistrare
        {
            /// <summary>
            /// Primary key of the Movimenti row; it is used to mark the row as registered and is
            /// stored as IdMovimento in the register table.
            /// </summary>
            public int Id { get; set; }

            /// <summary>
            /// Read as nullable because ResetRegistro sets this column back to NULL; GeneraRegistro
            /// overwrites the column with the new progressive number rather than using the loaded
            /// value.
            /// </summary>
            public int? NumeroMovimento { get; set; }

            /// <summary>
            /// Expected to be Carico or Scarico; InserisciMovimentoNelRegistro throws for any other
            /// value and so aborts the whole batch.
            /// </summary>
            public string TipoMovimento { get; set; } = string.Empty;

            /// <summary>
            /// Parsed by LeggiData. When GeneraRegistro runs with usaDataGenerazione, this value is
            /// replaced in memory by the generation date before the register rows are written.
            /// </summary>
            public DateTime DataRegistrazione { get; set; }

            /// <summary>
            /// Always 0 for rows loaded here, because the query selects only movements with
            /// RegistroGenerato = 0.
            /// </summary>
            public int RegistroGenerato { get; set; }

            public int Quantita { get; set; }

            /// <summary>
            /// Written to the register as IdentificazioneCarico or IdentificazioneScarico,
            /// depending on the movement type.
            /// </summary>
            public string IdentificativoAnello { get; set; } = string.Empty;

            public string NomeComune { get; set; } = string.Empty;

            public string NomeScientifico { get; set; } = string.Empty;

            public string AllegatoCites { get; set; } = string.Empty;

            public string AppendiceCites { get; set; } = string.Empty;

            /// <summary>
            /// Written as FonteCarico or FonteScarico, depending on the movement type.
            /// </summary>
            public string FonteCites { get; set; } = string.Empty;

            /// <summary>
            /// ProtocolloCites, DataProtocollo and UfficioCites are joined by ComponiDocumentoCites
            /// into the single DocumentoCites column of the register row.
            /// </summary>
            public string ProtocolloCites { get; set; } = string.Empty;

            public string DataProtocollo { get; set; } = string.Empty;

            public string UfficioCites { get; set; } = string.Empty;

            /// <summary>
            /// Kept as text and copied to the register without parsing, like the other date-like
            /// strings; only DataRegistrazione is converted to DateTime.
            /// </summary>
            public string DataNascita { get; set; } = string.Empty;

            public string LuogoNascita { get; set; } = string.Empty;

            public string Sesso { get; set; } = string.Empty;

            /// <summary>
            /// TipoAcquistoCarico and TipoDocumentoCarico reach the register only through
            /// InserisciCaricoNelRegistro.
            /// </summary>
            public string TipoAcquistoCarico { get; set; } = string.Empty;

            public string TipoDocumentoCarico { get; set; } = string.Empty;

            public string Padre { get; set; } = string.Empty;

            public string Madre { get; set; } = string.Empty;

            public string NonnoPadre { get; set; } = string.Empty;

            public string NonnaPadre { get; set; } = string.Empty;

            public string NonnoMadre { get; set; } = string.Empty;

            public string NonnaMadre { get; set; } = string.Empty;

            public string Voliera { get; set; } = string.Empty;

            public string Provenienza { get; set; } = string.Empty;

            public string DataProvenienza { get; set; } = string.Empty;

            public string Destinazione { get; set; } = string.Empty;

            public string DataDestinazione { get; set; } = string.Empty;

            /// <summary>
            /// The Scarico-only fields from here down to LuogoUscitaScarico reach the register only
            /// through InserisciScaricoNelRegistro.
            /// </summary>
            public string TipoAcquistoScarico { get; set; } = string.Empty;

            public string TipoDocumentoScarico { get; set; } = string.Empty;

            public string CausaUscitaScarico { get; set; } = string.Empty;

            public string DocumentoUscitaScarico { get; set; } = string.Empty;

            public string LuogoUscitaScarico { get; set; } = string.Empty;

            /// <summary>
            /// Movimenti Id of the Carico that this Scarico refers to. It is stored as
            /// IdMovimentoCaricoRiferimento and is used to look up the Carico's progressive number
            /// when NumeroCaricoOrigine is missing.
            /// </summary>
            public int? RiferimentoMovimentoCarico { get; set; }

            public int? IdRegistroCitesCarico { get; set; }

            /// <summary>
            /// Progressive number of the originating Carico, when known.
            /// InserisciScaricoNelRegistro uses it in preference to looking the number up in the
            /// register table.
            /// </summary>
            public int? NumeroCaricoOrigine { get; set; }

            public string Note { get; set; } = string.Empty;
        }


        /// <summary>
        /// Registers the pending movements of one annex dated up to dataGenerazione and returns how
        /// many were written, or 0 when there are none. With usaDataGenerazione, the batch is
        /// accepted only if dataGenerazione falls within giorniMassimi days of the oldest pending
        /// movement, and every movement is then dated dataGenerazione. Only the free slots of the
        /// active register are filled; the remaining movements stay pending for a later call.
        /// </summary>
        public int GeneraRegistro(
            string allegatoCites,
            DateTime dataGenerazione,
            bool usaDataGenerazione,
            int giorniMassimi)
        {
            // Resolves the table name first, so an annex other than A or B throws
            // ArgumentException before any database access.
            string nomeTabellaRegistro =
                OttieniNomeTabellaRegistro(allegatoCites);

            // Read on a separate connection before the transaction starts; throws
            // InvalidOperationException if the annex has no active register.
            DatiRegistroCitesAttivo registro =
                LeggiRegistroAttivo(allegatoCites);

            // Rows come back ordered by date, then Carico before Scarico, then Id, and the
            // progressive numbers are handed out in this order.
            List<MovimentoDaRegistrare> movimentiDaRegistrare =
                CaricaMovimentiDaRegistrare(allegatoCites,
                    dataGenerazione);

            // With nothing pending up to the generation date, the register is left untouched and
            // giorniMassimi is not even checked.
            if (movimentiDaRegistrare.Count == 0)
            {
                return 0;
            }

            if (usaDataGenerazione)
            {
                // Checked only in this mode; without usaDataGenerazione, giorniMassimi is ignored
                // even when it is zero or negative.
                if (giorniMassimi <= 0)
                {
                    throw new InvalidOperationException(
                        "Il numero massimo di giorni deve essere " +
                        "maggiore di zero.");
                }

                // Oldest registration day among the pending rows, with the time dropped; the
                // allowed window is counted from this day, not from the register's last date.
                DateTime primaDataRegistrazione =
                    movimentiDaRegistrare
                        .Min(movimento => movimento.DataRegistrazione.Date);

                // For example, if the oldest movement is on day D and giorniMassimi is 30, the
                // deadline is D + 30: generating on D + 30 is allowed, but generating on D + 31
                // throws.
                DateTime scadenzaRegistrazione =
                    primaDataRegistrazione.AddDays(giorniMassimi);

                // Only the date parts are compared, so the time of day in dataGenerazione does not
                // affect the check.
                if (dataGenerazione.Date > scadenzaRegistrazione.Date)
                {
                    throw new InvalidOperationException(
                        "Generazione del Registro non consentita.\n\n" +
                        "Il primo movimento da registrare è del:\n" +
                        $"{primaDataRegistrazione:dd/MM/yyyy}\n\n" +
                        $"Con un termine massimo di {giorniMassimi} giorni, " +
                        "la registrazione doveva essere effettuata entro:\n" +
                        $"{scadenzaRegistrazione:dd/MM/yyyy}\n\n" +
                        "Modifica la data di generazione oppure registra " +
                        "i movimenti entro il termine previsto.");
                }

                // Every loaded movement gets the generation date, including those beyond the free
                // slots that will not be written now. Only these in-memory objects change; the
                // DataRegistrazione column in Movimenti keeps its value.
                foreach (MovimentoDaRegistrare movimento
                         in movimentiDaRegistrare)
                {
                    movimento.DataRegistrazione = dataGenerazione.Date;
                }

            }

            // Free slots left in the active register. For example, NumeroMassimoMovimenti 500 and
            // UltimoNumeroRegistrato 498 give 2, so with 5 pending movements only the first two
            // are written, as numbers 499 and 500.
            int numeroRegistrabili =
                registro.NumeroMassimoMovimenti -
                registro.UltimoNumeroRegistrato;

            // A full register, or a counter already above the maximum, stops generation before
            // anything is written; a new register has to be created first.
            if (numeroRegistrabili <= 0)
            {
                throw new InvalidOperationException(
                    $"Il Registro CITES Allegato {allegatoCites} " +
                    $"n. {registro.NumeroRegistro} è completo.");
            }

            // Take keeps the query order, so the oldest movements are always the ones registered
            // first.
            List<MovimentoDaRegistrare> movimentiBatch =
                movimentiDaRegistrare.Take(numeroRegistrabili)
                    .ToList();

            // Running counter: each written movement gets the next number after the register's
            // current last number.
            int ultimoNumeroRegistrato =
                registro.UltimoNumeroRegistrato;

            // Starting value for the maximum tracked in the loop. The batch cannot be empty here,
            // because the list has at least one item and numeroRegistrabili is at least 1.
            DateTime ultimaDataRegistrazione =
                movimentiBatch[0].DataRegistrazione;

            using SqliteConnection connessione =
                new SqliteConnection(Program.StringaConnessione);

            connessione.Open();

            using SqliteTransaction transazione =
                connessione.BeginTransaction();

            // Every insert and update below shares this connection and transaction, so a failure
            // on any movement leaves neither register rows nor marked movements behind.
            try
            {
                foreach (MovimentoDaRegistrare movimento
                         in movimentiBatch)
                {
                    // Incremented before the insert, so the first movement of the batch gets
                    // UltimoNumeroRegistrato + 1.
                    ultimoNumeroRegistrato++;

                    // Writes the register row first. For a Scarico, this may look up a Carico
                    // inserted earlier in this same loop; that Carico is visible because the
                    // lookup runs on the same transaction.
                    InserisciMovimentoNelRegistro(
                        connessione,
                        transazione,
                        nomeTabellaRegistro,
                        registro.IdRegistroCites,
                        movimento,
                        ultimoNumeroRegistrato);

                    // Gives the source movement the same number and sets RegistroGenerato, so
                    // later calls no longer select it as pending.
                    AggiornaMovimentoComeRegistrato(
                        connessione,
                        transazione,
                        movimento.Id,
                        ultimoNumeroRegistrato);

                    // Keeps the latest registration date of the batch, which becomes
                    // UltimaDataRegistrazione of the register.
                    if (movimento.DataRegistrazione >
                        ultimaDataRegistrazione)
                    {
                        ultimaDataRegistrazione =
                            movimento.DataRegistrazione;
                    }
                }

                // Stores the new last number and latest date in RegistriCites and mirrors them
                // into Memoria, on the same transaction, before the commit.
                AggiornaRegistroCitesDopoGenerazione(
                    connessione,
                    transazione,
                    registro.IdRegistroCites,
                    allegatoCites,
                    ultimoNumeroRegistrato,
                    ultimaDataRegistrazione);

                transazione.Commit();

                // The count written in this call can be smaller than the pending count when the
                // register fills up.
                return movimentiBatch.Count;
            }
            catch
            {
                // Undoes every write of this call; the original exception is then rethrown
                // unchanged to the caller.
                transazione.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Removes from the active register every row linked to a movement, puts those movements
        /// back to pending, and recomputes the register's last number and date from the rows that
        /// remain. All five steps run in one transaction, so a failure leaves everything as it was.
        /// </summary>
        public void ResetRegistro(string allegatoCites)
        {
            // Rejects any annex other than A or B with ArgumentException before any database work.
            string nomeTabellaRegistro =
                OttieniNomeTabellaRegistro(allegatoCites);

            // Throws when no active register exists; the Id read here limits every following step
            // to the active register.
            DatiRegistroCitesAttivo registro =
                LeggiRegistroAttivo(allegatoCites);

            using SqliteConnection connessione =
                new SqliteConnection(Program.StringaConnessione);

            connessione.Open();

            using SqliteTransaction transazione =
                connessione.BeginTransaction();

            try
            {
                // 1. Ripristina i movimenti originari
                using (SqliteCommand comando =
                       new SqliteCommand(@"
            UPDATE Movimenti
            SET
                NumeroMovimento = NULL,
                RegistroGenerato = 0
            WHERE Id IN
            (
                SELECT IdMovimento
                FROM " + nomeTabellaRegistro + @"
                WHERE IdRegistroCites = @IdRegistroCites
                  AND IdMovimento > 0
            );",
                           connessione,
                           transazione))
                {
                    comando.Parameters.AddWithValue(
                        "@IdRegistroCites",
                        registro.IdRegistroCites);

                    // Must run before the DELETE below, because it finds the movements through the
                    // very register rows that the DELETE removes.
                    comando.ExecuteNonQuery();
                }

                // 2. Cancella le righe del registro attivo
                using (SqliteCommand comando =
                       new SqliteCommand(@"
            DELETE FROM " + nomeTabellaRegistro + @"
            WHERE IdRegistroCites = @IdRegistroCites
              AND IdMovimento > 0;",
                           connessione,
                           transazione))
                {
                    // Rows whose IdMovimento is zero, negative or NULL are kept, and they are the
                    // only rows of this register that the recalculation in step 3 can still see.
                    comando.Parameters.AddWithValue(
                        "@IdRegistroCites",
                        registro.IdRegistroCites);

                    comando.ExecuteNonQuery();
                }

                // 3. Ricalcola ultimo numero e ultima data dalle righe rimanenti
                //    Nessuna riga rimanente = zero e data vuota
                string sqlCalcolo = @"
            SELECT
                COALESCE(MAX(NumeroProgressivo), 0),
                SUBSTR(MAX(SUBSTR(Data, 7, 4) || SUBSTR(Data, 4, 2) || SUBSTR(Data, 1, 2) || Data), 9)
            FROM (SELECT NumeroProgressivo,
                CASE
                    WHEN TipoMovimento = 'Carico'
                        THEN DataRegistrazioneCarico
                    WHEN TipoMovimento = 'Scarico'
                        THEN DataRegistrazioneScarico
                END AS Data
            FROM " + nomeTabellaRegistro + @"
            WHERE IdRegistroCites = @IdRegistroCites);";

                // Fallback values in case the reader returns no row. An aggregate query without
                // GROUP BY returns exactly one row, and COALESCE makes the number 0 when nothing
                // remains.
                int ultimoNumero = 0;
                string? ultimaData = null;

                // Runs on the transaction after the DELETE, so the maximum is taken only over the
                // rows that step 2 kept.
                using (SqliteCommand comando =
                       new SqliteCommand(sqlCalcolo,
                                         connessione,
                                         transazione))
                {
                    comando.Parameters.AddWithValue(
                        "@IdRegistroCites",
                        registro.IdRegistroCites);

                    using (SqliteDataReader lettore =
                           comando.ExecuteReader())
                    {
                        if (lettore.Read())
                        {
                            // A NULL is still handled here, although COALESCE already maps an
                            // empty set to 0.
                            ultimoNumero = lettore.IsDBNull(0)
                                ? 0
                                : lettore.GetInt32(0);

                            // The date is the latest of each row's dd/MM/yyyy registration date,
                            // Carico or Scarico depending on the row type, compared as yyyyMMdd.
                            // It is NULL when no row remains.
                            ultimaData = lettore.IsDBNull(1)
                                ? null
                                : lettore.GetString(1);
                        }
                    }
                }

                // 4. Aggiorna RegistriCites
                using (SqliteCommand comando =
                       new SqliteCommand(@"
            UPDATE RegistriCites
            SET
                UltimoNumeroRegistrato = @UltimoNumero,
                UltimaDataRegistrazione = @UltimaData
            WHERE Id = @IdRegistroCites
              AND Attivo = 1;",
                           connessione,
                           transazione))
                {
                    comando.Parameters.AddWithValue(
                        "@UltimoNumero",
                        ultimoNumero);

                    // A missing date is written as SQL NULL, the same value CreaNuovoRegistro
                    // gives a brand-new register.
                    comando.Parameters.AddWithValue(
                        "@UltimaData",
                        (object?)ultimaData ?? DBNull.Value);

                    comando.Parameters.AddWithValue(
                        "@IdRegistroCites",
                        registro.IdRegistroCites);

                    // Exactly one active row must match. Any other count means the register is no
                    // longer active, and the exception rolls back steps 1 to 3.
                    if (comando.ExecuteNonQuery() != 1)
                    {
                        throw new InvalidOperationException(
                            "Impossibile azzerare il Registro CITES " +
                            "Allegato " + allegatoCites + ".");
                    }
                }

                // 5. Aggiorna Memoria
                string campoUltimoNumeroMemoria =
                    allegatoCites.Equals(
                        "A",
                        StringComparison.OrdinalIgnoreCase)
                        ? "UltimoNumeroRegistroA"
                        : "UltimoNumeroRegistroB";

                // Any annex other than A (compared case-insensitively) selects the B columns;
                // OttieniNomeTabellaRegistro has already rejected everything except A and B.
                string campoUltimaDataMemoria =
                    allegatoCites.Equals(
                        "A",
                        StringComparison.OrdinalIgnoreCase)
                        ? "UltimaDataRegistroA"
                        : "UltimaDataRegistroB";

                // Column names cannot be SQL parameters, so they are interpolated, and they can
                // only be the fixed literals chosen above. The affected row count is not checked
                // for this update.
                using (SqliteCommand comando =
                       new SqliteCommand($@"
            UPDATE Memoria
            SET
                {campoUltimoNumeroMemoria} = @UltimoNumero,
                {campoUltimaDataMemoria} = @UltimaData
            WHERE ID = 1;",
                           connessione,
                           transazione))
                {
                    comando.Parameters.AddWithValue(
                        "@UltimoNumero",
                        ultimoNumero);

                    comando.Parameters.AddWithValue(
                        "@UltimaData",
                        (object?)ultimaData ?? DBNull.Value);

                    comando.ExecuteNonQuery();
                }

                transazione.Commit();
            }
            catch
            {
                transazione.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Closes the active register of an annex: sets Attivo to 0 with the closing date, resets
        /// the Memoria counter for that annex to 0, and clears the register number and validation
        /// date in Titolare. The three updates share one transaction. Afterwards the annex has no
        /// active register until CreaNuovoRegistro is called.
        /// </summary>
        public void ArchiviaRegistro(
            string allegatoCites,
            DateTime dataChiusura)
        {
            // Normalizing here lets the later comparisons with "A" be exact; a null argument
            // throws NullReferenceException at Trim.
            allegatoCites =
                allegatoCites.Trim().ToUpperInvariant();

            if (allegatoCites != "A"
                && allegatoCites != "B")
            {
                throw new ArgumentException(
                    "L'allegato CITES deve essere "
                    + "A oppure B.");
            }

            // Read on its own connection before the transaction, only to get the Id of the
            // register being closed.
            DatiRegistroCitesAttivo registro =
                LeggiRegistroAttivo(allegatoCites);

            using SqliteConnection connessione =
                new SqliteConnection(
                    Program.StringaConnessione);

            connessione.Open();

            using SqliteTransaction transazione =
                connessione.BeginTransaction();

            try
            {
                using (SqliteCommand comando =
                       new SqliteCommand(@"
            UPDATE RegistriCites
            SET
                Attivo = 0,
                DataChiusura = @DataChiusura
            WHERE Id = @IdRegistro
              AND Attivo = 1;",
                           connessione,
                           transazione))
                {
                    // The closing date is formatted with the same dd/MM/yyyy pattern used for the
                    // other register dates in this class.
                    comando.Parameters.AddWithValue(
                        "@DataChiusura",
                        dataChiusura.ToString("dd/MM/yyyy"));

                    comando.Parameters.AddWithValue(
                        "@IdRegistro",
                        registro.IdRegistroCites);

                    // The WHERE clause matches only a still-active row, so any count other than
                    // one throws and undoes the transaction.
                    if (comando.ExecuteNonQuery() != 1)
                    {
                        throw new InvalidOperationException(
                            "Impossibile archiviare "
                            + "il registro attuale.");
                    }
                }

                string campoUltimoNumero =
                    allegatoCites == "A"
                        ? "UltimoNumeroRegistroA"
                        : "UltimoNumeroRegistroB";

                // Only the last number is reset; the UltimaDataRegistroA or UltimaDataRegistroB
                // field in Memoria keeps its value.
                using (SqliteCommand comando =
                       new SqliteCommand($@"
            UPDATE Memoria
            SET {campoUltimoNumero} = 0
            WHERE ID = 1;",
                           connessione,
                           transazione))
                {
                    comando.ExecuteNonQuery();
                }

                string campoNumeroRegistro =
                    allegatoCites == "A"
                        ? "NumeroRegistroA"
                        : "NumeroRegistroB";

                string campoDataRegistro =
                    allegatoCites == "A"
                        ? "DataVidimazioneRegistroA"
                        : "DataVidimazioneRegistroB";


                // Empties the Titolare fields for the closed register; CreaNuovoRegistro fills the
                // same fields with the new register's data.
                using (SqliteCommand comando =
                       new SqliteCommand(
                           $@"
    UPDATE Titolare
    SET
        {campoNumeroRegistro} = '',
        {campoDataRegistro} = ''
    WHERE ID = 1;",
                           connessione,
                           transazione))
                {
                    comando.ExecuteNonQuery();
                }

                transazione.Commit();
            }
            catch
            {
                transazione.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Opens a new active register for an annex after validating the inputs, refuses when one
        /// is already active, and copies the new number and validation date into Titolare. The
        /// check, the insert and the Titolare update run in one transaction, so they commit or roll
        /// back together.
        /// </summary>
        public void CreaNuovoRegistro(
            string allegatoCites,
            string numeroRegistro,
            DateTime dataVidimazione,
            int numeroMassimoMovimenti)
        {
            // Normalized before validation, so "a" or " b " are accepted and the upper-case letter
            // is what gets stored.
            allegatoCites =
                allegatoCites.Trim().ToUpperInvariant();

            if (allegatoCites != "A"
                && allegatoCites != "B")
            {
                throw new ArgumentException(
                    "L'allegato CITES deve essere "
                    + "A oppure B.");
            }

            // Whitespace-only numbers are rejected; accepted numbers are stored trimmed, both here
            // and in Titolare.
            if (string.IsNullOrWhiteSpace(
                    numeroRegistro))
            {
                throw new InvalidOperationException(
                    "Il numero del nuovo registro "
                    + "è obbligatorio.");
            }

            // This maximum becomes the capacity that GeneraRegistro compares against
            // UltimoNumeroRegistrato to find the free slots.
            if (numeroMassimoMovimenti <= 0)
            {
                throw new InvalidOperationException(
                    "Il numero massimo di movimenti "
                    + "deve essere maggiore di zero.");
            }

            using SqliteConnection connessione =
                new SqliteConnection(
                    Program.StringaConnessione);

            connessione.Open();

            using SqliteTransaction transazione =
                connessione.BeginTransaction();

            try
            {
                // Counts the annex's active registers. The comparison with AllegatoCites is exact
                // and matches the upper-case value that this method inserts.
                using (SqliteCommand comandoControllo =
                       new SqliteCommand(@"
            SELECT COUNT(*)
            FROM RegistriCites
            WHERE AllegatoCites = @AllegatoCites
              AND Attivo = 1;",
                           connessione,
                           transazione))
                {
                    comandoControllo.Parameters.AddWithValue(
                        "@AllegatoCites",
                        allegatoCites);

                    long registriAttivi =
                        Convert.ToInt64(
                            comandoControllo
                                .ExecuteScalar());

                    // At most one active register per annex is allowed; the exception rolls back
                    // before anything is inserted.
                    if (registriAttivi > 0)
                    {
                        throw new InvalidOperationException(
                            "Esiste già un Registro CITES "
                            + "Allegato "
                            + allegatoCites
                            + " attivo.");
                    }
                }

                // A new register starts with UltimoNumeroRegistrato 0 and no last date, so its
                // first generated movement gets number 1.
                using (SqliteCommand comandoInsert =
                       new SqliteCommand(@"
            INSERT INTO RegistriCites
            (
                AllegatoCites,
                NumeroRegistro,
                DataVidimazione,
                NumeroMassimoMovimenti,
                UltimoNumeroRegistrato,
                UltimaDataRegistrazione,
                Attivo,
                DataChiusura,
                Note
            )
            VALUES
            (
                @AllegatoCites,
                @NumeroRegistro,
                @DataVidimazione,
                @NumeroMassimoMovimenti,
                0,
                NULL,
                1,
                NULL,
                NULL
            );",
                           connessione,
                           transazione))
                {
                    comandoInsert.Parameters.AddWithValue(
                        "@AllegatoCites",
                        allegatoCites);

                    comandoInsert.Parameters.AddWithValue(
                        "@NumeroRegistro",
                        numeroRegistro.Trim());

                    comandoInsert.Parameters.AddWithValue(
                        "@DataVidimazione",
                        dataVidimazione.ToString("dd/MM/yyyy"));

                    comandoInsert.Parameters.AddWithValue(
                        "@NumeroMassimoMovimenti",
                        numeroMassimoMovimenti);

                    if (comandoInsert.ExecuteNonQuery() != 1)
                    {
                        throw new InvalidOperationException(
                            "Impossibile creare il nuovo registro.");
                    }
                }

                string campoNumeroRegistro =
                    allegatoCites == "A"
                        ? "NumeroRegistroA"
                        : "NumeroRegistroB";

                string campoDataRegistro =
                    allegatoCites == "A"
                        ? "DataVidimazioneRegistroA"
                        : "DataVidimazioneRegistroB";

                // Mirrors the new register's number and validation date into the Titolare fields
                // that ArchiviaRegistro empties.
                using (SqliteCommand comando =
                       new SqliteCommand(
                           $@"
    UPDATE Titolare
    SET
        {campoNumeroRegistro} = @NumeroRegistro,
        {campoDataRegistro} = @DataVidimazione
    WHERE ID = 1;",
                           connessione,
                           transazione))
                {
                    comando.Parameters.AddWithValue(
                        "@NumeroRegistro",
                        numeroRegistro.Trim());

                    comando.Parameters.AddWithValue(
                        "@DataVidimazione",
                        dataVidimazione.ToString("dd/MM/yyyy"));

                    comando.ExecuteNonQuery();
                }

                transazione.Commit();
            }
            catch
            {
                transazione.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Returns the active register of an annex from RegistriCites, or throws
        /// InvalidOperationException when there is none. The annex is matched in upper case, and
        /// LIMIT 1 returns a single row even if more than one were active.
        /// </summary>
        public DatiRegistroCitesAttivo LeggiRegistroAttivo(
            string allegatoCites)
        {
            // Called only for its check, which throws ArgumentException for anything but A or B;
            // the returned table name is discarded.
            OttieniNomeTabellaRegistro(allegatoCites);

            using SqliteConnection connessione =
                new SqliteConnection(
                    Program.StringaConnessione);

            connessione.Open();

            using SqliteCommand comando =
                new SqliteCommand(@"
        SELECT
            Id,
            AllegatoCites,
            NumeroRegistro,
            DataVidimazione,
            NumeroMassimoMovimenti,
            UltimoNumeroRegistrato,
            UltimaDataRegistrazione
        FROM RegistriCites
        WHERE AllegatoCites = @AllegatoCites
          AND Attivo = 1
        LIMIT 1;",
                    connessione);

            // Upper-casing lets callers pass a or b, while the column itself is compared exactly.
            comando.Parameters.AddWithValue(
                "@AllegatoCites",
                allegatoCites.ToUpperInvariant());

            using SqliteDataReader lettore =
                comando.ExecuteReader();

            if (!lettore.Read())
            {
                throw new InvalidOperationException(
                    "Non esiste un Registro CITES Allegato "
                    + allegatoCites.ToUpperInvariant()
                    + " attivo.");
            }

            // Numeric columns are read with GetInt32 and text columns through LeggiTesto, so a
            // NULL UltimaDataRegistrazione becomes an empty string here.
            return new DatiRegistroCitesAttivo
            {
                IdRegistroCites =
                    lettore.GetInt32(
                        lettore.GetOrdinal("Id")),

                AllegatoCites =
                    LeggiTesto(lettore, "AllegatoCites"),

                NumeroRegistro =
                    LeggiTesto(lettore, "NumeroRegistro"),

                DataVidimazione =
                    LeggiTesto(lettore, "DataVidimazione"),

                NumeroMassimoMovimenti =
                    lettore.GetInt32(
                        lettore.GetOrdinal(
                            "NumeroMassimoMovimenti")),

                UltimoNumeroRegistrato =
                    lettore.GetInt32(
                        lettore.GetOrdinal(
                            "UltimoNumeroRegistrato")),

                UltimaDataRegistrazione =
                    LeggiTesto(
                        lettore,
                        "UltimaDataRegistrazione")
            };
        }

        /// <summary>
        /// Returns every row of the active register of the annex as a DataTable, ordered by
        /// progressive number, with the Carico and Scarico columns side by side. Several columns
        /// are renamed, for example NumeroMovimentoCarico becomes NumeroCarico and
        /// DataRegistrazioneScarico becomes DataScarico.
        /// </summary>
        public DataTable CaricaRegistro(
            string allegatoCites)
        {
            string nomeTabellaRegistro =
                OttieniNomeTabellaRegistro(allegatoCites);

            // Archived registers of the same annex share the register table, so the active
            // register's Id is what limits the rows returned.
            DatiRegistroCitesAttivo registro =
                LeggiRegistroAttivo(allegatoCites);

            using SqliteConnection connessione =
                new SqliteConnection(
                    Program.StringaConnessione);

            connessione.Open();

            using SqliteCommand comando =
                new SqliteCommand(@"
        SELECT
            NumeroProgressivo AS NumeroProgressivo,
            TipoMovimento AS TipoMovimento,

            NumeroMovimentoCarico AS NumeroCarico,
            DataRegistrazioneCarico AS DataCarico,
            NomeScientificoCarico AS NomeScientificoCarico,
            NomeComuneCarico AS NomeComuneCarico,
            SessoCarico AS SessoCarico,
            DataNascitaCarico AS DataNascitaCarico,
            LuogoNascitaCarico AS LuogoNascitaCarico,
            TipoAcquistoCarico AS TipoAcquistoCarico,
            FonteCarico AS FonteCarico,
            TipoDocumentoCarico AS TipoDocumentoCarico,
            DocumentoCitesCarico AS DocumentoCitesCarico,
            IdentificazioneCarico AS IdentificazioneCarico,
            QuantitaCarico AS QuantitaCarico,

            NumeroMovimentoScarico AS NumeroScarico,
            DataRegistrazioneScarico AS DataScarico,
            NomeScientificoScarico AS NomeScientificoScarico,
            NomeComuneScarico AS NomeComuneScarico,
            SessoScarico AS SessoScarico,
            TipoAcquistoScarico AS TipoAcquistoScarico,
            FonteScarico AS FonteScarico,
            TipoDocumentoScarico AS TipoDocumentoScarico,
            DocumentoCitesScarico AS DocumentoCitesScarico,
            IdentificazioneScarico AS IdentificazioneScarico,
            QuantitaScarico AS QuantitaScarico,
            RiferimentoCarico AS RiferimentoCarico,
            CausaUscitaScarico AS CausaUscitaScarico,
            DocumentoUscitaScarico AS DocumentoUscitaScarico,
            LuogoUscitaScarico AS LuogoUscitaScarico

        FROM " + nomeTabellaRegistro + @"

        WHERE IdRegistroCites = @IdRegistroCites

        ORDER BY NumeroProgressivo;",
                    connessione);

            comando.Parameters.AddWithValue(
                "@IdRegistroCites",
                registro.IdRegistroCites);

            using SqliteDataReader lettore =
                comando.ExecuteReader();

            // Load reads the whole result before the reader and connection are disposed, so the
            // table stays usable after the method returns.
            DataTable tabella = new DataTable();
            tabella.Load(lettore);

            return tabella;
        }

        /// <summary>
        /// Returns UltimoNumeroRegistrato of the active register, or 0 when no active register
        /// exists, instead of throwing as LeggiRegistroAttivo does.
        /// </summary>
        public int LeggiUltimoNumeroMovimento(
            string allegatoCites)
        {
            // Called only to reject annexes other than A or B; the table name is not used.
            OttieniNomeTabellaRegistro(allegatoCites);

            using SqliteConnection connessione =
                new SqliteConnection(
                    Program.StringaConnessione);

            connessione.Open();

            using SqliteCommand comando =
                new SqliteCommand(@"
        SELECT UltimoNumeroRegistrato
        FROM RegistriCites
        WHERE AllegatoCites = @AllegatoCites
          AND Attivo = 1
        LIMIT 1;",
                    connessione);

            comando.Parameters.AddWithValue(
                "@AllegatoCites",
                allegatoCites.ToUpperInvariant());

            object? risultato =
                comando.ExecuteScalar();

            // No active register makes ExecuteScalar return null, and a NULL column returns
            // DBNull; both cases map to 0.
            if (risultato == null ||
                risultato == DBNull.Value)
            {
                return 0;
            }

            return Convert.ToInt32(risultato);
        }

        /// <summary>
        /// Returns the last registration date of the active register, or null when there is no
        /// active register, the stored value is NULL, or the text cannot be parsed.
        /// </summary>
        public DateTime? LeggiUltimaDataRegistrazione(
            string allegatoCites)
        {
            OttieniNomeTabellaRegistro(allegatoCites);

            using SqliteConnection connessione =
                new SqliteConnection(
                    Program.StringaConnessione);

            connessione.Open();

            using SqliteCommand comando =
                new SqliteCommand(@"
        SELECT UltimaDataRegistrazione
        FROM RegistriCites
        WHERE AllegatoCites = @AllegatoCites
          AND Attivo = 1
        LIMIT 1;",
                    connessione);

            comando.Parameters.AddWithValue(
                "@AllegatoCites",
                allegatoCites.ToUpperInvariant());

            object? valore =
                comando.ExecuteScalar();

            if (valore == null ||
                valore == DBNull.Value)
            {
                return null;
            }

            // Trimmed before parsing, so surrounding spaces do not stop a match; an empty string
            // fails both parses and ends in null.
            string testo =
                valore.ToString()?.Trim()
                ?? string.Empty;

            // Formato normale del programma: dd/MM/yyyy
            if (DateTime.TryParseExact(
                    testo,
                    "dd/MM/yyyy",
                    CultureInfo.InvariantCulture,
                    DateTimeStyles.None,
                    out DateTime dataItaliana))
            {
                return dataItaliana;
            }

            // Compatibilità con eventuali dati già salvati in ISO.
            if (DateTime.TryParse(
                    testo,
                    out DateTime dataGenerica))
            {
                return dataGenerica;
            }

            // An unparsable value gives null here, whereas LeggiData throws for the same kind of
            // input.
            return null;
        }

        /// <summary>
        /// Counts the pending movements of an annex using the same filters as
        /// CaricaMovimentiDaRegistrare except the date limit, so the result can exceed what one
        /// GeneraRegistro call picks up. Unlike most methods here, the annex is not checked against
        /// A and B.
        /// </summary>
        public int ContaMovimentiDaRegistrare(
            string allegatoCites)
        {
            using SqliteConnection connessione =
                new SqliteConnection(
                    Program.StringaConnessione);

            connessione.Open();

            using SqliteCommand comando =
                new SqliteCommand(@"
        SELECT COUNT(*)
        FROM Movimenti
        WHERE RegistroGenerato = 0
          AND UPPER(TRIM(AllegatoCites)) =
              UPPER(TRIM(@AllegatoCites))
          AND COALESCE(Annullato, 0) = 0;",
                    connessione);

            // Both sides of the annex comparison are trimmed and upper-cased in SQL, and a NULL
            // Annullato counts as not cancelled.
            comando.Parameters.AddWithValue(
                "@AllegatoCites",
                allegatoCites);

            object? risultato =
                comando.ExecuteScalar();

            if (risultato == null ||
                risultato == DBNull.Value)
            {
                return 0;
            }

            return Convert.ToInt32(risultato);
        }

        /// <summary>
        /// Loads every unregistered, not cancelled movement of the annex whose registration date is
        /// on or before dataLimite, in the order the register will number them.
        /// </summary>
        private List<MovimentoDaRegistrare>
        CaricaMovimentiDaRegistrare(
            string allegatoCites,
            DateTime dataLimite)
        {
            List<MovimentoDaRegistrare> movimenti =
                new List<MovimentoDaRegistrare>();

            using SqliteConnection connessione =
                new SqliteConnection(
                    Program.StringaConnessione);

            // The query normalizes DataRegistrazione to yyyy-MM-dd text. A value whose third
            // character is a slash is rebuilt from characters 7-10, 4-5 and 1-2 as year, month and
            // day, and any other value goes through SQLite date(). The same expression drives both
            // the upper bound and the ORDER BY, so dates compare in calendar order.
            connessione.Open();

            using SqliteCommand comando =
                new SqliteCommand(@"
        SELECT
            Id,
            NumeroMovimento,
            TipoMovimento,
            DataRegistrazione,
            RegistroGenerato,
            Quantita,
            IdentificativoAnello,
            NomeComune,
            NomeScientifico,
            AllegatoCites,
            AppendiceCites,
            FonteCites,
            ProtocolloCites,
            DataProtocollo,
            UfficioCites,
            DataNascita,
            LuogoNascita,
            Sesso,
            TipoAcquistoCarico,
            TipoDocumentoCarico,
            Padre,
            Madre,
            NonnoPadre,
            NonnaPadre,
            NonnoMadre,
            NonnaMadre,
            Voliera,
            Provenienza,
            DataProvenienza,
            Destinazione,
            DataDestinazione,
            TipoAcquistoScarico,
            TipoDocumentoScarico,
            CausaUscitaScarico,
            DocumentoUscitaScarico,
            LuogoUscitaScarico,
            RiferimentoMovimentoCarico,

            IdRegistroCitesCarico,
            NumeroCaricoOrigine,

            Note
            FROM Movimenti
WHERE RegistroGenerato = 0
  AND UPPER(TRIM(AllegatoCites)) = UPPER(TRIM(@AllegatoCites))
  AND COALESCE(Annullato, 0) = 0
  AND
    CASE
        WHEN substr(DataRegistrazione, 3, 1) = '/'
        THEN
            substr(DataRegistrazione, 7, 4) || '-' ||
            substr(DataRegistrazione, 4, 2) || '-' ||
            substr(DataRegistrazione, 1, 2)
        ELSE date(DataRegistrazione)
    END <= date(@DataLimite)

ORDER BY
    CASE
        WHEN substr(DataRegistrazione, 3, 1) = '/'
        THEN
            substr(DataRegistrazione, 7, 4) || '-' ||
            substr(DataRegistrazione, 4, 2) || '-' ||
            substr(DataRegistrazione, 1, 2)
        ELSE date(DataRegistrazione)
    END,
            CASE
                WHEN TipoMovimento = 'Carico' THEN 0
                WHEN TipoMovimento = 'Scarico' THEN 1
                ELSE 2
            END,
            Id;",
                    connessione);

            comando.Parameters.AddWithValue(
                "@AllegatoCites",
                allegatoCites);

            // Passed as yyyy-MM-dd so that date() reads it directly and compares it with the
            // normalized movement date; the time part of dataLimite is dropped.
            comando.Parameters.AddWithValue(
                "@DataLimite",
                dataLimite.ToString("yyyy-MM-dd"));

            using SqliteDataReader lettore =
                comando.ExecuteReader();

            // Rows arrive sorted by normalized date, then Carico before Scarico before any other
            // type, then Id. On the same day, a Scarico therefore comes after the Carico it refers
            // to.
            while (lettore.Read())
            {
                // LeggiData throws for a missing or unparsable registration date, which aborts the
                // load before GeneraRegistro writes anything.
                MovimentoDaRegistrare movimento =
                    new MovimentoDaRegistrare
                    {
                        Id =
                            lettore.GetInt32(
                                lettore.GetOrdinal("Id")),

                        NumeroMovimento =
                            LeggiInteroNullable(
                                lettore,
                                "NumeroMovimento"),

                        TipoMovimento =
                            LeggiTesto(
                                lettore,
                                "TipoMovimento"),

                        DataRegistrazione =
                            LeggiData(
                                lettore,
                                "DataRegistrazione"),

                        RegistroGenerato =
                            lettore.GetInt32(
                                lettore.GetOrdinal(
                                    "RegistroGenerato")),

                        Quantita =
                            lettore.GetInt32(
                                lettore.GetOrdinal(
                                    "Quantita")),

                        IdentificativoAnello =
                            LeggiTesto(
                                lettore,
                                "IdentificativoAnello"),

                        NomeComune =
                            LeggiTesto(
                                lettore,
                                "NomeComune"),

                        NomeScientifico =
                            LeggiTesto(
                                lettore,
                                "NomeScientifico"),

                        AllegatoCites =
                            LeggiTesto(
                                lettore,
                                "AllegatoCites"),

                        AppendiceCites =
                            LeggiTesto(
                                lettore,
                                "AppendiceCites"),

                        FonteCites =
                            LeggiTesto(
                                lettore,
                                "FonteCites"),

                        ProtocolloCites =
                            LeggiTesto(
                                lettore,
                                "ProtocolloCites"),

                        DataProtocollo =
                            LeggiTesto(
                                lettore,
                                "DataProtocollo"),

                        UfficioCites =
                            LeggiTesto(
                                lettore,
                                "UfficioCites"),

                        DataNascita =
                            LeggiTesto(
                                lettore,
                                "DataNascita"),

                        LuogoNascita =
                            LeggiTesto(
                                lettore,
                                "LuogoNascita"),

                        Sesso =
                            LeggiTesto(
                                lettore,
                                "Sesso"),

                        TipoAcquistoCarico =
                            LeggiTesto(
                                lettore,
                                "TipoAcquistoCarico"),

                        TipoDocumentoCarico =
                            LeggiTesto(
                                lettore,
                                "TipoDocumentoCarico"),

                        Padre =
                            LeggiTesto(
                                lettore,
                                "Padre"),

                        Madre =
                            LeggiTesto(
                                lettore,
                                "Madre"),

                        NonnoPadre =
                            LeggiTesto(
                                lettore,
                                "NonnoPadre"),

                        NonnaPadre =
                            LeggiTesto(
                                lettore,
                                "NonnaPadre"),

                        NonnoMadre =
                            LeggiTesto(
                                lettore,
                                "NonnoMadre"),

                        NonnaMadre =
                            LeggiTesto(
                                lettore,
                                "NonnaMadre"),

                        Voliera =
                            LeggiTesto(
                                lettore,
                                "Voliera"),

                        Provenienza =
                            LeggiTesto(
                                lettore,
                                "Provenienza"),

                        DataProvenienza =
                            LeggiTesto(
                                lettore,
                                "DataProvenienza"),

                        Destinazione =
                            LeggiTesto(
                                lettore,
                                "Destinazione"),

                        DataDestinazione =
                            LeggiTesto(
                                lettore,
                                "DataDestinazione"),

                        TipoAcquistoScarico =
                            LeggiTesto(
                                lettore,
                                "TipoAcquistoScarico"),

                        TipoDocumentoScarico =
                            LeggiTesto(
                                lettore,
                                "TipoDocumentoScarico"),

                        CausaUscitaScarico =
                            LeggiTesto(
                                lettore,
                                "CausaUscitaScarico"),

                        DocumentoUscitaScarico =
                            LeggiTesto(
                                lettore,
                                "DocumentoUscitaScarico"),

                        LuogoUscitaScarico =
                            LeggiTesto(
                                lettore,
                                "LuogoUscitaScarico"),

                        RiferimentoMovimentoCarico =
                            LeggiInteroNullable(
                                lettore,
                                "RiferimentoMovimentoCarico"),

                        IdRegistroCitesCarico =
                            LeggiInteroNullable(
                                lettore,
                                "IdRegistroCitesCarico"),

                        NumeroCaricoOrigine =
                            LeggiInteroNullable(
                                lettore,
                                "NumeroCaricoOrigine"),

                        Note =
                            LeggiTesto(
                                lettore,
                                "Note")
                    };

                movimenti.Add(movimento);
            }
            return movimenti;
        }
        /// <summary>
        /// Reads a text column by name and turns SQL NULL into an empty string, so the string
        /// properties of MovimentoDaRegistrare never hold null.
        /// </summary>
        private static string LeggiTesto(
            SqliteDataReader lettore,
            string nomeColonna)
        {
            int indice =
                lettore.GetOrdinal(nomeColonna);

            if (lettore.IsDBNull(indice))
            {
                return string.Empty;
            }

            return lettore.GetString(indice);
        }

        /// <summary>
        /// Reads an integer column by name and returns null for SQL NULL instead of calling
        /// GetInt32 on it.
        /// </summary>
        private static int? LeggiInteroNullable(
            SqliteDataReader lettore,
            string nomeColonna)
        {
            int indice =
                lettore.GetOrdinal(nomeColonna);

            if (lettore.IsDBNull(indice))
            {
                return null;
            }

            return lettore.GetInt32(indice);
        }

        /// <summary>
        /// The text is parsed with the Italian culture, so a dd/MM/yyyy value is read as day first
        /// whatever the regional settings.
        /// </summary>
        private static DateTime LeggiData(
            SqliteDataReader lettore,
            string nomeColonna)
        {
            string testoData =
                LeggiTesto(
                    lettore,
                    nomeColonna);

            // A NULL column reaches this point as an empty string, which TryParse rejects, so a
            // missing date throws the same error as a malformed one.
            if (DateTime.TryParse(
                    testoData,
                    CultureInfo.GetCultureInfo("it-IT"),
                    DateTimeStyles.None,
                    out DateTime dataConvertita))
            {
                return dataConvertita;
            }

            throw new InvalidOperationException(
                $"La data '{testoData}' nella colonna " +
                $"'{nomeColonna}' non è valida.");
        }

        /// <summary>
        /// Maps blank or whitespace-only text to SQL NULL and otherwise stores the text trimmed, so
        /// "  x " is written as "x".
        /// </summary>
        private static object TestoOppureDbNull(string valore)
        {
            if (string.IsNullOrWhiteSpace(valore))
            {
                return DBNull.Value;
            }

            return valore.Trim();
        }

        /// <summary>
        /// Marks one movement as registered with its progressive number, on the caller's
        /// transaction.
        /// </summary>
        private static void AggiornaMovimentoComeRegistrato(
            SqliteConnection connessione,
            SqliteTransaction transazione,
            int idMovimento,
            int numeroProgressivo)
        {
            using SqliteCommand comando =
                new SqliteCommand(@"
        UPDATE Movimenti
        SET
            NumeroMovimento = @NumeroMovimento,
            RegistroGenerato = 1
        WHERE Id = @IdMovimento;",
                    connessione,
                    transazione);

            comando.Parameters.AddWithValue(
                "@NumeroMovimento",
                numeroProgressivo);

            comando.Parameters.AddWithValue(
                "@IdMovimento",
                idMovimento);

            int righeAggiornate =
                comando.ExecuteNonQuery();

            // Any count other than one makes GeneraRegistro roll back the whole batch, including
            // register rows already inserted.
            if (righeAggiornate != 1)
            {
                throw new InvalidOperationException(
                    $"Impossibile aggiornare il movimento " +
                    $"con Id {idMovimento}.");
            }
        }

        /// <summary>
        /// Routes a movement to the Carico or Scarico insert, comparing the type
        /// case-insensitively.
        /// </summary>
        private static void InserisciMovimentoNelRegistro(
            SqliteConnection connessione,
            SqliteTransaction transazione,
            string nomeTabella,
            int idRegistroCites,
            MovimentoDaRegistrare movimento,
            int numeroProgressivo)
        {
            if (movimento.TipoMovimento
                .Equals("Carico",
                        StringComparison.OrdinalIgnoreCase))
            {
                InserisciCaricoNelRegistro(
                    connessione,
                    transazione,
                    nomeTabella,
                    idRegistroCites,
                    movimento,
                    numeroProgressivo);

                return;
            }

            if (movimento.TipoMovimento
                .Equals("Scarico",
                        StringComparison.OrdinalIgnoreCase))
            {
                InserisciScaricoNelRegistro(
                    connessione,
                    transazione,
                    nomeTabella,
                    idRegistroCites,
                    movimento,
                    numeroProgressivo);

                return;
            }

            // Types other than Carico and Scarico are still loaded by the query, sorted last on
            // their day, and fail here.
            throw new InvalidOperationException(
                $"Il movimento con Id {movimento.Id} contiene " +
                $"un tipo non valido: '{movimento.TipoMovimento}'.");
        }

        /// <summary>
        /// Writes one Carico row into the register table on the caller's transaction, setting only
        /// the shared columns and the Carico ones. The progressive number goes into both
        /// NumeroProgressivo and NumeroMovimentoCarico, and IdMovimentoCaricoRiferimento is NULL
        /// because a Carico refers to no other movement.
        /// </summary>
        private static void InserisciCaricoNelRegistro(
            SqliteConnection connessione,
            SqliteTransaction transazione,
            string nomeTabella,
            int idRegistroCites,
            MovimentoDaRegistrare movimento,
            int numeroProgressivo)
        {
            // The table name is concatenated because it cannot be a parameter; it is one of the
            // two names returned by OttieniNomeTabellaRegistro and passed down from
            // GeneraRegistro.
            string sql = @"
        INSERT INTO " + nomeTabella + @"
        (
            IdRegistroCites,
            IdMovimento,
            TipoMovimento,
            NumeroProgressivo,
            DataGenerazioneRegistro,
            IdMovimentoCaricoRiferimento,

            NumeroMovimentoCarico,
            DataRegistrazioneCarico,
            NomeScientificoCarico,
            NomeComuneCarico,
            SessoCarico,
            DataNascitaCarico,
            LuogoNascitaCarico,
            TipoAcquistoCarico,
            FonteCarico,
            TipoDocumentoCarico,
            DocumentoCitesCarico,
            IdentificazioneCarico,
            QuantitaCarico
        )
        VALUES
        (
            @IdRegistroCites,
            @IdMovimento,
            'Carico',
            @NumeroProgressivo,
            @DataGenerazioneRegistro,
            NULL,

            @NumeroMovimentoCarico,
            @DataRegistrazioneCarico,
            @NomeScientificoCarico,
            @NomeComuneCarico,
            @SessoCarico,
            @DataNascitaCarico,
            @LuogoNascitaCarico,
            @TipoAcquistoCarico,
            @FonteCarico,
            @TipoDocumentoCarico,
            @DocumentoCitesCarico,
            @IdentificazioneCarico,
            @QuantitaCarico
        );";

            string documentoCites =
                ComponiDocumentoCites(
                    movimento.ProtocolloCites,
                    movimento.DataProtocollo,
                    movimento.UfficioCites);

            using SqliteCommand comando =
                new SqliteCommand(
                    sql,
                    connessione,
                    transazione);

            comando.Parameters.AddWithValue(
                "@IdRegistroCites",
                idRegistroCites);

            comando.Parameters.AddWithValue(
                "@IdMovimento",
                movimento.Id);

            comando.Parameters.AddWithValue(
                "@NumeroProgressivo",
                numeroProgressivo);

            // Records the wall-clock time of this insert, in yyyy-MM-dd HH:mm:ss, rather than the
            // registration date, so rows of one batch can carry different values.
            comando.Parameters.AddWithValue(
                "@DataGenerazioneRegistro",
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            comando.Parameters.AddWithValue(
                "@NumeroMovimentoCarico",
                numeroProgressivo);

            // Either the movement's own date or the generation date, when GeneraRegistro replaced
            // it.
            comando.Parameters.AddWithValue(
                "@DataRegistrazioneCarico",
                movimento.DataRegistrazione.ToString("dd/MM/yyyy"));

            comando.Parameters.AddWithValue(
                "@NomeScientificoCarico",
                TestoOppureDbNull(
                    movimento.NomeScientifico));

            comando.Parameters.AddWithValue(
                "@NomeComuneCarico",
                TestoOppureDbNull(
                    movimento.NomeComune));

            comando.Parameters.AddWithValue(
                "@SessoCarico",
                TestoOppureDbNull(
                    movimento.Sesso));

            comando.Parameters.AddWithValue(
                "@DataNascitaCarico",
                TestoOppureDbNull(
                    movimento.DataNascita));

            comando.Parameters.AddWithValue(
                "@LuogoNascitaCarico",
                TestoOppureDbNull(
                    movimento.LuogoNascita));

            comando.Parameters.AddWithValue(
                "@TipoAcquistoCarico",
                TestoOppureDbNull(
                    movimento.TipoAcquistoCarico));

            comando.Parameters.AddWithValue(
                "@FonteCarico",
                TestoOppureDbNull(
                    movimento.FonteCites));

            comando.Parameters.AddWithValue(
                "@TipoDocumentoCarico",
                TestoOppureDbNull(
                    movimento.TipoDocumentoCarico));

            comando.Parameters.AddWithValue(
                "@DocumentoCitesCarico",
                TestoOppureDbNull(
                    documentoCites));

            comando.Parameters.AddWithValue(
                "@IdentificazioneCarico",
                TestoOppureDbNull(
                    movimento.IdentificativoAnello));

            comando.Parameters.AddWithValue(
                "@QuantitaCarico",
                movimento.Quantita);

            int righeCaricate =
                comando.ExecuteNonQuery();

            // Any count other than one throws, and GeneraRegistro then rolls back the batch.
            if (righeCaricate != 1)
            {
                throw new InvalidOperationException(
                    $"Impossibile registrare il Carico " +
                    $"con Id {movimento.Id}.");
            }
        }

        /// <summary>
        /// Writes one Scarico row, which needs the progressive number of its Carico for
        /// RiferimentoCarico. That number is taken from NumeroCaricoOrigine when present; otherwise
        /// it is looked up in the register table through RiferimentoMovimentoCarico. When neither
        /// yields a number, the method throws.
        /// </summary>
        private static void InserisciScaricoNelRegistro(
            SqliteConnection connessione,
            SqliteTransaction transazione,
            string nomeTabella,
            int idRegistroCites,
            MovimentoDaRegistrare movimento,
            int numeroProgressivo)
        {
            int numeroCaricoRiferimento;

            // Priorità al numero di Carico già completo
            if (movimento.NumeroCaricoOrigine.HasValue)
            {
                numeroCaricoRiferimento =
                    movimento.NumeroCaricoOrigine.Value;
            }
            else
            {
                // Without either reference the Scarico cannot point to any Carico, so the method
                // throws and the batch rolls back.
                if (!movimento.RiferimentoMovimentoCarico.HasValue)
                {
                    throw new InvalidOperationException(
                        $"Lo Scarico con Id {movimento.Id} non contiene " +
                        "il riferimento al Movimento di Carico.");
                }

                // Rete di sicurezza temporanea per eventuali dati precedenti
                using SqliteCommand comandoRecuperoCarico =
                    new SqliteCommand(@"
        SELECT NumeroMovimentoCarico
        FROM " + nomeTabella + @"
        WHERE IdMovimento = @IdMovimentoCarico
          AND TipoMovimento = 'Carico'
        LIMIT 1;
    ",
                        connessione,
                        transazione);

                // The lookup uses the Movimenti Id and the Carico type but not IdRegistroCites, so
                // a Carico in any register kept in this table is accepted. Because it runs on the
                // caller's transaction, a Carico inserted earlier in the same batch is found.
                comandoRecuperoCarico.Parameters.AddWithValue(
                    "@IdMovimentoCarico",
                    movimento.RiferimentoMovimentoCarico.Value);

            object? risultato =
                comandoRecuperoCarico.ExecuteScalar();

            // Throws when there is no matching Carico row or its NumeroMovimentoCarico is NULL,
            // reporting the referenced movement Id.
            if (risultato == null ||
                risultato == DBNull.Value)
            {
                throw new InvalidOperationException(
                    $"Lo Scarico con Id {movimento.Id} fa riferimento " +
                    $"al Movimento di Carico Id " +
                    $"{movimento.RiferimentoMovimentoCarico.Value}, " +
                    "ma il relativo Carico non è stato trovato " +
                    "nel Registro.");
            }

            // Convert handles the Int64 value that SQLite returns for an integer column.
            numeroCaricoRiferimento =
                Convert.ToInt32(risultato);
            }

            // IdMovimentoCaricoRiferimento keeps the Movimenti Id of the Carico, while
            // RiferimentoCarico holds that Carico's progressive number in the register.
            string sql = @"
        INSERT INTO " + nomeTabella + @"
        (
            IdRegistroCites,
            IdMovimento,
            TipoMovimento,
            NumeroProgressivo,
            DataGenerazioneRegistro,
            IdMovimentoCaricoRiferimento,

            NumeroMovimentoScarico,
            DataRegistrazioneScarico,
            NomeScientificoScarico,
            NomeComuneScarico,
            SessoScarico,
            TipoAcquistoScarico,
            FonteScarico,
            TipoDocumentoScarico,
            DocumentoCitesScarico,
            IdentificazioneScarico,
            QuantitaScarico,
            RiferimentoCarico,
            CausaUscitaScarico,
            DocumentoUscitaScarico,
            LuogoUscitaScarico
        )
        VALUES
        (
            @IdRegistroCites,
            @IdMovimento,
            'Scarico',
            @NumeroProgressivo,
            @DataGenerazioneRegistro,
            @IdMovimentoCaricoRiferimento,

            @NumeroMovimentoScarico,
            @DataRegistrazioneScarico,
            @NomeScientificoScarico,
            @NomeComuneScarico,
            @SessoScarico,
            @TipoAcquistoScarico,
            @FonteScarico,
            @TipoDocumentoScarico,
            @DocumentoCitesScarico,
            @IdentificazioneScarico,
            @QuantitaScarico,
            @RiferimentoCarico,
            @CausaUscitaScarico,
            @DocumentoUscitaScarico,
            @LuogoUscitaScarico
        );";

            string documentoCites =
                ComponiDocumentoCites(
                    movimento.ProtocolloCites,
                    movimento.DataProtocollo,
                    movimento.UfficioCites);

            using SqliteCommand comando =
                new SqliteCommand(
                    sql,
                    connessione,
                    transazione);

            comando.Parameters.AddWithValue(
                "@IdMovimento",
                movimento.Id);

            comando.Parameters.AddWithValue(
                "@IdRegistroCites",
                idRegistroCites);

            comando.Parameters.AddWithValue(
                "@NumeroProgressivo",
                numeroProgressivo);

            comando.Parameters.AddWithValue(
                "@DataGenerazioneRegistro",
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            // NULL when the Carico number came from NumeroCaricoOrigine and the movement has no
            // Carico Id.
            comando.Parameters.AddWithValue(
                "@IdMovimentoCaricoRiferimento",
                (object?)movimento.RiferimentoMovimentoCarico ?? DBNull.Value);

            comando.Parameters.AddWithValue(
                "@NumeroMovimentoScarico",
                numeroProgressivo);

            comando.Parameters.AddWithValue(
                "@DataRegistrazioneScarico",
                movimento.DataRegistrazione.ToString("dd/MM/yyyy"));

            comando.Parameters.AddWithValue(
                "@NomeScientificoScarico",
                TestoOppureDbNull(
                    movimento.NomeScientifico));

            comando.Parameters.AddWithValue(
                "@NomeComuneScarico",
                TestoOppureDbNull(
                    movimento.NomeComune));

            comando.Parameters.AddWithValue(
                "@SessoScarico",
                TestoOppureDbNull(
                    movimento.Sesso));

            comando.Parameters.AddWithValue(
                "@TipoAcquistoScarico",
                TestoOppureDbNull(
                    movimento.TipoAcquistoScarico));

            comando.Parameters.AddWithValue(
                "@FonteScarico",
                TestoOppureDbNull(
                    movimento.FonteCites));

            comando.Parameters.AddWithValue(
                "@TipoDocumentoScarico",
                TestoOppureDbNull(
                    movimento.TipoDocumentoScarico));

            comando.Parameters.AddWithValue(
                "@DocumentoCitesScarico",
                TestoOppureDbNull(
                    documentoCites));

            comando.Parameters.AddWithValue(
                "@IdentificazioneScarico",
                TestoOppureDbNull(
                    movimento.IdentificativoAnello));

            comando.Parameters.AddWithValue(
                "@QuantitaScarico",
                movimento.Quantita);

            // Always assigned at this point, because every path above either sets
            // numeroCaricoRiferimento or throws.
            comando.Parameters.AddWithValue(
                "@RiferimentoCarico",
                numeroCaricoRiferimento);

            comando.Parameters.AddWithValue(
                "@CausaUscitaScarico",
                TestoOppureDbNull(
                    movimento.CausaUscitaScarico));

            comando.Parameters.AddWithValue(
                "@DocumentoUscitaScarico",
                TestoOppureDbNull(
                    movimento.DocumentoUscitaScarico));

            comando.Parameters.AddWithValue(
                "@LuogoUscitaScarico",
                TestoOppureDbNull(
                    movimento.LuogoUscitaScarico));

            int righeScaricate =
                comando.ExecuteNonQuery();

            if (righeScaricate != 1)
            {
                throw new InvalidOperationException(
                    $"Impossibile registrare lo Scarico " +
                    $"con Id {movimento.Id}.");
            }
        }

        /// <summary>
        /// Saves the new last number and last registration date of the active register and copies
        /// them into the annex's Memoria fields, all on the caller's transaction.
        /// </summary>
        private static void
        AggiornaRegistroCitesDopoGenerazione(
            SqliteConnection connessione,
            SqliteTransaction transazione,
            int idRegistroCites,
            string allegatoCites,
            int ultimoNumeroRegistrato,
            DateTime ultimaDataRegistrazione)
        {
            // Formatted once and written to both tables, so RegistriCites and Memoria receive the
            // same text.
            string dataRegistrazione =
                ultimaDataRegistrazione
                    .ToString("dd/MM/yyyy");

            // Aggiorna il Registro CITES attivo
            using (SqliteCommand comando =
                   new SqliteCommand(@"
        UPDATE RegistriCites
        SET
            UltimoNumeroRegistrato = @UltimoNumeroRegistrato,
            UltimaDataRegistrazione = @UltimaDataRegistrazione
        WHERE Id = @IdRegistroCites
          AND Attivo = 1;",
                           connessione,
                           transazione))
            {
                comando.Parameters.AddWithValue(
                    "@UltimoNumeroRegistrato",
                    ultimoNumeroRegistrato);

                comando.Parameters.AddWithValue(
                    "@UltimaDataRegistrazione",
                    dataRegistrazione);

                comando.Parameters.AddWithValue(
                    "@IdRegistroCites",
                    idRegistroCites);

                int righeAggiornate =
                    comando.ExecuteNonQuery();

                // Exactly one active row must match; otherwise the exception makes GeneraRegistro
                // roll back every register row and movement update of the batch.
                if (righeAggiornate != 1)
                {
                    throw new InvalidOperationException(
                        "Impossibile aggiornare il Registro CITES " +
                        "Allegato " + allegatoCites + ".");
                }
            }

            // Aggiorna la Memoria principale per compatibilità
            string campoUltimoNumero =
                allegatoCites.Equals(
                    "A",
                    StringComparison.OrdinalIgnoreCase)
                    ? "UltimoNumeroRegistroA"
                    : "UltimoNumeroRegistroB";

            // Any value other than A selects the B fields; GeneraRegistro has already validated
            // the annex before calling this method.
            string campoUltimaData =
                allegatoCites.Equals(
                    "A",
                    StringComparison.OrdinalIgnoreCase)
                    ? "UltimaDataRegistroA"
                    : "UltimaDataRegistroB";

            using SqliteCommand comandoMemoria =
                new SqliteCommand($@"
        UPDATE Memoria
        SET
            {campoUltimoNumero} = @UltimoNumeroRegistrato,
            {campoUltimaData} = @UltimaDataRegistrazione
        WHERE ID = 1;",
                    connessione,
                    transazione);

            comandoMemoria.Parameters.AddWithValue(
                "@UltimoNumeroRegistrato",
                ultimoNumeroRegistrato);

            comandoMemoria.Parameters.AddWithValue(
                "@UltimaDataRegistrazione",
                dataRegistrazione);

            // Unlike the RegistriCites update above, the row count of this update is not checked.
            comandoMemoria.ExecuteNonQuery();
        }
        /// <summary>
        /// Joins protocol number, protocol date and office into one text, putting " del " only
        /// between a number and a date and a single space before the office. For example, number P,
        /// date D and office U give "P del D U"; date and office alone give "D U". If all three are
        /// blank the result is empty, and TestoOppureDbNull then stores it as NULL.
        /// </summary>
        private static string ComponiDocumentoCites(
            string numeroProtocollo,
            string dataProtocollo,
            string ufficioCites)
        {
            // Null inputs are treated as empty strings, so any combination of missing parts is
            // accepted.
            numeroProtocollo =
                numeroProtocollo?.Trim()
                ?? string.Empty;

            dataProtocollo =
                dataProtocollo?.Trim()
                ?? string.Empty;

            ufficioCites =
                ufficioCites?.Trim()
                ?? string.Empty;

            string documentoCites =
                numeroProtocollo;

            if (!string.IsNullOrWhiteSpace(dataProtocollo))
            {
                if (!string.IsNullOrWhiteSpace(documentoCites))
                {
                    documentoCites += " del ";
                }

                documentoCites += dataProtocollo;
            }

            if (!string.IsNullOrWhiteSpace(ufficioCites))
            {
                if (!string.IsNullOrWhiteSpace(documentoCites))
                {
                    documentoCites += " ";
                }

                documentoCites += ufficioCites;
            }

            return documentoCites.Trim();
        }

        /// <summary>
        /// Maps the annex to its register table, ignoring case, and throws ArgumentException for
        /// any other value, including null. Several methods call it only for this check. The two
        /// names it returns are the only table names concatenated into SQL in this class.
        /// </summary>
        private string OttieniNomeTabellaRegistro(
            string allegatoCites)
        {
            if (string.Equals(
                    allegatoCites,
                    "A",
                    StringComparison.OrdinalIgnoreCase))
            {
                return "RegistroA";
            }

            if (string.Equals(
                    allegatoCites,
                    "B",
                    StringComparison.OrdinalIgnoreCase))
            {
                return "RegistroB";
            }

            throw new ArgumentException(
                "L'allegato CITES deve essere 'A' oppure 'B'.",
                nameof(allegatoCites));
        }

        /// <summary>
        /// Returns the stored value for a key in Impostazioni, or valorePredefinito when the key is
        /// absent or its value is NULL; non-text values are returned through ToString.
        /// </summary>
        public string LeggiImpostazione(
            string chiave,
            string valorePredefinito = "")
        {
            using SqliteConnection connessione =
                new SqliteConnection(
                    Program.StringaConnessione);

            connessione.Open();

            using SqliteCommand comando =
                new SqliteCommand(@"
        SELECT Valore
        FROM Impostazioni
        WHERE Chiave = @Chiave
        LIMIT 1;",
                    connessione);

            comando.Parameters.AddWithValue(
                "@Chiave",
                chiave);

            object? risultato =
                comando.ExecuteScalar();

            if (risultato == null ||
                risultato == DBNull.Value)
            {
                return valorePredefinito;
            }

            return risultato.ToString()
                   ?? valorePredefinito;
        }

        /// <summary>
        /// Inserts the key, or replaces its value when the key already exists, in a single
        /// statement. ON CONFLICT(Chiave) needs a unique index or primary key on Chiave, otherwise
        /// SQLite rejects the statement.
        /// </summary>
        public void SalvaImpostazione(
            string chiave,
            string valore)
        {
            using SqliteConnection connessione =
                new SqliteConnection(
                    Program.StringaConnessione);

            connessione.Open();

            using SqliteCommand comando =
                new SqliteCommand(@"
        INSERT INTO Impostazioni
        (
            Chiave,
            Valore
        )
        VALUES
        (
            @Chiave,
            @Valore
        )
        ON CONFLICT(Chiave) DO UPDATE SET
            Valore = excluded.Valore;",
                    connessione);

            comando.Parameters.AddWithValue(
                "@Chiave",
                chiave);

            comando.Parameters.AddWithValue(
                "@Valore",
                valore);

            // Runs without an explicit transaction, so SQLite commits each call on its own.
            comando.ExecuteNonQuery();
        }
    }
}
