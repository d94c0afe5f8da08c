/// <summary>
/// Plain data holder whose sixteen properties match the columns of the Anagrafica table one to one;
/// ID is an int, every other value, DataNascita included, is a string and starts out null.
/// </summary>
public class Anagrafica
{
    public int ID { get; set; }
    public string TipoSoggetto { get; set; }
    public string NomeRagioneSociale { get; set; }
    public string Referente { get; set; }
    public string Indirizzo { get; set; }
    public string Cap { get; set; }
    public string Citta { get; set; }
    public string Provincia { get; set; }
    public string Telefono { get; set; }
    public string Email { get; set; }
    public string CodiceAllevatore { get; set; }
    public string DataNascita { get; set; }
    public string LuogoNascita { get; set; }
    public string ProvNascita { get; set; }
    public string PartitaIva { get; set; }
    public string CodiceFiscale { get; set; }
}
