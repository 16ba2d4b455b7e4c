// Stand-in for the Jet OLE DB provider (System.Data.OleDb with Provider=Microsoft.Jet.OLEDB.4.0 and
// "Excel 8.0"), which exists only on Windows; Mono's OleDbConnection.Open throws "OleDb is not
// implemented". Compiled into the program only when it is not built on Windows, where these types
// take the place of Mono's. The workbook is read by ExcelDataReader: the sheets are listed as Jet
// lists them ("Sheet1$"), and "select * from [Sheet1$]" fills a table with that sheet, its first
// row giving the column titles.
using System.IO;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace System.Data.OleDb
{
    public static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }

    public class OleDbConnection
    {
        readonly string dataSource;
        DataTable tables;

        public OleDbConnection(string connectionString)
        {
            dataSource = Regex.Match(connectionString, @"Data Source=([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value;
        }

        /// <summary>Opens the workbook and reads the names of its sheets.</summary>
        public void Open()
        {
            tables = new DataTable();
            tables.Columns.Add("TABLE_NAME");
            tables.Columns.Add("TABLE_TYPE");
            using (IExcelDataReader reader = Read())
            {
                do
                {
                    tables.Rows.Add(reader.Name + "$", "TABLE");
                } while (reader.NextResult());
            }
        }

        /// <summary>Nothing stays open: Open has read the workbook and closed it.</summary>
        public void Close()
        {
        }

        /// <summary>The workbook's sheets, whatever the restrictions (all of them are tables).</summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            return tables;
        }

        internal IExcelDataReader Read()
        {
            return ExcelReaderFactory.CreateReader(new FileStream(dataSource, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
        }
    }

    public class OleDbDataAdapter
    {
        readonly string sheet;
        readonly OleDbConnection connection;

        public OleDbDataAdapter(string selectCommandText, string selectConnectionString)
        {
            sheet = Regex.Match(selectCommandText, @"\[(.*)\$\]").Groups[1].Value;
            connection = new OleDbConnection(selectConnectionString);
        }

        /// <summary>Fills the table with the sheet's rows under its first row's titles.</summary>
        public int Fill(DataTable dataTable)
        {
            using (IExcelDataReader reader = connection.Read())
            {
                while (reader.Name != sheet)
                {
                    if (!reader.NextResult()) { throw new InvalidOperationException("The sheet '" + sheet + "$' does not exist."); }
                }
                int rows = 0;
                bool titles = true;
                while (reader.Read())
                {
                    if (titles)
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            string title = Convert.ToString(reader.GetValue(i));
                            dataTable.Columns.Add(string.IsNullOrEmpty(title) ? "F" + (i + 1) : title);
                        }
                        titles = false;
                        continue;
                    }
                    DataRow row = dataTable.NewRow();
                    for (int i = 0; i < dataTable.Columns.Count; i++)
                    {
                        row[i] = reader.IsDBNull(i) ? (object)DBNull.Value : Convert.ToString(reader.GetValue(i), Globalization.CultureInfo.InvariantCulture);
                    }
                    dataTable.Rows.Add(row);
                    rows++;
                }
                return rows;
            }
        }
    }
}
