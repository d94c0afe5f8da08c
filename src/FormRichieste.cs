/*
 * Maintains the Richieste table through the shared ModuloCampi helpers. The grid lists requests
 * newest first; selecting one loads its row into the form's fields, and Salva inserts or updates
 * depending on whether _idRichiesta holds an Id. The Recapiti field keeps no reference in this
 * class, because it is loaded and saved only by ModuloCampi calls that receive the whole form.
 */
namespace GarneRel
{
    /// <summary>
    /// RICHIESTE: the requests received (Richieste table).
    /// </summary>
    public class FormRichieste : Form
    {
        private DataGridView dgvRichieste;
        private TextBox txtDataRegistrazione;
        private TextBox txtNominativo;
        private TextBox txtTipoRichiesta;

        /// <summary>
        /// The Id of the request on screen; null for a new one.
        /// </summary>
        private long? _idRichiesta;

        public FormRichieste()
        {
            InitializeComponent();
            ModuloCampi.CaricaIcona(this);
            CaricaRichieste();
        }

        private void CaricaRichieste()
        {
            ModuloCampi.CaricaGriglia(dgvRichieste,
                "SELECT Id, DataRegistrazione, Nominativo, TipoRichiesta, Recapiti FROM Richieste ORDER BY Id DESC;");
            // Id is selected in the query but hidden from the user.
            dgvRichieste.Columns["Id"].Visible = false;
        }

        private void dgvRichieste_SelectionChanged(object? sender, EventArgs e)
        {
            // When nothing is selected the Id becomes null and the fields keep their current text
            // rather than being cleared.
            _idRichiesta = ModuloCampi.IdSelezionato(dgvRichieste);

            if (_idRichiesta != null)
                ModuloCampi.CaricaRiga(this, "Richieste", "Id", _idRichiesta.Value);
        }

        private void btnNuovo_Click(object? sender, EventArgs e)
        {
            _idRichiesta = null;
            ModuloCampi.SvuotaCampi(this);
            txtDataRegistrazione.Text = DateTime.Today.ToString("dd/MM/yyyy");
        }

        private void btnSalva_Click(object? sender, EventArgs e)
        {
            if (!FormCarico.ProvaLeggereData(txtDataRegistrazione.Text, out DateTime data) ||
                string.IsNullOrWhiteSpace(txtNominativo.Text) ||
                string.IsNullOrWhiteSpace(txtTipoRichiesta.Text))
            {
                MessageBox.Show("Data (gg/mm/aaaa), nominativo e tipo di richiesta sono obbligatori.", "Richieste",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The parsed date is written back as dd/MM/yyyy before saving, so the stored text has
            // one format however it was typed.
            txtDataRegistrazione.Text = data.ToString("dd/MM/yyyy");
            // SalvaRiga receives null for a new request and the current Id otherwise. Its result
            // is kept, so a second Salva updates the same row instead of inserting it again.
            _idRichiesta = ModuloCampi.SalvaRiga(this, "Richieste", "Id", _idRichiesta);
            CaricaRichieste();
        }

        private void btnElimina_Click(object? sender, EventArgs e)
        {
            // The grid is reloaded only when EliminaDopoConferma returns true.
            if (ModuloCampi.EliminaDopoConferma("Richieste", "Id", _idRichiesta,
                    "Eliminare la richiesta di " + txtNominativo.Text + "?", "Richieste"))
                CaricaRichieste();
        }

        private void InitializeComponent()
        {
            dgvRichieste = ModuloCampi.AggiungiGriglia(this, "dgvRichieste", new Rectangle(12, 12, 560, 380));
            dgvRichieste.SelectionChanged += dgvRichieste_SelectionChanged;

            txtDataRegistrazione = ModuloCampi.AggiungiCampo(this, "DataRegistrazione", "Data (gg/mm/aaaa)", 590, 12);
            txtDataRegistrazione.KeyUp += FormCarico.CampoData_KeyUp;
            txtNominativo = ModuloCampi.AggiungiCampo(this, "Nominativo", "Nominativo", 590, 58);
            txtTipoRichiesta = ModuloCampi.AggiungiCampo(this, "TipoRichiesta", "Tipo di richiesta", 590, 104);
            ModuloCampi.AggiungiCampo(this, "Recapiti", "Recapiti", 590, 150);

            ModuloCampi.AggiungiPulsante(this, "btnNuovo", "Nuovo", 590, 200, btnNuovo_Click);
            ModuloCampi.AggiungiPulsante(this, "btnSalva", "Salva", 590, 234, btnSalva_Click);
            ModuloCampi.AggiungiPulsante(this, "btnElimina", "Elimina", 590, 268, btnElimina_Click);

            ClientSize = new Size(830, 404);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Richieste";
        }
    }
}
