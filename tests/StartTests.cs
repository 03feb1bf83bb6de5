/*
 * xUnit tests that run the program's startup and check paths against a throwaway PostgreSQL
 * database supplied by DatabaseFixture. Each test checks a different part: command-line parsing
 * into menu options, SqlHelper reads and connection checks, the table-structure check on new and
 * existing databases, the parameters file, switching to a stored project, and the CHKAUTO option
 * reporting through a named pipe. Several tests overwrite the static CONFIG settings. The
 * constructor points them back at the fixture database before each test, and the assembly runs
 * tests one at a time.
 */
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Threading;
using LORVAVEX.MINETRA.CoreFoundation.Chk_Net.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.ConteNET.WinForms;
using LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Clasess;
using LORVAVEX.PROCNASA.DataAccess;
using LORVAVEX.PROCNASA.GLOBAL;
using Npgsql;
using Xunit;

namespace ConteNET.Tests
{
    public class StartTests : IClassFixture<DatabaseFixture>
    {
        readonly DatabaseFixture db;
        /// <summary>
        /// xUnit builds a new instance for every test, so Use runs before each one and undoes any
        /// CONFIG changes left by the previous test.
        /// </summary>
        public StartTests(DatabaseFixture db) { this.db = db; db.Use(); }

        [Fact]
        public void CommandLineReachesMenuOptions()
        {
            // The first argument becomes the option key and the rest become the parameter list.
            // The bracketed project token is still in the list here, because only PerformOption
            // consumes it.
            CLS_MenuOptions options = Program.CreateMenuOptions(new[] { "CN01", "AUTOSTART", "1", "[ProjectId=3]" });
            Assert.Equal("CN01", options.OptionKeys);
            Assert.Equal(new[] { "AUTOSTART", "1", "[ProjectId=3]" }, options.m_ParameterList);
            // LoadConfig reloads CONFIG from the program's configuration and replaces the
            // fixture's connection strings. The asserts therefore see the configured values, not
            // the test database.
            Program.LoadConfig();
            Assert.Equal("server=127.0.0.1;uid=contanet;pwd=contanet;database=contanet", CONFIG.SystemConnectionString);
            Assert.Equal(CONFIG.EstuderConnectionString, CONFIG.CONN_STRING_SIST);
        }

        [Fact]
        public void SqlHelperReadsRowsAndVerifiesConnections()
        {
            // Runs a parameterized query on the fixture database, whose Meses rows come from the
            // structure check run in the fixture constructor.
            var table = SqlHelper.ExecuteDatatable(DatabaseFixture.Connection(db.Name), "SELECT NombreMes FROM Meses WHERE NumeroMes = @mes", new NpgsqlParameter("mes", 3));
            Assert.Equal("Marzo", table.Rows[0][0]);
            Assert.True(SqlHelper.VerifyDatabaseConnection(DatabaseFixture.Connection(db.Name)));
            // A database that does not exist makes the check return false instead of throwing.
            Assert.False(SqlHelper.VerifyDatabaseConnection(DatabaseFixture.Connection("no_existe_contanet")));
        }

        [Fact]
        public void StructureCheckCreatesTablesOnceAndLeavesThemAlone()
        {
            // Two new empty databases named after the fixture, so the first structure check has to
            // create every table.
            string name = db.Name + "_e", pass = db.Name + "_p";
            DatabaseFixture.Admin("CREATE DATABASE " + name);
            DatabaseFixture.Admin("CREATE DATABASE " + pass);
            try
            {
                CONFIG.SystemConnectionString = DatabaseFixture.Connection(name);
                CONFIG.PassConnectionString = DatabaseFixture.Connection(pass);
                CLS_ContaNET first = new CLS_ContaNET();
                int percent = 0;
                // The handler keeps only the last reported value, which must be 100 once the run
                // ends.
                first.ProgressPercent += p => percent = p;
                int processed = first.ExecuteAssemblyBookStructure();
                // The returned count matches the progress table, one row per table processed.
                Assert.Equal(processed, first.ProgressTable.Rows.Count);
                Assert.Equal(100, percent);
                Assert.All(first.ProgressTable.Rows.Cast<System.Data.DataRow>(), r => Assert.Equal("Creada", r["Estado"]));
                Assert.Null(new CLS_Project().GetProjectFromSys(1));
                // Writes a marker value into the config table. The second run must then report
                // every table as correct and keep the marker, showing that existing tables are not
                // rebuilt.
                SqlHelper.ExecuteNonQuery(CONFIG.SystemConnectionString, "UPDATE ContaNET_ConfigGral SET RFCcliente = 'AAA010101AAA'");
                CLS_ContaNET second = new CLS_ContaNET();
                second.ExecuteAssemblyBookStructure();
                Assert.All(second.ProgressTable.Rows.Cast<System.Data.DataRow>(), r => Assert.Equal("Correcta", r["Estado"]));
                Assert.Equal("AAA010101AAA", new CLS_GeneralConfigBAL().GetEntityObject().RFCcliente);
            }
            finally
            {
                // PostgreSQL refuses DROP DATABASE while sessions are open, so pooled connections
                // are closed first.
                NpgsqlConnection.ClearAllPools();
                DatabaseFixture.Admin("DROP DATABASE " + name);
                DatabaseFixture.Admin("DROP DATABASE " + pass);
            }
        }

