/*
 * Declares the option forms of this module. Each is an OptionForm subclass whose constructor
 * passes a form code, equal to the class name, and a Spanish title to the base constructor. Most
 * of them add nothing else. xCNC110013 and xCNC110110 expose settings that a caller fills before
 * the form loads, and on Load they append those settings to InfoLabel. xCNC170010 puts a read-only
 * grid in ClientPanel in place of InfoLabel, and the caller fills that grid through setDataSource.
 * The forms are spread over several namespaces, so the same class name, xCNC180010, can exist
 * twice.
 */
using System.Data;
using System.Windows.Forms;
using LORVAVEX.MINETRA.WinForms;

namespace LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Forms
{
    public class xCNC110010 : OptionForm { public xCNC110010() : base("xCNC110010", "Importar libros en Excel") { } }

    /// <summary>Importación de libros en Excel, automatizable por parámetros.</summary>
    public class xCNC110013 : OptionForm
    {
        /// <summary>
        /// These three settings are read only inside the Load handler, so they must be set before
        /// the form is first shown. Values set afterwards never reach the label.
        /// </summary>
        public bool IsAutomatic { get; set; }
        public bool Overwrite { get; set; }
        public bool SaveLog { get; set; }
        /// <summary>
        /// The += keeps the text InfoLabel already has and adds three lines. For example, true,
        /// false, true appends "Automático: True", "Sobrescribir: False" and "Guardar bitácora:
        /// True".
        /// </summary>
        public xCNC110013() : base("xCNC110013", "Importar libros en Excel") { Load += (s, e) => InfoLabel.Text += string.Format("\r\nAutomático: {0}\r\nSobrescribir: {1}\r\nGuardar bitácora: {2}", IsAutomatic, Overwrite, SaveLog); }
    }

    /// <summary>Importación de libros en Excel por tipo de contabilidad y año.</summary>
    public class xCNC110110 : OptionForm
    {
        public bool IsAutomatic { get; set; }
        public string TipoContabilidad { get; set; }
        /// <summary>
        /// anio defaults to 0 if it is never set. A null TipoContabilidad is formatted by
        /// string.Format as an empty string.
        /// </summary>
        public int anio { get; set; }
        public xCNC110110() : base("xCNC110110", "Importar libros en Excel") { Load += (s, e) => InfoLabel.Text += string.Format("\r\nAutomático: {0}\r\nTipo de contabilidad: {1}\r\nAño: {2}", IsAutomatic, TipoContabilidad, anio); }
    }

    public class xCNC110012 : OptionForm { public xCNC110012() : base("xCNC110012", "Importar balanza de Excel con estructura de ICON") { } }
    public class xCNC130010 : OptionForm { public xCNC130010() : base("xCNC130010", "Crear archivos XML") { } }
    public class xCNC150010 : OptionForm { public xCNC150010() : base("xCNC150010", "Reporte factura de zalbeno con descripción") { } }
    public class xCNC160010 : OptionForm { public xCNC160010() : base("xCNC160010", "Configuración contable") { } }
    public class xCNC270010 : OptionForm { public xCNC270010() : base("xCNC270010", "Configurar las contraseñas y servidores entre bases de datos del módulo LORVAVEX INNSIST") { } }
    public class xCNR110010 : OptionForm { public xCNR110010() : base("xCNR110010", "ConteNET Archivo pipe") { } }

    /// <summary>Muestra la tabla de parámetros de ContaNET.</summary>
    public class xCNC170010 : OptionForm
    {
        /// <summary>
        /// Read-only with no new-row placeholder, so the grid only displays the table it is given.
        /// </summary>
        readonly DataGridView ParametersGrid = new DataGridView() { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        /// <summary>
        /// InfoLabel is removed and the grid, docked Fill, takes its place in ClientPanel.
        /// </summary>
        public xCNC170010() : base("xCNC170010", "Parámetros de ContaNET") { ClientPanel.Controls.Remove(InfoLabel); ClientPanel.Controls.Add(ParametersGrid); }
        /// <summary>
        /// The grid takes its columns from the table, so any DataTable shape can be shown. It can
        /// be called before or after the form is displayed.
        /// </summary>
        public void setDataSource(DataTable table) { ParametersGrid.DataSource = table; }
    }
}

namespace LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Forms.Dalnolio
{
    /// <summary>
    /// These four forms share one title and differ only in their form code.
    /// </summary>
    public class xCNP110010 : OptionForm { public xCNP110010() : base("xCNP110010", "ConteNET Ralberio") { } }
    public class xCNP120010 : OptionForm { public xCNP120010() : base("xCNP120010", "ConteNET Ralberio") { } }
    public class xCNW100010 : OptionForm { public xCNW100010() : base("xCNW100010", "ConteNET Ralberio") { } }
    public class xCNP130010 : OptionForm { public xCNP130010() : base("xCNP130010", "ConteNET Ralberio") { } }
    /// <summary>
    /// This xCNC180010 and the one in Administracion_de_Monedas share a name and a code but have
    /// different titles. Which one a caller gets depends on the namespace it uses.
    /// </summary>
    public class xCNC180010 : OptionForm { public xCNC180010() : base("xCNC180010", "ConteNET Concentrado de Diferencias") { } }
}

namespace LORVAVEX.MINETRA.Satelites.ConteNET.WinForms.Forms.Administracion_de_Monedas
{
    public class xCNC180010 : OptionForm { public xCNC180010() : base("xCNC180010", "Reporte Validacion Balanza vs Poliza") { } }
    public class xCNC190010 : OptionForm { public xCNC190010() : base("xCNC190010", "Reporte Buscador de UUID Sin Asignar") { } }
    public class xCNC200010 : OptionForm { public xCNC200010() : base("xCNC200010", "Actualizar los códigos agrupadores") { } }
    public class xCNC230010 : OptionForm { public xCNC230010() : base("xCNC230010", "AuditaNET vs ContaNET") { } }
    public class xCNC260010 : OptionForm { public xCNC260010() : base("xCNC260010", "Importar auxiliar de folios") { } }
    public class xCNC110011 : OptionForm { public xCNC110011() : base("xCNC110011", "Importar al sistema ContaNET los tipos de pólizas de Balanza") { } }
}

namespace LORVAVEX.MINETRA.Satelites.ContaNET.WinForms.Forms
{
    public class xCNR100010 : OptionForm { public xCNR100010() : base("xCNR100010", "ContaNET Auditoría vs AuditaNET") { } }
    public class xCNR100011 : OptionForm { public xCNR100011() : base("xCNR100011", "ConteNET Ajuste de Diferencias") { } }
}

namespace LORVAVEX.MINETRA.Satelites.Facturak.eFacturasWinForms
{
    public class xFEC230011 : OptionForm { public xFEC230011() : base("xFEC230011", "Configuración de certificados de eFacturas") { } }
}
