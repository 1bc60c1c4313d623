using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;

namespace RalbeTec.Configuration
{
    /// <summary>
    /// Application-wide settings: the product and application name, and the logon settings that
    /// say where the database is.
    /// </summary>
    public static class Settings
    {
        private static string connectionString;

        public static string ApplicationName { get; set; }

        public static Product Product { get; set; }

        /// <summary>
        /// Reads the logon settings file: one "Name=Value" line each for Server, Port, Database,
        /// User and Password; blank lines and lines starting with # are skipped.
        /// </summary>
        public static void InitializeLogonSettings(string path)
        {
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string line in File.ReadAllLines(path))
            {
                string text = line.Trim();
                int equals = text.IndexOf('=');
                if (text.Length == 0 || text.StartsWith("#") || equals < 0)
                {
                    continue;
                }
                values[text.Substring(0, equals).Trim()] = text.Substring(equals + 1).Trim();
            }

            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            string port;
            builder.DataSource = values.TryGetValue("Port", out port) && port.Length > 0 ? values["Server"] + "," + port : values["Server"];
            builder.InitialCatalog = values["Database"];
            builder.UserID = values["User"];
            builder.Password = values["Password"];
            builder.Encrypt = false;
            builder.Pooling = false;
            builder.ApplicationName = ApplicationName ?? string.Empty;
            connectionString = builder.ConnectionString;
        }

        /// <summary>
        /// A new connection to the database named by the logon settings; the caller opens it.
        /// </summary>
        public static SqlConnection CreateConnection()
        {
            return new SqlConnection(connectionString);
        }
    }
}
