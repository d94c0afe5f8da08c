using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Data.Sqlite;

namespace GarneRel;

/// <summary>
/// Reads and writes the single Licenza row. The program is fully enabled only while that row is
/// active, belongs to this computer and has not expired.
/// </summary>
internal static class LicenzaManager
{
    /// <summary>
    /// This computer's id: a hash of the machine and user names, the same at every start.
    /// </summary>
    public static string IdComputer
    {
        get
        {
            using var sha = SHA256.Create();
            byte[] hash = sha.ComputeHash(
                Encoding.UTF8.GetBytes(Environment.MachineName + "|" + Environment.UserName));
            return BitConverter.ToString(hash, 0, 8).Replace("-", "");
        }
    }

    /// <summary>
    /// The stored licence, or null when the table has no row.
    /// </summary>
    public static DatiLicenza? LeggiLicenza()
    {
        using var conn = new SqliteConnection(Program.StringaConnessione);
        conn.Open();

        using var cmd = new SqliteCommand(
            @"SELECT Attiva, Email, IdComputer, DataAttivazione, DataScadenza, CodiceLicenza, TipoLicenza
              FROM Licenza ORDER BY Id LIMIT 1;", conn);
        using var reader = cmd.ExecuteReader();

        if (!reader.Read())
            return null;

        return new DatiLicenza
        {
            Attiva = Convert.ToInt32(reader["Attiva"]) == 1,
            Email = reader["Email"]?.ToString() ?? "",
            IdComputer = reader["IdComputer"]?.ToString() ?? "",
            DataAttivazione = reader["DataAttivazione"]?.ToString() ?? "",
            DataScadenza = reader["DataScadenza"]?.ToString() ?? "",
            CodiceLicenza = reader["CodiceLicenza"]?.ToString() ?? "",
            TipoLicenza = reader["TipoLicenza"]?.ToString() ?? ""
        };
    }

    public static bool LicenzaAttivaEValida()
    {
        try
        {
            DatiLicenza? licenza = LeggiLicenza();

            if (licenza == null || !licenza.Attiva || licenza.IdComputer != IdComputer)
                return false;

            // An unreadable expiry date counts as expired.
            return DateTime.TryParseExact(licenza.DataScadenza, "dd/MM/yyyy",
                       CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime scadenza)
                   && scadenza >= DateTime.Today;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Asks the licence service for the licence of this computer and, when it grants one, writes
    /// the signed data into the Licenza row. Returns the service's message.
    /// </summary>
    public static bool AttivaLicenza(string email, string codiceLicenza, out string messaggio)
    {
        DatiLicenzaFirmata? firmata =
            ServizioLicenze.RichiediLicenza(email, codiceLicenza, IdComputer, out messaggio);

        if (firmata == null)
            return false;

        using var conn = new SqliteConnection(Program.StringaConnessione);
        conn.Open();

        using var cmd = new SqliteCommand(
            @"INSERT OR REPLACE INTO Licenza
              (Id, Email, IdComputer, DataAttivazione, DataScadenza, CodiceLicenza, TipoLicenza, Attiva, DataUltimaVerifica)
              VALUES (1, @Email, @IdComputer, @DataAttivazione, @DataScadenza, @CodiceLicenza, @TipoLicenza, 1, @Oggi);", conn);
        cmd.Parameters.AddWithValue("@Email", firmata.Email);
        cmd.Parameters.AddWithValue("@IdComputer", firmata.IdComputer);
        cmd.Parameters.AddWithValue("@DataAttivazione", firmata.DataAttivazione);
        cmd.Parameters.AddWithValue("@DataScadenza", firmata.DataScadenza);
        cmd.Parameters.AddWithValue("@CodiceLicenza", codiceLicenza);
        cmd.Parameters.AddWithValue("@TipoLicenza", firmata.TipoLicenza);
        cmd.Parameters.AddWithValue("@Oggi", DateTime.Today.ToString("dd/MM/yyyy"));
        cmd.ExecuteNonQuery();

        return true;
    }
}
