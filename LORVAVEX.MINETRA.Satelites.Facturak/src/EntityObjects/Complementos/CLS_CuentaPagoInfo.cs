namespace LORVAVEX.MINETRA.Satelites.Facturak.EntityObjects.Complementos
{
    /// <summary>
    /// This object represents the properties and methods of a CuentaPagoInfo.
    /// </summary>
    public class CLS_CuentaPagoInfo
    {
        /// <summary>
        /// Initializes a new instance of the CLS_CuentaPagoInfo class.
        /// </summary>
        public CLS_CuentaPagoInfo()
        { }

        /// <summary>
        /// Gets or sets id
        /// </summary>
        public int Id
        {
            get { return this._Id; }
            set { this._Id = value; }
        }

        /// <summary>
        /// Gets or sets clave
        /// </summary>
        public string Clave
        {
            // Returns null until assigned; Descripcion and CuentaContable behave the same, while
            // Id starts at 0.
            get { return this._Clave; }
            set { this._Clave = value; }
        }

        /// <summary>
        /// Gets or sets descripcion
        /// </summary>
        public string Descripcion
        {
            get { return this._Descripcion; }
            set { this._Descripcion = value; }
        }

        /// <summary>
        /// Gets or sets cuenta contable.
        /// </summary>
        public string CuentaContable
        {
            get { return this._CuentaContable; }
            set { this._CuentaContable = value; }
        }

        /// <summary>
        /// Represents the CuentaPagoInfo key fields.
        /// </summary>
        public class FieldName
        {
            /// <summary>
            /// NUM_DOC
            /// </summary>
            public const string Id = "NUM_DOC";

            /// <summary>
            /// Clave.
            /// </summary>
            public const string Clave = "Clave";
            /// <summary>
            /// Unlike Id, which maps to the NUM_DOC column, these column names match their property
            /// names, so a renamed column must be changed here too.
            /// </summary>
            public const string Descripcion = "Descripcion";
            public const string CuentaContable = "CuentaContable";
        }

        #region Private properties
        /// <summary>
        /// Hidden from the debugger so each value shows once, under its public property, instead of
        /// also appearing as a backing field.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _Id;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Clave;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Descripcion;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CuentaContable;

        #endregion
    }
}
