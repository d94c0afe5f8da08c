// ---------------------------
// GestioneScarico.cs
// ---------------------------

using Microsoft.Data.Sqlite;

namespace GarneRel;

// ---------------------------
// Classe: GestioneScarico
// Scopo:
// - Registrare il Documento di Scarico
// - Aggiornare gli esemplari
// - Aggiornare la Memoria
// - Usare una transazione
// ---------------------------
internal static class GestioneScarico
{
    // ---------------------------
    // Registra lo Scarico
    // ---------------------------
    public static RisultatoRegistrazioneScarico Registra(
        DatiScarico dati)
    {
        // Input checks return an error result rather than throwing, so the database is never
        // opened for an incomplete document.
        if (dati == null)
            return Errore(
                "Non sono stati ricevuti i dati dello scarico.");

        // A null list and an empty list are treated the same way.
        if (dati.Righe == null ||
            dati.Righe.Count == 0)
        {
            return Errore(
                "Il documento non contiene esemplari da scaricare.");
        }

        // Only positivity is checked here; whether the number is the next one in sequence is
        // checked later, inside the transaction, by VerificaNumeroDocumento.
        if (dati.NumeroDocumento <= 0)
            return Errore(
                "Il numero del documento non è valido.");

        // Only blankness is checked; the text is stored as given, with no date parsing, and later
        // reused as the movement and Memoria dates.
        if (string.IsNullOrWhiteSpace(
            dati.DataDocumento))
        {
            return Errore(
                "La data del documento non è valida.");
        }

        // Connection and transaction are disposed when the method returns. Every helper receives
        // both, so all reads and writes belong to this one transaction.
        using var connessione =
            new SqliteConnection(
                Program.StringaConnessione);

        // An exception from Open is outside the try, so it is not turned into an error result and
        // propagates to the caller.
        connessione.Open();

        using var transazione =
            connessione.BeginTransaction();

        // Order matters: the number check runs before any insert, and the Cessioni row must exist
        // before its details reference idCessione. Each line is checked and copied into Movimenti
        // while its Esemplari row still exists, before AggiornaEsemplare may delete it.
        try
        {
            // ---------------------------
            // Verifica che non esista già
            // un documento con lo stesso numero
            // ---------------------------
            VerificaNumeroDocumento(
                connessione,
                transazione,
                dati.NumeroDocumento);

            // ---------------------------
            // 1 Inserisce Cessioni
            // ---------------------------
            long idCessione =
                InserisciCessione(
                    connessione,
                    transazione,
                    dati);

            // Lines run one at a time, and a failure on any line undoes the earlier lines through
            // the rollback. Reads inside the transaction see the earlier lines' uncommitted
            // updates. Two lines with the same IdEsemplare are therefore checked against what the
            // first left, and if the first emptied the specimen, the second fails as not present.
            foreach (var riga in dati.Righe)
            {
                // ---------------------------
                // Controlla disponibilità
                // ---------------------------
                VerificaRigaScarico(
                    connessione,
                    transazione,
                    riga);

                // ---------------------------
                // 2 Inserisce Documento di Scarico
                // ---------------------------
                long idMovimentoScarico =
                    InserisciMovimentoScarico(
                        connessione,
                        transazione,
                        dati,
                        riga);

                // ---------------------------
                // 3 Inserisce dettaglio
                // ---------------------------
                InserisciDettaglioCessione(
                    connessione,
                    transazione,
                    idCessione,
                    idMovimentoScarico,
                    riga);

                // ---------------------------
                // 4 Aggiorna Esemplari
                // ---------------------------
                AggiornaEsemplare(
                    connessione,
                    transazione,
                    riga);
            }

            // ---------------------------
            // 5 Aggiorna Memoria
            // ---------------------------
            AggiornaMemoria(
                connessione,
                transazione,
                dati);

            // Commit only after Memoria is updated, so the new counter and all document rows
            // become visible together or not at all.
            transazione.Commit();

            return new RisultatoRegistrazioneScarico
            {
                Riuscito = true,
                NumeroDocumento =
                    dati.NumeroDocumento,

                Messaggio =
                    "Scarico registrato correttamente."
            };
        }
        catch (Exception ex)
        {
            // A failing rollback is ignored so that the message reported is the one from the
            // original exception.
            try
            {
                transazione.Rollback();
            }
            catch
            {
            }

            // The document number is echoed back on this path, unlike the input checks above,
            // which report zero.
            return Errore(
                ex.Message,
                dati.NumeroDocumento);
        }
    }

