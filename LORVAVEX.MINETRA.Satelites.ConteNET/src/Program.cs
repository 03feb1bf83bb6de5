/*
 * Starts the program from the command line: with no arguments it prints usage and stops; otherwise
 * it turns on visual styles, sets the thread culture, fills CONFIG from App.config and runs the
 * option named by the first argument with the rest as its parameters. LoadConfig comes before
 * PerformOption so the connection strings are filled before any option runs.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using LORVAVEX.MINETRA.Globalization.Cultural.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Clasess;
using LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Properties;
using LORVAVEX.PROCNASA.GLOBAL;

namespace LORVAVEX.MINETRA.Satelites.ConteNET.WinForms
{
    static class Program
    {
        /// <summary>
        /// Punto de entrada: ConteNET.WinForms.exe OPCION [PARAMETROS...].
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Uso: ConteNET.WinForms.exe OPCION [PARAMETROS...] [[ProjectId=N]]");
                Console.WriteLine("Ejemplos: ConteNET.WinForms.exe CN04    ConteNET.WinForms.exe CN01 AUTOSTART 1 1 [ProjectId=1]");
                return;
            }

            Application.EnableVisualStyles();
            System.Threading.Thread.CurrentThread.CurrentCulture = CLS_Cultural.Culture;
            LoadConfig();
            CreateMenuOptions(args).PerformOption();
        }

        /// <summary>Llena CONFIG con el servidor, usuario y bases de datos de App.config.</summary>
        internal static void LoadConfig()
        {
            // A missing key gives the loopback server or an empty string, so all three connection
            // strings are still built.
            CONFIG.Server = ConfigurationManager.AppSettings["Server"] ?? "127.0.0.1";
            CONFIG.Username = ConfigurationManager.AppSettings["Username"] ?? string.Empty;
            CONFIG.Password = ConfigurationManager.AppSettings["Password"] ?? string.Empty;
            CONFIG.DbSystem = ConfigurationManager.AppSettings["DbSystem"] ?? string.Empty;
            CONFIG.DbPass = ConfigurationManager.AppSettings["DbPass"] ?? string.Empty;
            CONFIG.DbEstuder = ConfigurationManager.AppSettings["DbEstuder"] ?? string.Empty;
            string format = @"server={0};uid={1};pwd={2};database={3}";
            // With Server srv, Username u, Password p and DbSystem sis this gives
            // server=srv;uid=u;pwd=p;database=sis.
            CONFIG.SystemConnectionString = string.Format(format, CONFIG.Server, CONFIG.Username, CONFIG.Password, CONFIG.DbSystem);
            CONFIG.PassConnectionString = string.Format(format, CONFIG.Server, CONFIG.Username, CONFIG.Password, CONFIG.DbPass);
            CONFIG.EstuderConnectionString = string.Format(format, CONFIG.Server, CONFIG.Username, CONFIG.Password, CONFIG.DbEstuder);
            // The CONN_STRING_* names copy the three strings across: SIST takes the DbEstuder one
            // and BOOK the DbSystem one.
            CONFIG.CONN_STRING_SIST = CONFIG.EstuderConnectionString;
            CONFIG.CONN_STRING_PASS = CONFIG.PassConnectionString;
            CONFIG.CONN_STRING_BOOK = CONFIG.SystemConnectionString;
            CONFIG.CLAVE_SISTEMA = Resources.ProgramName;
        }

        /// <summary>La opción es el primer argumento; los demás son sus parámetros.</summary>
        internal static CLS_MenuOptions CreateMenuOptions(string[] args)
        {
            // Only the option is trimmed; for CN01 AUTOSTART 1 1 [ProjectId=1] it is CN01 and the
            // list holds AUTOSTART, 1, 1 and [ProjectId=1] unchanged.
            CLS_MenuOptions menuOptions = new CLS_MenuOptions(args[0].Trim());
            menuOptions.m_ParameterList = args.Skip(1).ToList();
            return menuOptions;
        }
    }
}
