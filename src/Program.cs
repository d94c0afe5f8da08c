namespace GarneRel;

/// <summary>
/// Entry point and shared paths: the database in LocalApplicationData\GarneRel, the images in the
/// Immagini folder beside the program.
/// </summary>
internal static class Program
{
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

    public static string CartellaImmagini =>
        Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Immagini");

    public static string PercorsoImmagine(string nome) => Path.Combine(CartellaImmagini, nome);
}