    // ---------------------------
    // Verifica wrappata del numero documento
    // ---------------------------
    private static void VerificaNumeroDocumento(
        SqliteConnection connessione,
        SqliteTransaction transazione,
        int numeroDocumento)
    {
        // ---------------------------
        // Controllo duplicato
        // ---------------------------
        using (var comandoDuplicato =
               new SqliteCommand(
                   @"
            SELECT COUNT(*)
            FROM Cessioni
            WHERE NumeroDocumento = @NumeroDocumento;
        ",
                   connessione,
                   transazione))
        {
            // Makes two checks, both throwing so Registra's catch rolls back: no Cessioni row may
            // already carry the number, and it must be exactly one past the counter in Memoria.
            comandoDuplicato.Parameters.AddWithValue(
                "@NumeroDocumento",
                numeroDocumento);

            long esistenti =
                Convert.ToInt64(
                    comandoDuplicato.ExecuteScalar());

            // Any count above zero means a previous save already used this number.
            if (esistenti > 0)
            {
                throw new InvalidOperationException(
                    "Il documento numero " +
                    numeroDocumento +
                    " risulta già registrato.");
            }
        }

        // ---------------------------
        // Controllo Memoria.UltimoNumeroCessione + 1
        // ---------------------------
        using var comandoMemoria =
            new SqliteCommand(
                @"
            SELECT
                COALESCE(UltimoNumeroCessione, 0)
            FROM Memoria
            LIMIT 1;
        ",
                connessione,
                transazione);

        // Memoria is treated as a single-row table; LIMIT 1 reads only its first row.
        object? valoreLetto =
            comandoMemoria.ExecuteScalar();

        // COALESCE turns a NULL counter into 0, so a null result here can only mean Memoria has no
        // row at all.
        if (valoreLetto == null ||
            valoreLetto == DBNull.Value)
        {
            throw new InvalidOperationException(
                "Non è stato trovato il record della tabella Memoria.");
        }

        int ultimoNumero =
            Convert.ToInt32(valoreLetto);

        // Example: with UltimoNumeroCessione 41 only 42 is accepted; 41 or 43 throws, and the
        // message asks the user to reopen the window to get the current number. An empty counter
        // (0) makes 1 the expected first number.
        int numeroAtteso = ultimoNumero + 1;

        if (numeroDocumento != numeroAtteso)
        {
            throw new InvalidOperationException(
                "Il numero del documento non è più aggiornato.\n\n" +
                "Numero visualizzato: " +
                numeroDocumento +
                "\nNumero corretto: " +
                numeroAtteso +
                "\n\nChiudere e riaprire la finestra Scarico.");
        }
    }

