using System.Reflection;
using Microsoft.Data.Sqlite;
using GarneRel;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GarneRel.Tests;

/// <summary>
/// Each test class gets a new database file of its own, made by the program's own
/// InizializzaDatabase.
/// </summary>
public abstract class ConDatabase : IDisposable
{
    protected readonly string FileDatabase;

    protected ConDatabase()
    {
        FileDatabase = Path.Combine(Path.GetTempPath(), "garnerel_" + Guid.NewGuid().ToString("N") + ".db");
        Program.StringaConnessione = "Data Source=" + FileDatabase;
        DatabaseManager.InizializzaDatabase();
    }

    public virtual void Dispose()
    {
        foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            f.Dispose();
        SqliteConnection.ClearAllPools();
        File.Delete(FileDatabase);
    }

    protected static long Esegui(string sql, params (string, object?)[] parametri)
    {
        using var conn = new SqliteConnection(Program.StringaConnessione);
        conn.Open();
        using var cmd = new SqliteCommand(sql + "; SELECT last_insert_rowid();", conn);
        foreach (var (nome, valore) in parametri)
            cmd.Parameters.AddWithValue(nome, valore ?? DBNull.Value);
        return Convert.ToInt64(cmd.ExecuteScalar());
    }

    protected static object? Valore(string sql)
    {
        using var conn = new SqliteConnection(Program.StringaConnessione);
        conn.Open();
        using var cmd = new SqliteCommand(sql, conn);
        object? v = cmd.ExecuteScalar();
        return v == DBNull.Value ? null : v;
    }

    protected static long Conta(string sql) => Convert.ToInt64(Valore(sql));

    protected static long InserisciSpecie(string nomeComune, string allegato) =>
        Esegui("INSERT INTO Specie (NomeComune, NomeScientifico, AllegatoCites) VALUES (@n, @s, @a)",
            ("@n", nomeComune), ("@s", nomeComune + " scientificus"), ("@a", allegato));

    protected static long InserisciCliente(string nome) =>
        Esegui("INSERT INTO Anagrafica (NomeRagioneSociale, Citta, CodiceFiscale) VALUES (@n, 'Roma', 'CF123')",
            ("@n", nome));

    /// <summary>
    /// A bird present in the breeding: its Movimenti 'Carico' row and the Esemplari row linked to
    /// it. Returns the Esemplari Id.
    /// </summary>
    protected static long InserisciEsemplare(string anello, string allegato, int quantita = 1,
        string data = "10/01/2026", string voliera = "1", string sesso = "M")
    {
        long idCarico = Esegui(@"INSERT INTO Movimenti (TipoMovimento, DataRegistrazione, Quantita, IdentificativoAnello,
                NomeComune, NomeScientifico, AllegatoCites, Sesso, Voliera, TipoAcquistoCarico, ProtocolloCites)
            VALUES ('Carico', @d, @q, @a, 'Ara', 'Ara macao', @al, @s, @v, 'Cessione', 'PROT-' || @a)",
            ("@d", data), ("@q", quantita), ("@a", anello), ("@al", allegato), ("@s", sesso), ("@v", voliera));
        return Esegui(@"INSERT INTO Esemplari (IdMovimentoCarico, DataRegistrazione, Quantita, IdentificativoAnello,
                NomeComune, NomeScientifico, AllegatoCites, Sesso, Voliera, TipoAcquistoCarico, ProtocolloCites)
            SELECT Id, DataRegistrazione, Quantita, IdentificativoAnello, NomeComune, NomeScientifico, AllegatoCites,
                Sesso, Voliera, TipoAcquistoCarico, ProtocolloCites FROM Movimenti WHERE Id = @id", ("@id", idCarico));
    }

    /// <summary>
    /// Makes the row current, as a click on it does, and raises the grid's CellClick.
    /// </summary>
    protected static void ClicRiga(DataGridView griglia, int riga)
    {
        griglia.CurrentCell = griglia.Rows[riga].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
        Solleva(griglia, "OnCellClick", new DataGridViewCellEventArgs(griglia.CurrentCell.ColumnIndex, riga));
    }

    /// <summary>
    /// Raises a control's event as the user would, through its protected On… method.
    /// </summary>
    protected static void Solleva(Control controllo, string metodo, EventArgs argomenti) =>
        Invoca(controllo, metodo, argomenti);

    /// <summary>
    /// Draws a form's PrintDocument with a PreviewPrintController: the pages are drawn on images
    /// and nothing reaches a printer. Returns the pages.
    /// </summary>
    protected static List<Bitmap> Disegna(Form form, string documento)
    {
        var stampa = (System.Drawing.Printing.PrintDocument)form.GetType()
            .GetField(documento, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        var anteprima = new System.Drawing.Printing.PreviewPrintController();
        stampa.PrintController = anteprima;
        stampa.Print();
        return anteprima.GetPreviewPageInfo().Select(p => new Bitmap(p.Image)).ToList();
    }

    private static void Invoca(object oggetto, string metodo, EventArgs argomenti) =>
        oggetto.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic, null,
                new[] { argomenti.GetType() }, null)
            .Invoke(oggetto, new object[] { argomenti });

    /// <summary>
    /// Whether anything but white was drawn on the page.
    /// </summary>
    protected static bool Disegnata(Bitmap pagina)
    {
        for (int x = 0; x < pagina.Width; x += 3)
            for (int y = 0; y < pagina.Height; y += 3)
                if (pagina.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
                    return true;
        return false;
    }

    protected static T Controllo<T>(Control form, string nome) where T : Control =>
        (T)form.Controls.Find(nome, true).Single();

    protected static void Scrivi(Control form, string nome, string testo) =>
        Controllo<Control>(form, nome).Text = testo;

    protected static void Clic(Control form, string nome) =>
        Controllo<Button>(form, nome).PerformClick();
}

/// <summary>
/// Runs an action while a timer answers the dialogs it opens: each message box is recorded
/// (caption and text) and answered, and any other new window is handed to the test's handler.
/// </summary>
public static class Dialoghi
{
    /// <summary>
    /// A handler for Mono's file dialog: types the path into the file name box and confirms.
    /// </summary>
    public static Action<Form> ScegliFile(string percorso) => f =>
    {
        f.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = percorso;
        f.Controls.OfType<Button>().Single(b => b.Text == "Save" || b.Text == "Open").PerformClick();
    };

    public static List<string> Esegui(
        Action azione, DialogResult risposta = DialogResult.OK, Action<Form>? gestore = null)
    {
        var messaggi = new List<string>();
        var aperte = new HashSet<Form>(Application.OpenForms.Cast<Form>());
        var timer = new System.Windows.Forms.Timer { Interval = 100 };

        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (aperte.Contains(f) || !f.Visible)
                    continue;

                if (f.GetType().Name == "MessageBoxForm")
                {
                    string testo = f.GetType()
                        .GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)
                        ?.GetValue(f) as string ?? "";
                    messaggi.Add(f.Text + ": " + testo);
                    f.DialogResult = risposta;
                    f.Close();
                }
                else
                {
                    aperte.Add(f);
                    if (gestore != null)
                        gestore(f);
                    else
                        f.Close();
                }
            }
        };

        timer.Start();
        try
        {
            azione();
        }
        finally
        {
            timer.Stop();
            timer.Dispose();
        }

        return messaggi;
    }
}
