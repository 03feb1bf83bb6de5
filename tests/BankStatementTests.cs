/*
 * Exercises three things: reading bank statement PDFs into JSON movements, saving one statement
 * per RFC and month, and the import form that lists documents and imports each one on its own row.
 * xUnit builds a new instance for every test. The constructor therefore calls Use on the shared
 * DatabaseFixture before any query, writes the company RFC and name that the readers look up, and
 * gives each test its own temporary folder. Statement writes a PDF with a title, a header line and
 * three movement lines. The tests rely on the file name's leading month and year and on its bank
 * code.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.BusinessLayer.EstadosDeCuenta;
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.EntityLayer.EstadosDeCuenta;
using LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ConteNET.Tests
{
    public class BankStatementTests : IClassFixture<DatabaseFixture>
    {
        readonly DatabaseFixture db;
        readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public BankStatementTests(DatabaseFixture db)
        {
            this.db = db;
            db.Use();
            // getBusinessName returns these two values, and the import form fills its Empresa
            // column with the name.
            db.Sql("UPDATE ContaNET_ConfigGral SET RFCcliente = 'AAA010101AAA', RazonSocial = 'Empresa Demo'");
            Directory.CreateDirectory(folder);
        }

        string Statement(string name)
        {
            string path = Path.Combine(folder, name);
            // The amounts carry thousands separators, as in 1,500.00, which the reader must turn
            // into the decimal 1500.
            TestPdf.Create(path, "ESTADO DE CUENTA MARZO 2021", "FECHA CONCEPTO CARGOS ABONOS SALDO",
                "01/03/2021 SALDO INICIAL 0.00 0.00 10,000.00", "05/03/2021 PAGO PROVEEDOR 1,500.00 0.00 8,500.00", "12/03/2021 DEPOSITO CLIENTE 0.00 2,300.50 10,800.50");
            return path;
        }

        [Fact]
        public void ReadsTheMovementsOfAStatement()
        {
            CLS_LeerEstadosCuenta reader = new CLS_LeerEstadosCuenta();
            string text = reader.Load(Statement("032021_BCR.pdf"));
            JArray movements = (JArray)reader.TextToJSON(text)["Movimientos"];
            // The opening-balance line also counts as a movement, so three lines give three
            // entries, and index 1 is the supplier payment.
            Assert.Equal(3, movements.Count);
            Assert.Equal("05/03/2021", (string)movements[1]["Fecha"]);
            Assert.Equal("PAGO PROVEEDOR", (string)movements[1]["Descripcion"]);
            Assert.Equal(1500m, (decimal)movements[1]["Cargos"]);
            Assert.Equal(2300.50m, (decimal)movements[2]["Abonos"]);
            // The same content under a name ending in XYZ instead of BCR gives an empty string, so
            // the bank code in the name decides whether the text is read.
            Assert.Equal(string.Empty, reader.Load(Statement("032021_XYZ.pdf")));
            // Text without movement lines yields an empty JSON object, not an empty Movimientos
            // array.
            Assert.Equal("{}", reader.TextToJSON("ESTADO DE CUENTA\nSIN MOVIMIENTOS").ToString());
            string rfc = null;
            // Only a file name is passed; the name and RFC come from ContaNET_ConfigGral as the
            // constructor set it.
            Assert.Equal("Empresa Demo", reader.getBusinessName("032021_BCR.pdf", ref rfc));
            Assert.Equal("AAA010101AAA", rfc);
        }

        [Fact]
        public void SavingAMonthAgainReplacesIt()
        {
            CLS_EstadosDeCuentaBAL bal = new CLS_EstadosDeCuentaBAL();
            // Both saves share RFC, year and month, so the second must overwrite the first instead
            // of adding a row.
            bal.Save(new CLS_EstadosDeCuentaInfo() { RFC = "AAA010101AAA", Anio = 2020, Mes = 1, EstadoCuentaJSON = "{\"a\":1}" });
            bal.Save(new CLS_EstadosDeCuentaInfo() { RFC = "AAA010101AAA", Anio = 2020, Mes = 1, EstadoCuentaJSON = "{\"a\":2}" });
            DataTable rows = db.Query("SELECT EstadoCuentaJSON FROM EstadosDeCuenta WHERE Anio = 2020 AND Mes = 1");
            Assert.Single(rows.Rows);
            Assert.Equal("{\"a\":2}", rows.Rows[0][0]);
        }

        [Fact]
        public void ImportsEachDocumentOnItsOwnRow()
        {
            // good has a month-year prefix and the SAN code. bad is the same PDF under a name with
            // neither. sameName repeats good's file name in another folder but holds no movements.
            string good = Statement("042021_SAN.pdf");
            string other = Path.Combine(folder, "sub");
            Directory.CreateDirectory(other);
            string bad = Path.Combine(other, "BNX.pdf");
            File.Copy(good, bad);
            string sameName = Path.Combine(other, "042021_SAN.pdf");
            TestPdf.Create(sameName, "ESTADO DE CUENTA", "SIN MOVIMIENTOS");
            using (xCNP100010 form = new xCNP100010())
            using (new DialogAnswerer(DialogResult.OK))
            {
                form.Show();
                Application.DoEvents();
                DataTable dt = new DataTable();
                foreach (string column in new[] { "Documento", "Empresa", "Banco", "Estatus", "Mensaje" })
                    dt.Columns.Add(column);
                // dt and ListPath are filled through reflection, the way the file dialog would
                // fill them. ListPath gets full paths while LoadDocumentInfo gets only the file
                // name. Row i of dt matches entry i of ListPath because the same loop fills both.
                Reflect.Set(form, "dt", dt);
                ArrayList paths = Reflect.Get<ArrayList>(form, "ListPath");
                foreach (string path in new[] { good, bad, sameName })
                {
                    paths.Add(path);
                    Reflect.Call(form, "LoadDocumentInfo", Path.GetFileName(path), dt);
                }
                Assert.Equal("Santander", dt.Rows[0]["Banco"]);
                Assert.Equal("Empresa Demo", dt.Rows[0]["Empresa"]);
                Reflect.Call(form, "ImportPDF", new CLS_LeerEstadosCuenta());
                // The statuses seen are 100 with OK for a saved statement, 70 with an error text
                // for a name that cannot be read, and 30 when conversion returns no data.
                Assert.Equal(new object[] { "100", "OK" }, new[] { dt.Rows[0]["Estatus"], dt.Rows[0]["Mensaje"] });
                Assert.Equal("70", dt.Rows[1]["Estatus"]);
                Assert.NotEqual("OK", dt.Rows[1]["Mensaje"]);
                Assert.Equal(new object[] { "30", "El proceso de conversión no retornó datos" }, new[] { dt.Rows[2]["Estatus"], dt.Rows[2]["Mensaje"] });
            }
            // The stored April 2021 row has three movements, so the empty file that shares good's
            // name did not overwrite it.
            DataTable saved = db.Query("SELECT RFC, EstadoCuentaJSON FROM EstadosDeCuenta WHERE Anio = 2021 AND Mes = 4");
            Assert.Equal("AAA010101AAA", saved.Rows[0]["RFC"]);
            Assert.Equal(3, ((JArray)JObject.Parse(saved.Rows[0]["EstadoCuentaJSON"].ToString())["Movimientos"]).Count);
        }
    }
}