    // ---------------------------
    // Inserisce Cessioni
    // ---------------------------
    private static long InserisciCessione(
        SqliteConnection connessione,
        SqliteTransaction transazione,
        DatiScarico dati)
    {
        // Inserts the document header and, in the same command, selects last_insert_rowid, so
        // ExecuteScalar yields the new Cessioni id.
        using var cmd =
            new SqliteCommand(
                @"
            INSERT INTO Cessioni
            (
                NumeroDocumento,
                DataDocumento,
                TipoDestinazione,

                NumeroFattura,
                DataFattura,

                IdDestinatario,

                NominativoRicevente,
                ReferenteRicevente,
                IndirizzoRicevente,
                CapRicevente,
                CittaRicevente,
                ProvinciaRicevente,

                LuogoNato,
                ProvinciaNascita,
                DataNato,

                CodiceFiscale,
                CodiceIva,

                Telefono,
                Mail,
                CodiceAllevatore,

                DataRegistrazione,
                Note
            )
            VALUES
            (
                @NumeroDocumento,
                @DataDocumento,
                @TipoDestinazione,

                @NumeroFattura,
                @DataFattura,

                @IdDestinatario,

                @NominativoRicevente,
                @ReferenteRicevente,
                @IndirizzoRicevente,
                @CapRicevente,
                @CittaRicevente,
                @ProvinciaRicevente,

                @LuogoNato,
                @ProvinciaNascita,
                @DataNato,

                @CodiceFiscale,
                @CodiceIva,

                @Telefono,
                @Mail,
                @CodiceAllevatore,

                @DataRegistrazione,
                @Note
            );

            SELECT last_insert_rowid();
        ",
                connessione,
                transazione);

        // Every receiver field is written as received; empty strings are stored as empty text, not
        // NULL.
        cmd.Parameters.AddWithValue(
            "@NumeroDocumento",
            dati.NumeroDocumento);

        cmd.Parameters.AddWithValue(
            "@DataDocumento",
            dati.DataDocumento);

        cmd.Parameters.AddWithValue(
            "@TipoDestinazione",
            dati.TipoDestinazione);

        cmd.Parameters.AddWithValue(
            "@NumeroFattura",
            dati.NumeroFattura);

        cmd.Parameters.AddWithValue(
            "@DataFattura",
            dati.DataFattura);

        // Without a recipient id the column is set to NULL explicitly.
        cmd.Parameters.AddWithValue(
            "@IdDestinatario",
            dati.IdDestinatario.HasValue
                ? dati.IdDestinatario.Value
                : DBNull.Value);

        cmd.Parameters.AddWithValue(
            "@NominativoRicevente",
            dati.NominativoRicevente);

        cmd.Parameters.AddWithValue(
            "@ReferenteRicevente",
            dati.ReferenteRicevente);

        cmd.Parameters.AddWithValue(
            "@IndirizzoRicevente",
            dati.IndirizzoRicevente);

        cmd.Parameters.AddWithValue(
            "@CapRicevente",
            dati.CapRicevente);

        cmd.Parameters.AddWithValue(
            "@CittaRicevente",
            dati.CittaRicevente);

        cmd.Parameters.AddWithValue(
            "@ProvinciaRicevente",
            dati.ProvinciaRicevente);

        cmd.Parameters.AddWithValue(
            "@LuogoNato",
            dati.LuogoNato);

        cmd.Parameters.AddWithValue(
            "@ProvinciaNascita",
            dati.ProvinciaNascita);

        cmd.Parameters.AddWithValue(
            "@DataNato",
            dati.DataNato);

        cmd.Parameters.AddWithValue(
            "@CodiceFiscale",
            dati.CodiceFiscale);

        cmd.Parameters.AddWithValue(
            "@CodiceIva",
            dati.CodiceIva);

        cmd.Parameters.AddWithValue(
            "@Telefono",
            dati.Telefono);

        cmd.Parameters.AddWithValue(
            "@Mail",
            dati.Mail);

        cmd.Parameters.AddWithValue(
            "@CodiceAllevatore",
            dati.CodiceAllevatore);

        // Registration time is the local clock at save time, stored as day-first text, separate
        // from the user-supplied DataDocumento.
        cmd.Parameters.AddWithValue(
            "@DataRegistrazione",
            DateTime.Now.ToString(
                "dd/MM/yyyy HH:mm:ss"));

        cmd.Parameters.AddWithValue(
            "@Note",
            dati.Note);

        object? risultato =
            cmd.ExecuteScalar();

        // The returned id is the foreign key written into every DettagliCessione row of this
        // document.
        return Convert.ToInt64(risultato);
    }

