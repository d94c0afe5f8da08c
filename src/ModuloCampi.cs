using Microsoft.Data.Sqlite;

namespace GarneRel;

/// <summary>
/// Builds the label and text box pairs of the data-entry forms and moves their values to and
/// from a table row. Each field's Tag holds the name of its column.
/// </summary>
internal static class ModuloCampi
{
    /// <summary>
    /// Adds a label at (x, y) and, under it, a text box named "txt" + the column.
    /// </summary>
    public static TextBox AggiungiCampo(
        Control contenitore, string colonna, string etichetta, int x, int y, int larghezza = 220)
    {
        contenitore.Controls.Add(new Label
        {
            Text = etichetta,
            Location = new Point(x, y),
            AutoSize = true
        });

        var campo = new TextBox
        {
            Name = "txt" + colonna,
            Tag = colonna,
            Location = new Point(x, y + 18),
            Width = larghezza
        };
        contenitore.Controls.Add(campo);
        return campo;
    }

    /// <summary>
    /// Adds the fields (column, label) in rows of the given number of columns, from (x, y) on.
    /// </summary>
    public static void AggiungiCampi(
        Control contenitore, (string colonna, string etichetta)[] campi, int x, int y, int colonne = 2)
    {
        for (int i = 0; i < campi.Length; i++)
            AggiungiCampo(contenitore, campi[i].colonna, campi[i].etichetta,
                x + i % colonne * 240, y + i / colonne * 46);
    }

    public static Button AggiungiPulsante(
        Control contenitore, string nome, string testo, int x, int y, EventHandler clic)
    {
        var pulsante = new Button
        {
            Name = nome,
            Text = testo,
            Location = new Point(x, y),
            Size = new Size(110, 28)
        };
        pulsante.Click += clic;
        contenitore.Controls.Add(pulsante);
        return pulsante;
    }

    /// <summary>
    /// The fields of a form that are bound to a column: text boxes, check boxes and combo boxes
    /// with a Tag.
    /// </summary>
    public static List<Control> Campi(Control contenitore)
    {
        var campi = new List<Control>();

        foreach (Control c in contenitore.Controls)
        {
            if (c.Tag is string && (c is TextBox || c is CheckBox || c is ComboBox))
                campi.Add(c);

            campi.AddRange(Campi(c));
        }

        return campi;
    }

    public static void ImpostaValore(Control campo, object? valore)
    {
        if (campo is CheckBox spunta)
            spunta.Checked = valore != null && valore != DBNull.Value && Convert.ToInt32(valore) == 1;
        else
            campo.Text = valore == null || valore == DBNull.Value ? "" : valore.ToString();
    }

    public static void SvuotaCampi(Control contenitore)
    {
        foreach (Control campo in Campi(contenitore))
            ImpostaValore(campo, null);
    }

    public static object LeggiValore(Control campo) =>
        campo is CheckBox spunta ? (spunta.Checked ? 1 : 0) : campo.Text.Trim();

    /// <summary>
    /// Fills the fields from the row of the table whose key is id; with no such row they are
    /// emptied. Returns whether the row exists.
    /// </summary>
    public static bool CaricaRiga(Control contenitore, string tabella, string chiave, long id)
    {
        using var conn = new SqliteConnection(Program.StringaConnessione);
        conn.Open();

        using var cmd = new SqliteCommand($"SELECT * FROM {tabella} WHERE {chiave} = @Id;", conn);
        cmd.Parameters.AddWithValue("@Id", id);
        using var reader = cmd.ExecuteReader();

        bool trovata = reader.Read();

        foreach (Control campo in Campi(contenitore))
            ImpostaValore(campo, trovata ? reader[(string)campo.Tag] : null);

        return trovata;
    }

