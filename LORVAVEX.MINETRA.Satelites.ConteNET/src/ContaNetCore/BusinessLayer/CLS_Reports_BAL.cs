/*
 * Keeps the SQL that creates the PostgreSQL tax functions and the comprobantes report function,
 * and runs that report for one period. VerifyDefaultProceduresRepComprobantesgMaestra installs the
 * tax helpers first and the report function after them, because the report calls those helpers.
 * CLS_UUIDsSinAsignar_BAL selects from the report function with bound parameters. When no
 * breakdown is asked for, it drops the six tax columns, whose names must match the quoted RETURNS
 * TABLE columns. verifyIfStoredExists looks the routine name up in pg_proc.
 */
using System;
using System.Data;
using LORVAVEX.PROCNASA.DataAccess;
using LORVAVEX.PROCNASA.GLOBAL;
using Npgsql;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.ContaNetCore.BusinessLayer
{
    /// <summary>
    /// Rutinas del reporte de comprobantes de la tabla maestra del SAT (gMaestraSAT) y de sus
    /// impuestos (gMaestraSATImpuestos).
    /// </summary>
    public class CLS_Reports_BAL
    {
        /// <summary>
        /// Each sum is wrapped in COALESCE, so a UUID with no matching tax rows gives 0 and not
        /// NULL. The functions are defined in order, so fnt_ObtenIvaTrasladado, the last one, calls
        /// the per-key trasladado function defined above it. CREATE OR REPLACE lets this batch run
        /// again without failing.
        /// </summary>
        const string FunctionsImpuestos = @"
CREATE OR REPLACE FUNCTION fnt_ObtenImpuestoRetenido_PorClaveImpuesto(p_uuid varchar, p_clave varchar) RETURNS double precision LANGUAGE sql STABLE AS $$
    SELECT COALESCE(SUM(Importe), 0) FROM gMaestraSATImpuestos WHERE UUID = p_uuid AND TipoImpuesto = 'Retenido' AND Impuesto = p_clave $$;
CREATE OR REPLACE FUNCTION fnt_ObtenImpuestosRetenidos(p_uuid varchar) RETURNS double precision LANGUAGE sql STABLE AS $$
    SELECT COALESCE(SUM(Importe), 0) FROM gMaestraSATImpuestos WHERE UUID = p_uuid AND TipoImpuesto = 'Retenido' $$;
CREATE OR REPLACE FUNCTION fnt_ObtenImpuestoTrasladado_PorClaveImpuesto(p_uuid varchar, p_clave varchar) RETURNS double precision LANGUAGE sql STABLE AS $$
    SELECT COALESCE(SUM(Importe), 0) FROM gMaestraSATImpuestos WHERE UUID = p_uuid AND TipoImpuesto = 'Trasladado' AND Impuesto = p_clave $$;
CREATE OR REPLACE FUNCTION fnt_ObtenIvaTrasladado(p_uuid varchar) RETURNS double precision LANGUAGE sql STABLE AS $$
    SELECT fnt_ObtenImpuestoTrasladado_PorClaveImpuesto(p_uuid, '002') $$;";

        /// <summary>
        /// The column names are double-quoted so they keep their case, and the DataTable gets
        /// columns such as "ISRRetenido". The inner join with Meses turns the month of Fecha into
        /// NombreMes, which is compared with p_mes. A comprobante whose month has no Meses row is
        /// left out. Each CASE has no ELSE, so every tax column is NULL unless p_desglose is 1. The
        /// six CASE expressions fill the six tax columns in declared order. Rows come sorted by
        /// date, then by UUID.
        /// </summary>
        const string ProcedureRepComprobantes = @"
CREATE OR REPLACE FUNCTION SP_RPT_REPORTECOMPROBANTES_GMAESTRASAT_2EXCEL(p_anio int, p_mes varchar, p_origen varchar, p_tipo varchar, p_desglose int)
RETURNS TABLE (""UUID"" varchar, ""Fecha"" timestamp, ""Serie"" varchar, ""Folio"" varchar, ""RFCEmisor"" varchar, ""NombreEmisor"" varchar,
    ""RFCReceptor"" varchar, ""NombreReceptor"" varchar, ""Moneda"" varchar, ""TipoCambio"" double precision, ""SubTotal"" double precision,
    ""Descuento"" double precision, ""Total"" double precision, ""ISRRetenido"" double precision, ""IVARetenido"" double precision,
    ""IEPSRetenido"" double precision, ""TotalRetenidos"" double precision, ""IEPSTrasladado"" double precision, ""IVATrasladado"" double precision)
LANGUAGE sql STABLE AS $$
    SELECT m.UUID, m.Fecha, m.Serie, m.Folio, m.RFCEmisor, m.NombreEmisor, m.RFCReceptor, m.NombreReceptor, m.Moneda, m.TipoCambio,
        m.SubTotal, m.Descuento, m.Total,
        CASE WHEN p_desglose = 1 THEN fnt_ObtenImpuestoRetenido_PorClaveImpuesto(m.UUID, '001') END,
        CASE WHEN p_desglose = 1 THEN fnt_ObtenImpuestoRetenido_PorClaveImpuesto(m.UUID, '002') END,
        CASE WHEN p_desglose = 1 THEN fnt_ObtenImpuestoRetenido_PorClaveImpuesto(m.UUID, '003') END,
        CASE WHEN p_desglose = 1 THEN fnt_ObtenImpuestosRetenidos(m.UUID) END,
        CASE WHEN p_desglose = 1 THEN fnt_ObtenImpuestoTrasladado_PorClaveImpuesto(m.UUID, '003') END,
        CASE WHEN p_desglose = 1 THEN fnt_ObtenIvaTrasladado(m.UUID) END
    FROM gMaestraSAT m
    JOIN Meses ms ON ms.NumeroMes = EXTRACT(MONTH FROM m.Fecha)
    WHERE EXTRACT(YEAR FROM m.Fecha) = p_anio AND ms.NombreMes = p_mes AND m.Origen = p_origen AND m.TipoComprobante = p_tipo
    ORDER BY m.Fecha, m.UUID $$;";

        /// <summary>True when a stored routine with that name exists.</summary>
        public bool verifyIfStoredExists(string name)
        {
            // PostgreSQL stores unquoted routine names in lower case, so the name is lowered
            // first: "SP_RPT_REPORTECOMPROBANTES_GMAESTRASAT_2EXCEL" is found as its lower-case
            // form. The count covers every schema and overload with that name.
            DataTable table = SqlHelper.ExecuteDatatable(CONFIG.SystemConnectionString, "SELECT COUNT(*) FROM pg_proc WHERE proname = lower(@name)", new NpgsqlParameter("name", name));
            // COUNT(*) returns bigint, and Convert.ToInt32 turns it into an int for the
            // comparison.
            return Convert.ToInt32(table.Rows[0][0]) > 0;
        }

        public void VerifyDefaultProceduresRepComprobantesgMaestra()
        {
            // The report calls the tax functions, so they are created (or replaced) first.
            VerifyDefaultFunctionsImpuestos();
            // This runs on every call and replaces any earlier definition, so it works both as an
            // install and as an update.
            SqlHelper.ExecuteNonQuery(CONFIG.SystemConnectionString, ProcedureRepComprobantes);
        }

        public void VerifyDefaultFunctionsImpuestos()
        {
            SqlHelper.ExecuteNonQuery(CONFIG.SystemConnectionString, FunctionsImpuestos);
        }
    }

    /// <summary>Ejecución del reporte de comprobantes de un periodo.</summary>
    public class CLS_UUIDsSinAsignar_BAL
    {
        /// <summary>
        /// These must match the quoted RETURNS TABLE names exactly, because
        /// DataColumnCollection.Remove throws when it does not find the column name.
        /// </summary>
        static readonly string[] TaxColumns = { "ISRRetenido", "IVARetenido", "IEPSRetenido", "TotalRetenidos", "IEPSTrasladado", "IVATrasladado" };

        /// <summary>Una fila por comprobante; las columnas de impuestos solo con desglose (1).</summary>
        public DataTable GetExecStoredProcedure(int anio, string mes, string origen, string tipoComprobante, int desglose)
        {
            // A null mes is sent as DBNull. The function then compares NombreMes with NULL, which
            // never holds, so the result is empty rather than an error.
            DataTable table = SqlHelper.ExecuteDatatable(CONFIG.SystemConnectionString,
                "SELECT * FROM SP_RPT_REPORTECOMPROBANTES_GMAESTRASAT_2EXCEL(@anio, @mes, @origen, @tipo, @desglose)",
                new NpgsqlParameter("anio", anio), new NpgsqlParameter("mes", (object)mes ?? DBNull.Value),
                new NpgsqlParameter("origen", origen), new NpgsqlParameter("tipo", tipoComprobante), new NpgsqlParameter("desglose", desglose));
            // Without a breakdown the tax columns are all NULL, so they are removed. For example,
            // desglose 0 turns the 19 returned columns into 13.
            if (desglose != 1)
                foreach (string column in TaxColumns)
                    table.Columns.Remove(column);
            return table;
        }
    }

    /// <summary>Pólizas del SAT; el reporte de comprobantes solo la declara.</summary>
    public class CLS_PolizasSAT_BAL
    {
    }
}