    // ---------------------------
    // Verifica riga prima della registrazione
    // ---------------------------
    private static void VerificaRigaScarico(
        SqliteConnection connessione,
        SqliteTransaction transazione,
        RigaScarico riga)
    {
        // Checks on the line's own values come before any query, so a malformed line fails without
        // touching the database.
        if (riga.IdEsemplare <= 0)
        {
            throw new InvalidOperationException(
                "Una riga contiene un identificativo " +
                "dell'esemplare non valido.");
        }

        // Zero or negative quantities are refused here, which also keeps the subtraction in
        // AggiornaEsemplare from increasing the stock.
        if (riga.Quantita <= 0)
        {
            throw new InvalidOperationException(
                "La quantità dello scarico " +
                "deve essere maggiore di zero.");
        }

        using var cmd =
            new SqliteCommand(
                @"
            SELECT
                Quantita,
                IdMovimentoCarico,
                IdentificativoAnello
            FROM Esemplari
            WHERE Id = @IdEsemplare;
        ",
                connessione,
                transazione);

        cmd.Parameters.AddWithValue(
            "@IdEsemplare",
            riga.IdEsemplare);

        using var reader =
            cmd.ExecuteReader();

        // No Esemplari row means the specimen has already left the stock, for example after an
        // earlier full discharge.
        if (!reader.Read())
        {
            throw new InvalidOperationException(
                "L'esemplare \"" +
                riga.IdentificativoAnello +
                "\" non è più presente in allevamento.");
        }

        // Columns are read by name and converted, so a NULL in Quantita or IdMovimentoCarico would
        // make the conversion throw.
        int quantitaDisponibile =
            Convert.ToInt32(
                reader["Quantita"]);

        long idMovimentoCarico =
            Convert.ToInt64(
                reader["IdMovimentoCarico"]);

        // Compares the carico link stored on the specimen with the one carried by the line, so a
        // line built from data that no longer matches is refused.
        if (idMovimentoCarico !=
            riga.IdMovimentoCarico)
        {
            throw new InvalidOperationException(
                "Il collegamento al movimento di Carico " +
                "non corrisponde per l'esemplare \"" +
                riga.IdentificativoAnello +
                "\".");
        }

        // Example: stored Quantita 3. A request of 5 throws, reporting Disponibile 3 and Richiesta
        // 5. A request of 3 passes, and AggiornaEsemplare then deletes the row.
        if (riga.Quantita > quantitaDisponibile)
        {
            throw new InvalidOperationException(
                "La quantità richiesta per \"" +
                riga.IdentificativoAnello +
                "\" supera quella ancora disponibile." +
                "\n\n" +
                "Disponibile: " +
                quantitaDisponibile +
                "\n" +
                "Richiesta: " +
                riga.Quantita);
        }
    }

