namespace GarneRel;

/// <summary>
/// Entry point and shared paths: the database in LocalApplicationData\GarneRel, the images in the
/// Immagini folder beside the program.
/// </summary>
internal static class Program
{
    [STAThread]
    private static void Main()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);

        // PDFsharp finds no system fonts on its own outside Windows.
        PdfSharp.Fonts.GlobalFontSettings.FontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();

        CopiaModelliCites();
        DatabaseManager.InizializzaDatabase();

        Application.Run(new Form1());
    }

    /// <summary>
    /// The folder that holds GarneRel.db and the ModelliCites templates; created when missing.
    /// </summary>
    public static string CartellaDati
    {
        get
        {
            string cartella = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "GarneRel");
            Directory.CreateDirectory(cartella);
            return cartella;
        }
    }

    /// <summary>
    /// Tests point it at a database file of their own.
    /// </summary>
    public static string StringaConnessione { get; set; } =
        "Data Source=" + Path.Combine(CartellaDati, "GarneRel.db");

    /// <summary>
    /// Copies the blank CITES templates shipped beside the program into the ModelliCites folder
    /// that FormDichiarazioneNascita fills, where they are missing.
    /// </summary>
    public static void CopiaModelliCites()
    {
        string destinazione = Directory.CreateDirectory(Path.Combine(CartellaDati, "ModelliCites")).FullName;

        foreach (string modello in Directory.GetFiles(
                     Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ModelliCites"), "*.pdf"))
        {
            string copia = Path.Combine(destinazione, Path.GetFileName(modello));
            if (!File.Exists(copia))
                File.Copy(modello, copia);
        }
    }

    public static string CartellaImmagini =>
        Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Immagini");

    public static string PercorsoImmagine(string nome) => Path.Combine(CartellaImmagini, nome);
}
