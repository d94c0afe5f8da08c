/*
 * Main window of the program. It builds the menu, and each menu handler opens one form, mostly as
 * a modal dialog. The constructor asks LicenzaManager whether a license is active and valid; if
 * not, it disables every top-level menu except ARCHIVI DI BASE and UTILITY, and the Licenza dialog
 * repeats that check when it closes. On Load the form takes its icon and background from
 * Program.CartellaImmagini and its title from the Titolare row in the SQLite database at
 * Program.StringaConnessione.
 */
using Microsoft.Data.Sqlite;

namespace GarneRel;

public partial class Form1 : Form
{
    public Form1()
    {
        InitializeComponent();

        // This title lasts only until Load, where AggiornaTitoloFinestra replaces it.
        this.Text = "Licenza - v" + Application.ProductVersion;

        // This must run after InitializeComponent, because ImpostaModalitaLicenzaLimitata reads
        // MainMenuStrip, which InitializeComponent assigns; called earlier, it would return having
        // changed nothing.
        bool licenzaValida = LicenzaManager.LicenzaAttivaEValida();
        ImpostaModalitaLicenzaLimitata(!licenzaValida);
    }

    private void sPECIEToolStripMenuItem_Click(object sender, EventArgs e)
    {
        var f = new FormSpecie();
        f.ShowDialog();
    }

    private void cLIENTIFORNITORIToolStripMenuItem_Click(object sender, EventArgs e)
    {
        var f = new FormClienti();
        f.ShowDialog();
    }