    // ---------------------------
    // Inserisce Documento di Scarico
    // ---------------------------
    private static long InserisciMovimentoScarico(
        SqliteConnection connessione,
        SqliteTransaction transazione,
        DatiScarico dati,
        RigaScarico riga)
    {
        // When the destination type is exactly "Morto/Smarrito", that label is the destination
        // text; any other type uses the receiver's name.
        string destinazione =
            dati.TipoDestinazione ==
                "Morto/Smarrito"
            ? "Morto/Smarrito"
            : dati.NominativoRicevente;

        // With document number 42 the text is "Documento n. 42 del " followed by the document
        // date. " - " and the receiver city are appended only when the city is not blank.
        string luogoUscita =
            "Documento n. " +
            dati.NumeroDocumento +
            " del " +
            dati.DataDocumento;

        if (!string.IsNullOrWhiteSpace(
            dati.CittaRicevente))
        {
            luogoUscita =
                luogoUscita +
                " - " +
                dati.CittaRicevente;
        }

        // The INSERT ... SELECT copies species, CITES, birth, parentage, aviary and carico data
        // straight from the current Esemplari row. NumeroMovimento is left NULL and
        // RegistroGenerato starts at 0. The specimen's IdMovimentoCarico goes into
        // RiferimentoMovimentoCarico, and TipoAcquistoScarico takes the carico's
        // TipoAcquistoCarico.
        using var cmd =
            new SqliteCommand(
                @"
            INSERT INTO Movimenti
            (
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

                )
            SELECT
                NULL,
                'Scarico',
                @DataRegistrazione,
                0,

                @Quantita,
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

                @Provenienza,
                @DataProvenienza,

                @Destinazione,
                @DataDestinazione,

                TipoAcquistoCarico,
                @TipoDocumentoScarico,
                @CausaUscitaScarico,
                @DocumentoUscitaScarico,
                @LuogoUscitaScarico,

            IdMovimentoCarico,

            IdRegistroCitesCarico,
            NumeroCaricoOrigine,

            Note
            FROM Esemplari
            WHERE Id = @IdEsemplare;

            SELECT last_insert_rowid();
        ",
                connessione,
                transazione);

        // The document date serves as the movement's registration, provenance and destination
        // date.
        cmd.Parameters.AddWithValue(
            "@DataRegistrazione",
            dati.DataDocumento);

        cmd.Parameters.AddWithValue(
            "@Quantita",
            riga.Quantita);

        // Provenance text comes from the document header, not from the specimen row.
        cmd.Parameters.AddWithValue(
            "@Provenienza",
            dati.Provenienza);

        cmd.Parameters.AddWithValue(
            "@DataProvenienza",
            dati.DataDocumento);

        cmd.Parameters.AddWithValue(
            "@Destinazione",
            destinazione);

        cmd.Parameters.AddWithValue(
            "@DataDestinazione",
            dati.DataDocumento);

        cmd.Parameters.AddWithValue(
            "@TipoDocumentoScarico",
            riga.DocumentoUscita);

        cmd.Parameters.AddWithValue(
            "@CausaUscitaScarico",
            riga.CausaUscita);

        cmd.Parameters.AddWithValue(
            "@DocumentoUscitaScarico",
            riga.DocumentoUscita);

        cmd.Parameters.AddWithValue(
            "@LuogoUscitaScarico",
            luogoUscita);

        // Selects the Esemplari row to copy; this must run before AggiornaEsemplare, which may
        // delete it.
        cmd.Parameters.AddWithValue(
            "@IdEsemplare",
            riga.IdEsemplare);

        // The scalar comes from the trailing SELECT; the returned id links the DettagliCessione
        // line to this movement.
        object? risultato =
            cmd.ExecuteScalar();

        if (risultato == null ||
            risultato == DBNull.Value)
        {
            throw new InvalidOperationException(
                "Non è stato possibile creare " +
                "il Movimento di Scarico.");
        }

        return Convert.ToInt64(risultato);
    }

