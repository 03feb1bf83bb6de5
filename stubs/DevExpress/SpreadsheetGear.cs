// Stand-in for SpreadsheetGear (not served): GetWorkbook(...).GetDataSet(...) hands the workbook
// on to ExcelDataReader, one table a sheet, the first row as column names, values as text.
using System;
using System.Data;
using System.Globalization;
using System.IO;
using ExcelDataReader;

namespace SpreadsheetGear.Data
{
    [Flags]
    public enum GetDataFlags { None = 0, FormattedText = 1 }
}

namespace SpreadsheetGear
{
    public interface IWorkbook
    {
        DataSet GetDataSet(SpreadsheetGear.Data.GetDataFlags flags);
    }

    public static class Factory
    {
        public static IWorkbook GetWorkbook(string fileName, CultureInfo culture)
        {
            return new Workbook(fileName, culture);
        }

        class Workbook : IWorkbook
        {
            readonly string fileName;
            readonly CultureInfo culture;

            public Workbook(string fileName, CultureInfo culture) { this.fileName = fileName; this.culture = culture; }

            /// <summary>
            /// The flags are ignored and every value comes back as text converted with the given
            /// culture, unlike SpreadsheetGear, which gives typed values unless FormattedText is
            /// set.
            /// </summary>
            public DataSet GetDataSet(SpreadsheetGear.Data.GetDataFlags flags)
            {
                DataSet dataSet = new DataSet();
                using (FileStream stream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
                {
                    do
                    {
                        DataTable table = new DataTable(reader.Name);
                        bool header = true;
                        while (reader.Read())
                        {
                            if (header)
                            {
                                for (int i = 0; i < reader.FieldCount; i++)
                                {
                                    string name = Convert.ToString(reader.GetValue(i), culture);
                                    table.Columns.Add(string.IsNullOrEmpty(name) || table.Columns.Contains(name) ? "Column" + (i + 1) : name);
                                }
                                header = false;
                                continue;
                            }
                            DataRow row = table.NewRow();
                            for (int i = 0; i < table.Columns.Count && i < reader.FieldCount; i++)
                            {
                                object value = reader.GetValue(i);
                                row[i] = value == null ? (object)DBNull.Value : Convert.ToString(value, culture);
                            }
                            table.Rows.Add(row);
                        }
                        dataSet.Tables.Add(table);
                    } while (reader.NextResult());
                }
                return dataSet;
            }
        }
    }
}
