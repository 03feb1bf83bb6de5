using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.DataAccess;
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.EntityLayer;
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.EntityLayer.EstadosDeCuenta;
using Newtonsoft.Json.Linq;
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.ProcessLayer;

namespace LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.BusinessLayer.EstadosDeCuenta
{
    /// <summary>
    /// Lee los estados de cuenta bancarios en PDF. El nombre del documento lleva el periodo (MMAAAA)
    /// y la clave del banco; hay regla de lectura para las claves BCR, BNT, COM, SAN y BNX.
    /// </summary>
    public class CLS_LeerEstadosCuenta
    {
        static readonly string[] BankCodes = { "BCR", "BNT", "COM", "SAN", "BNX" };

        /// <summary>Un movimiento por renglón: fecha al inicio; cargos, abonos y saldo al final.</summary>
        static readonly Regex MovementLine = new Regex(
            @"^(?<fecha>\d{1,2}[/-]\d{1,2}[/-]\d{2,4})\s+(?<descripcion>.+?)\s+(?<cargos>-?[\d,]*\.\d{2})\s+(?<abonos>-?[\d,]*\.\d{2})\s+(?<saldo>-?[\d,]*\.\d{2})$");

        CLS_GeneralConfigEntity ConfigGral;

        /// <summary>
        /// La razón social de la empresa del proyecto, y su RFC en RFC; el nombre del documento solo
        /// lleva el periodo y el banco.
        /// </summary>
        public string getBusinessName(string documentName, ref string RFC)
        {
            if (ConfigGral == null)
                ConfigGral = new CLS_GeneralConfigBAL().GetEntityObject();
            RFC = ConfigGral.RFCcliente;
            return ConfigGral.RazonSocial;
        }

        /// <summary>El texto del documento, renglón por renglón; vacío si su banco no tiene regla de lectura.</summary>
        public string Load(string path)
        {
            string name = System.IO.Path.GetFileNameWithoutExtension(path).ToUpperInvariant();
            if (!BankCodes.Any(code => name.Contains(code)))
                return string.Empty;
            return string.Join(Environment.NewLine, CLS_PDFProcess.ReadLines(path).Select(line => line.Text));
        }

        /// <summary>Los movimientos del texto como JSON; "{}" cuando no hay ninguno.</summary>
        public JObject TextToJSON(string text)
        {
            JArray movements = new JArray();
            foreach (string line in text.Split('\n').Select(l => l.Trim()))
            {
                Match match = MovementLine.Match(line);
                if (!match.Success)
                    continue;
                movements.Add(new JObject(
                    new JProperty("Fecha", match.Groups["fecha"].Value),
                    new JProperty("Descripcion", match.Groups["descripcion"].Value),
                    new JProperty("Cargos", Amount(match.Groups["cargos"].Value)),
                    new JProperty("Abonos", Amount(match.Groups["abonos"].Value)),
                    new JProperty("Saldo", Amount(match.Groups["saldo"].Value))));
            }
            return movements.Count == 0 ? new JObject() : new JObject(new JProperty("Movimientos", movements));
        }

        static decimal Amount(string value)
        {
            return decimal.Parse(value.Replace(",", ""), CultureInfo.InvariantCulture);
        }
    }

    public class CLS_EstadosDeCuentaBAL
    {
        /// <summary>Guarda el estado de cuenta del RFC, año y mes; uno anterior del mismo periodo se reemplaza.</summary>
        public void Save(CLS_EstadosDeCuentaInfo info)
        {
            new CLS_EstadosDeCuentaDAO().Save(info);
        }
    }
}

namespace LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.EntityLayer.EstadosDeCuenta
{
    public class CLS_EstadosDeCuentaInfo
    {
        public string RFC { get; set; }
        public int Anio { get; set; }
        public int Mes { get; set; }
        public string EstadoCuentaJSON { get; set; }
    }
}

namespace LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.DataAccess
{
    using LORVAVEX.PROCNASA.DataAccess;
    using LORVAVEX.PROCNASA.GLOBAL;
    using Npgsql;

    public class CLS_EstadosDeCuentaDAO
    {
        public void Save(CLS_EstadosDeCuentaInfo info)
        {
            SqlHelper.ExecuteNonQuery(CONFIG.SystemConnectionString,
                "INSERT INTO EstadosDeCuenta (RFC, Anio, Mes, EstadoCuentaJSON) VALUES (@rfc, @anio, @mes, @json) " +
                "ON CONFLICT (RFC, Anio, Mes) DO UPDATE SET EstadoCuentaJSON = EXCLUDED.EstadoCuentaJSON",
                new NpgsqlParameter("rfc", info.RFC), new NpgsqlParameter("anio", info.Anio),
                new NpgsqlParameter("mes", info.Mes), new NpgsqlParameter("json", info.EstadoCuentaJSON));
        }
    }
}