    // ---------------------------
    // Inserisce DettagliCessione
    // ---------------------------
    private static void InserisciDettaglioCessione(
        SqliteConnection connessione,
        SqliteTransaction transazione,
        long idCessione,
        long idMovimentoScarico,
        RigaScarico riga)
    {
        // Writes one detail line linking the Cessioni header to the movement just created. Its
        // values come from the RigaScarico as sent by the caller, not re-read from Esemplari.
        using var cmd =
            new SqliteCommand(
                @"
            INSERT INTO DettagliCessione
            (
                IdCessione,
                NumeroRiga,
                IdMovimentoScarico,

                Quantita,
                Identificativo,

                NomeComune,
                NomeScientifico,

                NumeroProtocollo,
                DataProtocollo,
                UfficioCites,

                AllegatoCites,
                AppendiceCites,
                FonteCites,

                CausaUscita,
                DocumentoUscita
            )
            VALUES
            (
                @IdCessione,
                @NumeroRiga,
                @IdMovimentoScarico,

                @Quantita,
                @Identificativo,

                @NomeComune,
                @NomeScientifico,

                @NumeroProtocollo,
                @DataProtocollo,
                @UfficioCites,

                @AllegatoCites,
                @AppendiceCites,
                @FonteCites,

                @CausaUscita,
                @DocumentoUscita
            );
        ",
                connessione,
                transazione);

        cmd.Parameters.AddWithValue(
            "@IdCessione",
            idCessione);

        // NumeroRiga is stored as supplied; no uniqueness or ordering is enforced here.
        cmd.Parameters.AddWithValue(
            "@NumeroRiga",
            riga.NumeroRiga);

        cmd.Parameters.AddWithValue(
            "@IdMovimentoScarico",
            idMovimentoScarico);

        cmd.Parameters.AddWithValue(
            "@Quantita",
            riga.Quantita);

        cmd.Parameters.AddWithValue(
            "@Identificativo",
            riga.IdentificativoAnello);

        cmd.Parameters.AddWithValue(
            "@NomeComune",
            riga.NomeComune);

        cmd.Parameters.AddWithValue(
            "@NomeScientifico",
            riga.NomeScientifico);

        // The line's ProtocolloCites goes into the NumeroProtocollo column.
        cmd.Parameters.AddWithValue(
            "@NumeroProtocollo",
            riga.ProtocolloCites);

        cmd.Parameters.AddWithValue(
            "@DataProtocollo",
            riga.DataProtocollo);

        cmd.Parameters.AddWithValue(
            "@UfficioCites",
            riga.UfficioCites);

        cmd.Parameters.AddWithValue(
            "@AllegatoCites",
            riga.AllegatoCites);

        cmd.Parameters.AddWithValue(
            "@AppendiceCites",
            riga.AppendiceCites);

        cmd.Parameters.AddWithValue(
            "@FonteCites",
            riga.FonteCites);

        cmd.Parameters.AddWithValue(
            "@CausaUscita",
            riga.CausaUscita);

        cmd.Parameters.AddWithValue(
            "@DocumentoUscita",
            riga.DocumentoUscita);

        // Any affected-row count other than one aborts the whole document through Registra's
        // rollback.
        if (cmd.ExecuteNonQuery() != 1)
        {
            throw new InvalidOperationException(
                "Non è stato possibile registrare " +
                "una riga del documento.");
        }
    }

    // ---------------------------
    // Aggiorna Esemplari
    // ---------------------------
    private static void AggiornaEsemplare(
        SqliteConnection connessione,
        SqliteTransaction transazione,
        RigaScarico riga)
    {
        // Re-reads the quantity in the transaction instead of reusing the value
        // VerificaRigaScarico saw, so the subtraction starts from the current stored amount.
        int quantitaAttuale;

        using (var cmdLettura =
               new SqliteCommand(
                   @"
            SELECT Quantita
            FROM Esemplari
            WHERE Id = @IdEsemplare;
        ",
                   connessione,
                   transazione))
        {
            cmdLettura.Parameters.AddWithValue(
                "@IdEsemplare",
                riga.IdEsemplare);

            object? valoreLetto =
                cmdLettura.ExecuteScalar();

            // The row may be gone only if an earlier step of this same transaction deleted it.
            if (valoreLetto == null ||
                valoreLetto == DBNull.Value)
            {
                throw new InvalidOperationException(
                    "L'esemplare da aggiornare " +
                    "non è stato trovato.");
            }

            quantitaAttuale =
                Convert.ToInt32(valoreLetto);
        }

        // Example: 5 in stock and 2 discharged gives an UPDATE to 3, while 2 in stock and 2
        // discharged deletes the row.
        int quantitaResidua =
            quantitaAttuale - riga.Quantita;

        // Repeats the availability guard on the value just read, so stock never goes below zero.
        if (quantitaResidua < 0)
        {
            throw new InvalidOperationException(
                "La quantità residua non può essere negativa.");
        }

        // ---------------------------
        // Cancella l'esemplare se esaurito
        // ---------------------------
        if (quantitaResidua == 0)
        {
            // An exhausted specimen is removed rather than kept at zero, so later checks report it
            // as no longer present.
            using var cmdDelete =
                new SqliteCommand(
                    @"
                DELETE FROM Esemplari
                WHERE Id = @IdEsemplare;
            ",
                    connessione,
                    transazione);

            cmdDelete.Parameters.AddWithValue(
                "@IdEsemplare",
                riga.IdEsemplare);

            if (cmdDelete.ExecuteNonQuery() != 1)
            {
                throw new InvalidOperationException(
                    "Non è stato possibile eliminare " +
                    "l'esemplare scaricato.");
            }

            // Returning here skips the UPDATE, which would match no row after the delete and then
            // throw.
            return;
        }

        // -----------------------------------
        // Aggiorna Esemplari
        // ---------------------------
        using var cmd =
            new SqliteCommand(
                @"
                UPDATE Esemplari
                SET Quantita = @QuantitaResidua
                WHERE Id = @IdEsemplare;
            ",
                connessione,
                transazione);

        cmd.Parameters.AddWithValue(
            "@QuantitaResidua",
            quantitaResidua);

        cmd.Parameters.AddWithValue(
            "@IdEsemplare",
            riga.IdEsemplare);

        // Exactly one row must change; any other count stops the save.
        if (cmd.ExecuteNonQuery() != 1)
        {
            throw new InvalidOperationException(
                "Non è stato possibile aggiornare " +
                "la quantità residua dell'esemplare.");
        }
    }

