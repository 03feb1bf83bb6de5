/*
 * Finds a book in the eBooks registry by name or by Id. It returns the book's Id, its name and the
 * name of the table that holds its records. Both lookups share one query runner on the system
 * connection.
 */
using System;
using System.Data;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.PROCNASA.DataAccess;
using LORVAVEX.PROCNASA.GLOBAL;
using Npgsql;

namespace LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects
{
    /// <summary>Un libro del registro de libros y la tabla que guarda sus registros.</summary>
    public class CLS_BookInfo
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string HeaderTableName { get; set; }
    }
}

namespace LORVAVEX.MINETRA.CoreFoundation.eBOOK.BusinessLayer
{
    public class CLS_Book
    {
        /// <summary>El libro con ese nombre, o null si no está en el registro.</summary>
        public CLS_BookInfo GetBook(string name)
        {
            return Read("SELECT Id, Name, HeaderTableName FROM eBooks WHERE Name = @value", name);
        }

        public CLS_BookInfo GetBook(int id)
        {
            return Read("SELECT Id, Name, HeaderTableName FROM eBooks WHERE Id = @value", id);
        }

        CLS_BookInfo Read(string query, object value)
        {
            DataTable table = SqlHelper.ExecuteDatatable(CONFIG.SystemConnectionString, query, new NpgsqlParameter("value", value));
            if (table.Rows.Count == 0)
                return null;
            DataRow row = table.Rows[0];
            return new CLS_BookInfo() { Id = Convert.ToInt32(row["Id"]), Name = row["Name"].ToString(), HeaderTableName = row["HeaderTableName"].ToString() };
        }
    }
}
