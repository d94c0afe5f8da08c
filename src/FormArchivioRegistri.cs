/*
 * Lets the user browse archived registers. Choosing annex A or B lists that annex's inactive
 * registers from RegistriCites in the upper grid, and selecting one fills the lower grid with its
 * movements, filtered by the Tutto, Carico and Scarico buttons. Radio-button and selection events
 * call CaricaRegistriArchiviati and CaricaDettaglioRegistro. Each of these clears its grid, opens
 * its own SQLite connection from Program.StringaConnessione and adds rows in query order. The
 * hidden Id cell of the selected upper row links the two queries, and stored dates are shown
 * through FormattaDataDatabase.
 */
using Microsoft.Data.Sqlite;
using System;
using System.Windows.Forms;

namespace GarneRel
{
    public partial class FormArchivioRegistri : Form
    {
        public FormArchivioRegistri()
        {
            InitializeComponent();

            // Grid setup must run before the handlers are wired and annex A is checked, because
            // that check loads rows into the six columns created here.
            ConfiguraGriglie();

            rdbRegistroA.CheckedChanged += rdbRegistro_CheckedChanged;
            rdbRegistroB.CheckedChanged += rdbRegistro_CheckedChanged;
            dgvRegistriArchiviati.SelectionChanged += dgvRegistriArchiviati_SelectionChanged;

            // No filter button is checked at start, so the detail grid shows every movement until
            // one is chosen.
            rdbTutti.CheckedChanged += FiltroMovimenti_CheckedChanged;
            rdbSoloCarico.CheckedChanged += FiltroMovimenti_CheckedChanged;
            rdbSoloScarico.CheckedChanged += FiltroMovimenti_CheckedChanged;

            // Checking annex A raises rdbRegistro_CheckedChanged, so the form opens with the annex
            // A list already loaded.
            rdbRegistroA.Checked = true;
            // Any failure while loading the icon is swallowed, and the form keeps its default
            // icon.
            try
            {
                string percorsoIcona = Program.PercorsoImmagine("Logo.ico");

                if (System.IO.File.Exists(percorsoIcona))
                {
                    this.Icon = new System.Drawing.Icon(percorsoIcona);
                }
            }
            catch
            {
            }
        }



        /// <summary>
        /// Makes both grids read-only, single-row, full-row selectors. Upper-grid columns are added
        /// only when none exist, so a repeated call does not duplicate them.
        /// </summary>
        private void ConfiguraGriglie()
        {
            dgvRegistriArchiviati.ReadOnly = true;
            dgvRegistriArchiviati.AllowUserToAddRows = false;
            dgvRegistriArchiviati.AllowUserToDeleteRows = false;
            dgvRegistriArchiviati.MultiSelect = false;
            dgvRegistriArchiviati.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            dgvDettaglioRegistro.ReadOnly = true;
            dgvDettaglioRegistro.AllowUserToAddRows = false;
            dgvDettaglioRegistro.AllowUserToDeleteRows = false;
            dgvDettaglioRegistro.MultiSelect = false;
            dgvDettaglioRegistro.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            if (dgvRegistriArchiviati.Columns.Count == 0)
            {
                dgvRegistriArchiviati.Columns.Add("Id", "Id");
                dgvRegistriArchiviati.Columns.Add("NumeroRegistro", "Numero Registro");
                dgvRegistriArchiviati.Columns.Add("DataVidimazione", "Data Vidimazione");
                dgvRegistriArchiviati.Columns.Add("DataChiusura", "Data Chiusura");
                dgvRegistriArchiviati.Columns.Add("UltimoNumeroRegistrato", "Ultimo Movimento");
                dgvRegistriArchiviati.Columns.Add("Note", "Note");
                dgvRegistriArchiviati.BackgroundColor = System.Drawing.Color.WhiteSmoke;
                dgvRegistriArchiviati.BorderStyle = BorderStyle.FixedSingle;
                dgvRegistriArchiviati.RowHeadersVisible = false;
                dgvRegistriArchiviati.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                dgvRegistriArchiviati.ColumnHeadersHeight = 28;
                dgvRegistriArchiviati.RowTemplate.Height = 24;
                dgvRegistriArchiviati.EnableHeadersVisualStyles = false;
                dgvRegistriArchiviati.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.Gainsboro;
                dgvRegistriArchiviati.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 9, System.Drawing.FontStyle.Bold);
                // The detail grid is styled inside this block, so its styling is applied only when
                // the upper grid had no columns.
                dgvDettaglioRegistro.BackgroundColor = System.Drawing.Color.WhiteSmoke;
                dgvDettaglioRegistro.BorderStyle = BorderStyle.FixedSingle;
                dgvDettaglioRegistro.RowHeadersVisible = false;
                dgvDettaglioRegistro.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                dgvDettaglioRegistro.ColumnHeadersHeight = 28;
                dgvDettaglioRegistro.RowTemplate.Height = 24;
                dgvDettaglioRegistro.EnableHeadersVisualStyles = false;
                dgvDettaglioRegistro.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.Gainsboro;
                dgvDettaglioRegistro.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 9, System.Drawing.FontStyle.Bold);
            }

