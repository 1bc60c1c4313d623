using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using RalbeTec.Configuration;

namespace RalbeTec.ILLiad.Reporting
{
    /// <summary>
    /// Builds one parameterized SELECT from a base statement and the filters a report request
    /// carries, then reads its rows. Every value goes in as a parameter.
    /// </summary>
    internal sealed class ReportQuery
    {
        private readonly StringBuilder sql;
        private readonly List<SqlParameter> parameters = new List<SqlParameter>();
        private string tail = string.Empty;
        private bool hasWhere;

        /// <param name="select">SELECT ... FROM ... [JOIN ...], without WHERE.</param>
        public ReportQuery(string select)
        {
            sql = new StringBuilder(select);
        }

        /// <summary>
        /// Adds a condition; {0}, {1}, ... in it stand for the values, passed as parameters.
        /// </summary>
        public ReportQuery Where(string condition, params object[] values)
        {
            string[] names = new string[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                names[i] = AddParameter(values[i]);
            }
            sql.Append(hasWhere ? " AND " : " WHERE ").Append(string.Format(condition, names));
            hasWhere = true;
            return this;
        }

        /// <summary>
        /// column &gt;= begin AND column &lt; end: the begin date counts, the end date does not.
        /// </summary>
        public ReportQuery Between(string column, DateTime begin, DateTime end)
        {
            return Where(column + " >= {0} AND " + column + " < {1}", begin, end);
        }

        /// <summary>
        /// Limits the column to the given sites; an empty collection means every site.
        /// </summary>
        public ReportQuery Sites(string column, StringCollection sites)
        {
            if (sites == null || sites.Count == 0)
            {
                return this;
            }
            List<object> values = new List<object>();
            foreach (string site in sites)
            {
                values.Add(site);
            }
            return Where(column + " IN (" + Placeholders(values.Count) + ")", values.ToArray());
        }

        /// <summary>
        /// Limits the library-symbol column to the libraries of the given groups; an empty list
        /// means every group.
        /// </summary>
        public ReportQuery Groups(string column, List<int> groups)
        {
            if (groups == null || groups.Count == 0)
            {
                return this;
            }
            object[] values = new object[groups.Count];
            for (int i = 0; i < groups.Count; i++)
            {
                values[i] = groups[i];
            }
            return Where(column + " IN (SELECT LenderString FROM GroupsLink WHERE GroupNumber IN (" + Placeholders(values.Length) + "))", values);
        }

        /// <summary>
        /// Text appended after the conditions, such as GROUP BY or ORDER BY.
        /// </summary>
        public ReportQuery Then(string text)
        {
            tail = " " + text;
            return this;
        }

        public DataTable Fill()
        {
            DataTable table = new DataTable();
            using (SqlConnection conn = Settings.CreateConnection())
            using (SqlCommand cmd = new SqlCommand(sql.ToString() + tail, conn))
            {
                cmd.Parameters.AddRange(parameters.ToArray());
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(table);
                }
            }
            return table;
        }

        private string AddParameter(object value)
        {
            string name = "@p" + parameters.Count;
            parameters.Add(new SqlParameter(name, value ?? DBNull.Value));
            return name;
        }

        private static string Placeholders(int count)
        {
            string[] marks = new string[count];
            for (int i = 0; i < count; i++)
            {
                marks[i] = "{" + i + "}";
            }
            return string.Join(", ", marks);
        }
    }
}
