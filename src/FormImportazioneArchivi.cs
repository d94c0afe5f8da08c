/*
 * Reads a whole text file, checks its header against the Esemplari columns, then inserts each data
 * line as a Carico movement plus a linked bird, all in one transaction. btnImporta_Click shows the
 * summary that Importa returns, or the message of any exception. The transaction is committed only
 * after the loop, so an error on any line rolls back every line of the file.
 */
using Microsoft.Data.Sqlite;

namespace GarneRel
{
    /// <summary>
    /// First load of the birds kept before the program was used. The file is semicolon-separated
    /// text whose first line names Esemplari columns. Each line becomes a Movimenti 'Carico' row
    /// already registered under its NumeroCaricoOrigine and an Esemplari row linked to it.
    /// </summary>
    public class FormImportazioneArchivi : Form
    {
        private Label lblEsito;

        public FormImportazioneArchivi()
        {
            InitializeComponent();
            ModuloCampi.CaricaIcona(this);
        }

        private void btnImporta_Click(object? sender, EventArgs e)
        {
            using var dialogo = new OpenFileDialog
            {
                Filter = "File di testo (*.txt;*.csv)|*.txt;*.csv|Tutti i file (*.*)|*.*"
            };

            if (dialogo.ShowDialog(this) != DialogResult.OK)
                return;

            try
            {
                lblEsito.Text = Importa(File.ReadAllLines(dialogo.FileName));
            }
            catch (Exception ex)
            {
                lblEsito.Text = "Importazione non eseguita: " + ex.Message;
            }

            MessageBox.Show(lblEsito.Text, "Importazione", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Imports every line in one transaction; a line without NomeComune is refused and listed.
        /// </summary>
        private static string Importa(string[] righe)
        {
            using var conn = new SqliteConnection(Program.StringaConnessione);
            conn.Open();

            // Only Esemplari columns may stand in the header: they are written into the SQL text.
            var colonneEsemplari = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            using (var pragma = new SqliteCommand("PRAGMA table_info(Esemplari);", conn))
            using (var reader = pragma.ExecuteReader())
                while (reader.Read())
                    colonneEsemplari.Add(reader["name"].ToString());

            // Id and IdMovimentoCarico are filled by the database and by the INSERT itself, so the
            // header may not name them.
            colonneEsemplari.Remove("Id");
            colonneEsemplari.Remove("IdMovimentoCarico");

            // An empty file gives no columns, which then fails the NomeComune test below; header
            // names are trimmed, while each line's cells are trimmed only when used.
            string[] colonne = righe.FirstOrDefault()?.Split(';').Select(c => c.Trim()).ToArray() ?? Array.Empty<string>();
            string? sconosciuta = colonne.FirstOrDefault(c => !colonneEsemplari.Contains(c));

            // For example, the header "NomeComune;Sesso;Colore" stops the import and names Colore
            // as the unknown column.
            if (sconosciuta != null || !colonne.Contains("NomeComune", StringComparer.OrdinalIgnoreCase))
                throw new InvalidOperationException(
                    "la prima riga deve elencare colonne di Esemplari, tra cui NomeComune" +
                    (sconosciuta != null ? " (colonna sconosciuta: " + sconosciuta + ")" : "") + ".");

            // indiceNome can't be -1 here because of the check above; indiceNumero is -1 when the
            // header has no NumeroCaricoOrigine.
            int indiceNome = Array.FindIndex(colonne, c => c.Equals("NomeComune", StringComparison.OrdinalIgnoreCase));
            int indiceNumero = Array.FindIndex(colonne, c => c.Equals("NumeroCaricoOrigine", StringComparison.OrdinalIgnoreCase));

            int importati = 0;
            var rifiutate = new List<int>();

            using var transazione = conn.BeginTransaction();

            // Starts at 1 to skip the header; n + 1 is the line number counted from 1, as listed
            // among the refused lines.
            for (int n = 1; n < righe.Length; n++)
            {
                if (string.IsNullOrWhiteSpace(righe[n]))
                    continue;

                string[] valori = righe[n].Split(';');

                // A line too short to reach the NomeComune cell, or with that cell blank, is
                // refused, but the import carries on.
                if (valori.Length <= indiceNome || string.IsNullOrWhiteSpace(valori[indiceNome]))
                {
                    rifiutate.Add(n + 1);
                    continue;
                }

                // Blank cells are left out, so their columns take the table's defaults.
                int[] piene = Enumerable.Range(0, colonne.Length)
                    .Where(i => i < valori.Length && valori[i].Trim() != "").ToArray();
                // With the header "NomeComune;Sesso;Voliera" and the line "Cocorita;;3", piene is
                // {0, 2}, elenco is "NomeComune, Voliera" and parametri is "@p0, @p2"; cells
                // beyond the header's count are ignored.
                string elenco = string.Join(", ", piene.Select(i => colonne[i]));
                string parametri = string.Join(", ", piene.Select(i => "@p" + i));

                // The SQL text holds only header names that passed the check; values go in as
                // parameters. Both tables get the same columns, so every header column must also
                // exist in Movimenti, and last_insert_rowid() links the bird to the movement just
                // inserted.
                using var cmd = new SqliteCommand($@"
                    INSERT INTO Movimenti (TipoMovimento, RegistroGenerato, NumeroMovimento, {elenco})
                    VALUES ('Carico', 1, @NumeroMovimento, {parametri});
                    INSERT INTO Esemplari (IdMovimentoCarico, {elenco})
                    VALUES (last_insert_rowid(), {parametri});", conn, transazione);

                foreach (int i in piene)
                    cmd.Parameters.AddWithValue("@p" + i, valori[i].Trim());

                // NumeroCaricoOrigine is also copied into NumeroMovimento; when the column is
                // missing or the cell is blank, the movement number is NULL.
                cmd.Parameters.AddWithValue("@NumeroMovimento",
                    indiceNumero >= 0 && indiceNumero < valori.Length && valori[indiceNumero].Trim() != ""
                        ? valori[indiceNumero].Trim()
                        : DBNull.Value);
                // A failure here throws out of the loop before Commit, so disposing the
                // transaction discards every line inserted so far.
                cmd.ExecuteNonQuery();
                importati++;
            }

            transazione.Commit();

            return $"Esemplari importati: {importati}." +
                   (rifiutate.Count > 0 ? " Righe rifiutate (manca NomeComune): " + string.Join(", ", rifiutate) + "." : "");
        }

        private void InitializeComponent()
        {
            Controls.Add(new Label
            {
                Text = "File di testo separato da punto e virgola: la prima riga elenca le colonne di Esemplari " +
                       "(NomeComune obbligatorio, NumeroCaricoOrigine per il numero di carico già registrato).",
                Location = new Point(12, 12),
                Size = new Size(460, 56)
            });
            ModuloCampi.AggiungiPulsante(this, "btnImporta", "Importa...", 12, 76, btnImporta_Click);
            lblEsito = new Label { Name = "lblEsito", Location = new Point(12, 116), Size = new Size(460, 40) };
            Controls.Add(lblEsito);

            ClientSize = new Size(484, 166);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Importazione iniziale pappagalli";
        }
    }
}
