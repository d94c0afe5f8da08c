// ---------------------------
// DatiScarico.cs
// ---------------------------

namespace GarneRel;

/// <summary>
/// Header of a discharge document passed to GestioneScarico.Registra. Its fields are copied into
/// the Cessioni row. The document date, provenance, receiver name and receiver city also feed the
/// Movimenti row built for each line.
/// </summary>
internal sealed class DatiScarico
{
    public int NumeroDocumento { get; set; }
    public string DataDocumento { get; set; } = "";
    public string TipoDestinazione { get; set; } = "";

    public string NumeroFattura { get; set; } = "";
    public string DataFattura { get; set; } = "";

    /// <summary>
    /// Nullable so that a missing recipient is stored as a database NULL instead of zero.
    /// </summary>
    public long? IdDestinatario { get; set; }

    public string NominativoRicevente { get; set; } = "";
    public string ReferenteRicevente { get; set; } = "";
    public string IndirizzoRicevente { get; set; } = "";
    public string CapRicevente { get; set; } = "";
    public string CittaRicevente { get; set; } = "";
    public string ProvinciaRicevente { get; set; } = "";

    public string LuogoNato { get; set; } = "";
    public string ProvinciaNascita { get; set; } = "";
    public string DataNato { get; set; } = "";

    public string CodiceFiscale { get; set; } = "";
    public string CodiceIva { get; set; } = "";

    public string Telefono { get; set; } = "";
    public string Mail { get; set; } = "";
    public string CodiceAllevatore { get; set; } = "";

    public string Provenienza { get; set; } = "";
    public string Note { get; set; } = "";

    /// <summary>
    /// Registra rejects the document when this list is null or empty. Each entry becomes one
    /// Movimenti row and one DettagliCessione row, in list order.
    /// </summary>
    public List<RigaScarico> Righe { get; set; }
        = new();
}

/// <summary>
/// One specimen line of the document, tied to a row of Esemplari through IdEsemplare.
/// </summary>
internal sealed class RigaScarico
{
    public int NumeroRiga { get; set; }

    public long IdEsemplare { get; set; }
    /// <summary>
    /// Must equal the IdMovimentoCarico stored on the Esemplari row, otherwise VerificaRigaScarico
    /// throws and the whole document is rolled back.
    /// </summary>
    public long IdMovimentoCarico { get; set; }

    public long IdRegistroCitesCarico { get; set; }
    public int NumeroCaricoOrigine { get; set; }

    public string IdentificativoAnello { get; set; } = "";

    public string NomeComune { get; set; } = "";
    public string NomeScientifico { get; set; } = "";

    /// <summary>
    /// AggiornaMemoria compares this, trimmed and ignoring case, with "A" and "B" to decide which
    /// register date to advance.
    /// </summary>
    public string AllegatoCites { get; set; } = "";
    public string AppendiceCites { get; set; } = "";
    public string FonteCites { get; set; } = "";

    public string ProtocolloCites { get; set; } = "";
    public string DataProtocollo { get; set; } = "";
    public string UfficioCites { get; set; } = "";

    /// <summary>
    /// Must be positive and no greater than the quantity still stored on the Esemplari row.
    /// </summary>
    public int Quantita { get; set; }

    public string CausaUscita { get; set; } = "";
    public string DocumentoUscita { get; set; } = "";

    public string TipoAcquistoCarico { get; set; } = "";
    public string TipoDocumentoCarico { get; set; } = "";
}

/// <summary>
/// Outcome returned by Registra in place of an exception; on failure Messaggio carries the
/// validation text or the caught exception's message.
/// </summary>
internal sealed class RisultatoRegistrazioneScarico
{
    public bool Riuscito { get; set; }
    /// <summary>
    /// Zero when the input was rejected before the database was opened.
    /// </summary>
    public int NumeroDocumento { get; set; }
    public string Messaggio { get; set; } = "";
}
