using System;
using System.Data;
using System.Globalization;
using LORVAVEX.MINETRA.Globalization.Cultural.BusinessLayer;

namespace LORVAVEX.EVRERA.BusinessLayer
{
    /// <summary>Lectura de archivos de Excel de las importaciones.</summary>
    public class CLS_Excel : LORVAVEX.PROCNASA.BusinessLayer.CLS_Excel
    {
        /// <summary>Los datos del archivo (.xls o .xlsx), una tabla por hoja.</summary>
        public static DataSet GetExcelData(string path)
        {
            return GetExcelDataXLSX(path);
        }
    }

    public static class CLS_DateTime
    {
        /// <summary>Fecha de un archivo importado, en los formatos de la cultura del sistema.</summary>
        public static DateTime ParseExact(string value)
        {
            DateTime date;
            if (DateTime.TryParseExact(value.Trim(), CLS_Cultural.DateFormats, CLS_Cultural.Culture, DateTimeStyles.AllowWhiteSpaces, out date))
                return date;
            return DateTime.Parse(value, CLS_Cultural.Culture);
        }
    }
}

namespace LORVAVEX.MINETRA.Globalization.Cultural.BusinessLayer
{
    /// <summary>Cultura del sistema (español de México) y sus formatos de fecha.</summary>
    public static class CLS_Cultural
    {
        public static readonly CultureInfo Culture = new CultureInfo("es-MX");
        public static readonly string[] DateFormats = { "dd/MM/yyyy", "d/M/yyyy", "dd/MM/yyyy HH:mm:ss", "d/M/yyyy H:mm:ss", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-dd HH:mm:ss" };
    }
}
