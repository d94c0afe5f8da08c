/*
 * Edits Anagrafica rows through a searchable grid and a set of text boxes, one for each property
 * of Anagrafica except ID. Selecting a row reads the full record with LeggiCliente, keeps it in
 * _cliente and copies it into the boxes. Salva copies the boxes back, writes the row with
 * ModuloCampi.SalvaRiga and reloads the grid. The boxes are found by "txt" plus the property name,
 * so Anagrafica's properties and the fields that FormTitolare.CampiAnagrafici creates must match.
 */
using System.Reflection;
using Microsoft.Data.Sqlite;

namespace GarneRel
{
    /// <summary>
    /// Customers and suppliers: the Anagrafica table, read by FormCarico's supplier grid and by
    /// FormScarico's recipient. The record on screen is held as an Anagrafica.
    /// </summary>
    public class FormClienti : Form
    {
        /// <summary>
        /// Built once by reflection; each property listed is read and written as a string, and each
        /// needs a matching "txt" + name box on the form.
        /// </summary>
        private static readonly PropertyInfo[] ProprietaCampi =
            typeof(Anagrafica).GetProperties().Where(p => p.Name != nameof(Anagrafica.ID)).ToArray();

        private DataGridView dgvClienti;
        private TextBox txtCerca;

        private Anagrafica _cliente = new();

        public FormClienti()
        {
            InitializeComponent();
            ModuloCampi.CaricaIcona(this);
            CaricaClienti();
        }

        private void CaricaClienti()
        {
            ModuloCampi.CaricaGriglia(dgvClienti,
                @"SELECT ID, NomeRagioneSociale, Citta, Provincia, Telefono, CodiceFiscale
                  FROM Anagrafica
                  WHERE NomeRagioneSociale LIKE @Cerca
                  ORDER BY NomeRagioneSociale;",
                ("@Cerca", "%" + txtCerca.Text.Trim() + "%"));
            dgvClienti.Columns["ID"].Visible = false;
        }

        private void dgvClienti_SelectionChanged(object? sender, EventArgs e)
        {
            long? id = ModuloCampi.IdSelezionato(dgvClienti, "ID");

            // When no id is found, the boxes keep the record already shown.
            if (id != null)
                MostraCliente(LeggiCliente(id.Value));
        }

        internal static Anagrafica LeggiCliente(long id)
        {
            using var conn = new SqliteConnection(Program.StringaConnessione);
            conn.Open();

            using var cmd = new SqliteCommand("SELECT * FROM Anagrafica WHERE ID = @ID;", conn);
            cmd.Parameters.AddWithValue("@ID", id);
            using var reader = cmd.ExecuteReader();

            var cliente = new Anagrafica();
            // An id with no matching row returns a blank Anagrafica with ID 0, which the rest of
            // the form treats as a record not yet saved.
            if (reader.Read())
            {
                cliente.ID = Convert.ToInt32(reader["ID"]);
                // NULL columns become "", so the boxes never receive null text.
                foreach (PropertyInfo p in ProprietaCampi)
                    p.SetValue(cliente, reader[p.Name] == DBNull.Value ? "" : reader[p.Name].ToString());
            }
            return cliente;
        }

        private void MostraCliente(Anagrafica cliente)
        {
            _cliente = cliente;
            foreach (PropertyInfo p in ProprietaCampi)
                Controls["txt" + p.Name].Text = (string?)p.GetValue(cliente) ?? "";
        }

        private void btnNuovo_Click(object? sender, EventArgs e)
        {
            MostraCliente(new Anagrafica());
            Controls["txtNomeRagioneSociale"].Focus();
        }

        private void btnSalva_Click(object? sender, EventArgs e)
        {
            foreach (PropertyInfo p in ProprietaCampi)
                p.SetValue(_cliente, Controls["txt" + p.Name].Text.Trim());

            // ID 0 means the record is not yet saved, so null is passed and the key SalvaRiga
            // returns is stored; the next Salva then updates this row instead of inserting
            // another.
            _cliente.ID = (int)ModuloCampi.SalvaRiga(this, "Anagrafica", "ID", _cliente.ID == 0 ? null : _cliente.ID);
            CaricaClienti();
        }

        private void btnElimina_Click(object? sender, EventArgs e)
        {
            // Uses the same 0-to-null rule as saving; with nothing loaded, the name in the
            // question is empty.
            if (!ModuloCampi.EliminaDopoConferma("Anagrafica", "ID", _cliente.ID == 0 ? null : _cliente.ID,
                    "Eliminare " + _cliente.NomeRagioneSociale + "?", "Clienti/Fornitori"))
                return;

            // Resetting _cliente makes a later Salva insert a new row rather than write to the
            // deleted ID.
            _cliente = new Anagrafica();
            CaricaClienti();
        }

        /// <summary>
        /// The search box reloads the grid on every keystroke, and the data boxes come from
        /// FormTitolare.CampiAnagrafici, which MostraCliente and btnSalva_Click rely on.
        /// </summary>
        private void InitializeComponent()
        {
            Controls.Add(new Label { Text = "Cerca", Location = new Point(12, 15), AutoSize = true });
            txtCerca = new TextBox { Name = "txtCerca", Location = new Point(60, 12), Width = 300 };
            txtCerca.TextChanged += (s, e) => CaricaClienti();
            Controls.Add(txtCerca);

            dgvClienti = ModuloCampi.AggiungiGriglia(this, "dgvClienti", new Rectangle(12, 42, 460, 390));
            dgvClienti.SelectionChanged += dgvClienti_SelectionChanged;

            ModuloCampi.AggiungiCampi(this, FormTitolare.CampiAnagrafici, 490, 12);

            ModuloCampi.AggiungiPulsante(this, "btnNuovo", "Nuovo", 490, 400, btnNuovo_Click);
            ModuloCampi.AggiungiPulsante(this, "btnSalva", "Salva", 610, 400, btnSalva_Click);
            ModuloCampi.AggiungiPulsante(this, "btnElimina", "Elimina", 730, 400, btnElimina_Click);

            ClientSize = new Size(980, 444);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Clienti / Fornitori";
        }
    }
}
