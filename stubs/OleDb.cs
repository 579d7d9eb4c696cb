// Stand-in for the Jet OLE DB provider (System.Data.OleDb), which Mono does not implement: a
// connection names a file that holds the database in DataSet XML, and an adapter fills a table
// from a SELECT of named columns FROM one table. Compiled into the add-in on non-Windows builds
// only, where these types win over System.Data's (CS0436). Not the real provider.
using System.IO;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        private readonly string m_dataSource;

        public OleDbConnection(string connectionString)
        {
            foreach (string part in connectionString.Split(';'))
            {
                string[] pair = part.Split(new[] { '=' }, 2);
                if (pair.Length == 2 && pair[0].Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    m_dataSource = pair[1].Trim();
            }
        }

        internal DataSet Database { get; private set; }

        public void Open()
        {
            if (m_dataSource == null || !File.Exists(m_dataSource))
                throw new InvalidOperationException("Could not find file '" + m_dataSource + "'.");
            Database = new DataSet();
            Database.ReadXml(m_dataSource);
        }

        public void Close() { Database = null; }
        public void Dispose() { Close(); }
    }

    public sealed class OleDbDataAdapter
    {
        private static readonly Regex s_select = new Regex(@"^\s*SELECT\s+(.+?)\s+FROM\s+(\w+)\s*;?\s*$", RegexOptions.IgnoreCase);
        private readonly string m_selectCommandText;
        private readonly OleDbConnection m_connection;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            m_selectCommandText = selectCommandText;
            m_connection = selectConnection;
        }

        /// <summary>Adds the selected columns, in the SELECT's order, and one row a record.</summary>
        public int Fill(DataTable dataTable)
        {
            Match select = s_select.Match(m_selectCommandText);
            if (!select.Success || m_connection.Database == null)
                throw new InvalidOperationException("Cannot run '" + m_selectCommandText + "'.");
            DataTable source = m_connection.Database.Tables[select.Groups[2].Value];
            if (source == null)
                throw new InvalidOperationException("No table '" + select.Groups[2].Value + "'.");
            string[] columns = select.Groups[1].Value.Split(',');
            for (int i = 0; i < columns.Length; i++)
            {
                columns[i] = columns[i].Trim();
                if (!source.Columns.Contains(columns[i]))
                    throw new InvalidOperationException("No column '" + columns[i] + "' in " + source.TableName + ".");
                if (!dataTable.Columns.Contains(columns[i]))
                    dataTable.Columns.Add(columns[i], source.Columns[columns[i]].DataType);
            }
            foreach (DataRow record in source.Rows)
            {
                DataRow row = dataTable.NewRow();
                foreach (string column in columns)
                    row[column] = record[column];
                dataTable.Rows.Add(row);
            }
            return source.Rows.Count;
        }
    }
}
