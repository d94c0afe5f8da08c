/*
 * Manages aviaries and the specimens housed in them, using a SQLite database. One aviary's
 * specimens come from the Esemplari table by their Voliera value, which is typed into a search box
 * or chosen from a grid of buttons built from ConfigurazioneVoliere. Double-clicking a specimen
 * copies its row into an in-memory list, and from that list a specimen can be moved to another
 * aviary with an UPDATE. Both the aviary grid and the list print as numbered specimen cards
 * through their own PrintDocument and preview. Each document keeps its page position in a field
 * that is reset before each preview or print and after the last page.
 */
using Microsoft.Data.Sqlite;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace GarneRel
{
    public class FormVoliere : Form
    {
        /// <summary>
        /// In-memory list of the specimens picked by double-click; it is bound to dgvSelezionati
        /// and never written to the database, so it is lost when the form closes. Its column names
        /// must match the aliases of the aviary query, because rows are copied into it column by
        /// column by name.
        /// </summary>
        private readonly DataTable _tabellaSelezionati = new DataTable();

        /// <summary>
        /// Print document for the loaded aviary; its PrintPage handler and A4 settings are attached
        /// once by ConfiguraStampaVoliera.
        /// </summary>
        private readonly PrintDocument documentoVoliera = new PrintDocument();
        private readonly PrintPreviewDialog anteprimaVoliera = new PrintPreviewDialog();
        /// <summary>
        /// Index of the next dgvEsemplariVoliera row to print. It survives between PrintPage calls
        /// so that a page can resume where the previous one stopped. It is set to 0 before each
        /// preview or print, and again after the last page.
        /// </summary>
        private int indiceStampaVoliera;

        /// <summary>
        /// Print document for the picked list, with its own preview and page index, so the two
        /// printouts never share pagination state.
        /// </summary>
        private readonly PrintDocument documentoSelezionati = new PrintDocument();
        private readonly PrintPreviewDialog anteprimaSelezionati = new PrintPreviewDialog();
        /// <summary>
        /// Index of the next dgvSelezionati row to print, kept across PrintPage calls just like
        /// indiceStampaVoliera.
        /// </summary>
        private int indiceStampaSelezionati;

        private System.ComponentModel.IContainer components = null;

        private GroupBox groupBox1;
        private DataGridView dgvEsemplariVoliera;
        private Button btnAnteprimaVoliera;
        private Button btnResetVoliera;
        private Button btnCercaVoliera;
        private Label label1;
        private TextBox txtNumeroVoliera;
        private GroupBox groupBox2;
        private DataGridView dataGridView1;
        private Button button1;
        private Button btnResetElenco;
        private Button btnStampaSelezionati;
        private DataGridView dgvSelezionati;
        private PictureBox picMappaAllevamento;
        private Button btnStampaVoliera;
        private Button btnAnteprimaSelezionati;
        private TableLayoutPanel tlpVoliere;
        private TextBox txtNumeroEsemplariVoliera;
        private Label lblNumeroEsemplariVoliera;
        private Label lblNumeroElencoVoliera;
        private TextBox txtNumeroElencoVoliera;
        private Label label3;
        private TextBox txtVolieraDa;
        private Label label2;
        private TextBox txtVolieraA;
        private Button btnSpostaVoliera;
        private Button btnVariaNomiPulsanti;

        public FormVoliere()
        {
            InitializeComponent();

            // A failure while loading the icon is swallowed, so the form keeps its default icon.
            try
            {
                string percorsoIcona = Program.PercorsoImmagine("Logo.ico");

                if (File.Exists(percorsoIcona))
                {
                    this.Icon = new Icon(percorsoIcona);
                }
            }
            catch
            {
            }

            // The map is optional: without the file, a warning appears and the form still opens
            // with an empty picture box.
            string percorsoMappa = Program.PercorsoImmagine("Mappa_allevamento.jpg");

            if (File.Exists(percorsoMappa))
            {
                picMappaAllevamento.Image = Image.FromFile(percorsoMappa);
                picMappaAllevamento.SizeMode = PictureBoxSizeMode.Zoom;
            }
            else
            {
                MessageBox.Show(
                    "Immagine Mappa_allevamento.jpg non trovata.",
                    "Mappa allevamento",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }

            try
            {
                string percorsoIcona = Program.PercorsoImmagine("Logo.ico");

                if (File.Exists(percorsoIcona))
                {
                    this.Icon = new Icon(percorsoIcona);
                }
            }
            catch
            {
            }

            // PreparaGrigliaSelezionati adds columns to the shared table and must run only once,
            // because a second call would throw on the duplicate column names. The two print
            // setups attach their PrintPage handlers here, and attaching them again would make
            // each page draw twice.
            ConfiguraGriglie();
            PreparaGrigliaSelezionati();
            ConfiguraStampaVoliera();
            ConfiguraStampaSelezionati();

            txtNumeroVoliera.Focus();

            // The buttons are built last, from the ConfigurazioneVoliere table; this is the only
            // database access during construction.
            CreaPulsantiVoliere();
        }
        /// <summary>
        /// Rebuilds the aviary button grid from ConfigurazioneVoliere as a fixed table of 12
        /// columns by 9 rows (108 equal cells), with one button per database row placed by its
        /// NumeroPulsante. The same method runs again after the rename dialog closes.
        /// </summary>
        private void CreaPulsantiVoliere()
        {
            // Disposed and cleared first so that rebuilding after a rename does not stack a second
            // set of buttons.
            foreach (Control pulsante in tlpVoliere.Controls.Cast<Control>().ToList())
                pulsante.Dispose();
            tlpVoliere.Controls.Clear();

            // The designer's 2 x 2 layout is replaced here. 8.333333 percent is 100/12 and
            // 11.111111 percent is 100/9, so every cell gets the same share of the panel.
            tlpVoliere.ColumnCount = 12;
            tlpVoliere.RowCount = 9;

            tlpVoliere.ColumnStyles.Clear();
            tlpVoliere.RowStyles.Clear();

            for (int colonna = 0; colonna < 12; colonna++)
            {
                tlpVoliere.ColumnStyles.Add(
                    new ColumnStyle(SizeType.Percent, 8.333333f));
            }

            for (int riga = 0; riga < 9; riga++)
            {
                tlpVoliere.RowStyles.Add(
                    new RowStyle(SizeType.Percent, 11.111111f));
            }

            using SqliteConnection conn = new SqliteConnection(Program.StringaConnessione);

            // A new connection is opened for each rebuild; the using declarations close the
            // reader, command and connection when the method returns, after all buttons are added.
            conn.Open();

            using SqliteCommand cmd = new SqliteCommand(@"
        SELECT
            NumeroPulsante,
            NomeVoliera
        FROM ConfigurazioneVoliere
        ORDER BY NumeroPulsante;", conn);

            using SqliteDataReader dr = cmd.ExecuteReader();

            // Rows arrive ordered by NumeroPulsante. Each row becomes a button whose caption and
            // Tag are both the aviary name, and the click handler uses that name as the search
            // value.
            while (dr.Read())
            {
                int numeroPulsante = dr.GetInt32(0);
                string nomeVoliera = dr.GetString(1);

                Button btn = new Button();

                btn.Text = nomeVoliera;
                btn.Tag = nomeVoliera;

                btn.Dock = DockStyle.Fill;
                btn.Margin = new Padding(2);
                btn.TabStop = false;

                // The handler is attached to freshly created buttons only, and the old buttons
                // were disposed above, so no button carries two subscriptions.
                btn.Click += PulsanteVoliera_Click;

                // NumeroPulsante is 1-based and fills the grid row by row. Button 1 goes to row 0,
                // column 0. Button 14 gives index 13, so row 13 / 12 = 1 and column 13 % 12 = 1.
                // Button 108 lands in the last cell, row 8, column 11.
                int index = numeroPulsante - 1;
                int row = index / 12;
                int col = index % 12;

                tlpVoliere.Controls.Add(btn, col, row);
            }
        }

        /// <summary>
        /// Loads the aviary named by the clicked button. It also writes the name into the search
        /// box, so print titles and reloads after a move use that name.
        /// </summary>
        private void PulsanteVoliera_Click(object? sender, EventArgs e)
        {
            if (sender is not Button btn)
                return;

            if (btn.Tag == null)
                return;

            // The button name is the exact value searched in Esemplari.Voliera (trimmed on both
            // sides), so a name that differs from the stored values finds no specimens.
            string numeroVoliera = btn.Tag.ToString() ?? string.Empty;

            txtNumeroVoliera.Text = numeroVoliera;

            // Clearing the grid first means that, if the query fails, the grid stays empty instead
            // of still showing the previous aviary.
            dgvEsemplariVoliera.DataSource = null;

            CaricaEsemplariVoliera(numeroVoliera);
        }

        /// <summary>
        /// Both grids get the same look and behaviour; single full-row selection is what lets the
        /// move button act on dgvSelezionati.CurrentRow.
        /// </summary>
        private void ConfiguraGriglie()
        {
            ConfiguraStileGriglia(dgvEsemplariVoliera);
            ConfiguraStileGriglia(dgvSelezionati);
        }

        /// <summary>
        /// Makes a grid view-only, with one selectable row at a time. AutoSizeColumnsMode None
        /// leaves column sizing to the fixed widths applied by ImpostaLarghezzeGriglia.
        /// </summary>
        private static void ConfiguraStileGriglia(DataGridView dgv)
        {
            dgv.ReadOnly = true;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            dgv.MultiSelect = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.RowHeadersVisible = false;

            dgv.RowTemplate.Height = 20;

            dgv.EnableHeadersVisualStyles = false;
            dgv.ColumnHeadersDefaultCellStyle.BackColor = Color.LightGray;
            dgv.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
            dgv.ColumnHeadersDefaultCellStyle.Font = new Font(dgv.Font, FontStyle.Bold);

            dgv.ColumnHeadersHeight = 22;
            dgv.ColumnHeadersHeightSizeMode =
                DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
        }

        /// <summary>
        /// Applies fixed pixel widths by column header text. The names are the ones produced by the
        /// SQL aliases and by PreparaGrigliaSelezionati. Any name a grid lacks is skipped, so the
        /// same method serves both grids.
        /// </summary>
        private static void ImpostaLarghezzeGriglia(DataGridView dgv)
        {
            if (dgv.Columns.Contains("Qt."))
            {
                dgv.Columns["Qt."].Width = 45;
            }

            if (dgv.Columns.Contains("Nome comune"))
            {
                dgv.Columns["Nome comune"].Width = 180;
            }

            if (dgv.Columns.Contains("Nome scientifico"))
            {
                dgv.Columns["Nome scientifico"].Width = 210;
            }

            if (dgv.Columns.Contains("Identificativo"))
            {
                dgv.Columns["Identificativo"].Width = 150;
            }

            if (dgv.Columns.Contains("Protocollo"))
            {
                dgv.Columns["Protocollo"].Width = 100;
            }

            if (dgv.Columns.Contains("Data protocollo"))
            {
                dgv.Columns["Data protocollo"].Width = 100;
            }

            if (dgv.Columns.Contains("Ufficio CITES"))
            {
                dgv.Columns["Ufficio CITES"].Width = 120;
            }

            if (dgv.Columns.Contains("N° Voliera"))
            {
                dgv.Columns["N° Voliera"].Width = 70;
            }

            if (dgv.Columns.Contains("Sesso"))
            {
                dgv.Columns["Sesso"].Width = 60;
            }

            if (dgv.Columns.Contains("Allegato"))
            {
                dgv.Columns["Allegato"].Width = 60;
            }

            if (dgv.Columns.Contains("Appendice"))
            {
                dgv.Columns["Appendice"].Width = 70;
            }

            if (dgv.Columns.Contains("Fonte"))
            {
                dgv.Columns["Fonte"].Width = 60;
            }

            if (dgv.Columns.Contains("Provenienza"))
            {
                dgv.Columns["Provenienza"].Width = 180;
            }

            if (dgv.Columns.Contains("Note"))
            {
                dgv.Columns["Note"].Width = 200;
            }
        }

        /// <summary>
        /// Defines the list's columns. Id is typed as int for the duplicate check and the move
        /// update; every other column uses the DataTable default type, string. The grid is bound at
        /// once, so it shows its headers while the list is still empty.
        /// </summary>
        private void PreparaGrigliaSelezionati()
        {
            _tabellaSelezionati.Columns.Add("Id", typeof(int));
            _tabellaSelezionati.Columns.Add("Qt.");
            _tabellaSelezionati.Columns.Add("Nome comune");
            _tabellaSelezionati.Columns.Add("Nome scientifico");
            _tabellaSelezionati.Columns.Add("Identificativo");
            _tabellaSelezionati.Columns.Add("Protocollo");
            _tabellaSelezionati.Columns.Add("Data protocollo");
            _tabellaSelezionati.Columns.Add("Ufficio CITES");
            _tabellaSelezionati.Columns.Add("N° Voliera");
            _tabellaSelezionati.Columns.Add("Sesso");
            _tabellaSelezionati.Columns.Add("Allegato");
            _tabellaSelezionati.Columns.Add("Appendice");
            _tabellaSelezionati.Columns.Add("Fonte");
            _tabellaSelezionati.Columns.Add("Provenienza");
            _tabellaSelezionati.Columns.Add("Note");

            dgvSelezionati.DataSource = _tabellaSelezionati;

            // Id stays in the table and the grid, only hidden, because the double-click and move
            // handlers read it from the cells.
            if (dgvSelezionati.Columns.Contains("Id"))
            {
                dgvSelezionati.Columns["Id"].Visible = false;
            }

            ImpostaLarghezzeGriglia(dgvSelezionati);
            dgvSelezionati.ClearSelection();
        }

        /// <summary>
        /// Replaces the aviary grid with every Esemplari row whose Voliera equals the given value,
        /// with both sides trimmed, so a stored ' 5 ' matches '5'. Rows are sorted by common name,
        /// scientific name and ring identifier. An error is shown in a message box and leaves the
        /// grid as it was before the call. The specimen count is refreshed in every case.
        /// </summary>
        private void CaricaEsemplariVoliera(string numeroVoliera)
        {
            try
            {
                using SqliteConnection conn = new SqliteConnection(Program.StringaConnessione);
                conn.Open();

                using SqliteCommand cmd = new SqliteCommand(@"
                    SELECT
                        Id,
                        Quantita AS 'Qt.',
                        NomeComune AS 'Nome comune',
                        NomeScientifico AS 'Nome scientifico',
                        IdentificativoAnello AS 'Identificativo',
                        ProtocolloCites AS 'Protocollo',
                        DataProtocollo AS 'Data protocollo',
                        UfficioCites AS 'Ufficio CITES',
                        Voliera AS 'N° Voliera',
                        Sesso AS 'Sesso',
                        AllegatoCites AS 'Allegato',
                        AppendiceCites AS 'Appendice',
                        FonteCites AS 'Fonte',
                        Provenienza AS 'Provenienza',
                        Note AS 'Note'
                    FROM Esemplari
                    WHERE TRIM(Voliera) = TRIM(@Voliera)
                    ORDER BY
                        NomeComune,
                        NomeScientifico,
                        IdentificativoAnello;", conn);

                // The aviary value is passed as a parameter, not spliced into the SQL text.
                cmd.Parameters.AddWithValue("@Voliera", numeroVoliera);

                using SqliteDataReader dr = cmd.ExecuteReader();
                DataTable dt = new DataTable();
                // The reader is loaded into a fresh DataTable, so the grid's columns follow the
                // query aliases. Those aliases must keep matching the names used by
                // ImpostaLarghezzeGriglia, the list table and the print code.
                dt.Load(dr);

                dgvEsemplariVoliera.DataSource = dt;

                if (dgvEsemplariVoliera.Columns.Contains("Id"))
                {
                    dgvEsemplariVoliera.Columns["Id"].Visible = false;
                }

                ImpostaLarghezzeGriglia(dgvEsemplariVoliera);
                dgvEsemplariVoliera.ClearSelection();
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Errore durante il caricamento della voliera:\n\n" + ex.Message,
                    "Voliere",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            AggiornaNumeroVoliera();
        }

        /// <summary>
        /// The search button trims the typed number and refuses it when empty; a value made only of
        /// spaces counts as empty.
        /// </summary>
        private void btnCercaVoliera_Click(object sender, EventArgs e)
        {
            string numeroVoliera = txtNumeroVoliera.Text.Trim();

            if (string.IsNullOrWhiteSpace(numeroVoliera))
            {
                MessageBox.Show(
                    "Inserire il numero della voliera.",
                    "Voliere",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                txtNumeroVoliera.Focus();
                return;
            }

            CaricaEsemplariVoliera(numeroVoliera);
        }

        /// <summary>
        /// Pressing Enter in the search box runs the search. Suppressing the key press keeps the
        /// Enter from also reaching the text box.
        /// </summary>
        private void txtNumeroVoliera_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnCercaVoliera.PerformClick();
                e.SuppressKeyPress = true;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Clears the search box and the aviary grid and sets the count back to 0; the picked list
        /// is not touched.
        /// </summary>
        private void btnResetVoliera_Click(object sender, EventArgs e)
        {
            txtNumeroVoliera.Clear();
            dgvEsemplariVoliera.DataSource = null;
            AggiornaNumeroVoliera();
            txtNumeroVoliera.Focus();
        }

        /// <summary>
        /// Double-clicking a specimen appends a copy of its row to the picked list. Double-clicks
        /// on the header (row index -1) and rows without an Id are ignored. An Id already in the
        /// list is rejected with a message, so each specimen appears at most once.
        /// </summary>
        private void dgvEsemplariVoliera_CellDoubleClick(
            object sender,
            DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            DataGridViewRow riga = dgvEsemplariVoliera.Rows[e.RowIndex];

            if (riga.Cells["Id"].Value == null)
            {
                return;
            }

            int idEsemplare = Convert.ToInt32(riga.Cells["Id"].Value);

            // Duplicates are detected by Id, not by identifier, so two records that share a ring
            // identifier can both be listed.
            foreach (DataRow rigaSelezionata in _tabellaSelezionati.Rows)
            {
                int idEsistente = Convert.ToInt32(rigaSelezionata["Id"]);

                if (idEsistente == idEsemplare)
                {
                    MessageBox.Show(
                        "Questo esemplare è già presente nell'elenco.",
                        "Voliere",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);

                    return;
                }
            }

            DataRow nuovaRiga = _tabellaSelezionati.NewRow();

            // Every column of the list table is copied by name from the grid row; a null cell
            // becomes DBNull so the DataRow accepts it.
            foreach (DataColumn colonna in _tabellaSelezionati.Columns)
            {
                object? valore = riga.Cells[colonna.ColumnName].Value;
                nuovaRiga[colonna.ColumnName] = valore ?? DBNull.Value;
            }

            _tabellaSelezionati.Rows.Add(nuovaRiga);
            dgvSelezionati.ClearSelection();
            AggiornaNumeroElencoVoliera();
        }

        /// <summary>
        /// DataTable.Clear removes the rows but keeps the columns defined in
        /// PreparaGrigliaSelezionati, so the list can be refilled straight away.
        /// </summary>
        private void btnResetElenco_Click(object sender, EventArgs e)
        {
            _tabellaSelezionati.Clear();
            dgvSelezionati.ClearSelection();
            AggiornaNumeroElencoVoliera();
        }

        /// <summary>
        /// Clicking a listed specimen shows its current aviary in the read-only "from" box and
        /// moves focus to the "to" box. The move itself reads the grid's current row, not this box.
        /// </summary>
        private void dgvSelezionati_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            string volieraSelezionata =
                dgvSelezionati.Rows[e.RowIndex].Cells["N° Voliera"].Value?.ToString()?.Trim()
                ?? string.Empty;

            txtVolieraDa.Text = volieraSelezionata;
            txtVolieraA.Clear();
            txtVolieraA.Focus();
        }

        /// <summary>
        /// Moves the specimen in the current list row to the aviary typed in txtVolieraA, by
        /// updating Esemplari.Voliera for its Id. The checks run in order: a row is current, it has
        /// an Id, a destination is given, and the destination differs from the current aviary. That
        /// last test ignores case and surrounding spaces, so '5A' and ' 5a' count as the same
        /// aviary.
        /// </summary>
        private void btnSpostaVoliera_Click(object sender, EventArgs e)
        {
            if (dgvSelezionati.CurrentRow == null)
            {
                MessageBox.Show(
                    "Selezionare prima un esemplare nell'elenco.",
                    "Sposta esemplare",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                return;
            }

            DataGridViewRow rigaSelezionata = dgvSelezionati.CurrentRow;

            if (rigaSelezionata.Cells["Id"].Value == null ||
                rigaSelezionata.Cells["Id"].Value == DBNull.Value)
            {
                MessageBox.Show(
                    "Impossibile identificare l'esemplare selezionato.",
                    "Sposta esemplare",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return;
            }

            int idEsemplare =
                Convert.ToInt32(rigaSelezionata.Cells["Id"].Value);

            // The current aviary is read from the listed row, which holds the value copied when
            // the row was picked or written by an earlier move.
            string volieraAttuale =
                rigaSelezionata.Cells["N° Voliera"].Value?.ToString()?.Trim()
                ?? string.Empty;

            string volieraDestinazione =
                txtVolieraA.Text.Trim();

            if (string.IsNullOrWhiteSpace(volieraDestinazione))
            {
                MessageBox.Show(
                    "Inserire la nuova voliera.",
                    "Sposta esemplare",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                txtVolieraA.Focus();
                return;
            }

            if (string.Equals(
                    volieraAttuale,
                    volieraDestinazione,
                    StringComparison.OrdinalIgnoreCase))
            {
                MessageBox.Show(
                    "L'esemplare si trova già nella voliera " +
                    volieraAttuale + ".",
                    "Sposta esemplare",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

                txtVolieraA.Focus();
                return;
            }

            string identificativo =
                rigaSelezionata.Cells["Identificativo"].Value?.ToString()?.Trim()
                ?? string.Empty;

            string nomeComune =
                rigaSelezionata.Cells["Nome comune"].Value?.ToString()?.Trim()
                ?? string.Empty;

            // Button2 (No) is the default, so pressing Enter cancels the move.
            DialogResult risposta =
                MessageBox.Show(
                    "Spostare l'esemplare:\n\n" +
                    nomeComune + "\n" +
                    identificativo + "\n\n" +
                    "dalla voliera " + volieraAttuale +
                    " alla voliera " + volieraDestinazione + "?",
                    "Conferma spostamento",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2);

            if (risposta != DialogResult.Yes)
            {
                return;
            }

            try
            {
                using SqliteConnection conn =
                    new SqliteConnection(Program.StringaConnessione);

                conn.Open();

                using SqliteCommand cmd = new SqliteCommand(@"
            UPDATE Esemplari
            SET Voliera = @NuovaVoliera
            WHERE Id = @Id;",
                    conn);

                cmd.Parameters.AddWithValue(
                    "@NuovaVoliera",
                    volieraDestinazione);

                cmd.Parameters.AddWithValue(
                    "@Id",
                    idEsemplare);

                int righeAggiornate = cmd.ExecuteNonQuery();

                // Exactly one record must change. A result of 0 means no Esemplari row has that
                // Id; the local list is then left as it was.
                if (righeAggiornate != 1)
                {
                    MessageBox.Show(
                        "Lo spostamento non è stato eseguito.\n" +
                        "Numero di record modificati: " +
                        righeAggiornate,
                        "Sposta esemplare",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                    return;
                }

                // The new aviary is written into the listed row, so the list shows it without
                // being reloaded.
                rigaSelezionata.Cells["N° Voliera"].Value =
                    volieraDestinazione;

                // If an aviary is on screen, it is reloaded so the moved specimen leaves the
                // source aviary or appears in the destination one. With an empty search box, the
                // grid is left as it is.
                string volieraVisualizzata =
                    txtNumeroVoliera.Text.Trim();

                if (!string.IsNullOrWhiteSpace(volieraVisualizzata))
                {
                    CaricaEsemplariVoliera(volieraVisualizzata);
                }

                // CaricaEsemplariVoliera already refreshes the aviary count; this call covers the
                // case where no reload happened.
                AggiornaNumeroVoliera();
                AggiornaNumeroElencoVoliera();

                txtVolieraDa.Clear();
                txtVolieraA.Clear();
                dgvSelezionati.ClearSelection();

                MessageBox.Show(
                    "Esemplare spostato dalla voliera " +
                    volieraAttuale + " alla voliera " +
                    volieraDestinazione + ".",
                    "Sposta esemplare",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Errore durante lo spostamento dell'esemplare:\n\n" +
                    ex.Message,
                    "Sposta esemplare",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// PaperSize and Margins are in hundredths of an inch. 827 x 1169 is 8.27 x 11.69 inches
        /// (A4), and 40 gives 0.4-inch margins, leaving a printable width of 747. The handler is
        /// attached once here, and the preview opens maximised.
        /// </summary>
        private void ConfiguraStampaVoliera()
        {
            documentoVoliera.PrintPage += DocumentoVoliera_PrintPage;
            documentoVoliera.DefaultPageSettings.Landscape = false;
            documentoVoliera.DefaultPageSettings.PaperSize = new PaperSize("A4", 827, 1169);
            documentoVoliera.DefaultPageSettings.Margins = new Margins(40, 40, 40, 40);

            anteprimaVoliera.Document = documentoVoliera;
            anteprimaVoliera.WindowState = FormWindowState.Maximized;
            anteprimaVoliera.Shown += Anteprima_Shown;
        }

        /// <summary>
        /// Uses the same A4 page setup as the aviary document, with its own PrintPage handler.
        /// </summary>
        private void ConfiguraStampaSelezionati()
        {
            documentoSelezionati.PrintPage += DocumentoSelezionati_PrintPage;
            documentoSelezionati.DefaultPageSettings.Landscape = false;
            documentoSelezionati.DefaultPageSettings.PaperSize = new PaperSize("A4", 827, 1169);
            documentoSelezionati.DefaultPageSettings.Margins = new Margins(40, 40, 40, 40);

            anteprimaSelezionati.Document = documentoSelezionati;
            anteprimaSelezionati.WindowState = FormWindowState.Maximized;
            anteprimaSelezionati.Shown += Anteprima_Shown;
        }

        /// <summary>
        /// Shared by both previews: it finds the first ToolStrip among the dialog's controls, hides
        /// the first ToolStripButton in it, and stops there whether or not a button was found.
        /// Printing then goes through the form's Stampa buttons, which show a PrintDialog first.
        /// </summary>
        private static void Anteprima_Shown(object? sender, EventArgs e)
        {
            PrintPreviewDialog? anteprima = sender as PrintPreviewDialog;

            if (anteprima == null)
            {
                return;
            }

            foreach (Control controllo in anteprima.Controls)
            {
                ToolStrip? toolStrip = controllo as ToolStrip;

                if (toolStrip == null)
                {
                    continue;
                }

                foreach (ToolStripItem voce in toolStrip.Items)
                {
                    if (voce is ToolStripButton pulsanteStampa)
                    {
                        pulsanteStampa.Visible = false;
                        return;
                    }
                }

                return;
            }
        }

        /// <summary>
        /// An empty grid (no aviary loaded, or no match) gives a message instead of a blank
        /// preview. The search box must also hold a value, because the printed title is built from
        /// it. The index is reset in case a previous run stopped before its last page.
        /// </summary>
        private void btnAnteprimaVoliera_Click(object sender, EventArgs e)
        {
            if (dgvEsemplariVoliera.Rows.Count == 0)
            {
                MessageBox.Show(
                    "Non ci sono esemplari da visualizzare.",
                    "Anteprima Voliera",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            if (string.IsNullOrWhiteSpace(txtNumeroVoliera.Text))
            {
                MessageBox.Show(
                    "Inserire prima il numero della voliera.",
                    "Anteprima Voliera",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            indiceStampaVoliera = 0;
            anteprimaVoliera.ShowDialog(this);
        }

        /// <summary>
        /// Forwards to btnAnteprimaVoliera_Click, so both handlers behave the same.
        /// </summary>
        private void btnAnteprimaVoliera_Click_1(object sender, EventArgs e)
        {
            btnAnteprimaVoliera_Click(sender, e);
        }

        /// <summary>
        /// Prints the loaded aviary after a printer is confirmed in the system print dialog;
        /// cancelling that dialog prints nothing.
        /// </summary>
        private void btnStampaVoliera_Click(object sender, EventArgs e)
        {
            if (dgvEsemplariVoliera.Rows.Count == 0)
            {
                MessageBox.Show(
                    "Non ci sono esemplari da stampare.",
                    "Stampa Voliera",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            using PrintDialog dialogoStampa = new PrintDialog();
            // Binding the dialog to the document makes the chosen printer and options apply to
            // documentoVoliera.
            dialogoStampa.Document = documentoVoliera;
            dialogoStampa.UseEXDialog = true;

            if (dialogoStampa.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            try
            {
                indiceStampaVoliera = 0;
                documentoVoliera.Print();

                MessageBox.Show(
                    "Stampa eseguita.",
                    "Stampa Voliera",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Errore durante la stampa:\n\n" + ex.Message,
                    "Errore",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Previews the picked list; an empty list gives a message instead, and the index is reset
        /// so the preview starts from the first listed specimen.
        /// </summary>
        private void btnAnteprimaSelezionati_Click(object sender, EventArgs e)
        {
            if (dgvSelezionati.Rows.Count == 0)
            {
                MessageBox.Show(
                    "Non ci sono esemplari nell'elenco.",
                    "Anteprima Elenco",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            indiceStampaSelezionati = 0;
            anteprimaSelezionati.ShowDialog(this);
        }

        /// <summary>
        /// Prints the picked list after a printer is confirmed, with the same flow as the aviary
        /// print but using documentoSelezionati.
        /// </summary>
        private void btnStampaSelezionati_Click(object sender, EventArgs e)
        {
            if (dgvSelezionati.Rows.Count == 0)
            {
                MessageBox.Show(
                    "Non ci sono esemplari nell'elenco.",
                    "Stampa Elenco",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            using PrintDialog dialogoStampa = new PrintDialog();
            dialogoStampa.Document = documentoSelezionati;
            dialogoStampa.UseEXDialog = true;

            if (dialogoStampa.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            try
            {
                indiceStampaSelezionati = 0;
                documentoSelezionati.Print();

                MessageBox.Show(
                    "Stampa eseguita.",
                    "Stampa Elenco",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Errore durante la stampa:\n\n" + ex.Message,
                    "Errore",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Draws one page of the aviary printout: the header image, a centred title made of "Gabbia
        /// n°" plus the search box text, then numbered specimen cards starting at
        /// indiceStampaVoliera. The loop stops when the next card might not fit and asks for
        /// another page. The next call starts again at the top with header and title and resumes at
        /// the saved index.
        /// </summary>
        private void DocumentoVoliera_PrintPage(object? sender, PrintPageEventArgs e)
        {
            Graphics grafica = e.Graphics!;
            float sinistra = e.MarginBounds.Left;
            float larghezza = e.MarginBounds.Width;
            float y = e.MarginBounds.Top;

            DisegnaIntestazione(grafica, sinistra, larghezza, ref y);

            using Font fontTitolo = new Font("Arial", 30, FontStyle.Regular);

            string titolo =
                "Gabbia n° " + txtNumeroVoliera.Text.Trim();

            SizeF misuraTitolo =
                grafica.MeasureString(titolo, fontTitolo);

            grafica.DrawString(
                titolo,
                fontTitolo,
                Brushes.Black,
                sinistra + ((larghezza - misuraTitolo.Width) / 2),
                y);

            y += misuraTitolo.Height + 20;

            using Font fontNumero =
                new Font("Arial", 9, FontStyle.Bold);

            using Font fontEtichetta =
                new Font("Arial", 8, FontStyle.Bold);

            using Font fontValore =
                new Font("Arial", 8, FontStyle.Regular);

            using Pen penna =
                new Pen(Color.Black, 1);

            // Numbering follows the saved index, so it continues across pages: if page one printed
            // 7 cards, page two starts at index 7 with number 8.
            int numeroProgressivo = indiceStampaVoliera + 1;

            while (indiceStampaVoliera < dgvEsemplariVoliera.Rows.Count)
            {
                // 105 covers one card without the aviary line: 14 for the number plus five 18-high
                // rows (90), giving 104. The 18 gap after a card is not reserved, so the last card
                // on a page may end right at the bottom margin.
                if (y + 105 > e.MarginBounds.Bottom)
                {
                    e.HasMorePages = true;
                    return;
                }

                DataGridViewRow riga =
                    dgvEsemplariVoliera.Rows[indiceStampaVoliera];

                grafica.DrawString(
                    numeroProgressivo.ToString(),
                    fontNumero,
                    Brushes.Black,
                    sinistra,
                    y);

                y += 14;

                DisegnaSchedaEsemplare(
                    grafica,
                    penna,
                    fontEtichetta,
                    fontValore,
                    riga,
                    sinistra,
                    larghezza,
                    ref y,
                    false);

                y += 18;

                indiceStampaVoliera++;
                numeroProgressivo++;
            }

            // Resetting after the last page lets the same document be previewed or printed again
            // without a separate reset.
            e.HasMorePages = false;
            indiceStampaVoliera = 0;
        }
        /// <summary>
        /// Uses the same paging scheme as the aviary printout, with the fixed title "Elenco
        /// esemplari" and cards that include the aviary line (mostraVoliera is true), since listed
        /// specimens can come from different aviaries.
        /// </summary>
        private void DocumentoSelezionati_PrintPage(object? sender, PrintPageEventArgs e)
        {
            Graphics grafica = e.Graphics!;
            float sinistra = e.MarginBounds.Left;
            float larghezza = e.MarginBounds.Width;
            float y = e.MarginBounds.Top;

            DisegnaIntestazione(grafica, sinistra, larghezza, ref y);

            using Font fontTitolo = new Font("Arial", 22, FontStyle.Regular);
            string titolo = "Elenco esemplari";
            SizeF misuraTitolo = grafica.MeasureString(titolo, fontTitolo);
            grafica.DrawString(titolo, fontTitolo, Brushes.Black, sinistra + ((larghezza - misuraTitolo.Width) / 2), y);
            y += misuraTitolo.Height + 20;

            using Font fontNumero = new Font("Arial", 9, FontStyle.Bold);
            using Font fontEtichetta = new Font("Arial", 8, FontStyle.Bold);
            using Font fontValore = new Font("Arial", 8, FontStyle.Regular);
            using Pen penna = new Pen(Color.Black, 1);

            int numeroProgressivo = indiceStampaSelezionati + 1;

            while (indiceStampaSelezionati < dgvSelezionati.Rows.Count)
            {
                // 125 reserves one card with the aviary line: 14 for the number plus six 18-high
                // rows (108), giving 122.
                if (y + 125 > e.MarginBounds.Bottom)
                {
                    e.HasMorePages = true;
                    return;
                }

                DataGridViewRow riga = dgvSelezionati.Rows[indiceStampaSelezionati];

                grafica.DrawString(numeroProgressivo.ToString(), fontNumero, Brushes.Black, sinistra, y);
                y += 14;

                DisegnaSchedaEsemplare(grafica, penna, fontEtichetta, fontValore, riga, sinistra, larghezza, ref y, true);

                y += 18;

                indiceStampaSelezionati++;
                numeroProgressivo++;
            }

            e.HasMorePages = false;
            indiceStampaSelezionati = 0;
        }

        /// <summary>
        /// Draws Intestazione.jpg across the full printable width at the current y, then moves y
        /// below it plus 15. The height keeps the image's aspect ratio but is capped at 100. For
        /// example, a 2000 x 400 image on a width of 747 would need 149.4, so it is drawn at 747 x
        /// 100, squashed vertically. Without the file, nothing is drawn and y is unchanged.
        /// </summary>
        private static void DisegnaIntestazione(Graphics grafica, float sinistra, float larghezza, ref float y)
        {
            string percorsoIntestazione =
                Program.PercorsoImmagine("Intestazione.jpg");

            if (!File.Exists(percorsoIntestazione))
            {
                return;
            }

            using Image immagine =
                Image.FromFile(percorsoIntestazione);

            float larghezzaIntestazione = larghezza;
            float altezzaIntestazione =
                immagine.Height * larghezzaIntestazione / immagine.Width;

            if (altezzaIntestazione > 100)
            {
                altezzaIntestazione = 100;
            }

            grafica.DrawImage(
                immagine,
                sinistra,
                y,
                larghezzaIntestazione,
                altezzaIntestazione);

            y += altezzaIntestazione + 15;
        }

        /// <summary>
        /// Draws one specimen card as stacked boxed rows 18 high, advancing y past each one. The
        /// rows are: an optional aviary row, then scientific name, common name, identifier, sex and
        /// notes, and one CITES row. Labels take a column 160 wide and values take the rest, for
        /// example 747 - 160 = 587 with the A4 setup.
        /// </summary>
        private static void DisegnaSchedaEsemplare(
            Graphics grafica,
            Pen penna,
            Font fontEtichetta,
            Font fontValore,
            DataGridViewRow riga,
            float sinistra,
            float larghezza,
            ref float y,
            bool mostraVoliera)
        {
            const float larghezzaEtichetta = 160;

            float xValore =
                sinistra + larghezzaEtichetta;

            float larghezzaValore =
                larghezza - larghezzaEtichetta;

            if (mostraVoliera)
            {
                DisegnaCampoStampa(
                    grafica,
                    penna,
                    fontEtichetta,
                    fontValore,
                    "Voliera:",
                    ValoreCella(riga, "N° Voliera"),
                    sinistra,
                    xValore,
                    y,
                    larghezzaEtichetta,
                    larghezzaValore,
                    18);

                y += 18;
            }

            DisegnaCampoStampa(
                grafica,
                penna,
                fontEtichetta,
                fontValore,
                "Nome scientifico:",
                ValoreCella(riga, "Nome scientifico"),
                sinistra,
                xValore,
                y,
                larghezzaEtichetta,
                larghezzaValore,
                18);

            y += 18;

            DisegnaCampoStampa(
                grafica,
                penna,
                fontEtichetta,
                fontValore,
                "Nome comune:",
                ValoreCella(riga, "Nome comune"),
                sinistra,
                xValore,
                y,
                larghezzaEtichetta,
                larghezzaValore,
                18);

            y += 18;

            DisegnaCampoStampa(
                grafica,
                penna,
                fontEtichetta,
                fontValore,
                "Identificativo:",
                ValoreCella(riga, "Identificativo"),
                sinistra,
                xValore,
                y,
                larghezzaEtichetta,
                larghezzaValore,
                18);

            y += 18;

            string sesso =
                ValoreCella(riga, "Sesso");

            string note =
                ValoreCella(riga, "Note");

            // Sex and notes share one row. "M" and "anello sostituito" become "M - anello
            // sostituito"; if only one of the two is present it is shown alone; with neither, the
            // value box is empty.
            string sessoNote = sesso;

            if (!string.IsNullOrWhiteSpace(note))
            {
                if (!string.IsNullOrWhiteSpace(sessoNote))
                {
                    sessoNote += " - ";
                }

                sessoNote += note;
            }

            DisegnaCampoStampa(
                grafica,
                penna,
                fontEtichetta,
                fontValore,
                "Sesso / Note:",
                sessoNote,
                sinistra,
                xValore,
                y,
                larghezzaEtichetta,
                larghezzaValore,
                18);

            y += 18;

            DisegnaRigaCites(
                grafica,
                penna,
                fontValore,
                ValoreCella(riga, "Data protocollo"),
                ValoreCella(riga, "Allegato"),
                ValoreCella(riga, "Appendice"),
                ValoreCella(riga, "Fonte"),
                sinistra,
                y,
                larghezza,
                18);

            y += 18;
        }
        /// <summary>
        /// Reads a cell as trimmed text for printing. A column the grid lacks, a null, or a DBNull
        /// each give an empty string, so the card code never has to check. The row must belong to a
        /// grid.
        /// </summary>
        private static string ValoreCella(DataGridViewRow riga, string nomeColonna)
        {
            if (!riga.DataGridView!.Columns.Contains(nomeColonna))
            {
                return string.Empty;
            }

            object? valore = riga.Cells[nomeColonna].Value;

            if (valore == null || valore == DBNull.Value)
            {
                return string.Empty;
            }

            return valore.ToString()?.Trim() ?? string.Empty;
        }

        /// <summary>
        /// Draws a label box and a value box of equal height side by side, with each text inset 3
        /// to the right and 2 down from its box's corner.
        /// </summary>
        private static void DisegnaCampoStampa(
            Graphics grafica,
            Pen penna,
            Font fontEtichetta,
            Font fontValore,
            string etichetta,
            string valore,
            float xEtichetta,
            float xValore,
            float y,
            float larghezzaEtichetta,
            float larghezzaValore,
            float altezza)
        {
            grafica.DrawRectangle(
                penna,
                xEtichetta,
                y,
                larghezzaEtichetta,
                altezza);

            grafica.DrawRectangle(
                penna,
                xValore,
                y,
                larghezzaValore,
                altezza);

            grafica.DrawString(
                etichetta,
                fontEtichetta,
                Brushes.Black,
                xEtichetta + 3,
                y + 2);

            grafica.DrawString(
                valore,
                fontValore,
                Brushes.Black,
                xValore + 3,
                y + 2);
        }

        /// <summary>
        /// Draws the CITES row as one full-width box split by vertical lines at fixed offsets of
        /// 200, 320 and 440 from the left edge. That gives cells of 200, 120 and 120, plus the
        /// remainder (307 on a width of 747). The offsets do not scale with the width. An empty
        /// protocol date leaves only its label, while the other three labels are always drawn, even
        /// with empty values.
        /// </summary>
        private static void DisegnaRigaCites(
            Graphics grafica,
            Pen penna,
            Font fontValore,
            string dataProtocollo,
            string allegato,
            string appendice,
            string fonte,
            float x,
            float y,
            float larghezza,
            float altezza)
        {
            float x1 = x + 200;
            float x2 = x + 320;
            float x3 = x + 440;

            grafica.DrawRectangle(
                penna,
                x,
                y,
                larghezza,
                altezza);

            grafica.DrawLine(penna, x1, y, x1, y + altezza);
            grafica.DrawLine(penna, x2, y, x2, y + altezza);
            grafica.DrawLine(penna, x3, y, x3, y + altezza);

            string testoProtocollo =
                string.IsNullOrWhiteSpace(dataProtocollo)
                    ? "Anno prot. o prima cess.:"
                    : "Anno prot. o prima cess.: " + dataProtocollo;

            grafica.DrawString(
                testoProtocollo,
                fontValore,
                Brushes.Black,
                x + 3,
                y + 2);

            grafica.DrawString(
                "Allegato CITES: " + allegato,
                fontValore,
                Brushes.Black,
                x1 + 3,
                y + 2);

            grafica.DrawString(
                "Appendice: " + appendice,
                fontValore,
                Brushes.Black,
                x2 + 3,
                y + 2);

            grafica.DrawString(
                "Fonte: " + fonte,
                fontValore,
                Brushes.Black,
                x3 + 3,
                y + 2);
        }
        /// <summary>
        /// Counts the aviary grid's rows into its read-only box, skipping the new-row placeholder
        /// if present. It runs after every load, reset and move, so the box matches the grid even
        /// after a failed load.
        /// </summary>
        private void AggiornaNumeroVoliera()
        {
            int totale = 0;

            foreach (DataGridViewRow riga in dgvEsemplariVoliera.Rows)
            {
                if (!riga.IsNewRow)
                    totale++;
            }

            txtNumeroEsemplariVoliera.Text = totale.ToString();
        }
        /// <summary>
        /// Counts the picked list the same way; it runs after each add, clear and move.
        /// </summary>
        private void AggiornaNumeroElencoVoliera()
        {
            int totale = 0;

            foreach (DataGridViewRow riga in dgvSelezionati.Rows)
            {
                if (!riga.IsNewRow)
                    totale++;
            }

            txtNumeroElencoVoliera.Text = totale.ToString();
        }

        /// <summary>
        /// Opens the button configuration dialog modally, then rebuilds the buttons from the
        /// database whatever the dialog's result, so any renames saved there show up at once.
        /// </summary>
        private void btnVariaNomiPulsanti_Click(object sender, EventArgs e)
        {
            using FormConfigurazioneVoliere frm =
                new FormConfigurazioneVoliere();

            frm.ShowDialog();

            CreaPulsantiVoliere();
        }
        #region Designer generato

        /// <summary>
        /// Disposes the designer container, then the previews, the print documents and the map
        /// image, and finally the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The previews, the print documents and the map read from file are not in components.
            if (disposing)
            {
                anteprimaVoliera.Dispose();
                anteprimaSelezionati.Dispose();
                documentoVoliera.Dispose();
                documentoSelezionati.Dispose();
                picMappaAllevamento.Image?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates and places the controls and wires their events. The 2 x 2
        /// tlpVoliere set here is replaced at runtime by CreaPulsantiVoliere, and the grid settings
        /// here are overridden by ConfiguraStileGriglia.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox1 = new GroupBox();
            lblNumeroEsemplariVoliera = new Label();
            txtNumeroEsemplariVoliera = new TextBox();
            btnStampaVoliera = new Button();
            dgvEsemplariVoliera = new DataGridView();
            btnAnteprimaVoliera = new Button();
            btnResetVoliera = new Button();
            btnCercaVoliera = new Button();
            label1 = new Label();
            txtNumeroVoliera = new TextBox();
            groupBox2 = new GroupBox();
            btnSpostaVoliera = new Button();
            txtVolieraA = new TextBox();
            label3 = new Label();
            txtVolieraDa = new TextBox();
            label2 = new Label();
            lblNumeroElencoVoliera = new Label();
            txtNumeroElencoVoliera = new TextBox();
            btnAnteprimaSelezionati = new Button();
            btnStampaSelezionati = new Button();
            dgvSelezionati = new DataGridView();
            btnResetElenco = new Button();
            picMappaAllevamento = new PictureBox();
            tlpVoliere = new TableLayoutPanel();
            btnVariaNomiPulsanti = new Button();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvEsemplariVoliera).BeginInit();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvSelezionati).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picMappaAllevamento).BeginInit();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(lblNumeroEsemplariVoliera);
            groupBox1.Controls.Add(txtNumeroEsemplariVoliera);
            groupBox1.Controls.Add(btnStampaVoliera);
            groupBox1.Controls.Add(dgvEsemplariVoliera);
            groupBox1.Controls.Add(btnAnteprimaVoliera);
            groupBox1.Controls.Add(btnResetVoliera);
            groupBox1.Controls.Add(btnCercaVoliera);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(txtNumeroVoliera);
            groupBox1.Location = new Point(6, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(1269, 183);
            groupBox1.TabIndex = 6;
            groupBox1.TabStop = false;
            groupBox1.Text = "Voliera";
            // 
            // lblNumeroEsemplariVoliera
            // 
            lblNumeroEsemplariVoliera.AutoSize = true;
            lblNumeroEsemplariVoliera.Location = new Point(1116, 40);
            lblNumeroEsemplariVoliera.Name = "lblNumeroEsemplariVoliera";
            lblNumeroEsemplariVoliera.Size = new Size(75, 15);
            lblNumeroEsemplariVoliera.TabIndex = 14;
            lblNumeroEsemplariVoliera.Text = "N° esemplari";
            // 
            // txtNumeroEsemplariVoliera
            // 
            txtNumeroEsemplariVoliera.Location = new Point(1197, 32);
            txtNumeroEsemplariVoliera.Name = "txtNumeroEsemplariVoliera";
            txtNumeroEsemplariVoliera.ReadOnly = true;
            txtNumeroEsemplariVoliera.Size = new Size(66, 23);
            txtNumeroEsemplariVoliera.TabIndex = 13;
            txtNumeroEsemplariVoliera.TabStop = false;
            // 
            // btnStampaVoliera
            // 
            btnStampaVoliera.Location = new Point(521, 26);
            btnStampaVoliera.Name = "btnStampaVoliera";
            btnStampaVoliera.Size = new Size(86, 23);
            btnStampaVoliera.TabIndex = 12;
            btnStampaVoliera.Text = "Stampa";
            btnStampaVoliera.UseVisualStyleBackColor = true;
            btnStampaVoliera.Click += btnStampaVoliera_Click;
            // 
            // dgvEsemplariVoliera
            // 
            dgvEsemplariVoliera.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvEsemplariVoliera.Location = new Point(9, 56);
            dgvEsemplariVoliera.Name = "dgvEsemplariVoliera";
            dgvEsemplariVoliera.ReadOnly = true;
            dgvEsemplariVoliera.Size = new Size(1254, 121);
            dgvEsemplariVoliera.TabIndex = 11;
            dgvEsemplariVoliera.TabStop = false;
            dgvEsemplariVoliera.CellDoubleClick += dgvEsemplariVoliera_CellDoubleClick;
            // 
            // btnAnteprimaVoliera
            // 
            btnAnteprimaVoliera.Location = new Point(429, 27);
            btnAnteprimaVoliera.Name = "btnAnteprimaVoliera";
            btnAnteprimaVoliera.Size = new Size(86, 23);
            btnAnteprimaVoliera.TabIndex = 10;
            btnAnteprimaVoliera.Text = "Anteprima";
            btnAnteprimaVoliera.UseVisualStyleBackColor = true;
            btnAnteprimaVoliera.Click += btnAnteprimaVoliera_Click;
            // 
            // btnResetVoliera
            // 
            btnResetVoliera.Location = new Point(337, 27);
            btnResetVoliera.Name = "btnResetVoliera";
            btnResetVoliera.Size = new Size(86, 23);
            btnResetVoliera.TabIndex = 9;
            btnResetVoliera.Text = "Reset Voliera";
            btnResetVoliera.UseVisualStyleBackColor = true;
            btnResetVoliera.Click += btnResetVoliera_Click;
            // 
            // btnCercaVoliera
            // 
            btnCercaVoliera.Location = new Point(245, 27);
            btnCercaVoliera.Name = "btnCercaVoliera";
            btnCercaVoliera.Size = new Size(86, 23);
            btnCercaVoliera.TabIndex = 8;
            btnCercaVoliera.Text = "Cerca";
            btnCercaVoliera.UseVisualStyleBackColor = true;
            btnCercaVoliera.Click += btnCercaVoliera_Click;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(19, 35);
            label1.Name = "label1";
            label1.Size = new Size(93, 15);
            label1.TabIndex = 7;
            label1.Text = "Carica Voliera n°";
            // 
            // txtNumeroVoliera
            // 
            txtNumeroVoliera.Location = new Point(118, 27);
            txtNumeroVoliera.Name = "txtNumeroVoliera";
            txtNumeroVoliera.Size = new Size(100, 23);
            txtNumeroVoliera.TabIndex = 6;
            txtNumeroVoliera.KeyDown += txtNumeroVoliera_KeyDown;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(btnSpostaVoliera);
            groupBox2.Controls.Add(txtVolieraA);
            groupBox2.Controls.Add(label3);
            groupBox2.Controls.Add(txtVolieraDa);
            groupBox2.Controls.Add(label2);
            groupBox2.Controls.Add(lblNumeroElencoVoliera);
            groupBox2.Controls.Add(txtNumeroElencoVoliera);
            groupBox2.Controls.Add(btnAnteprimaSelezionati);
            groupBox2.Controls.Add(btnStampaSelezionati);
            groupBox2.Controls.Add(dgvSelezionati);
            groupBox2.Controls.Add(btnResetElenco);
            groupBox2.Location = new Point(6, 201);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(1269, 215);
            groupBox2.TabIndex = 7;
            groupBox2.TabStop = false;
            groupBox2.Text = "Elenco";
            // 
            // btnSpostaVoliera
            // 
            btnSpostaVoliera.Location = new Point(661, 26);
            btnSpostaVoliera.Name = "btnSpostaVoliera";
            btnSpostaVoliera.Size = new Size(75, 23);
            btnSpostaVoliera.TabIndex = 19;
            btnSpostaVoliera.Text = "Sposta";
            btnSpostaVoliera.UseVisualStyleBackColor = true;
            btnSpostaVoliera.Click += btnSpostaVoliera_Click;
            // 
            // txtVolieraA
            // 
            txtVolieraA.Location = new Point(584, 27);
            txtVolieraA.Name = "txtVolieraA";
            txtVolieraA.Size = new Size(53, 23);
            txtVolieraA.TabIndex = 18;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(547, 35);
            label3.Name = "label3";
            label3.Size = new Size(31, 15);
            label3.TabIndex = 17;
            label3.Text = "al n°";
            // 
            // txtVolieraDa
            // 
            txtVolieraDa.BackColor = SystemColors.ControlLightLight;
            txtVolieraDa.Location = new Point(488, 27);
            txtVolieraDa.Name = "txtVolieraDa";
            txtVolieraDa.ReadOnly = true;
            txtVolieraDa.Size = new Size(53, 23);
            txtVolieraDa.TabIndex = 16;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(349, 35);
            label2.Name = "label2";
            label2.Size = new Size(142, 15);
            label2.TabIndex = 15;
            label2.Text = "Sposta l'esemplare dal n° ";
            // 
            // lblNumeroElencoVoliera
            // 
            lblNumeroElencoVoliera.AutoSize = true;
            lblNumeroElencoVoliera.Location = new Point(1116, 38);
            lblNumeroElencoVoliera.Name = "lblNumeroElencoVoliera";
            lblNumeroElencoVoliera.Size = new Size(75, 15);
            lblNumeroElencoVoliera.TabIndex = 14;
            lblNumeroElencoVoliera.Text = "N° esemplari";
            // 
            // txtNumeroElencoVoliera
            // 
            txtNumeroElencoVoliera.Location = new Point(1197, 30);
            txtNumeroElencoVoliera.Name = "txtNumeroElencoVoliera";
            txtNumeroElencoVoliera.ReadOnly = true;
            txtNumeroElencoVoliera.Size = new Size(66, 23);
            txtNumeroElencoVoliera.TabIndex = 13;
            txtNumeroElencoVoliera.TabStop = false;
            // 
            // btnAnteprimaSelezionati
            // 
            btnAnteprimaSelezionati.Location = new Point(98, 27);
            btnAnteprimaSelezionati.Name = "btnAnteprimaSelezionati";
            btnAnteprimaSelezionati.Size = new Size(86, 23);
            btnAnteprimaSelezionati.TabIndex = 12;
            btnAnteprimaSelezionati.Text = "Anteprima";
            btnAnteprimaSelezionati.UseVisualStyleBackColor = true;
            btnAnteprimaSelezionati.Click += btnAnteprimaSelezionati_Click;
            // 
            // btnStampaSelezionati
            // 
            btnStampaSelezionati.Location = new Point(190, 27);
            btnStampaSelezionati.Name = "btnStampaSelezionati";
            btnStampaSelezionati.Size = new Size(86, 23);
            btnStampaSelezionati.TabIndex = 11;
            btnStampaSelezionati.Text = "Stampa";
            btnStampaSelezionati.UseVisualStyleBackColor = true;
            btnStampaSelezionati.Click += btnStampaSelezionati_Click;
            // 
            // dgvSelezionati
            // 
            dgvSelezionati.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvSelezionati.Location = new Point(6, 56);
            dgvSelezionati.Name = "dgvSelezionati";
            dgvSelezionati.ReadOnly = true;
            dgvSelezionati.Size = new Size(1257, 150);
            dgvSelezionati.TabIndex = 10;
            dgvSelezionati.TabStop = false;
            dgvSelezionati.CellClick += dgvSelezionati_CellClick;
            // 
            // btnResetElenco
            // 
            btnResetElenco.Location = new Point(6, 27);
            btnResetElenco.Name = "btnResetElenco";
            btnResetElenco.Size = new Size(86, 23);
            btnResetElenco.TabIndex = 9;
            btnResetElenco.Text = "Reset Elenco";
            btnResetElenco.UseVisualStyleBackColor = true;
            btnResetElenco.Click += btnResetElenco_Click;
            // 
            // picMappaAllevamento
            // 
            picMappaAllevamento.Location = new Point(651, 422);
            picMappaAllevamento.Name = "picMappaAllevamento";
            picMappaAllevamento.Size = new Size(624, 335);
            picMappaAllevamento.TabIndex = 8;
            picMappaAllevamento.TabStop = false;
            // 
            // tlpVoliere
            // 
            tlpVoliere.ColumnCount = 2;
            tlpVoliere.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlpVoliere.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tlpVoliere.Location = new Point(6, 422);
            tlpVoliere.Name = "tlpVoliere";
            tlpVoliere.RowCount = 2;
            tlpVoliere.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tlpVoliere.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tlpVoliere.Size = new Size(639, 335);
            tlpVoliere.TabIndex = 9;
            // 
            // btnVariaNomiPulsanti
            // 
            btnVariaNomiPulsanti.Location = new Point(516, 763);
            btnVariaNomiPulsanti.Name = "btnVariaNomiPulsanti";
            btnVariaNomiPulsanti.Size = new Size(127, 23);
            btnVariaNomiPulsanti.TabIndex = 10;
            btnVariaNomiPulsanti.Text = "Varia nomi pulsanti";
            btnVariaNomiPulsanti.UseVisualStyleBackColor = true;
            btnVariaNomiPulsanti.Click += btnVariaNomiPulsanti_Click;
            // 
            // FormVoliere
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1284, 795);
            Controls.Add(btnVariaNomiPulsanti);
            Controls.Add(tlpVoliere);
            Controls.Add(picMappaAllevamento);
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            Name = "FormVoliere";
            StartPosition = FormStartPosition.Manual;
            Text = "Voliere";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvEsemplariVoliera).EndInit();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvSelezionati).EndInit();
            ((System.ComponentModel.ISupportInitialize)picMappaAllevamento).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
