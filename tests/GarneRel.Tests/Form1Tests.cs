/*
 * Checks the main window's menu and title, first with no licence row and then with a valid one.
 * Voci flattens the menu tree so the second test can click every leaf item. It records the title
 * of whatever form each click opens. That form is either the dialog passed to the handler of
 * Dialoghi.Esegui or a form that shows up in Application.OpenForms. Each form is closed before the
 * next click, so comparing the open forms before and after a click only finds the new one.
 */
using GarneRel;

namespace GarneRel.Tests;

public class Form1Tests : ConDatabase
{
    /// <summary>
    /// Depth-first: each item comes before the items of its own submenu. Only ToolStripMenuItem
    /// entries are kept at every level, so separators and other item kinds are skipped.
    /// </summary>
    private static IEnumerable<ToolStripMenuItem> Voci(ToolStripItemCollection voci) =>
        voci.OfType<ToolStripMenuItem>().SelectMany(v => new[] { v }.Concat(Voci(v.DropDownItems)));

    private static Form1 ApriForm1()
    {
        var form = new Form1();
        // Show raises Load, so whatever the form sets up there is in place before the menu and
        // title are read.
        form.Show();
        return form;
    }

    [Fact]
    public void SenzaLicenzaSoloArchiviDiBaseEUtilityETitoloGenerico()
    {
        using var form = ApriForm1();

        // Only top-level items are read, and in menu order, because Assert.Equal compares the
        // sequences in order.
        var abilitati = form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Where(v => v.Enabled).Select(v => v.Text);
        Assert.Equal(new[] { "ARCHIVI DI BASE", "UTILITY" }, abilitati);
        Assert.Equal("GarneRel - Gestionale Allevamento", form.Text);
    }

    [Fact]
    public void ConLicenzaOgniVoceApreLaSuaFinestraEIlTitoloEIlTitolare()
    {
        Esegui("INSERT INTO Titolare (ID, NomeRagioneSociale) VALUES (1, 'Allevamento Rossi')");
        // The licence belongs to this machine's IdComputer and has a far-off expiry. LicenzaTests
        // shows that both conditions, plus Attiva = 1, are needed for validity.
        Esegui(@"INSERT INTO Licenza (Id, Email, IdComputer, DataScadenza, CodiceLicenza, Attiva)
                 VALUES (1, 'a@b.it', @id, '31/12/2099', 'X', 1)", ("@id", LicenzaManager.IdComputer));

        using var form = ApriForm1();
        Assert.Equal("Allevamento Rossi - GarneRel", form.Text);
        Assert.All(form.MainMenuStrip.Items.OfType<ToolStripMenuItem>(), v => Assert.True(v.Enabled));

        var aperte = new Dictionary<string, string>();
        // Only leaf items are clicked, because items with a submenu just open it. ESEMPLARI is
        // left out of the loop.
        foreach (var voce in Voci(form.MainMenuStrip.Items).Where(v => !v.HasDropDownItems && v.Text != "ESEMPLARI"))
        {
            // This snapshot is taken before the click so that forms opened without a dialog can be
            // found by difference.
            var prima = Application.OpenForms.Cast<Form>().ToList();
            Dialoghi.Esegui(() => voce.PerformClick(), gestore: f => { aperte[voce.Text] = f.Text; f.Close(); });

            // VOLIERE and ESEMPLARI PRESENTI open without a dialog.
            foreach (Form f in Application.OpenForms.Cast<Form>().Except(prima).ToList())
            {
                aperte[voce.Text] = f.Text;
                f.Close();
            }
        }

        // Keys are item texts, so two leaves with the same text would count once. 19 means 19
        // distinct texts.
        Assert.Equal(19, aperte.Count);
        Assert.Equal("Registro CITES Allegato B", aperte["REGISTRO \"B\""]);
        Assert.Equal("Movimenti in uscita - Scarico", aperte["MOVIMENTI IN USCITA"]);
    }
}
