/*
 * Holds one register's values as settable properties, strings defaulting to empty, plus a computed
 * count of remaining movements.
 */
using Microsoft.Data.Sqlite;

namespace GarneRel
{
    internal sealed class DatiRegistroCitesAttivo
    {
        public int IdRegistroCites { get; set; }
        public string AllegatoCites { get; set; } = string.Empty;
        public string NumeroRegistro { get; set; } = string.Empty;
        public string DataVidimazione { get; set; } = string.Empty;
        public int NumeroMassimoMovimenti { get; set; }
        public int UltimoNumeroRegistrato { get; set; }
        public string UltimaDataRegistrazione { get; set; } = string.Empty;
        /// <summary>
        /// Recomputed on each read: maximum 100 and last registered 40 give 60; nothing clamps it,
        /// so it can be negative.
        /// </summary>
        public int MovimentiDisponibili => NumeroMassimoMovimenti - UltimoNumeroRegistrato;
    }
}
