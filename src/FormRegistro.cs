/*
 * Shows the CITES register of one Allegato and lets the user number the waiting movements into it,
 * or reset it. The two generation options are read from stored settings through GestioneRegistro
 * under the two keys below, and are saved again on each generation. Every action ends with
 * AggiornaVista, which rereads the active register, the count of waiting movements and the grid
 * rows. Before generating, a missing or full register sends the user through FormNuovoRegistro,
 * and declining that dialog stops the generation.
 */
using System.Globalization;

namespace GarneRel
{
    /// <summary>
    /// The CITES register of one Allegato: numbers the waiting movements into the active register
    /// through GestioneRegistro, resets it, and opens a new register through FormNuovoRegistro
    /// when none is active or the active one is full.
    /// </summary>
    public class FormRegistro : Form
    {
        private const string ChiaveUsaDataGenerazione = "UsaDataGenerazione";
        private const string ChiaveGiorniMassimi = "GiorniMassimi";

        private readonly string _allegato;
        private readonly GestioneRegistro _gestione = new();

        private Label lblRegistro;
        private Label lblDaRegistrare;
        private TextBox txtDataGenerazione;
        private CheckBox chkUsaDataGenerazione;
        private NumericUpDown nudGiorniMassimi;
        private DataGridView dgvRegistro;

        public FormRegistro(string allegato)
        {
            _allegato = allegato;
            InitializeComponent();
            ModuloCampi.CaricaIcona(this);

            txtDataGenerazione.Text = DateTime.Today.ToString("dd/MM/yyyy");
            chkUsaDataGenerazione.Checked = _gestione.LeggiImpostazione(ChiaveUsaDataGenerazione, "0") == "1";
            // A stored value that is not an integer falls back to 7. An integer is clamped into
            // the control's 1 to 365 range, so a stored 0 becomes 1 and 500 becomes 365. This
            // clamp is needed because setting Value outside Minimum and Maximum throws.
            nudGiorniMassimi.Value = int.TryParse(_gestione.LeggiImpostazione(ChiaveGiorniMassimi, "7"), out int giorni)
                ? Math.Max(nudGiorniMassimi.Minimum, Math.Min(nudGiorniMassimi.Maximum, giorni))
                : 7;

            AggiornaVista();
        }

