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
    /// The fields of a form that are bound to a column: text boxes and check boxes with a Tag.
    /// </summary>
    public static List<Control> Campi(Control contenitore)
    {
        var campi = new List<Control>();

        foreach (Control c in contenitore.Controls)
        {
            if (c.Tag is string && (c is TextBox || c is CheckBox))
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
    /// Writes the fields into the row of the table whose key is id, inserting it when missing.
    /// Columns without a field keep their values.
    /// </summary>
    public static void SalvaRiga(Control contenitore, string tabella, string chiave, long id)
    {
        List<Control> campi = Campi(contenitore);

        using var conn = new SqliteConnection(Program.StringaConnessione);
        conn.Open();
        using var transazione = conn.BeginTransaction();

        using (var inserisci = new SqliteCommand(
                   $"INSERT OR IGNORE INTO {tabella} ({chiave}) VALUES (@Id);", conn, transazione))
        {
            inserisci.Parameters.AddWithValue("@Id", id);
            inserisci.ExecuteNonQuery();
        }

        string assegnazioni = string.Join(", ", campi.Select(c => $"{c.Tag} = @{c.Tag}"));

        using (var aggiorna = new SqliteCommand(
                   $"UPDATE {tabella} SET {assegnazioni} WHERE {chiave} = @Id;", conn, transazione))
        {
            aggiorna.Parameters.AddWithValue("@Id", id);

            foreach (Control campo in campi)
                aggiorna.Parameters.AddWithValue("@" + campo.Tag, LeggiValore(campo));

            aggiorna.ExecuteNonQuery();
        }

        transazione.Commit();
    }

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