    // ---------------------------
    // Aggiorna Memoria
    // ---------------------------
    private static void AggiornaMemoria(
        SqliteConnection connessione,
        SqliteTransaction transazione,
        DatiScarico dati)
    {
        // Annex A or B is set when at least one line carries that letter; a null AllegatoCites
        // counts as neither, and a mixed document sets both.
        bool contieneAllegatoA =
            dati.Righe.Any(r =>
            string.Equals(
                r.AllegatoCites?.Trim(),
                "A",
                StringComparison.OrdinalIgnoreCase));

        bool contieneAllegatoB =
            dati.Righe.Any(r =>
            string.Equals(
                r.AllegatoCites?.Trim(),
                "B",
                StringComparison.OrdinalIgnoreCase));

        // The UPDATE has no WHERE clause, so it affects every Memoria row. Requiring exactly one
        // affected row enforces the single-row layout VerificaNumeroDocumento relies on.
        using var cmd =
            new SqliteCommand(
                @"
            UPDATE Memoria
            SET
                UltimoNumeroCessione =
                    @UltimoNumeroCessione,

                UltimaDataCessione =
                    @UltimaDataCessione,

                UltimaDataRegistroA =
                    CASE
                        WHEN @ContieneAllegatoA = 1
                        THEN @DataDocumento
                        ELSE UltimaDataRegistroA
                    END,

                UltimaDataRegistroB =
                    CASE
                        WHEN @ContieneAllegatoB = 1
                        THEN @DataDocumento
                        ELSE UltimaDataRegistroB
                    END;
        ",
                connessione,
                transazione);

        // Storing this number makes the next VerificaNumeroDocumento accept only this number plus
        // one.
        cmd.Parameters.AddWithValue(
            "@UltimoNumeroCessione",
            dati.NumeroDocumento);

        cmd.Parameters.AddWithValue(
            "@UltimaDataCessione",
            dati.DataDocumento);

        // Flags go in as 1 or 0 for the CASE tests; with 0 the CASE writes back the column's
        // existing value, leaving that register date unchanged.
        cmd.Parameters.AddWithValue(
            "@ContieneAllegatoA",
            contieneAllegatoA ? 1 : 0);

        cmd.Parameters.AddWithValue(
            "@ContieneAllegatoB",
            contieneAllegatoB ? 1 : 0);

        cmd.Parameters.AddWithValue(
            "@DataDocumento",
            dati.DataDocumento);

        // No Memoria row, or more than one, makes the count differ from one and rolls the whole
        // document back.
        if (cmd.ExecuteNonQuery() != 1)
        {
            throw new InvalidOperationException(
                "Non è stato possibile aggiornare " +
                "la tabella Memoria.");
        }
    }

    // ---------------------------
    // Oggetto errore
    // ---------------------------
    private static RisultatoRegistrazioneScarico
        Errore(
            string messaggio,
            int numeroDocumento = 0)
    {
        // Builds a failure result; numeroDocumento defaults to 0 for errors found before the
        // transaction starts.
        return new RisultatoRegistrazioneScarico
        {
            Riuscito = false,
            NumeroDocumento = numeroDocumento,
            Messaggio = messaggio
        };
    }
}