        [Fact]
        public void ParametersFileHasCN07AndNotAnUnknownKey()
        {
            CLS_MenuOptions options = new CLS_MenuOptions("CN07");
            bool exist = false;
            // The flag is passed by ref and set by the lookup. A known key such as CN07 sets it
            // true, and ZZ99 below sets it false.
            var table = options.GetParametrosContaNET("CN07", ref exist);
            Assert.True(exist);
            Assert.True(File.Exists(Path.Combine(System.Environment.CurrentDirectory, "ParametrosContaNET.xml")));
            Assert.Contains("Description", table.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
            options.GetParametrosContaNET("ZZ99", ref exist);
            Assert.False(exist);
        }

        [Fact]
        public void ProjectParameterSwitchesConfiguration()
        {
            // ON CONFLICT DO NOTHING lets the insert run again on the same fixture database. Every
            // database column points at the fixture database, so switching projects keeps the
            // tests on it.
            db.Sql("INSERT INTO Proyectos (Id, IdSerial, ConfigurationName, EbookDatabase, PasswordDatabase, EstuderDatabase, PasswordServer, PasswordUser, PasswordPassword, LicenseObjectId, LicenseSerial) " +
                "VALUES (7, 70, 'Proyecto siete', @db, @db, @db, '127.0.0.1', 'contanet', 'contanet', 'OBJ7', 'SER7') ON CONFLICT DO NOTHING", new NpgsqlParameter("db", db.Name));
            CLS_MenuOptions options = Program.CreateMenuOptions(new[] { "SIN_OPCION", "A", "[ProjectId=7]" });
            // PerformOption reads the ProjectId=7 token, loads that project row into CONFIG and
            // removes the token, leaving only "A" in the parameter list.
            options.PerformOption();
            Assert.Equal("Proyecto siete", CONFIG.ProjectName);
            // The license code comes from IdSerial 70, returned as text.
            Assert.Equal("70", CONFIG.LicenseCode);
            Assert.Equal(string.Format("server=127.0.0.1;uid=contanet;pwd=contanet;database={0}", db.Name), CONFIG.CONN_STRING_BOOK);
            Assert.Equal(new[] { "A" }, options.m_ParameterList);
        }

        [Fact]
        public void ChkAutoReportsProgressAndErrorsOverThePipe()
        {
            Assert.EndsWith("[PROGRESS]100", RunChkAuto());
            CONFIG.SystemConnectionString = DatabaseFixture.Connection("no_existe_contanet");
            // With an unreachable system database, the pipe gets zero or more progress marks and
            // then an error prefix.
            Assert.Matches(@"^(\[PROGRESS\]\d+)*\[ERROR\]:", RunChkAuto());
        }

        static string RunChkAuto()
        {
            StringBuilder received = new StringBuilder();
            // The server pipe exists and its reader thread starts before PerformOption, so the
            // option has a pipe to connect and write to.
            using (NamedPipeServerStream server = new NamedPipeServerStream("ConnectionServer"))
            {
                Thread reader = new Thread(() =>
                {
                    server.WaitForConnection();
                    byte[] buffer = new byte[4096];
                    int read;
                    // Read returns 0 once the writer closes its end, which ends the loop. Bytes
                    // are decoded as ASCII.
                    while ((read = server.Read(buffer, 0, buffer.Length)) > 0)
                        received.Append(Encoding.ASCII.GetString(buffer, 0, read));
                });
                reader.Start();
                CLS_MenuOptions options = new CLS_MenuOptions("CHKAUTO");
                options.PerformOption();
                // Waits at most five seconds and then returns whatever has arrived by then.
                reader.Join(5000);
            }
            return received.ToString();
        }
    }
}
