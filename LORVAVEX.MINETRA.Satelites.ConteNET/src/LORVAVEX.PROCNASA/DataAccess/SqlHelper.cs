/*
 * Runs SQL against PostgreSQL through Npgsql; each call opens its own connection from the string
 * it is given and disposes it before returning, so no connection is shared between calls. Queries
 * come back as a filled DataTable, commands as a row count, and a bare open attempt serves as the
 * connection check.
 */
using System;
using System.Data;
using Npgsql;

namespace LORVAVEX.PROCNASA.DataAccess
{
    /// <summary>
    /// Acceso a datos: ejecuta comandos SQL sobre el servidor PostgreSQL de la cadena de conexión.
    /// Los valores se pasan siempre como parámetros.
    /// </summary>
    public static class SqlHelper
    {
        public static DataTable ExecuteDatatable(string connectionString, string commandText, params NpgsqlParameter[] parameters)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(commandText, connection))
            {
                command.Parameters.AddRange(parameters);
                DataTable table = new DataTable();
                using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(command))
                {
                    // No Open call here: the data adapter opens the closed connection for the fill
                    // and closes it again.
                    adapter.Fill(table);
                }
                return table;
            }
        }

        public static int ExecuteNonQuery(string connectionString, string commandText, params NpgsqlParameter[] parameters)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(commandText, connection))
            {
                command.Parameters.AddRange(parameters);
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>True only when a connection to the database opens.</summary>
        public static bool VerifyDatabaseConnection(string connectionString)
        {
            try
            {
                using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
                {
                    connection.Open();
                    return true;
                }
            }
            catch (Exception)
            {
                // Any failure, including a malformed connection string rejected inside the try,
                // yields false rather than an exception.
                return false;
            }
        }
    }
}
