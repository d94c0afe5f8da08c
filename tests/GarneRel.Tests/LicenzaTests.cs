/*
 * Checks LicenzaManager.LicenzaAttivaEValida against the Licenza table, and checks that a refused
 * activation from FormLicenza stores nothing. ScriviLicenza uses INSERT OR REPLACE on Id 1, so
 * each call overwrites the previous row and one licence at most exists. The first test breaks one
 * condition at a time (expired, other computer, inactive) before the case where all three hold.
 */
using GarneRel;

namespace GarneRel.Tests;

public class LicenzaTests : ConDatabase
{
    /// <summary>
    /// Dates are stored as dd/MM/yyyy text.
    /// </summary>
    private static void ScriviLicenza(string idComputer, string scadenza, int attiva = 1) =>
        Esegui(@"INSERT OR REPLACE INTO Licenza (Id, Email, IdComputer, DataScadenza, CodiceLicenza, Attiva)
                 VALUES (1, 'a@b.it', @id, @s, 'X', @att)", ("@id", idComputer), ("@s", scadenza), ("@att", attiva));

    [Fact]
    public void LicenzaValidaSoloSeAttivaDiQuestoComputerENonScaduta()
    {
        // With an empty table there is no valid licence.
        Assert.False(LicenzaManager.LicenzaAttivaEValida());

        string domani = DateTime.Today.AddDays(1).ToString("dd/MM/yyyy");
        // Yesterday's date makes it expired, even though the computer and Attiva match.
        ScriviLicenza(LicenzaManager.IdComputer, DateTime.Today.AddDays(-1).ToString("dd/MM/yyyy"));
        Assert.False(LicenzaManager.LicenzaAttivaEValida());

        ScriviLicenza("ALTRO", domani);
        Assert.False(LicenzaManager.LicenzaAttivaEValida());

        ScriviLicenza(LicenzaManager.IdComputer, domani, attiva: 0);
        Assert.False(LicenzaManager.LicenzaAttivaEValida());

        ScriviLicenza(LicenzaManager.IdComputer, domani);
        Assert.True(LicenzaManager.LicenzaAttivaEValida());
    }

    [Fact]
    public void AttivaMostraIlRifiutoDelServizioELasciaLaLicenzaInattiva()
    {
        using var form = new FormLicenza();
        form.Show();
        Assert.Equal(LicenzaManager.IdComputer, Controllo<TextBox>(form, "txtIdComputer").Text);

        Scrivi(form, "txtEmail", "a@b.it");
        Scrivi(form, "txtCodiceLicenza", "CODICE");
        // The returned messages must include the service's refusal, and the table must stay empty
        // afterwards.
        var messaggi = Dialoghi.Esegui(() => Clic(form, "btnAttiva"));

        Assert.Contains(messaggi, m => m.Contains("non disponibile"));
        Assert.False(LicenzaManager.LicenzaAttivaEValida());
        Assert.Equal(0, Conta("SELECT COUNT(*) FROM Licenza"));
    }
}