        /// <summary>
        /// The active register, or null when the Allegato has none.
        /// </summary>
        private DatiRegistroCitesAttivo? RegistroAttivo()
        {
            // Only InvalidOperationException is read as "no active register". Any other exception
            // from LeggiRegistroAttivo reaches the caller.
            try
            {
                return _gestione.LeggiRegistroAttivo(_allegato);
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        private void AggiornaVista()
        {
            DatiRegistroCitesAttivo? registro = RegistroAttivo();

            lblRegistro.Text = registro == null
                ? "Nessun registro attivo per l'Allegato " + _allegato + "."
                : $"Registro n. {registro.NumeroRegistro} vidimato il {registro.DataVidimazione} - " +
                  $"movimenti massimi {registro.NumeroMassimoMovimenti}, ultimo numero {registro.UltimoNumeroRegistrato}, " +
                  $"disponibili {registro.MovimentiDisponibili}";

            lblDaRegistrare.Text = "Movimenti da registrare: " + _gestione.ContaMovimentiDaRegistrare(_allegato);
            // With no register the grid is unbound rather than loaded, while the waiting count
            // above is still shown.
            dgvRegistro.DataSource = registro == null ? null : _gestione.CaricaRegistro(_allegato);
        }

        /// <summary>
        /// Asks for a new register and, on confirm, archives the active one (if any) and creates
        /// the new one. Returns whether a new register was created.
        /// </summary>
        private bool ApriNuovoRegistro(bool archiviaAttivo)
        {
            // The caller passes archiviaAttivo as true only when a register exists but is full.
            using var dialogo = new FormNuovoRegistro { Allegato = _allegato };
            dialogo.ShowDialog(this);

            if (!dialogo.Confermato)
                return false;

            try
            {
                // Archiving runs first and is dated today. If it throws, CreaNuovoRegistro is
                // never reached.
                if (archiviaAttivo)
                    _gestione.ArchiviaRegistro(_allegato, DateTime.Today);

                _gestione.CreaNuovoRegistro(_allegato, dialogo.NuovoNumeroRegistro,
                    dialogo.NuovaDataVidimazione, dialogo.NuovoNumeroMassimoMovimenti);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Registro " + _allegato, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                // The view is refreshed on every outcome, because archiving may already have
                // completed when creation throws.
                AggiornaVista();
            }
        }

        private void btnGenera_Click(object? sender, EventArgs e)
        {
            // Parsing is exact: a day or month without its leading zero, or any other separator,
            // is rejected.
            if (!DateTime.TryParseExact(txtDataGenerazione.Text.Trim(), "dd/MM/yyyy",
                    CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dataGenerazione))
            {
                MessageBox.Show("Inserire una data valida nel formato gg/mm/aaaa.", "Registro " + _allegato,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Both settings are saved before the register check, so they persist even if the user
            // then cancels the new-register dialog.
            _gestione.SalvaImpostazione(ChiaveUsaDataGenerazione, chkUsaDataGenerazione.Checked ? "1" : "0");
            _gestione.SalvaImpostazione(ChiaveGiorniMassimi, nudGiorniMassimi.Value.ToString(CultureInfo.InvariantCulture));

            // No active register, or a full one: the waiting movements go into a new register.
            DatiRegistroCitesAttivo? registro = RegistroAttivo();
            // When the register is missing or has no free slots, ApriNuovoRegistro archives only
            // if a register exists. A cancelled or failed dialog ends the click here. With 2
            // movements available the condition is false and generation goes straight on.
            if ((registro == null || registro.MovimentiDisponibili <= 0) && !ApriNuovoRegistro(registro != null))
                return;

            try
            {
                // GeneraRegistro returns the number of movements it wrote, and that number is
                // shown to the user.
                int scritti = _gestione.GeneraRegistro(_allegato, dataGenerazione,
                    chkUsaDataGenerazione.Checked, (int)nudGiorniMassimi.Value);

                MessageBox.Show($"Movimenti registrati: {scritti}.", "Registro " + _allegato,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Registro " + _allegato, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            AggiornaVista();
        }

        private void btnAzzera_Click(object? sender, EventArgs e)
        {
            // Button2 (No) is the default, so pressing Enter does not reset the register.
            if (MessageBox.Show("Azzerare il registro attivo? I movimenti torneranno da registrare.",
                    "Registro " + _allegato, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            try
            {
                _gestione.ResetRegistro(_allegato);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Registro " + _allegato, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            AggiornaVista();
        }

        private void InitializeComponent()
        {
            lblRegistro = new Label { Name = "lblRegistro", Location = new Point(12, 12), Size = new Size(900, 20) };
            lblDaRegistrare = new Label { Name = "lblDaRegistrare", Location = new Point(12, 34), Size = new Size(400, 20) };
            Controls.Add(lblRegistro);
            Controls.Add(lblDaRegistrare);

            txtDataGenerazione = ModuloCampi.AggiungiCampo(this, "DataGenerazione", "Data di generazione", 12, 58, 100);
            txtDataGenerazione.KeyUp += FormCarico.CampoData_KeyUp;

            chkUsaDataGenerazione = new CheckBox
            {
                Name = "chkUsaDataGenerazione",
                Text = "Usa data di generazione",
                Location = new Point(130, 76),
                AutoSize = true
            };
            Controls.Add(chkUsaDataGenerazione);

            Controls.Add(new Label { Text = "Giorni massimi", Location = new Point(320, 58), AutoSize = true });
            nudGiorniMassimi = new NumericUpDown { Name = "nudGiorniMassimi", Location = new Point(320, 76), Width = 70, Minimum = 1, Maximum = 365 };
            Controls.Add(nudGiorniMassimi);

            ModuloCampi.AggiungiPulsante(this, "btnGenera", "Genera", 420, 72, btnGenera_Click);
            ModuloCampi.AggiungiPulsante(this, "btnAzzera", "Azzera", 540, 72, btnAzzera_Click);

            dgvRegistro = ModuloCampi.AggiungiGriglia(this, "dgvRegistro", new Rectangle(12, 112, 1160, 500));
            dgvRegistro.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            ClientSize = new Size(1184, 624);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Registro CITES Allegato " + _allegato;
        }
    }
}
