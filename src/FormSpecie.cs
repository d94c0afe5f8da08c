/*
 * Lists, edits and deletes rows of the Specie table. A grid shows the rows ordered by common name.
 * Selecting a row loads it into the fields through ModuloCampi.CaricaRiga. _idSpecie decides what
 * Salva and Elimina act on. Nuovo clears _idSpecie, so the next Salva inserts a row. Salva then
 * keeps the returned key, so a later Salva updates that row.
 */
namespace GarneRel
{
    /// <summary>
    /// The Specie table, read by FormCarico's species grid and by FormNascite.
    /// </summary>
    public class FormSpecie : Form
    {
        private DataGridView dgvSpecie;
        private TextBox txtNomeComune;
        /// <summary>
        /// Its Tag makes ModuloCampi.Campi treat it as a field, so its Text is read and saved like
        /// the text boxes.
        /// </summary>
        private ComboBox cmbAllegatoCites;

        /// <summary>
        /// The Id of the species on screen; null for a new one.
        /// </summary>
        private long? _idSpecie;

        public FormSpecie()
        {
            InitializeComponent();
            ModuloCampi.CaricaIcona(this);
            // Runs after InitializeComponent because it binds dgvSpecie, which only exists once
            // that method has built it.
            CaricaSpecie();
        }

        private void CaricaSpecie()
        {
            ModuloCampi.CaricaGriglia(dgvSpecie,
                "SELECT Id, NomeComune, NomeScientifico, AllegatoCites FROM Specie ORDER BY NomeComune;");
            // The Id column is only hidden, so IdSelezionato can still read the key from it.
            dgvSpecie.Columns["Id"].Visible = false;
        }

        private void dgvSpecie_SelectionChanged(object? sender, EventArgs e)
        {
            // With no current row this becomes null and the fields keep their old text, so a Salva
            // then inserts a new row.
            _idSpecie = ModuloCampi.IdSelezionato(dgvSpecie);

            if (_idSpecie != null)
                ModuloCampi.CaricaRiga(this, "Specie", "Id", _idSpecie.Value);
        }

        private void btnNuovo_Click(object? sender, EventArgs e)
        {
            _idSpecie = null;
            ModuloCampi.SvuotaCampi(this);
            // SvuotaCampi blanks the combo, so index 0 is selected again and a new species starts
            // as A.
            cmbAllegatoCites.SelectedIndex = 0;
            txtNomeComune.Focus();
        }

        private void btnSalva_Click(object? sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtNomeComune.Text))
            {
                MessageBox.Show("Il nome comune è obbligatorio.", "Specie",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtNomeComune.Focus();
                return;
            }

            // The returned key is the new rowid on insert, so a second Salva updates this row.
            _idSpecie = ModuloCampi.SalvaRiga(this, "Specie", "Id", _idSpecie);
            CaricaSpecie();
        }

        private void btnElimina_Click(object? sender, EventArgs e)
        {
            // With _idSpecie null nothing is asked or deleted; the grid reloads only after a
            // confirmed delete.
            if (ModuloCampi.EliminaDopoConferma("Specie", "Id", _idSpecie,
                    "Eliminare la specie " + txtNomeComune.Text + "?", "Specie"))
                CaricaSpecie();
        }

        private void InitializeComponent()
        {
            dgvSpecie = ModuloCampi.AggiungiGriglia(this, "dgvSpecie", new Rectangle(12, 12, 460, 380));
            dgvSpecie.SelectionChanged += dgvSpecie_SelectionChanged;

            txtNomeComune = ModuloCampi.AggiungiCampo(this, "NomeComune", "Nome comune", 490, 12);
            ModuloCampi.AggiungiCampo(this, "NomeScientifico", "Nome scientifico", 490, 58);

            Controls.Add(new Label { Text = "Allegato CITES", Location = new Point(490, 104), AutoSize = true });
            cmbAllegatoCites = new ComboBox
            {
                Name = "cmbAllegatoCites",
                Tag = "AllegatoCites",
                DropDownStyle = ComboBoxStyle.DropDownList,
                Location = new Point(490, 122),
                Width = 80
            };
            cmbAllegatoCites.Items.AddRange(new object[] { "A", "B" });
            Controls.Add(cmbAllegatoCites);

            ModuloCampi.AggiungiPulsante(this, "btnNuovo", "Nuovo", 490, 170, btnNuovo_Click);
            ModuloCampi.AggiungiPulsante(this, "btnSalva", "Salva", 490, 204, btnSalva_Click);
            ModuloCampi.AggiungiPulsante(this, "btnElimina", "Elimina", 490, 238, btnElimina_Click);

            ClientSize = new Size(730, 404);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Specie";
        }
    }
}
