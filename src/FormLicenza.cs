/*
 * Shows the computer id and the licence that LicenzaManager has stored, and sends the typed e-mail
 * and code to LicenzaManager.AttivaLicenza. After each activation attempt MostraLicenza runs
 * again, so the summary always reflects what is stored at that moment.
 */
namespace GarneRel
{
    /// <summary>
    /// Shows this computer's id and the stored licence, and activates a licence through the
    /// licence service.
    /// </summary>
    public class FormLicenza : Form
    {
        private TextBox txtIdComputer;
        private Label lblLicenzaCorrente;
        private TextBox txtEmail;
        private TextBox txtCodiceLicenza;
        private Button btnAttiva;

        public FormLicenza()
        {
            InitializeComponent();
            ModuloCampi.CaricaIcona(this);
            MostraLicenza();
        }

        private void MostraLicenza()
        {
            txtIdComputer.Text = LicenzaManager.IdComputer;

            DatiLicenza? licenza = LicenzaManager.LeggiLicenza();

            // With no stored licence, the e-mail and code boxes are left as they are, so whatever
            // was typed stays for another try.
            if (licenza == null)
            {
                lblLicenzaCorrente.Text = "Nessuna licenza registrata.";
                return;
            }

            lblLicenzaCorrente.Text =
                $"Licenza {licenza.TipoLicenza} - {(licenza.Attiva ? "attiva" : "non attiva")}\n" +
                $"E-mail: {licenza.Email}\n" +
                $"Attivata il {licenza.DataAttivazione}, scade il {licenza.DataScadenza}";

            txtEmail.Text = licenza.Email;
            txtCodiceLicenza.Text = licenza.CodiceLicenza;
        }

        private void btnAttiva_Click(object? sender, EventArgs e)
        {
            // Both fields must hold more than whitespace before the licence manager is called.
            if (string.IsNullOrWhiteSpace(txtEmail.Text) || string.IsNullOrWhiteSpace(txtCodiceLicenza.Text))
            {
                MessageBox.Show("Inserire e-mail e codice licenza.", "Licenza",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The returned flag only picks the message icon; the message text comes from
            // LicenzaManager whether or not activation succeeded.
            bool attivata = LicenzaManager.AttivaLicenza(
                txtEmail.Text.Trim(), txtCodiceLicenza.Text.Trim(), out string messaggio);

            MessageBox.Show(messaggio, "Licenza", MessageBoxButtons.OK,
                attivata ? MessageBoxIcon.Information : MessageBoxIcon.Error);

            // When a licence is now stored, this overwrites the boxes with its stored e-mail and
            // code.
            MostraLicenza();
        }

        private void InitializeComponent()
        {
            txtIdComputer = ModuloCampi.AggiungiCampo(this, "IdComputer", "Codice computer", 12, 12, 360);
            txtIdComputer.ReadOnly = true;

            lblLicenzaCorrente = new Label
            {
                Name = "lblLicenzaCorrente",
                Location = new Point(12, 62),
                Size = new Size(360, 50)
            };
            Controls.Add(lblLicenzaCorrente);

            txtEmail = ModuloCampi.AggiungiCampo(this, "Email", "E-mail", 12, 118, 360);
            txtCodiceLicenza = ModuloCampi.AggiungiCampo(this, "CodiceLicenza", "Codice licenza", 12, 164, 360);
            btnAttiva = ModuloCampi.AggiungiPulsante(this, "btnAttiva", "Attiva", 262, 214, btnAttiva_Click);

            ClientSize = new Size(384, 254);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Licenza";
        }
    }
}
