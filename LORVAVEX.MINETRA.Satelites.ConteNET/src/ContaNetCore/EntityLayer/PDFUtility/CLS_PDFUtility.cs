using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace LORVAVEX.MINETRA.Satelites.ConteNET.ContaNetCore.EntityLayer.PDFUtility
{
    /// <summary>Listas, tipos y plantillas de la búsqueda y el marcado de movimientos en PDF.</summary>
    public class CLS_PDFUtility
    {
        /// <summary>Posición de la marca respecto al movimiento; el orden es el de Positions.</summary>
        public enum Posicion { Izquierda, Derecha, Arriba, Abajo, Seleccionar_Página }
        public static readonly string[] Positions = { "Izquierda", "Derecha", "Arriba", "Abajo", "Seleccionar Página" };

        /// <summary>Tipo de marca; el orden es el de TypeMarking.</summary>
        public enum PDFTypeMarking { Automatico, OrdenDeBusqueda, GrupoCampo }
        public static readonly string[] TypeMarking = { "Automático", "Orden de Búsqueda", "Grupo Campo" };

        public enum PDFSortType { Consecutivo, PorCuenta }
        public enum FieldType { Fecha, Numero, Texto }

        public static readonly string[] FormatosFecha = { "dd/MM/yyyy", "dd-MM-yyyy", "dd/MM/yy", "yyyy-MM-dd", "dd-MMM-yyyy" };
        public static readonly string[] FormatosMoneda = { "#,##0.00", "0.00", "$#,##0.00" };

        /// <summary>Plantillas de búsqueda que se instalan con el programa.</summary>
        public static string FileNameConfigTemplateExcel = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TemplatesPDF.xml");

        public class Field
        {
            public string Name { get; set; }
            public FieldType Type { get; set; }
            public string Format { get; set; }
            public string Preview { get; set; }
            public bool Selected { get; set; }
        }

        public class TemplatePDFInfo
        {
            public string TemplateName { get; set; }
            public List<Field> Fields { get; set; } = new List<Field>();
        }

        public class TemplatesPDFInfo
        {
            public List<TemplatePDFInfo> Templates { get; set; } = new List<TemplatePDFInfo>();
        }

        /// <summary>Configuración guardada en XML; un archivo que no existe da una configuración vacía.</summary>
        public static T LoadConfig<T>(string file) where T : new()
        {
            if (!File.Exists(file))
                return new T();
            using (FileStream stream = File.OpenRead(file))
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }

        public static void SaveConfig<T>(string file, T config)
        {
            using (FileStream stream = File.Create(file))
                new XmlSerializer(typeof(T)).Serialize(stream, config);
        }
    }

    /// <summary>Estilo de una marca: posición, fuente y colores (ARGB).</summary>
    public class CLS_Mark
    {
        public CLS_PDFUtility.Posicion Position { get; set; }
        public bool isRow { get; set; }
        public string FontName { get; set; } = "Arial";
        public float FontSize { get; set; } = 10F;
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }
        public bool Strikeout { get; set; }
        public int TextColor { get; set; } = System.Drawing.Color.Red.ToArgb();
        public int HighlightColor { get; set; }
        public int BackgroundColor { get; set; }

        public CLS_Mark Clone() { return (CLS_Mark)MemberwiseClone(); }
    }

    /// <summary>Estilo del renglón marcado: color del subrayado (0 sin subrayado).</summary>
    public class CLS_RowMark
    {
        public int UnderlineColor { get; set; }
    }

    /// <summary>Una configuración de marca, o la marca de un movimiento (Id = su No).</summary>
    public class CLS_MarkingConfiguration_Info
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }
        public string Prefix { get; set; }
        public CLS_Mark Mark { get; set; } = new CLS_Mark();
        public CLS_RowMark Row { get; set; } = new CLS_RowMark();
    }

    public class CLS_MarkingConfigurationsInfo
    {
        public List<CLS_MarkingConfiguration_Info> Configurations { get; set; } = new List<CLS_MarkingConfiguration_Info>();
    }

    /// <summary>Un lugar de un PDF donde se encontró un movimiento.</summary>
    public class CLS_PDFSearchResultInfo
    {
        public int Id { get; set; }
        public string Account { get; set; }
        public string FilePath { get; set; }
        public int Page { get; set; }
        public double Left { get; set; }
        public double Bottom { get; set; }
        public double Right { get; set; }
        public double Top { get; set; }
        public double LineLeft { get; set; }
        public double LineRight { get; set; }
        public string LineText { get; set; }
        /// <summary>False while the movement was found in more than one place.</summary>
        public bool ItIsValid { get; set; }
    }
}