            // Id sempre nascosto
            dgvRegistriArchiviati.Columns["Id"].Visible = false;
            foreach (DataGridViewColumn col in dgvRegistriArchiviati.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // At construction the detail grid has no columns yet, so this loop does nothing;
            // CaricaDettaglioRegistro sets the same sort mode when it creates them.
            foreach (DataGridViewColumn col in dgvDettaglioRegistro.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// Clearing comes before the annex check, so with neither annex checked the grid is left
        /// empty.
        /// </summary>
        private void CaricaRegistriArchiviati()
        {
            dgvRegistriArchiviati.Rows.Clear();

            string allegato;

            if (rdbRegistroA.Checked)
                allegato = "A";
            else if (rdbRegistroB.Checked)
                allegato = "B";
            else
                return;

            using (SqliteConnection conn = new SqliteConnection(Program.StringaConnessione))
            {
                conn.Open();

                // Attivo = 0 picks the registers that are no longer active, and ascending Id gives
                // the list order.
                string sql = @"
        SELECT
            Id,
            NumeroRegistro,
            DataVidimazione,
            DataChiusura,
            UltimoNumeroRegistrato,
            Note
        FROM RegistriCites
        WHERE AllegatoCites = @Allegato
          AND Attivo = 0
        ORDER BY Id ASC;";

                using (SqliteCommand cmd = new SqliteCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@Allegato", allegato);

                    using (SqliteDataReader r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            // Values must follow the six column order set in ConfiguraGriglie. Id
                            // goes in raw because CaricaDettaglioRegistro reads it back. A NULL
                            // column comes back as DBNull, whose text is empty.
                            dgvRegistriArchiviati.Rows.Add(
                                r["Id"],
                                r["NumeroRegistro"]?.ToString() ?? "",
                                FormattaDataDatabase(r["DataVidimazione"]?.ToString() ?? ""),
                                FormattaDataDatabase(r["DataChiusura"]?.ToString() ?? ""),
                                r["UltimoNumeroRegistrato"]?.ToString() ?? "",
                                r["Note"]?.ToString() ?? ""
                            );
                        }
                    }
                }
            }

            // Leaves no register selected, so no movements show until the user picks a row.
            dgvRegistriArchiviati.ClearSelection();
        }

        /// <summary>
        /// The button losing its check also raises CheckedChanged; the Checked test means only one
        /// reload happens per switch.
        /// </summary>
        private void rdbRegistro_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rdb = sender as RadioButton;

            if (rdb != null && rdb.Checked)
            {
                CaricaRegistriArchiviati();
                // Runs after the list reload so that no movements from the previous annex remain
                // visible.
                dgvDettaglioRegistro.Rows.Clear();
            }
        }

        /// <summary>
        /// Every selection change reloads the detail grid, including a cleared selection; in that
        /// case the load stops after emptying the grid.
        /// </summary>
        private void dgvRegistriArchiviati_SelectionChanged(object sender, EventArgs e)
        {
            CaricaDettaglioRegistro();
        }

        private void FiltroMovimenti_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rdb = sender as RadioButton;

