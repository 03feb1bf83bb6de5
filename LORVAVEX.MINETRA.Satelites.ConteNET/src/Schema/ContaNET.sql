-- Schema and seed rows of ContaNET on PostgreSQL. The structure check (CN00, CHKAUTO, CNCNI)
-- runs each block below when its table or function is missing. A block starts with a line
-- "-- <MODULE> <TABLE|FUNCTION> <name>"; one ending in PASS goes to the projects database (DbPass).

-- CONTANET TABLE Proyectos PASS
CREATE TABLE Proyectos (Id serial PRIMARY KEY, IdSerial int NOT NULL DEFAULT 0, ConfigurationName varchar(100), EbookDatabase varchar(100), PasswordDatabase varchar(100), EstuderDatabase varchar(100), PasswordServer varchar(100), PasswordUser varchar(100), PasswordPassword varchar(100), LicenseObjectId varchar(100), LicenseSerial varchar(100));

-- CONTANET TABLE eBooks
CREATE TABLE eBooks (Id serial PRIMARY KEY, Name varchar(100) NOT NULL UNIQUE, HeaderTableName varchar(100) NOT NULL);
INSERT INTO eBooks (Name, HeaderTableName) VALUES ('ContaNET_ConfigGral', 'ContaNET_ConfigGral'), ('gOrigen', 'gOrigen'), ('gTipoComprobante', 'gTipoComprobante'), ('ContaNET_AuxFolios', 'ContaNET_AuxFolios'), ('AuxiliarDeCuentas', 'AuxiliarDeCuentas');

-- CONTANET TABLE Anios
CREATE TABLE Anios (num_doc serial PRIMARY KEY, NumeroAnio int NOT NULL UNIQUE);
INSERT INTO Anios (NumeroAnio) SELECT generate_series(2015, 2035);

-- CONTANET TABLE Meses
CREATE TABLE Meses (num_doc serial PRIMARY KEY, NumeroMes int NOT NULL UNIQUE, NombreMes varchar(20) NOT NULL);
INSERT INTO Meses (NumeroMes, NombreMes) VALUES (1, 'Enero'), (2, 'Febrero'), (3, 'Marzo'), (4, 'Abril'), (5, 'Mayo'), (6, 'Junio'), (7, 'Julio'), (8, 'Agosto'), (9, 'Septiembre'), (10, 'Octubre'), (11, 'Noviembre'), (12, 'Diciembre');

-- CONTANET TABLE ContaNET_ConfigGral
CREATE TABLE ContaNET_ConfigGral (num_doc serial PRIMARY KEY, RFCcliente varchar(13) NOT NULL DEFAULT '', RazonSocial varchar(200) NOT NULL DEFAULT '');
INSERT INTO ContaNET_ConfigGral (RFCcliente, RazonSocial) VALUES ('', '');

-- CONTANET TABLE ContaNET_AuxFolios
CREATE TABLE ContaNET_AuxFolios (num_doc serial PRIMARY KEY, VersionDocumentoSAT varchar(10), RFCcontribuyente varchar(13), MesPeriodo int NOT NULL, AnioPeriodo int NOT NULL, TipoSolicitud varchar(5), NumOrden varchar(20), NumTramite varchar(20), NumUnIdenPol varchar(50), Fecha timestamp, UUID_CFDI varchar(36), CompNalMontoTotal double precision, CompNalRFC varchar(13), CompNalMetPagoAux varchar(10), CompNalMoneda varchar(5), CompNalTipoCambio varchar(20), CFD_CBB_Serie varchar(20), CFD_CBB_NumFol varchar(20), CompNalOtrMontoTotal double precision, CompNalOtrRFC varchar(13), CompNalOtrMetPagoAux varchar(10), CompNalOtrMoneda varchar(5), CompNalOtrTipoCambio varchar(20), NumFactExt varchar(50), TaxID varchar(30), CompExtMontoTotal double precision, CompExtMetPagoAux varchar(10), CompExtMoneda varchar(5), CompExtTipoCambio varchar(20));

-- CONTANET TABLE AuxiliarDeCuentas
CREATE TABLE AuxiliarDeCuentas (num_doc serial PRIMARY KEY, VersionDocumentoSAT varchar(10), RFCcontribuyente varchar(13), MesPeriodo int NOT NULL, AnioPeriodo int NOT NULL, TipoSolicitud varchar(5), NumOrden varchar(20), NumTramite varchar(20), NumCuenta varchar(100), DescCta varchar(200), SaldoIni varchar(30), SaldoFin varchar(30), Fecha varchar(30), NumUnIdenPol varchar(50), Concepto varchar(300), Cargos varchar(30), Creditos varchar(30));

-- CONTANET TABLE gOrigen
CREATE TABLE gOrigen (num_doc serial PRIMARY KEY, NOMBRE varchar(50) NOT NULL UNIQUE, DESCRIPCION varchar(200));
INSERT INTO gOrigen (NOMBRE, DESCRIPCION) VALUES ('EMITIDOS', 'Comprobantes emitidos'), ('RECIBIDOS', 'Comprobantes recibidos');

-- CONTANET TABLE gTipoComprobante
CREATE TABLE gTipoComprobante (num_doc serial PRIMARY KEY, NOMBRE varchar(5) NOT NULL UNIQUE, DESCRIPCION varchar(200));
INSERT INTO gTipoComprobante (NOMBRE, DESCRIPCION) VALUES ('I', 'Ingreso'), ('E', 'Egreso'), ('T', 'Traslado'), ('N', 'Nómina'), ('P', 'Pago');

-- CONTANET TABLE gMaestraSAT
CREATE TABLE gMaestraSAT (num_doc serial PRIMARY KEY, UUID varchar(36) NOT NULL UNIQUE, Origen varchar(50) NOT NULL, TipoComprobante varchar(5) NOT NULL, Fecha timestamp NOT NULL, Serie varchar(25), Folio varchar(40), RFCEmisor varchar(13), NombreEmisor varchar(300), RFCReceptor varchar(13), NombreReceptor varchar(300), Moneda varchar(5), TipoCambio double precision, SubTotal double precision, Descuento double precision, Total double precision);

-- CONTANET TABLE gMaestraSATImpuestos
CREATE TABLE gMaestraSATImpuestos (num_doc serial PRIMARY KEY, UUID varchar(36) NOT NULL, TipoImpuesto varchar(10) NOT NULL, Impuesto varchar(3) NOT NULL, TipoFactor varchar(10), TasaOCuota double precision, Base double precision, Importe double precision NOT NULL);

-- CONTANET TABLE EstadosDeCuenta
CREATE TABLE EstadosDeCuenta (num_doc serial PRIMARY KEY, RFC varchar(13) NOT NULL, Anio int NOT NULL, Mes int NOT NULL, EstadoCuentaJSON text NOT NULL, UNIQUE (RFC, Anio, Mes));

-- INNSIST TABLE Interfaz_LORVAVEX_INNSIST
CREATE TABLE Interfaz_LORVAVEX_INNSIST (num_doc serial PRIMARY KEY, Servidor varchar(100), BaseDatos varchar(100), Usuario varchar(100), Contrasena varchar(100));
