/*
 * Supplies the year and month lists used as simple help tables, each read in order from the system
 * database.
 */
using System.Data;
using LORVAVEX.PROCNASA.DataAccess;
using LORVAVEX.PROCNASA.GLOBAL;

namespace LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks
{
    /// <summary>Libro interno de años.</summary>
    public class CLS_AniosBAL
    {
        public DataTable GetSimpleHelpTable()
        {
            // The quoted aliases keep the mixed-case column names, because PostgreSQL lowercases
            // unquoted identifiers.
            return SqlHelper.ExecuteDatatable(CONFIG.SystemConnectionString, "SELECT NumeroAnio AS \"NumeroAnio\" FROM Anios ORDER BY NumeroAnio");
        }
    }

    /// <summary>Libro interno de meses: número y nombre en español.</summary>
    public class CLS_MesesBAL
    {
        public DataTable GetSimpleHelpTable()
        {
            return SqlHelper.ExecuteDatatable(CONFIG.SystemConnectionString, "SELECT NumeroMes AS \"NumeroMes\", NombreMes AS \"NombreMes\" FROM Meses ORDER BY NumeroMes");
        }
    }
}
