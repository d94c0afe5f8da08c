/*
 * Shows the rows of the SQLite table ConfigurazioneVoliere in a two-column grid of button numbers
 * and names, and lets the user rename them. The constructor builds the controls, defines the
 * columns, then loads the rows. Salva writes every name back inside one transaction. Ripristina
 * changes only the grid, so a reset reaches the database only after a later Salva. Rows are never
 * inserted or deleted.
 */
using Microsoft.Data.Sqlite;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarneRel
{
    public class FormConfigurazioneVoliere : Form
    {
        private System.ComponentModel.IContainer components = null;
        private DataGridView dgvConfigurazioneVoliere;
        private Button btnSalva;
        private Button btnRipristina;
        public FormConfigurazioneVoliere()
        {
            InitializeComponent();

            // Order matters here: CaricaConfigurazione adds each row as a pair of values by
            // position, so the two columns from ConfiguraGriglia must exist first.
            ConfiguraGriglia();
            CaricaConfigurazione();

            // Logo ufficiale per la finestra Voliere
            try
            {
                // Any failure while loading the icon is swallowed, including an unreadable file,
                // and the form keeps its default icon.
                string logoIco =
                    Program.PercorsoImmagine("Logo.ico");

                if (System.IO.File.Exists(logoIco))
                {
                    this.Icon =
                        new Icon(logoIco);
                }
            }
            catch
            {
                // Niente interruzioni se il file non esiste.
            }
        }

        private void ConfiguraGriglia()
        {
            // Clearing first means a second call rebuilds the two columns instead of adding
            // duplicates.
            dgvConfigurazioneVoliere.Columns.Clear();

            // The set of rows comes only from the table, so the user can rename buttons but never
            // add or remove them.
            dgvConfigurazioneVoliere.AllowUserToAddRows = false;
            dgvConfigurazioneVoliere.AllowUserToDeleteRows = false;
            dgvConfigurazioneVoliere.RowHeadersVisible = false;
            dgvConfigurazioneVoliere.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // The number is read-only because it is the key that btnSalva_Click uses in the WHERE
            // of its UPDATE.
            dgvConfigurazioneVoliere.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "NumeroPulsante",
                HeaderText = "Pulsante",
                ReadOnly = true,
                Width = 90
            });

            dgvConfigurazioneVoliere.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "NomeVoliera",
                HeaderText = "Nome",
                ReadOnly = false,
                Width = 150
            });
        }

        private void CaricaConfigurazione()
        {
            dgvConfigurazioneVoliere.Rows.Clear();

            using var conn = new SqliteConnection(Program.StringaConnessione);
            conn.Open();

            const string sql = @"
        SELECT
            NumeroPulsante,
            NomeVoliera
        FROM ConfigurazioneVoliere
        ORDER BY NumeroPulsante;";

            using var cmd = new SqliteCommand(sql, conn);
            using var reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                // The values fill the columns in order: the integer button number first, then the
                // name.
                dgvConfigurazioneVoliere.Rows.Add(
                    reader.GetInt32(0),
                    reader.GetString(1)
                );
            }
        }

        private void btnSalva_Click(object sender, EventArgs e)
        {
            try
            {
                using var conn = new SqliteConnection(Program.StringaConnessione);
                conn.Open();

                // If any row throws, Commit is skipped and disposing the transaction rolls back
                // every update already made, so the table is never left half saved.
                using var transaction = conn.BeginTransaction();

                foreach (DataGridViewRow row in dgvConfigurazioneVoliere.Rows)
                {
                    if (row.IsNewRow)
                        continue;

                    int numeroPulsante = Convert.ToInt32(
                        row.Cells["NumeroPulsante"].Value
                    );

                    string nomeVoliera =
                        row.Cells["NomeVoliera"].Value?.ToString()?.Trim() ?? "";

                    // Se il nome viene lasciato vuoto,
                    // viene ripristinato il numero come nome predefinito.
                    if (string.IsNullOrWhiteSpace(nomeVoliera))
                    {
                        // For example, if the cell for button 7 is cleared or holds only spaces,
                        // the name "7" is saved.
                        nomeVoliera = numeroPulsante.ToString();
                    }

                    const string sql = @"
            UPDATE ConfigurazioneVoliere
            SET NomeVoliera = @NomeVoliera
            WHERE NumeroPulsante = @NumeroPulsante;";

                    // Each row gets its own command, bound to the shared transaction. An UPDATE
                    // whose number matches no row changes nothing and raises no error.
                    using var cmd = new SqliteCommand(sql, conn, transaction);
                    cmd.Parameters.AddWithValue("@NomeVoliera", nomeVoliera);
                    cmd.Parameters.AddWithValue("@NumeroPulsante", numeroPulsante);

                    cmd.ExecuteNonQuery();
                }

                transaction.Commit();

                MessageBox.Show(
                    "Configurazione delle voliere salvata correttamente.",
                    "Voliere",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                );
            }
            catch (Exception ex)
            {
                // The error is shown rather than rethrown, so the form stays open with the edited
                // names for another try.
                MessageBox.Show(
                    "Errore durante il salvataggio della configurazione:\n\n" +
                    ex.Message,
                    "Voliere",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }

        private void btnRipristina_Click(object sender, EventArgs e)
        {
            // Button2 makes No the default, so pressing Enter does not reset the names.
            DialogResult risposta = MessageBox.Show(
                "Ripristinare tutti i nomi dei pulsanti ai valori predefiniti da 1 a 108?",
                "Ripristina configurazione",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2
            );

            if (risposta != DialogResult.Yes)
                return;

            // Each name becomes its own button number, so button 12 gets "12". Only the cells
            // change, and nothing is written until Salva.
            foreach (DataGridViewRow row in dgvConfigurazioneVoliere.Rows)
            {
                if (row.IsNewRow)
                    continue;

                int numeroPulsante = Convert.ToInt32(
                    row.Cells["NumeroPulsante"].Value
                );

                row.Cells["NomeVoliera"].Value =
                    numeroPulsante.ToString();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is set to null and never assigned in this class, so only the base
            // disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is anchored top, bottom and left, so it grows in height with the window, while
        /// the two buttons stay pinned to the bottom corners.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvConfigurazioneVoliere = new System.Windows.Forms.DataGridView();
            this.btnSalva = new System.Windows.Forms.Button();
            this.btnRipristina = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfigurazioneVoliere)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvConfigurazioneVoliere
            // 
            this.dgvConfigurazioneVoliere.Anchor = ((System.Windows.Forms.AnchorStyles)
            ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left));
            this.dgvConfigurazioneVoliere.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvConfigurazioneVoliere.Location = new System.Drawing.Point(12, 12);
            this.dgvConfigurazioneVoliere.Name = "dgvConfigurazioneVoliere";
            this.dgvConfigurazioneVoliere.Size = new System.Drawing.Size(240, 384);
            this.dgvConfigurazioneVoliere.TabIndex = 0;
            // 
            // btnSalva
            // 
            this.btnSalva.Anchor = ((System.Windows.Forms.AnchorStyles)
            ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSalva.Location = new System.Drawing.Point(177, 415);
            this.btnSalva.Name = "btnSalva";
            this.btnSalva.Size = new System.Drawing.Size(75, 23);
            this.btnSalva.TabIndex = 1;
            this.btnSalva.Text = "Salva";
            this.btnSalva.UseVisualStyleBackColor = true;
            this.btnSalva.Click += new System.EventHandler(this.btnSalva_Click);
            // 
            // btnRipristina
            // 
            this.btnRipristina.Anchor = ((System.Windows.Forms.AnchorStyles)
            ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRipristina.Location = new System.Drawing.Point(12, 415);
            this.btnRipristina.Name = "btnRipristina";
            this.btnRipristina.Size = new System.Drawing.Size(75, 23);
            this.btnRipristina.TabIndex = 2;
            this.btnRipristina.Text = "Ripristina";
            this.btnRipristina.UseVisualStyleBackColor = true;
            this.btnRipristina.Click += new System.EventHandler(this.btnRipristina_Click);
            // 
            // FormConfigurazioneVoliere
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(264, 450);
            this.Controls.Add(this.btnRipristina);
            this.Controls.Add(this.btnSalva);
            this.Controls.Add(this.dgvConfigurazioneVoliere);
            this.Name = "FormConfigurazioneVoliere";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configurazione Voliere";
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfigurazioneVoliere)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
