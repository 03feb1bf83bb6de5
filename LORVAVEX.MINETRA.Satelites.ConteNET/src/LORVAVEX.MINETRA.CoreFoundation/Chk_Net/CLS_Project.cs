/*
 * Loads one project from the Proyectos table through the projects connection string. It copies
 * that row's columns into CLS_ProjectInfo, which holds the project's database names, server
 * credentials and license data. The lookup uses a bound Id parameter, and an unknown Id gives
 * null.
 */
using System;
using System.Data;
using LORVAVEX.MINETRA.CoreFoundation.CHK_NET.EntityObjects;
using LORVAVEX.PROCNASA.DataAccess;
using LORVAVEX.PROCNASA.GLOBAL;
using Npgsql;

namespace LORVAVEX.MINETRA.CoreFoundation.CHK_NET.EntityObjects
{
    /// <summary>Un proyecto del sistema: sus bases de datos, servidor, credenciales y licencia.</summary>
    public class CLS_ProjectInfo
    {
        public int Id { get; set; }
        public int IdSerial { get; set; }
        public string ConfigurationName { get; set; }
        public string EbookDatabase { get; set; }
        public string PasswordDatabase { get; set; }
        public string EstuderDatabase { get; set; }
        public string PasswordServer { get; set; }
        public string PasswordUser { get; set; }
        public string PasswordPassword { get; set; }
        public string LicenseObjectId { get; set; }
        public string LicenseSerial { get; set; }
    }
}

namespace LORVAVEX.MINETRA.CoreFoundation.Chk_Net.BusinessLayer
{
    public class CLS_Project
    {
        /// <summary>El proyecto con ese Id en el registro de proyectos, o null si no existe.</summary>
        public CLS_ProjectInfo GetProjectFromSys(int id)
        {
            DataTable table = SqlHelper.ExecuteDatatable(CONFIG.PassConnectionString, "SELECT * FROM Proyectos WHERE Id = @id", new NpgsqlParameter("id", id));
            // Callers must check for null: an unknown Id returns null instead of throwing.
            if (table.Rows.Count == 0)
                return null;
            // Only the first row is read, so the Id is expected to identify a single project.
            DataRow row = table.Rows[0];
            // NULL text columns become empty strings through DBNull.ToString. A NULL Id or
            // IdSerial makes Convert.ToInt32 throw.
            return new CLS_ProjectInfo()
            {
                Id = Convert.ToInt32(row["Id"]),
                IdSerial = Convert.ToInt32(row["IdSerial"]),
                ConfigurationName = row["ConfigurationName"].ToString(),
                EbookDatabase = row["EbookDatabase"].ToString(),
                PasswordDatabase = row["PasswordDatabase"].ToString(),
                EstuderDatabase = row["EstuderDatabase"].ToString(),
                PasswordServer = row["PasswordServer"].ToString(),
                PasswordUser = row["PasswordUser"].ToString(),
                PasswordPassword = row["PasswordPassword"].ToString(),
                LicenseObjectId = row["LicenseObjectId"].ToString(),
                LicenseSerial = row["LicenseSerial"].ToString()
            };
        }
    }
}
