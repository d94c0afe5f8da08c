/*
 * Holds one licence's state as plain settable properties: an active flag and text fields, with
 * every string starting empty rather than null.
 */
namespace GarneRel;

/// -----------------------------
/// Classe:DatiLicenza
/// -----------------------------
internal sealed class DatiLicenza
{
    public bool Attiva { get; set; }
    public string Email { get; set; } = "";
    public string IdComputer { get; set; } = "";
    public string DataAttivazione { get; set; } = "";
    public string DataScadenza { get; set; } = "";
    public string CodiceLicenza { get; set; } = "";
    public string TipoLicenza { get; set; } = "";
}