    private void Form1_Load(object? sender, EventArgs? e)
    {
        try
        {
            // Carica l'icona
            var pathIcona = Path.Combine(Program.CartellaImmagini, "Logo.ico");
            // A missing or unreadable icon leaves the default icon in place, and the empty catch
            // lets Load carry on.
            if (File.Exists(pathIcona))
            {
                Icon = new System.Drawing.Icon(pathIcona);
            }
        }
        catch
        {
            // Se l'icona non è caricabile, il programma usa quella predefinita
        }

        try
        {
            var pathSfondo = Path.Combine(Program.CartellaImmagini, "sfondo_principale.jpg");

            if (File.Exists(pathSfondo))
            {
                // The form keeps a copy: an image read from a stream needs the stream as long as it lives.
                using (var fs = new FileStream(pathSfondo, FileMode.Open, FileAccess.Read))
                using (var sfondo = System.Drawing.Image.FromStream(fs))
                {
                    BackgroundImage = new Bitmap(sfondo);
                    BackgroundImageLayout = ImageLayout.Stretch;
                }
            }

        }
        catch (Exception ex)
        {
            // A failure with the background only shows a warning, and Load goes on to set the
            // title below.
            MessageBox.Show("Impossibile caricare lo sfondo: " + ex.Message, "Avviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        AggiornaTitoloFinestra();
    }

    /// <summary>
    /// Reads NomeRagioneSociale from the Titolare row with ID 1 and shows it in the title, so the
    /// value "Rossi" gives "Rossi - GarneRel". The default title is used instead when the row is
    /// missing, the value is NULL or blank, or any error occurs, such as a missing database file or
    /// table.
    /// </summary>
    public void AggiornaTitoloFinestra()
    {
        try
        {
            using var conn = new SqliteConnection(Program.StringaConnessione);
            conn.Open();

            using var cmd = new SqliteCommand(
                "SELECT NomeRagioneSociale FROM Titolare WHERE ID = 1", conn);

            var result = cmd.ExecuteScalar();

            if (result != null && result != DBNull.Value && !string.IsNullOrWhiteSpace(result.ToString()))
            {
                this.Text = $"{result} - GarneRel";
            }
            else
            {
                this.Text = "GarneRel - Gestionale Allevamento";
            }
        }
        catch
        {
            this.Text = "GarneRel - Gestionale Allevamento";
        }
    }

    private void titolareToolStripMenuItem_Click(object sender, EventArgs e)
    {
        FormTitolare frm = new FormTitolare();
        frm.ShowDialog();
        AggiornaTitoloFinestra(); // Aggiorna immediatamente il titolo se la ragione sociale viene modificata
    }

    private void tITOLAREToolStripMenuItem_Click_1(object sender, EventArgs e)
    {
        // The designer wires TITOLARE's Click to this handler, which passes control to
        // titolareToolStripMenuItem_Click so the title is refreshed after the dialog.
        titolareToolStripMenuItem_Click(sender, e);
    }

    private void mEMORIAToolStripMenuItem_Click(object? sender, EventArgs? e)
    {
        var f = new FormMemoria();
        f.ShowDialog();
    }

    private void eSEMPLARIToolStripMenuItem_Click(object sender, EventArgs e)
    {

    }

    private void mOVIMENTIINENTRATAToolStripMenuItem_Click(object sender, EventArgs e)
    {
        using (FormCarico f = new FormCarico())
        {
            f.ShowDialog();
        }
    }

    private void mOVIMENTIINUSCITAToolStripMenuItem_Click(object sender, EventArgs e)
    {
        using (FormScarico frm = new FormScarico())
        {
            frm.ShowDialog();
        }
    }

    private void rEGISTROAToolStripMenuItem_Click(object? sender, EventArgs? e)
    {
        using FormRegistro frm = new FormRegistro("A");
        // FormRegistro receives the register letter, "A" here and "B" below, and passing this as
        // owner keeps the dialog above the main window.
        frm.ShowDialog(this);
    }

    private void rEGISTROBToolStripMenuItem_Click(object? sender, EventArgs? e)
    {
        using FormRegistro frm = new FormRegistro("B");
        frm.ShowDialog(this);
    }

    private void aRCHIVIOToolStripMenuItem_Click(object? sender, EventArgs? e)
    {
        using FormArchivio frm = new FormArchivio();
        frm.ShowDialog(this);
    }

    private void vOLIEREToolStripMenuItem_Click(object sender, EventArgs e)
    {
        FormVoliere frm = new FormVoliere();
        // Show opens the window without blocking and the form is not disposed here, so the main
        // window stays usable and each click opens another instance.
        frm.Show();
    }
    private void cESSIONIToolStripMenuItem_Click(object? sender, EventArgs? e)
    {
        using var f = new FormCessioni();
        f.ShowDialog(this);
    }
    private void rICHIESTEToolStripMenuItem_Click(object? sender, EventArgs? e)
    {
        using var f = new FormRichieste();
        f.ShowDialog(this);
    }
    private void salvaRipristinoToolStripMenuItem_Click(object? sender, EventArgs? e)
    {
        using var f = new FormBackup();
        f.ShowDialog(this);
    }
    
    private void licenzaToolStripMenuItem_Click(object sender, EventArgs e)
    {
        using var f = new FormLicenza();

        f.ShowDialog(this);

        // The license is checked again after the dialog closes, so an activation or removal made
        // there changes the menus without a restart.
        ImpostaModalitaLicenzaLimitata(!LicenzaManager.LicenzaAttivaEValida());
    }
    
    /// <summary>
    /// When limitata is true, a top-level item stays enabled only if its text, with &amp; removed,
    /// trimmed and compared ignoring case, is ARCHIVI DI BASE or UTILITY; MOVIMENTI, for example,
    /// gets Enabled = !true || false = false. When limitata is false, every top-level item is
    /// enabled. Sub-items of the other menus are never changed, and renaming either of the two
    /// matched menus changes which menus stay available.
    /// </summary>
    private void ImpostaModalitaLicenzaLimitata(bool limitata)
    {
        if (MainMenuStrip == null)
            return;

        foreach (object? oggetto in MainMenuStrip.Items)
        {
            if (oggetto is not ToolStripMenuItem menuPrincipale)
                continue;

            string nomeMenu = menuPrincipale.Text.Replace("&", "").Trim();

            bool abilitato =
                nomeMenu.Equals("ARCHIVI DI BASE", StringComparison.OrdinalIgnoreCase) ||
                nomeMenu.Equals("UTILITY", StringComparison.OrdinalIgnoreCase);

            // Voce di primo livello, ad esempio ARCHIVI DI BASE o UTILITY
            menuPrincipale.Enabled = !limitata || abilitato;

            // Per queste voci vogliamo rendere operative tutte le sottovoci.
            if (abilitato)
            {
                AbilitaTutteLeVoci(menuPrincipale);
            }
        }
    }

    /// <summary>
    /// Works down the menu recursively and enables every drop-down item at every depth. It only
    /// ever enables items and never disables them.
    /// </summary>
    private static void AbilitaTutteLeVoci(ToolStripMenuItem menu)
    {
        foreach (ToolStripItem item in menu.DropDownItems)
        {
            item.Enabled = true;

            if (item is ToolStripMenuItem sottoMenu && sottoMenu.HasDropDownItems)
            {
                AbilitaTutteLeVoci(sottoMenu);
            }
        }
    }

    private static void ImpostaVociUtilityLimitate(ToolStripMenuItem menuUtility, bool limitata)
    {
        foreach (object maybeItem in menuUtility.DropDownItems)
        {
            if (maybeItem is not ToolStripItem item)
                continue;

            item.Enabled = true;
        }
    }
    
    private void importazioneArchiviPrecedentiToolStripMenuItem_Click(object? sender, EventArgs? e)
    {
        using FormImportazioneArchivi frm = new FormImportazioneArchivi();
        frm.ShowDialog(this);
    }
    
    private void archivioRegistriToolStripMenuItem_Click(object? sender, EventArgs? e)
    {
        using FormArchivioRegistri frm = new FormArchivioRegistri();
        frm.ShowDialog(this);
    }
    
    private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {

    }
    
    private void eSEMPLARIPRESENTIINALLEVAMENTOToolStripMenuItem_Click(object? sender, EventArgs? e)
    {
        FormEsemplari frm = new FormEsemplari();
        // Like VOLIERE, this window opens without blocking and is not disposed here, so repeated
        // clicks open separate windows.
        frm.Show();
    }
    
    private void nasciteToolStripMenuItem_Click(object? sender, EventArgs? e)
    {
        FormNascite frm = new FormNascite();
        frm.ShowDialog();
    }

    private void configurazioneDichiarazioniNascitaToolStripMenuItem_Click(object? sender, EventArgs? e)
    {
        FormConfigurazioneNascite frm = new FormConfigurazioneNascite();
        frm.ShowDialog();
    }
}
