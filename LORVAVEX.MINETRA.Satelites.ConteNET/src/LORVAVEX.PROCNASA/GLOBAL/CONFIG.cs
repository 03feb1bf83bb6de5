namespace LORVAVEX.PROCNASA.GLOBAL
{
    /// <summary>
    /// Configuración global del proceso: servidor, credenciales, bases de datos del proyecto y sus
    /// cadenas de conexión. Program.Main la llena desde App.config y la opción [ProjectId=N] la cambia
    /// al proyecto elegido.
    /// </summary>
    public static class CONFIG
    {
        public static string Server { get; set; } = string.Empty;
        public static string Username { get; set; } = string.Empty;
        public static string Password { get; set; } = string.Empty;
        public static string DbSystem { get; set; } = string.Empty;
        public static string DbPass { get; set; } = string.Empty;
        public static string DbEstuder { get; set; } = string.Empty;
        public static string ProjectName { get; set; } = string.Empty;
        public static string ProjectCode { get; set; } = string.Empty;
        public static string LicenseCode { get; set; } = string.Empty;
        public static string LicenseObjectId { get; set; } = string.Empty;
        public static string LicenseSerial { get; set; } = string.Empty;
        public static string CLAVE_SISTEMA { get; set; } = string.Empty;

        /// <summary>Base de datos de los libros (eBook) del proyecto.</summary>
        public static string SystemConnectionString { get; set; } = string.Empty;
        public static string PassConnectionString { get; set; } = string.Empty;
        public static string EstuderConnectionString { get; set; } = string.Empty;

        public static string CONN_STRING_SIST { get; set; } = string.Empty;
        public static string CONN_STRING_PASS { get; set; } = string.Empty;
        public static string CONN_STRING_BOOK { get; set; } = string.Empty;
    }
}
