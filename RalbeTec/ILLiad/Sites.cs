using System;
using System.Collections.Specialized;
using System.Data.SqlClient;
using RalbeTec.Configuration;

namespace RalbeTec.ILLiad
{
    /// <summary>
    /// The processing sites of the database. Parents holds the NVTGC codes of the parent sites,
    /// the codes that requests and groups are filed under.
    /// </summary>
    [Serializable]
    public class Sites
    {
        private readonly StringCollection parents = new StringCollection();

        public Sites()
        {
            using (SqlConnection conn = Settings.CreateConnection())
            using (SqlCommand cmd = new SqlCommand("SELECT NVTGC FROM Sites WHERE ParentNVTGC IS NULL ORDER BY NVTGC", conn))
            {
                conn.Open();
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        parents.Add(reader.GetString(0));
                    }
                }
            }
        }

        public StringCollection Parents
        {
            get { return parents; }
        }
    }
}
