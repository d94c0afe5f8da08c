/*
 * Drives the data-entry forms as a user would. The tests type into fields, click buttons and
 * answer dialogs. Each result is checked in the database and by reopening the form.
 */
using GarneRel;

namespace GarneRel.Tests;

public class ArchiviDiBaseTests : ConDatabase
{
    /// <summary>
    /// The form is shown before the test uses its controls; T needs a parameterless constructor.
    /// </summary>
    private static T Apri<T>() where T : Form, new()
    {
        var form = new T();
        form.Show();
        return form;
    }

    [Fact]
    public void TitolareSalvatoSiRileggeELasciaIlRegistro()
    {
        // FormTitolare has no NumeroRegistroA field, so the upsert in SalvaRiga leaves this value
        // alone; the check further down relies on that.
        Esegui("INSERT INTO Titolare (ID, NomeRagioneSociale, NumeroRegistroA) VALUES (1, 'Vecchio', 'REG-1')");

        using (var form = Apri<FormTitolare>())
        {
            Assert.Equal("Vecchio", Controllo<TextBox>(form, "txtNomeRagioneSociale").Text);
            Scrivi(form, "txtNomeRagioneSociale", "Allevamento Rossi");
            Scrivi(form, "txtCodiceAllevatore", "AL-42");
            // Salva shows a confirmation message, so the click runs inside Dialoghi.Esegui.
            Dialoghi.Esegui(() => Clic(form, "btnSalva"));
        }

        Assert.Equal("REG-1", Valore("SELECT NumeroRegistroA FROM Titolare WHERE ID = 1"));
        // A fresh form reloads row 1, which proves the values were stored and not just left in the
        // closed form.
        using var riaperto = Apri<FormTitolare>();
        Assert.Equal("Allevamento Rossi", Controllo<TextBox>(riaperto, "txtNomeRagioneSociale").Text);
        Assert.Equal("AL-42", Controllo<TextBox>(riaperto, "txtCodiceAllevatore").Text);
    }

    [Fact]
    public void MemoriaSalvataInserisceLaRigaESiRilegge()
    {
        // No Memoria row exists yet, so Salva takes the insert branch of the upsert with key 1.
        using (var form = Apri<FormMemoria>())
        {
            Scrivi(form, "txtUltimoNumeroCessione", "12");
            Scrivi(form, "txtUltimaDataCessione", "03/02/2026");
            Dialoghi.Esegui(() => Clic(form, "btnSalva"));
        }

        Assert.Equal(12L, Valore("SELECT UltimoNumeroCessione FROM Memoria WHERE ID = 1"));
        // A counter the test never typed into still reads 0 after the insert.
        Assert.Equal(0L, Valore("SELECT UltimoNumeroRegistroA FROM Memoria WHERE ID = 1"));
        using var riaperto = Apri<FormMemoria>();
        Assert.Equal("03/02/2026", Controllo<TextBox>(riaperto, "txtUltimaDataCessione").Text);
    }

    [Fact]
    public void ConfigurazioneNasciteSalvataSiRilegge()
    {
        using (var form = Apri<FormConfigurazioneNascite>())
        {
            Scrivi(form, "txtUfficioCitesTerritoriale", "CITES Roma");
            Scrivi(form, "txtPunto1Riga1", "Mario Rossi");
            // LeggiValore stores a ticked box as 1, which the check below expects.
            Controllo<CheckBox>(form, "chkBConformitaSi").Checked = true;
            Dialoghi.Esegui(() => Clic(form, "btnSalva"));
        }

        Assert.Equal(1L, Valore("SELECT BConformitaSi FROM ConfigurazioneDichiarazioniNascita WHERE Id = 1"));
        using var riaperto = Apri<FormConfigurazioneNascite>();
        Assert.Equal("CITES Roma", Controllo<TextBox>(riaperto, "txtUfficioCitesTerritoriale").Text);
        Assert.Equal("Mario Rossi", Controllo<TextBox>(riaperto, "txtPunto1Riga1").Text);
        Assert.True(Controllo<CheckBox>(riaperto, "chkBConformitaSi").Checked);
    }

    [Fact]
    public void ClienteNuovoSalvatoCercatoEdEliminato()
    {
        // An existing client makes the final count of 1 show that only the new client was deleted.
        InserisciCliente("Zeta srl");

        using var form = Apri<FormClienti>();
        Clic(form, "btnNuovo");
        Scrivi(form, "txtNomeRagioneSociale", "Bianchi Luca");
        Scrivi(form, "txtPartitaIva", "01234567890");
        Clic(form, "btnSalva");

        Assert.Equal("01234567890", Valore("SELECT PartitaIva FROM Anagrafica WHERE NomeRagioneSociale = 'Bianchi Luca'"));

        // The lower-case search must still find the client, leaving one row; the fields then show
        // that row.
        Scrivi(form, "txtCerca", "bianchi");
        var griglia = Controllo<DataGridView>(form, "dgvClienti");
        Assert.Single(griglia.Rows.Cast<DataGridViewRow>());
        Assert.Equal("01234567890", Controllo<TextBox>(form, "txtPartitaIva").Text);

        // Yes answers the confirmation from EliminaDopoConferma.
        Dialoghi.Esegui(() => Clic(form, "btnElimina"), DialogResult.Yes);
        Assert.Equal(0, Conta("SELECT COUNT(*) FROM Anagrafica WHERE NomeRagioneSociale = 'Bianchi Luca'"));
        Assert.Equal(1, Conta("SELECT COUNT(*) FROM Anagrafica"));
    }

    [Fact]
    public void SpecieSalvataEdEliminataESenzaNomeRifiutata()
    {
        using var form = Apri<FormSpecie>();
        Clic(form, "btnNuovo");
        // A blank common name brings up the warning, and nothing is written.
        var messaggi = Dialoghi.Esegui(() => Clic(form, "btnSalva"));
        Assert.Contains(messaggi, m => m.Contains("obbligatorio"));
        Assert.Equal(0, Conta("SELECT COUNT(*) FROM Specie"));

        Scrivi(form, "txtNomeComune", "Ara macao");
        // Nuovo has already selected A; setting it again keeps the test independent of that
        // default.
        Controllo<ComboBox>(form, "cmbAllegatoCites").SelectedItem = "A";
        Clic(form, "btnSalva");
        Assert.Equal("A", Valore("SELECT AllegatoCites FROM Specie WHERE NomeComune = 'Ara macao'"));

        // _idSpecie holds the key returned by Salva, so Elimina removes exactly that row.
        Dialoghi.Esegui(() => Clic(form, "btnElimina"), DialogResult.Yes);
        Assert.Equal(0, Conta("SELECT COUNT(*) FROM Specie"));
    }
}
