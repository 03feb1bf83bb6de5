using System.Collections.Generic;

namespace LORVAVEX.MINETRA.WinForms
{
    /// <summary>
    /// Base de las opciones de menú: la clave de la opción con que se inició el programa y los
    /// parámetros que la acompañan.
    /// </summary>
    public abstract class BaseMenuOptions
    {
        public string OptionKeys;
        public List<string> m_ParameterList = new List<string>();

        protected BaseMenuOptions(string OptionKey)
        {
            OptionKeys = OptionKey;
        }

        public abstract void PerformOption();
    }
}
