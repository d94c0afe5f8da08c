/*
 * Loads and saves one configuration row through ModuloCampi, with one text box per column and a
 * checkbox tagged with the BConformitaSi column. FormNascite reads the same row, and it treats
 * conformity as ticked only when the stored text is "1".
 */
namespace GarneRel
{
    /// <summary>
    /// The single ConfigurazioneDichiarazioniNascita row with Id = 1: the CITES office, the
    /// declarant's lines and the model B values that FormNascite puts on each birth declaration.
    /// </summary>
    public class FormConfigurazioneNascite : Form
    {
        public FormConfigurazioneNascite()
        {
            InitializeComponent();
            ModuloCampi.CaricaIcona(this);
            ModuloCampi.CaricaRiga(this, "ConfigurazioneDichiarazioniNascita", "Id", 1);
        }

        private void btnSalva_Click(object? sender, EventArgs e)
        {
            ModuloCampi.SalvaRigaUnicaEChiudi(this, "ConfigurazioneDichiarazioniNascita", "Id");
        }

        private void InitializeComponent()
        {
            ModuloCampi.AggiungiCampi(this, new[]
            {
                ("UfficioCitesTerritoriale", "Ufficio CITES territoriale"),
                ("LuogoDichiarazione", "Luogo della dichiarazione"),
                ("Punto1Riga1", "Punto 1 - riga 1"),
                ("Punto2Riga1", "Punto 2 - riga 1"),
                ("Punto1Riga2", "Punto 1 - riga 2"),
                ("Punto2Riga2", "Punto 2 - riga 2"),
                ("Punto1Riga3", "Punto 1 - riga 3"),
                ("Punto2Riga3", "Punto 2 - riga 3"),
                ("Punto1Riga4", "Punto 1 - riga 4"),
                ("Punto2Riga4", "Punto 2 - riga 4"),
                ("BDataPresentazione", "Mod. B - data presentazione (gg/mm/aaaa)"),
                ("BEstremiProtocollo", "Mod. B - estremi protocollo"),
                ("BLicenzaImportazione", "Mod. B - licenza importazione"),
                ("BCertificatoCites", "Mod. B - certificato CITES"),
                ("BMarcaturaRiproduttori", "Mod. B - marcatura riproduttori"),
                ("BAltro", "Mod. B - altro")
            }, 12, 12);

            Controls.Add(new CheckBox
            {
                Name = "chkBConformitaSi",
                Tag = "BConformitaSi",
                Text = "Mod. B - conformità: sì",
                Location = new Point(12, 388),
                AutoSize = true
            });

            ModuloCampi.AggiungiPulsante(this, "btnSalva", "Salva", 362, 420, btnSalva_Click);

            ClientSize = new Size(484, 460);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Configurazione dichiarazioni di nascita";
        }
    }
}
