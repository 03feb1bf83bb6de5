/*
 * Wraps a book table as an in-memory DataTable and writes edits back to it. The constructor loads
 * the rows that match a caller-supplied SQL condition, ordered by num_doc. Callers then edit
 * HeaderTable, for example through a bound grid, and call Update. Update turns each row's RowState
 * into an INSERT, UPDATE or DELETE keyed on num_doc, all inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LORVAVEX.PROCNASA.DataAccess;
using LORVAVEX.PROCNASA.GLOBAL;
using Npgsql;

namespace LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer
{
    /// <summary>
    /// Registros de la tabla de un libro que cumplen una condición; Update guarda en la tabla los
    /// renglones agregados, modificados y borrados. La llave de la tabla es num_doc.
    /// </summary>
    public class CLS_BookDataset
    {
        const string KeyColumn = "num_doc";
        readonly string TableName;

        public DataTable HeaderTable { get; }

        /// <summary>
        /// Both arguments are placed into the SQL text as written, so each must be valid SQL. For
        /// example, the condition num_doc &gt; 0 yields SELECT * FROM t WHERE num_doc &gt; 0 ORDER
        /// BY num_doc.
        /// </summary>
        public CLS_BookDataset(string sqlTableName, string sqlWhereQuery)
        {
            TableName = sqlTableName;
            HeaderTable = SqlHelper.ExecuteDatatable(CONFIG.SystemConnectionString,
                string.Format("SELECT * FROM {0} WHERE {1} ORDER BY {2}", sqlTableName, sqlWhereQuery, KeyColumn));
            HeaderTable.TableName = sqlTableName;
        }

        /// <summary>Writes the added, changed and deleted rows in one transaction.</summary>
        public void Update()
        {
            // Every column except num_doc, compared without case, gets a positional parameter. For
            // columns num_doc, fecha and importe, an insert becomes INSERT INTO t (fecha, importe)
            // VALUES (@p0, @p1).
            List<DataColumn> columns = HeaderTable.Columns.Cast<DataColumn>().Where(c => !c.ColumnName.Equals(KeyColumn, StringComparison.OrdinalIgnoreCase)).ToList();
            using (NpgsqlConnection connection = new NpgsqlConnection(CONFIG.SystemConnectionString))
            {
                connection.Open();
                using (NpgsqlTransaction transaction = connection.BeginTransaction())
                {
                    foreach (DataRow row in HeaderTable.Rows)
                    {
                        NpgsqlCommand command = new NpgsqlCommand() { Connection = connection, Transaction = transaction };
                        switch (row.RowState)
                        {
                            case DataRowState.Added:
                                command.CommandText = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", TableName,
                                    string.Join(", ", columns.Select(c => c.ColumnName)), string.Join(", ", columns.Select((c, i) => "@p" + i)));
                                break;
                            case DataRowState.Modified:
                                command.CommandText = string.Format("UPDATE {0} SET {1} WHERE {2} = @key", TableName,
                                    string.Join(", ", columns.Select((c, i) => c.ColumnName + " = @p" + i)), KeyColumn);
                                command.Parameters.AddWithValue("key", row[KeyColumn]);
                                break;
                            case DataRowState.Deleted:
                                command.CommandText = string.Format("DELETE FROM {0} WHERE {1} = @key", TableName, KeyColumn);
                                // A deleted row's current values cannot be read, so the key comes
                                // from the Original version, and no value parameters are added
                                // below.
                                command.Parameters.AddWithValue("key", row[KeyColumn, DataRowVersion.Original]);
                                break;
                            default:
                                // Unchanged rows send no command.
                                continue;
                        }
                        if (row.RowState != DataRowState.Deleted)
                            for (int i = 0; i < columns.Count; i++)
                                command.Parameters.AddWithValue("p" + i, row[columns[i]] ?? DBNull.Value);
                        // A failing command throws before Commit, and disposing the uncommitted
                        // transaction rolls back every row written so far.
                        command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                }
            }
            // Runs only after a successful commit. Rows become Unchanged and deleted rows leave
            // the table, so a second Update sends nothing. After a failure, the row states remain
            // for a retry.
            HeaderTable.AcceptChanges();
        }
    }
}
