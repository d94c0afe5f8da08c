/*
 * Works directly on the SQLite file named in the Data Source of Program.StringaConnessione. Saving
 * copies that file to a path the user picks, restoring copies a picked file over it, and resetting
 * deletes it. Restore and reset both go through SostituisciDatabase, which clears pooled
 * connections before touching the file and calls DatabaseManager.InizializzaDatabase after. Errors
 * are reported in a message box, not thrown to the caller.
 */
using Microsoft.Data.Sqlite;

namespace GarneRel
{
    /// <summary>
    /// BACKUP: saves a copy of the database file, restores a copy over it, or replaces it with a
    /// new empty database.
    /// </summary>
    public class FormBackup : Form
    {
        public FormBackup()
        {
            InitializeComponent();
            ModuloCampi.CaricaIcona(this);
        }

        /// <summary>
        /// Taken from the connection string each time, so the file path always follows whatever
        /// Program.StringaConnessione names.
        /// </summary>
        private static string FileDatabase =>
            new SqliteConnectionStringBuilder(Program.StringaConnessione).DataSource;

        private void btnSalva_Click(object? sender, EventArgs e)
        {
            // The suggested file name carries the current date and time to the second, so
            // successive saves do not propose the same name.
            using var dialogo = new SaveFileDialog
            {
                Filter = "Database GarneRel (*.db)|*.db|Tutti i file (*.*)|*.*",
                FileName = "GarneRel_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".db"
            };

            if (dialogo.ShowDialog(this) != DialogResult.OK)
                return;

            try
            {
                // Closes idle pooled connections first, so none still holds the file while it is
                // read.
                SqliteConnection.ClearAllPools();
                // true overwrites an existing file at the chosen path.
                File.Copy(FileDatabase, dialogo.FileName, true);

                MessageBox.Show("Copia di sicurezza salvata in:\n" + dialogo.FileName, "Backup",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Errore durante il salvataggio:\n\n" + ex.Message, "Backup",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnRipristino_Click(object? sender, EventArgs e)
        {
            using var dialogo = new OpenFileDialog
            {
                Filter = "Database GarneRel (*.db)|*.db|Tutti i file (*.*)|*.*"
            };

            if (dialogo.ShowDialog(this) != DialogResult.OK)
                return;

            // The copy may come from an older version: InizializzaDatabase brings it up to date.
            SostituisciDatabase(() => File.Copy(dialogo.FileName, FileDatabase, true),
                "Archivio ripristinato correttamente.");
        }

        private void btnAzzeramento_Click(object? sender, EventArgs e)
        {
            // Button2 makes No the default answer, so pressing Enter does not wipe the data.
            if (MessageBox.Show("Cancellare tutti i dati? L'operazione non si può annullare.", "Azzeramento",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            // With the file deleted, InizializzaDatabase inside SostituisciDatabase builds the
            // tables again, leaving an empty database.
            SostituisciDatabase(() => File.Delete(FileDatabase), "Archivio azzerato.");
        }

        /// <summary>
        /// Closes every pooled connection, changes the database file and makes its tables again.
        /// </summary>
        private static void SostituisciDatabase(Action modifica, string messaggio)
        {
            try
            {
                // Clearing the pools must come before modifica, since a pooled connection left
                // open on the file could block the copy or the delete.
                SqliteConnection.ClearAllPools();
                modifica();
                // Runs only after modifica succeeds; if the copy or delete throws, this step is
                // skipped and the error is shown instead.
                DatabaseManager.InizializzaDatabase();

                MessageBox.Show(messaggio, "Backup", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Errore:\n\n" + ex.Message, "Backup", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            ModuloCampi.AggiungiPulsante(this, "btnSalva", "Salva", 12, 12, btnSalva_Click);
            ModuloCampi.AggiungiPulsante(this, "btnRipristino", "Ripristino", 132, 12, btnRipristino_Click);
            ModuloCampi.AggiungiPulsante(this, "btnAzzeramento", "Azzeramento", 252, 12, btnAzzeramento_Click);

            ClientSize = new Size(374, 52);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Backup";
        }
    }
}
