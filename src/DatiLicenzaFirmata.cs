/*
 * Holds licence details as plain strings, each starting as "" so that no property is null; nothing
 * here parses, checks or verifies them.
 */
namespace GarneRel
{
    internal class DatiLicenzaFirmata
    {
        public string Prodotto { get; set; } = "";
        public string Versione { get; set; } = "";
        public string Email { get; set; } = "";
        public string IdComputer { get; set; } = "";
        public string TipoLicenza { get; set; } = "";
        public string DataAttivazione { get; set; } = "";
        public string DataScadenza { get; set; } = "";
        public string DataGenerazione { get; set; } = "";
    }
}
