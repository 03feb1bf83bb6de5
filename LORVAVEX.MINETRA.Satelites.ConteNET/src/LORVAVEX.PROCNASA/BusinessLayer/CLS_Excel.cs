using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using ExcelDataReader;

namespace LORVAVEX.PROCNASA.BusinessLayer
{
    /// <summary>Lectura de libros de Excel (.xls y .xlsx) y apertura de archivos exportados.</summary>
    public class CLS_Excel
    {
        /// <summary>Cada hoja como una tabla; el primer renglón da los nombres de las columnas.</summary>
        public static DataSet GetExcelDataXLSX(string path)
        {
            DataSet dataSet = new DataSet();
            using (FileStream stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    DataTable table = new DataTable(reader.Name);
                    while (reader.Read())
                    {
                        if (table.Columns.Count == 0)
                        {
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                string name = Convert.ToString(reader.GetValue(i)).Trim();
                                table.Columns.Add(name.Length == 0 || table.Columns.Contains(name) ? "Column" + (i + 1) : name, typeof(object));
                            }
                            continue;
                        }
                        object[] values = new object[table.Columns.Count];
                        for (int i = 0; i < values.Length; i++)
                            values[i] = i < reader.FieldCount ? reader.GetValue(i) ?? DBNull.Value : DBNull.Value;
                        table.Rows.Add(values);
                    }
                    dataSet.Tables.Add(table);
                } while (reader.NextResult());
            }
            return dataSet;
        }

        public static void OpenExcelFile(string path)
        {
            Process.Start(path);
        }
    }

    /// <summary>Tabla de ayuda y los dos campos que se muestran de ella.</summary>
    public class CLS_TabEstInfo
    {
        public string TableName { get; set; }
        public string Field1 { get; set; }
        public string Field2 { get; set; }
    }

    public class CLS_HELP
    {
        /// <summary>NUM_DOC y los dos campos de la tabla de ayuda; filter es una condición opcional.</summary>
        public DataTable GetHelpTable(CLS_TabEstInfo tabInfo, string filter)
        {
            string query = string.Format("SELECT num_doc AS \"NUM_DOC\", {1} AS \"{1}\", {2} AS \"{2}\" FROM {0}{3} ORDER BY num_doc",
                tabInfo.TableName, tabInfo.Field1, tabInfo.Field2, string.IsNullOrWhiteSpace(filter) ? "" : " WHERE " + filter);
            return LORVAVEX.PROCNASA.DataAccess.SqlHelper.ExecuteDatatable(LORVAVEX.PROCNASA.GLOBAL.CONFIG.SystemConnectionString, query);
        }
    }
}
