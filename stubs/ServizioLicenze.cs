// STAND-IN: the online licence service is not reachable from this build. This replacement always
// refuses, so the licence check in LicenzaManager stays in force.

namespace GarneRel;

internal static class ServizioLicenze
{
    /// <summary>
    /// The real service answers with the signed licence data; this stand-in never grants one.
    /// </summary>
    public static DatiLicenzaFirmata? RichiediLicenza(
        string email, string codiceLicenza, string idComputer, out string messaggio)
    {
        messaggio = "Servizio licenze non disponibile: impossibile attivare la licenza.";
        return null;
    }
}
