/*
 * Collects the number, delivery date and maximum movement count for a new register and hands them
 * back through read-only properties. The caller sets Allegato before showing the dialog. The Shown
 * handler then picks a default maximum from it and adds it to the title. Conferma checks all three
 * fields before closing with DialogResult.OK and Confermato true. NuovaDataVidimazione parses the
 * text again and would throw on an invalid date, so its value is meaningful only after a confirmed
 * close.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Globalization;
using System.ComponentModel;

namespace GarneRel
{
    public partial class FormNuovoRegistro : Form
    {
        public bool Confermato { get; private set; }

        /// <summary>
        /// Hidden keeps the designer from writing this property into InitializeComponent. It must
        /// be set before Shown fires, because the handler reads it then.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Allegato { get; set; } = "";

        public FormNuovoRegistro()
        {
            InitializeComponent();

            btnAnnulla.Click += btnAnnulla_Click;
            btnConferma.Click += btnConferma_Click;

            // Pre-filled in the same "dd/MM/yyyy" pattern, with its slashes, that Conferma and
            // NuovaDataVidimazione parse.
            dtpDataVidimazione.Text = DateTime.Today.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);

            this.Shown += FormNuovoRegistro_Shown;

            // A missing or unreadable icon file leaves the form's default icon in place rather
            // than stopping the dialog.
            try {
                string iconPath = Program.PercorsoImmagine("Logo.ico");
                if (File.Exists(iconPath))
                    this.Icon = new Icon(iconPath);
            } catch { }
        }

        private void btnAnnulla_Click(object sender, EventArgs e)
        {
            Confermato = false;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnConferma_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtNumeroRegistro.Text))
            {
                MessageBox.Show("Inserire il numero del nuovo registro.",
                    "Nuovo Registro", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtNumeroRegistro.Focus();
                return;
            }

            // The parsed value is discarded here. The text must match dd/MM/yyyy exactly, so a
            // single-digit day without a leading zero is rejected.
            if (!DateTime.TryParseExact(dtpDataVidimazione.Text.Trim(), "dd/MM/yyyy",
                    CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
            {
                MessageBox.Show("Inserire una data valida nel formato gg/mm/aaaa.",
                    "Nuovo Registro", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dtpDataVidimazione.Focus();
                return;
            }

            // The control's minimum is not changed from zero, so zero is the only value this check
            // rejects.
            if (nudNumeroMassimoMovimenti.Value <= 0)
            {
                MessageBox.Show("Il numero massimo di movimenti deve essere maggiore di zero.",
                    "Nuovo Registro", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                nudNumeroMassimoMovimenti.Focus();
                return;
            }

            Confermato = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        public string NuovoNumeroRegistro => txtNumeroRegistro.Text.Trim();
        public DateTime NuovaDataVidimazione =>
            DateTime.ParseExact(dtpDataVidimazione.Text.Trim(), "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
        public int NuovoNumeroMassimoMovimenti => (int)nudNumeroMassimoMovimenti.Value;

        private void FormNuovoRegistro_Shown(object sender, EventArgs e)
        {
            // Any other Allegato value leaves the maximum at its current value.
            if (Allegato == "A")
                nudNumeroMassimoMovimenti.Value = 100;
            else if (Allegato == "B")
                nudNumeroMassimoMovimenti.Value = 500;

            this.Text = "Nuovo Registro Allegato " + Allegato;
        }
    }
}