    /// <summary>
    /// Writes the fields into the row of the table whose key is id: a new row when id is null,
    /// otherwise that row, inserted when missing. Columns without a field keep their values.
    /// Returns the row's key.
    /// </summary>
    public static long SalvaRiga(Control contenitore, string tabella, string chiave, long? id)
    {
        List<Control> campi = Campi(contenitore);

        using var conn = new SqliteConnection(Program.StringaConnessione);
        conn.Open();

        string colonne = string.Join(", ", campi.Select(c => c.Tag));
        string valori = string.Join(", ", campi.Select(c => "@" + c.Tag));
        string assegnazioni = string.Join(", ", campi.Select(c => $"{c.Tag} = @{c.Tag}"));

        using var cmd = new SqliteCommand(
            id == null
                ? $"INSERT INTO {tabella} ({colonne}) VALUES ({valori}); SELECT last_insert_rowid();"
                : $@"INSERT INTO {tabella} ({chiave}, {colonne}) VALUES (@Id, {valori})
                     ON CONFLICT ({chiave}) DO UPDATE SET {assegnazioni}; SELECT @Id;",
            conn);
        cmd.Parameters.AddWithValue("@Id", (object?)id ?? DBNull.Value);

        foreach (Control campo in campi)
            cmd.Parameters.AddWithValue("@" + campo.Tag, LeggiValore(campo));

        return Convert.ToInt64(cmd.ExecuteScalar());
    }

    /// <summary>
    /// Saves the form's fields into the single row with key 1 of the table and closes the form;
    /// an error is shown and the form stays open.
    /// </summary>
    public static void SalvaRigaUnicaEChiudi(Form form, string tabella, string chiave)
    {
        try
        {
            SalvaRiga(form, tabella, chiave, 1);

            MessageBox.Show("Dati salvati correttamente.", form.Text,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
            form.Close();
        }
        catch (Exception ex)
        {
            MessageBox.Show("Errore durante il salvataggio:\n\n" + ex.Message, form.Text,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// Deletes the row after the user confirms; returns whether it was deleted.
    /// </summary>
    public static bool EliminaDopoConferma(string tabella, string chiave, long? id, string domanda, string titolo)
    {
        if (id == null ||
            MessageBox.Show(domanda, titolo, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            return false;

        using var conn = new SqliteConnection(Program.StringaConnessione);
        conn.Open();

        using var cmd = new SqliteCommand($"DELETE FROM {tabella} WHERE {chiave} = @Id;", conn);
        cmd.Parameters.AddWithValue("@Id", id.Value);
        cmd.ExecuteNonQuery();
        return true;
    }

    /// <summary>
    /// Binds the grid to the rows of a query; each parameter is a (name, value) pair.
    /// </summary>
    public static void CaricaGriglia(DataGridView griglia, string sql, params (string, object)[] parametri)
    {
        using var conn = new SqliteConnection(Program.StringaConnessione);
        conn.Open();

        using var cmd = new SqliteCommand(sql, conn);
        foreach (var (nome, valore) in parametri)
            cmd.Parameters.AddWithValue(nome, valore);

        using var reader = cmd.ExecuteReader();
        var tabella = new System.Data.DataTable();
        tabella.Load(reader);
        griglia.DataSource = tabella;
    }

    /// <summary>
    /// A read-only grid that selects whole rows, placed at the given bounds.
    /// </summary>
    public static DataGridView AggiungiGriglia(Control contenitore, string nome, Rectangle area)
    {
        var griglia = new DataGridView
        {
            Name = nome,
            Bounds = area,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            MultiSelect = false,
            RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            BackgroundColor = Color.WhiteSmoke
        };
        contenitore.Controls.Add(griglia);
        return griglia;
    }

    /// <summary>
    /// The key of the grid's current row, read from its "Id" column; null with no row.
    /// </summary>
    public static long? IdSelezionato(DataGridView griglia, string colonna = "Id") =>
        griglia.CurrentRow?.Cells[colonna].Value is object valore && valore != DBNull.Value
            ? Convert.ToInt64(valore)
            : null;

    /// <summary>
    /// Loads the form icon from the images folder; a missing or unreadable file keeps the default.
    /// </summary>
    public static void CaricaIcona(Form form)
    {
        try
        {
            string percorsoIcona = Program.PercorsoImmagine("Logo.ico");
            if (File.Exists(percorsoIcona))
                form.Icon = new Icon(percorsoIcona);
        }
        catch
        {
        }
    }
}
