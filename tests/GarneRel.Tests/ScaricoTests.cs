/*
 * Tests unloading through FormScarico and GestioneScarico.Registra. AggiungiEsemplare picks a
 * specimen row by its ring, sets the quantity and reason, and adds it to the document being built.
 * The first test saves a sale to a customer and then a death. It checks that Cessioni,
 * DettagliCessione, Movimenti, Esemplari and Memoria.UltimoNumeroCessione all change together. The
 * last test calls Registra directly with bad data and checks that each refusal leaves every table
 * unchanged.
 */
using GarneRel;

namespace GarneRel.Tests;

public class ScaricoTests : ConDatabase
{
    private FormScarico ApriScarico()
    {
        var form = new FormScarico();
        form.Show();
        return form;
    }

    private static void AggiungiEsemplare(FormScarico form, string anello, int quantita)
    {
        var griglia = Controllo<DataGridView>(form, "dgvEsemplari");
        // Single requires the ring to appear exactly once in the grid, otherwise the helper
        // throws.
        int riga = griglia.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["IdentificativoAnello"].Value == anello).Index;
        ClicRiga(griglia, riga);
        Controllo<NumericUpDown>(form, "nudQuantita").Value = quantita;
        Scrivi(form, "txtCausaUscita", "Vendita");
        Clic(form, "btnAggiungi");
    }

    [Fact]
    public void ScaricoADestinatarioScriveCessioneMovimentoEAggiornaEsemplariEMemoria()
    {
        // The last number is 4, so the form proposes document 5, and after saving, 6.
        Esegui("INSERT INTO Memoria (ID, UltimoNumeroCessione) VALUES (1, 4)");
        Esegui("INSERT INTO Titolare (ID, NomeRagioneSociale) VALUES (1, 'Allevamento Rossi')");
        long idCliente = InserisciCliente("Verdi Anna");
        long idUno = InserisciEsemplare("AN-1", "A");
        // AN-3 holds three units, so taking 2 leaves 1. AN-1's only unit going out removes that
        // row.
        long idTre = InserisciEsemplare("AN-3", "B", quantita: 3);

        using var form = ApriScarico();
        Assert.Equal("5", Controllo<TextBox>(form, "txtNumeroDocumento").Text);
        ClicRiga(Controllo<DataGridView>(form, "dgvDestinatari"), 0);
        AggiungiEsemplare(form, "AN-1", 1);
        AggiungiEsemplare(form, "AN-3", 2);
        Scrivi(form, "txtNumeroFattura", "FT-12");
        Scrivi(form, "txtDataFattura", "20/03/2026");
        Scrivi(form, "txtNote", "Consegna a mano");
        var messaggi = Dialoghi.Esegui(() => Clic(form, "btnRegistra"));

        Assert.Contains(messaggi, m => m.Contains("registrato correttamente"));
        // The customer's id, name and tax code are copied into the cessione row.
        Assert.Equal(idCliente, Valore("SELECT IdDestinatario FROM Cessioni WHERE NumeroDocumento = 5 AND NominativoRicevente = 'Verdi Anna' AND CodiceFiscale = 'CF123'"));
        Assert.Equal(2, Conta("SELECT COUNT(*) FROM DettagliCessione WHERE CausaUscita = 'Vendita'"));
        Assert.Equal(2, Conta("SELECT COUNT(*) FROM Movimenti WHERE TipoMovimento = 'Scarico' AND Destinazione = 'Verdi Anna'"));
        Assert.Equal(0, Conta($"SELECT COUNT(*) FROM Esemplari WHERE Id = {idUno}"));
        Assert.Equal(1L, Valore($"SELECT Quantita FROM Esemplari WHERE Id = {idTre}"));
        Assert.Equal(5L, Valore("SELECT UltimoNumeroCessione FROM Memoria"));
        Assert.Equal("6", Controllo<TextBox>(form, "txtNumeroDocumento").Text);

        // The next document, a death, starts clean: no invoice or notes of the one before.
        Controllo<RadioButton>(form, "rbMortoSmarrito").Checked = true;
        AggiungiEsemplare(form, "AN-3", 1);
        Dialoghi.Esegui(() => Clic(form, "btnRegistra"));

        // Document 5 keeps its invoice and notes. Document 6 stores empty strings there, not
        // nulls.
        Assert.Equal(1, Conta("SELECT COUNT(*) FROM Cessioni WHERE NumeroDocumento = 5 AND NumeroFattura = 'FT-12' AND Note = 'Consegna a mano'"));
        Assert.Equal(1, Conta("SELECT COUNT(*) FROM Cessioni WHERE NumeroDocumento = 6 AND NumeroFattura = '' AND DataFattura = '' AND Note = ''"));
        // Three movements come from two in the sale plus one for the death. Each carries the
        // holder's name from Titolare as Provenienza.
        Assert.Equal(3, Conta("SELECT COUNT(*) FROM Movimenti WHERE TipoMovimento = 'Scarico' AND Provenienza = 'Allevamento Rossi'"));
    }

    [Fact]
    public void ScaricoMortoSmarritoSenzaDestinatario()
    {
        Esegui("INSERT INTO Memoria (ID, UltimoNumeroCessione) VALUES (1, 0)");
        InserisciCliente("Verdi Anna");
        InserisciEsemplare("AN-9", "A");

        using var form = ApriScarico();
        // A customer is selected, but with Morto/Smarrito no customer id or name is stored.
        ClicRiga(Controllo<DataGridView>(form, "dgvDestinatari"), 0);
        Controllo<RadioButton>(form, "rbMortoSmarrito").Checked = true;
        AggiungiEsemplare(form, "AN-9", 1);
        Dialoghi.Esegui(() => Clic(form, "btnRegistra"));

        Assert.Equal(1, Conta("SELECT COUNT(*) FROM Cessioni WHERE TipoDestinazione = 'Morto/Smarrito' AND IdDestinatario IS NULL AND NominativoRicevente = ''"));
        Assert.Equal("Morto/Smarrito", Valore("SELECT Destinazione FROM Movimenti WHERE TipoMovimento = 'Scarico'"));
        // AN-9 had a single unit, so its row is removed.
        Assert.Equal(0, Conta("SELECT COUNT(*) FROM Esemplari"));
    }

    [Fact]
    public void RegistraRifiutaSenzaScrivereNulla()
    {
        long idEsemplare = InserisciEsemplare("AN-1", "A", quantita: 2);
        long idCarico = (long)Valore("SELECT IdMovimentoCarico FROM Esemplari");

        DatiScarico Dati(int numero, int quantita, bool conRighe = true) => new()
        {
            NumeroDocumento = numero,
            DataDocumento = "01/03/2026",
            TipoDestinazione = "Cessione",
            Righe = conRighe
                ? new List<RigaScarico> { new() { NumeroRiga = 1, IdEsemplare = idEsemplare, IdMovimentoCarico = idCarico, Quantita = quantita } }
                : new List<RigaScarico>()
        };

        // Each refusal must leave no Cessioni, DettagliCessione or Scarico movement, and must keep
        // the specimen's quantity of 2.
        void Rifiutato(DatiScarico dati, string messaggio)
        {
            var risultato = GestioneScarico.Registra(dati);
            Assert.False(risultato.Riuscito);
            Assert.Contains(messaggio, risultato.Messaggio);
            Assert.Equal(0, Conta("SELECT COUNT(*) FROM Cessioni") + Conta("SELECT COUNT(*) FROM DettagliCessione")
                            + Conta("SELECT COUNT(*) FROM Movimenti WHERE TipoMovimento = 'Scarico'"));
            Assert.Equal(2L, Valore("SELECT Quantita FROM Esemplari"));
        }

        // There is no Memoria row yet, so the refusal message mentions it.
        Rifiutato(Dati(1, 1), "Memoria");
        Esegui("INSERT INTO Memoria (ID, UltimoNumeroCessione) VALUES (1, 7)");
        // 8 is the correct next number (7 + 1), so only the missing rows cause this refusal.
        Rifiutato(Dati(8, 1, conRighe: false), "non contiene esemplari");
        // A quantity of 3 is more than the 2 held.
        Rifiutato(Dati(8, 3), "supera");
        // 9 skips 8, and the message gives the expected number.
        Rifiutato(Dati(9, 1), "Numero corretto: 8");
        // None of the refusals moved the counter.
        Assert.Equal(7L, Valore("SELECT UltimoNumeroCessione FROM Memoria"));
    }
}
