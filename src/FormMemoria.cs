namespace GarneRel
{
    /// <summary>
    /// The single Memoria row with ID = 1: the last transfer document and the last register
    /// numbers. GestioneScarico takes the next document number from it and refuses every discharge
    /// while it is missing.
    /// </summary>
    public class FormMemoria : Form
    {
        public FormMemoria()
        {
            InitializeComponent();
            ModuloCampi.CaricaIcona(this);
            ModuloCampi.CaricaRiga(this, "Memoria", "ID", 1);
        }

        private void btnSalva_Click(object? sender, EventArgs e)
        {
            // The numbers are read back as integers by GestioneScarico, so they must be whole
            // numbers; a blank one counts as 0.
            foreach (string colonna in new[] { "UltimoNumeroCessione", "UltimoNumeroRegistroA", "UltimoNumeroRegistroB" })
            {
                Control campo = Controls["txt" + colonna];

                if (string.IsNullOrWhiteSpace(campo.Text))
                    campo.Text = "0";

                if (!int.TryParse(campo.Text.Trim(), out int numero) || numero < 0)
                {
                    MessageBox.Show("Inserire un numero valido.", "Memoria",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    campo.Focus();
                    return;
                }
            }

            ModuloCampi.SalvaRigaUnicaEChiudi(this, "Memoria", "ID");
        }

        private void InitializeComponent()
        {
            ModuloCampi.AggiungiCampi(this, new[]
            {
                ("UltimoNumeroCessione", "Ultimo numero cessione"),
                ("UltimaDataCessione", "Ultima data cessione (gg/mm/aaaa)"),
                ("UltimoNumeroRegistroA", "Ultimo numero registro A"),
                ("UltimaDataRegistroA", "Ultima data registro A (gg/mm/aaaa)"),
                ("UltimoNumeroRegistroB", "Ultimo numero registro B"),
                ("UltimaDataRegistroB", "Ultima data registro B (gg/mm/aaaa)")
            }, 12, 12);

            ModuloCampi.AggiungiPulsante(this, "btnSalva", "Salva", 362, 160, btnSalva_Click);

            ClientSize = new Size(484, 200);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Memoria";
        }
    }
}