            // As for the annex buttons, only the button being set reloads.
            if (rdb != null && rdb.Checked)
            {
                CaricaDettaglioRegistro();
            }
        }

        /// <summary>
        /// Fills the detail grid with the rows of the selected register, from RegistroA or
        /// RegistroB by the annex chosen, keeping only the movement type of the filter. Each row
        /// shows the Carico or Scarico side that it carries.
        /// </summary>
        private void CaricaDettaglioRegistro()
        {
            dgvDettaglioRegistro.Rows.Clear();

            // Columns are built on the first call only, and later calls just clear the rows.
            if (dgvDettaglioRegistro.Columns.Count == 0)
            {
                dgvDettaglioRegistro.Columns.Add("NumeroProgressivo", "N.");
                dgvDettaglioRegistro.Columns.Add("TipoMovimento", "Tipo");
                dgvDettaglioRegistro.Columns.Add("DataRegistrazione", "Data");
                dgvDettaglioRegistro.Columns.Add("NomeScientifico", "Nome scientifico");
                dgvDettaglioRegistro.Columns.Add("NomeComune", "Nome comune");
                dgvDettaglioRegistro.Columns.Add("Identificazione", "Identificazione");
                dgvDettaglioRegistro.Columns.Add("Quantita", "Quantità");
                dgvDettaglioRegistro.Columns.Add("DocumentoCites", "Documento CITES");
                dgvDettaglioRegistro.Columns.Add("CausaUscita", "Causa uscita");

                foreach (DataGridViewColumn col in dgvDettaglioRegistro.Columns)
                {
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }

            // With no register selected, the grid keeps its headers and stays empty.
            if (dgvRegistriArchiviati.SelectedRows.Count == 0)
                return;

            // The hidden Id cell holds the value read from RegistriCites and is converted to a
            // 64-bit parameter.
            long idRegistro = Convert.ToInt64(dgvRegistriArchiviati.SelectedRows[0].Cells["Id"].Value);
            // Annex B reads RegistroB; every other case, including annex A, reads RegistroA.
            string tabella = rdbRegistroB.Checked ? "RegistroB" : "RegistroA";
            // An empty string means no filter. With Tutto checked, @Tipo = '' is true and every
            // row passes. With Carico checked, only rows whose TipoMovimento is Carico remain.
            string tipo = rdbSoloCarico.Checked ? "Carico" : rdbSoloScarico.Checked ? "Scarico" : "";

            using (SqliteConnection conn = new SqliteConnection(Program.StringaConnessione))
            {
                conn.Open();

                // The table name comes only from the two literals above.
                string sql = @"
        SELECT
            NumeroProgressivo,
            TipoMovimento,
            COALESCE(DataRegistrazioneCarico, DataRegistrazioneScarico) AS DataRegistrazione,
            COALESCE(NomeScientificoCarico, NomeScientificoScarico) AS NomeScientifico,
            COALESCE(NomeComuneCarico, NomeComuneScarico) AS NomeComune,
            COALESCE(IdentificazioneCarico, IdentificazioneScarico) AS Identificazione,
            COALESCE(QuantitaCarico, QuantitaScarico) AS Quantita,
            COALESCE(DocumentoCitesCarico, DocumentoCitesScarico) AS DocumentoCites,
            CausaUscitaScarico
        FROM " + tabella + @"
        WHERE IdRegistroCites = @IdRegistroCites
          AND (@Tipo = '' OR TipoMovimento = @Tipo)
        ORDER BY NumeroProgressivo;";

                // Each COALESCE takes the Carico value when it is not NULL and otherwise the
                // Scarico one, so a row with NULL Carico columns shows its Scarico values.
                // CausaUscitaScarico has no Carico counterpart and is read directly.
                using (SqliteCommand cmd = new SqliteCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@IdRegistroCites", idRegistro);
                    cmd.Parameters.AddWithValue("@Tipo", tipo);

                    using (SqliteDataReader r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            // The nine values follow the column order created at the top of this
                            // method.
                            dgvDettaglioRegistro.Rows.Add(
                                r["NumeroProgressivo"],
                                r["TipoMovimento"]?.ToString() ?? "",
                                FormattaDataDatabase(r["DataRegistrazione"]?.ToString() ?? ""),
                                r["NomeScientifico"]?.ToString() ?? "",
                                r["NomeComune"]?.ToString() ?? "",
                                r["Identificazione"]?.ToString() ?? "",
                                r["Quantita"]?.ToString() ?? "",
                                r["DocumentoCites"]?.ToString() ?? "",
                                r["CausaUscitaScarico"]?.ToString() ?? ""
                            );
                        }
                    }
                }
            }

            // Leaves no movement highlighted after each reload.
            dgvDettaglioRegistro.ClearSelection();
        }

        /// <summary>
        /// Blank or whitespace input gives an empty string. Otherwise the trimmed text is tried
        /// against five patterns, and a match is rewritten as two-digit day, two-digit month and
        /// four-digit year. An ISO year-month-day value is reordered to day first, and a short
        /// day/month form is padded with leading zeros. Text that fits no pattern, such as a value
        /// carrying a time part, is returned as it was.
        /// </summary>
        private static string FormattaDataDatabase(string valore)
        {
            if (string.IsNullOrWhiteSpace(valore))
                return "";

            string[] formatiDb = {
        "yyyy-MM-dd",
        "dd/MM/yyyy",
        "d/M/yyyy",
        "dd/MM/yy",
        "d/M/yy"
    };

            // DateTimeStyles.None accepts no surrounding spaces, which is why the value is trimmed
            // first. Two-digit years are expanded by the invariant calendar's two-digit-year rule.
            if (DateTime.TryParseExact(
                valore.Trim(),
                formatiDb,
                System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.None,
                out DateTime data))
            {
                // In a custom format the slash is the current culture's date separator, so the
                // shown text uses that culture's separator.
                return data.ToString("dd/MM/yyyy");
            }

            // The untrimmed original is returned, so unparsed values appear exactly as stored.
            return valore;
        }

    }
}
