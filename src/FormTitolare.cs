namespace GarneRel
{
    /// <summary>
    /// The breeder's own data: the single Titolare row with ID = 1. The register numbers and stamp
    /// dates in the same row belong to GestioneRegistro and are left as they are.
    /// </summary>
    public class FormTitolare : Form
    {
        /// <summary>
        /// The columns shared by Titolare and Anagrafica, with their labels; FormClienti shows
        /// them too.
        /// </summary>
        internal static readonly (string colonna, string etichetta)[] CampiAnagrafici =
        {
            ("TipoSoggetto", "Tipo soggetto"),
            ("NomeRagioneSociale", "Nome / Ragione sociale"),
            ("Referente", "Referente"),
            ("Indirizzo", "Indirizzo"),
            ("Cap", "CAP"),
            ("Citta", "Città"),
            ("Provincia", "Provincia"),
            ("Telefono", "Telefono"),
            ("Email", "E-mail"),
            ("CodiceAllevatore", "Codice allevatore"),
            ("DataNascita", "Data di nascita (gg/mm/aaaa)"),
            ("LuogoNascita", "Luogo di nascita"),
            ("ProvNascita", "Provincia di nascita"),
            ("PartitaIva", "Partita IVA"),
            ("CodiceFiscale", "Codice fiscale")
        };

        public FormTitolare()
        {
            InitializeComponent();
            ModuloCampi.CaricaIcona(this);
            ModuloCampi.CaricaRiga(this, "Titolare", "ID", 1);
        }

        private void btnSalva_Click(object? sender, EventArgs e)
        {
            ModuloCampi.SalvaRigaUnicaEChiudi(this, "Titolare", "ID");
        }

        private void InitializeComponent()
        {
            ModuloCampi.AggiungiCampi(this, CampiAnagrafici, 12, 12);

            ModuloCampi.AggiungiPulsante(this, "btnSalva", "Salva", 362, 390, btnSalva_Click);

            ClientSize = new Size(484, 430);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Titolare";
        }
    }
}
