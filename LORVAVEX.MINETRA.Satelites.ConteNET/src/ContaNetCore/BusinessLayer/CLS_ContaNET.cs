/*
 * Checks the ContaNET and INNSIST module structures and reads the general configuration. Each
 * check class passes a fixed key to the CLS_AssemblyStructure base. CLS_GeneralConfigBAL reads one
 * row of ContaNET_ConfigGral into a CLS_GeneralConfigEntity, and that entity starts with empty
 * strings.
 */
using System.Data;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.EntityLayer;
using LORVAVEX.PROCNASA.DataAccess;
using LORVAVEX.PROCNASA.GLOBAL;

namespace LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.BusinessLayer
{
    /// <summary>Verificación de las tablas del módulo ContaNET.</summary>
    public class CLS_ContaNET : CLS_AssemblyStructure
    {
        public CLS_ContaNET() : base("CONTANET") { }
    }

    /// <summary>Configuración general de ContaNET (libro ContaNET_ConfigGral).</summary>
    public class CLS_GeneralConfigBAL
    {
        public CLS_GeneralConfigEntity GetEntityObject()
        {
            // ORDER BY num_doc with LIMIT 1 picks the row with the lowest num_doc, so the result
            // stays stable when the table has several rows.
            DataTable table = SqlHelper.ExecuteDatatable(CONFIG.SystemConnectionString, "SELECT RFCcliente, RazonSocial FROM ContaNET_ConfigGral ORDER BY num_doc LIMIT 1");
            CLS_GeneralConfigEntity entity = new CLS_GeneralConfigEntity();
            // An empty table leaves both properties at their string.Empty defaults, so callers get
            // an entity rather than null.
            if (table.Rows.Count > 0)
            {
                // A NULL cell comes back as DBNull, and its ToString gives an empty string, so a
                // null RFC reads the same as a missing row.
                entity.RFCcliente = table.Rows[0]["RFCcliente"].ToString();
                entity.RazonSocial = table.Rows[0]["RazonSocial"].ToString();
            }
            return entity;
        }
    }
}

namespace LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.EntityLayer
{
    public class CLS_GeneralConfigEntity
    {
        /// <summary>
        /// These defaults are what GetEntityObject returns when the config table has no rows.
        /// </summary>
        public string RFCcliente { get; set; } = string.Empty;
        public string RazonSocial { get; set; } = string.Empty;
    }
}

namespace LORVAVEX.MINETRA.Satelites.ContaNET.ContaNetCore.BusinessLayer.Interfaces.LORVAVEX_INNSIST
{
    /// <summary>Verificación de la tabla de la interfaz LORVAVEX-INNSIST.</summary>
    public class Chk_LORVAVEX_INNSIST : CLS_AssemblyStructure
    {
        public Chk_LORVAVEX_INNSIST() : base("INNSIST") { }
    }
}
