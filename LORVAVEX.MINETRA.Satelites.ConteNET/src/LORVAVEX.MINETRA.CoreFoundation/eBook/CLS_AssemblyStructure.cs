using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using LORVAVEX.PROCNASA.DataAccess;
using LORVAVEX.PROCNASA.GLOBAL;
using Npgsql;

namespace LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer
{
    /// <summary>
    /// Verifica las tablas y funciones de un módulo contra la base de datos de libros (o la de
    /// proyectos) y crea las que faltan, con sus registros iniciales, desde el archivo ContaNET.sql.
    /// </summary>
    public class CLS_AssemblyStructure
    {
        public delegate void ProgressPercentEventHandler(int porcentaje);

        public event ProgressPercentEventHandler ProgressPercent;

        /// <summary>Una fila por objeto revisado: Tabla y Estado.</summary>
        public DataTable ProgressTable { get; } = new DataTable("ProgressTable");

        readonly string Module;

        public CLS_AssemblyStructure(string module)
        {
            Module = module;
            ProgressTable.Columns.Add("Tabla", typeof(string));
            ProgressTable.Columns.Add("Estado", typeof(string));
        }

        /// <summary>Devuelve cuántos objetos del módulo se revisaron.</summary>
        public int ExecuteAssemblyBookStructure()
        {
            List<string[]> blocks = ReadBlocks();
            int processed = 0;
            foreach (string[] block in blocks)
            {
                string kind = block[0], name = block[1], script = block[2];
                string connection = block[3] == "PASS" ? CONFIG.PassConnectionString : CONFIG.SystemConnectionString;
                string query = kind == "TABLE"
                    ? "SELECT COUNT(*) FROM information_schema.tables WHERE table_schema = current_schema() AND table_name = lower(@name)"
                    : "SELECT COUNT(*) FROM pg_proc WHERE proname = lower(@name)";
                DataTable exists = SqlHelper.ExecuteDatatable(connection, query, new NpgsqlParameter("name", name));
                string state = "Correcta";
                if (Convert.ToInt32(exists.Rows[0][0]) == 0)
                {
                    SqlHelper.ExecuteNonQuery(connection, script);
                    state = "Creada";
                }
                ProgressTable.Rows.Add(name, state);
                processed++;
                ProgressPercent?.Invoke(processed * 100 / blocks.Count);
            }
            return processed;
        }

        /// <summary>Bloques del módulo en el archivo de esquema: tipo, nombre, script y base (PASS o vacío).</summary>
        List<string[]> ReadBlocks()
        {
            string text;
            using (Stream stream = typeof(CLS_AssemblyStructure).Assembly.GetManifestResourceStream("ContaNET.sql"))
            using (StreamReader reader = new StreamReader(stream))
                text = reader.ReadToEnd();
            List<string[]> blocks = new List<string[]>();
            MatchCollection headers = Regex.Matches(text, @"^-- (\w+) (TABLE|FUNCTION) (\w+) ?(PASS)?\s*$", RegexOptions.Multiline);
            for (int i = 0; i < headers.Count; i++)
            {
                int start = headers[i].Index + headers[i].Length;
                int end = i + 1 < headers.Count ? headers[i + 1].Index : text.Length;
                if (headers[i].Groups[1].Value == Module)
                    blocks.Add(new[] { headers[i].Groups[2].Value, headers[i].Groups[3].Value, text.Substring(start, end - start).Trim(), headers[i].Groups[4].Value });
            }
            return blocks;
        }
    }
}
