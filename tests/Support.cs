/*
 * Shared test helpers. DatabaseFixture creates a uniquely named PostgreSQL database for each test
 * class through an admin connection, points every CONFIG connection setting at it and builds its
 * tables with the program's structure check. Dispose drops the database. DialogAnswerer closes
 * message boxes on a WinForms timer, Reflect reaches members that are not public, and TestPdf
 * writes small PDFs for input. Tests run one at a time because they share the static CONFIG
 * settings and a fixed pipe name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.ProcessLayer;
using LORVAVEX.MINETRA.Satelites.ConteNET.WinForms;
using LORVAVEX.PROCNASA.DataAccess;
using LORVAVEX.PROCNASA.GLOBAL;
using Npgsql;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ConteNET.Tests
{
    /// <summary>A database of its own for a test class, its tables made by the program's own structure check.</summary>
    public class DatabaseFixture : IDisposable
    {
        /// <summary>
        /// Ten lowercase hex digits from a new GUID make the name unique. Lowercase also matches
        /// how PostgreSQL folds unquoted identifiers.
        /// </summary>
        public readonly string Name = "contanet_t" + Guid.NewGuid().ToString("N").Substring(0, 10);

        public DatabaseFixture()
        {
            // The order matters here: create the database, point CONFIG at it, then run the
            // structure check, which reads CONFIG.
            Admin("CREATE DATABASE " + Name);
            Use();
            new CLS_ContaNET().ExecuteAssemblyBookStructure();
        }

        public void Use()
        {
            // LoadConfig has to come first, because it resets CONFIG and would otherwise overwrite
            // the assignments below.
            Program.LoadConfig();
            CONFIG.DbSystem = CONFIG.DbPass = CONFIG.DbEstuder = Name;
            CONFIG.SystemConnectionString = CONFIG.PassConnectionString = CONFIG.EstuderConnectionString = CONFIG.CONN_STRING_BOOK = CONFIG.CONN_STRING_SIST = CONFIG.CONN_STRING_PASS = Connection(Name);
        }

        public static string Connection(string database)
        {
            return string.Format("server=127.0.0.1;uid=contanet;pwd=contanet;database={0}", database);
        }

        /// <summary>
        /// Runs on the maintenance database contanet, because a database cannot be dropped while
        /// connected to it.
        /// </summary>
        public static void Admin(string sql) { SqlHelper.ExecuteNonQuery(Connection("contanet"), sql); }

        public void Sql(string sql, params NpgsqlParameter[] parameters) { SqlHelper.ExecuteNonQuery(Connection(Name), sql, parameters); }

        public DataTable Query(string sql) { return SqlHelper.ExecuteDatatable(Connection(Name), sql); }

        public void Dispose()
        {
            NpgsqlConnection.ClearAllPools();
            // IF EXISTS keeps Dispose from throwing when the database is already gone.
            Admin("DROP DATABASE IF EXISTS " + Name);
        }
    }

    /// <summary>Answers every message box that opens while it lives, and keeps their texts.</summary>
    public sealed class DialogAnswerer : IDisposable
    {
        /// <summary>
        /// A WinForms timer ticks on the UI thread's message loop, which keeps running while a
        /// modal box is open. It checks every 50 ms.
        /// </summary>
        readonly Timer timer = new Timer() { Interval = 50 };
        public readonly List<string> Texts = new List<string>();

        public DialogAnswerer(DialogResult answer)
        {
            timer.Tick += (s, e) =>
            {
                // ToList takes a snapshot, because closing the boxes changes OpenForms while the
                // loop is still walking it.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.GetType().Name == "MessageBoxForm").ToList())
                {
                    // Reads the private text field by reflection. If the field is missing, the
                    // value is null and Convert.ToString records an empty string.
                    Texts.Add(Convert.ToString(form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form)));
                    form.DialogResult = answer;
                }
            };
            timer.Start();
        }

        public void Dispose() { timer.Stop(); timer.Dispose(); }
    }

    public static class Reflect
    {
        const BindingFlags Flags = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        static FieldInfo Field(Type type, string name)
        {
            // GetField does not return private fields declared on base classes, so each base type
            // is searched in turn.
            for (; type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Flags);
                if (field != null) return field;
            }
            return null;
        }

        public static T Get<T>(object target, string name)
        {
            FieldInfo field = Field(target.GetType(), name);
            // If no field matches, the name must be a property on the runtime type, or the call
            // throws.
            return (T)(field != null ? field.GetValue(target) : target.GetType().GetProperty(name, Flags).GetValue(target));
        }

        public static void Set(object target, string name, object value)
        {
            FieldInfo field = Field(target.GetType(), name);
            if (field != null) field.SetValue(target, value); else target.GetType().GetProperty(name, Flags).SetValue(target, value);
        }

        public static object Call(object target, string name, params object[] args)
        {
            // The lookup is by name only, so an overloaded method throws AmbiguousMatchException.
            return target.GetType().GetMethod(name, Flags).Invoke(target, args);
        }
    }

    public static class TestPdf
    {
        /// <summary>Writes a PDF with one line of text a line, pages split by a null line.</summary>
        public static void Create(string path, params string[] lines)
        {
            // Installs a resolver only when none is set, so later calls keep the first one.
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new CLS_MachineFontResolver();
            using (PdfSharp.Pdf.PdfDocument document = new PdfSharp.Pdf.PdfDocument())
            {
                XFont font = new XFont("DejaVu Sans", 10);
                PdfSharp.Pdf.PdfPage page = null;
                XGraphics graphics = null;
                double y = 60;
                // A leading null opens the first page, so graphics is never null when drawing.
                // Each null in lines starts a new page at y 60. Lines are drawn 20 points apart,
                // so the third line on a page sits at y 100.
                foreach (string line in new string[] { null }.Concat(lines))
                {
                    if (line == null)
                    {
                        // Disposes the previous page's graphics before adding the next page.
                        graphics?.Dispose();
                        page = document.AddPage();
                        graphics = XGraphics.FromPdfPage(page);
                        y = 60;
                        continue;
                    }
                    graphics.DrawString(line, font, XBrushes.Black, 40, y);
                    y += 20;
                }
                // Disposes the last page's graphics before the document is saved.
                graphics?.Dispose();
                document.Save(path);
            }
        }
    }
}
