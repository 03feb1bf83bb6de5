/*
 * Fills in blank fields on unprocessed version 4.0 invoice headers and their detail rows in the
 * database. EditDocuments selects headers whose FacturakProcesado is null or 0, then builds one
 * UPDATE per header from branch data, the general configuration and the client record. After that
 * it sets ObjectoImpuesto on each blank detail row from its IVA amount. GetSucursal and GetClient
 * fetch lookup data through business-layer classes and throw when nothing is found. SqlText
 * escapes each value placed inside a quoted literal, and any error is logged to the console and
 * rethrown with the method name as a prefix.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.Facturak;
using LORVAVEX.MINETRA.Satelites.Facturak.BusinessLayer;
using LORVAVEX.PROCNASA.DataAccess;
using LORVAVEX.PROCNASA.GLOBAL;

namespace LORVAVEX.MINETRA.Satelites.Facturak.DataLayer.Interfaces
{
	public class CLS_CasioDAO : CLS_GenericSQLInterfaseDAO
	{
		/// <summary>
		/// Falls back to the system connection string when the base constructor leaves
		/// FacturakConnectionString blank.
		/// </summary>
		public CLS_CasioDAO(string SQLConnectionString) : base(SQLConnectionString)
		{
			if (string.IsNullOrWhiteSpace(this.FacturakConnectionString))
			{
				this.FacturakConnectionString = CONFIG.SystemConnectionString;
			}
		}

		public void EditDocuments()
		{
			try
			{
				// If either global configuration is not loaded, the method returns silently
				// without touching any data.
				if (MOD_General.gGeneralConfig == null || MOD_General.gSystemConfig == null)
				{
					return;
				}
				string query = string.Empty;
				string version = string.Empty;
				// Any configured version other than Avanzado4_0 also returns early, so only rows
				// with Version '4.0' are ever edited.
				if (MOD_General.gGeneralConfig.CFDVersion != CLS_GeneralConfigInfo.eCFDVersion.Avanzado4_0)
				{
					return;
				}
				version = "4.0";
				query = string.Format("SELECT * FROM FacturaEncabezado WHERE ISNULL(FacturakProcesado, 0) = 0 AND Version = '{0}'", version);
				DataTable headers = SqlHelper.ExecuteDatatable(query, base.ConnectionString);
				if (headers != null && headers.Rows.Count > 0)
				{
					foreach (DataRow headerRow in headers.Rows)
					{
						int headerId = Conversions.ToInteger(headerRow["ID"].ToString());
						// A null ClaveSucursal is treated as branch key 1, and GetSucursal falls
						// back to the first branch when the key has no match.
						int branchKey = Conversions.ToInteger(Interaction.IIf(Information.IsDBNull(RuntimeHelpers.GetObjectValue(headerRow["ClaveSucursal"])), 1, headerRow["ClaveSucursal"].ToString()));
						CLS_SurcursalInfo sucursal = this.GetSucursal(branchKey);
						string assignment = string.Empty;
						List<string> assignments = new List<string>();
						// Each blank column adds one assignment clause. For example, if only RFC
						// and Exportacion are blank, the update becomes SET RFC = '<branch RFC>',
						// Exportacion = '01'.
						if (string.IsNullOrWhiteSpace(headerRow["RFC"].ToString()))
						{
							assignment = string.Format("RFC = '{0}'", SqlText(sucursal.Rfc));
							assignments.Add(assignment);
						}
						if (string.IsNullOrWhiteSpace(headerRow["RazonSocial"].ToString()))
						{
							assignment = string.Format("RazonSocial = '{0}'", SqlText(sucursal.Nombre));
							assignments.Add(assignment);
						}
						if (string.IsNullOrWhiteSpace(headerRow["RegimenFiscal"].ToString()))
						{
							assignment = string.Format("RegimenFiscal = '{0}'", SqlText(MOD_General.gGeneralConfig.RegimenFiscal));
							assignments.Add(assignment);
						}
						if (string.IsNullOrWhiteSpace(headerRow["Exportacion"].ToString()))
						{
							assignment = string.Format("Exportacion = '{0}'", "01");
							assignments.Add(assignment);
						}
						if (string.IsNullOrWhiteSpace(headerRow["RegimenFiscalReceptor"].ToString()))
						{
							// The client is looked up only when it is needed, and a missing client
							// throws, which stops processing of all remaining headers.
							CLS_ClienteInfo client = this.GetClient(headerRow);
							assignment = string.Format("RegimenFiscalReceptor = '{0}'", SqlText(client.RegimenFiscalReceptor));
							assignments.Add(assignment);
						}
						// When all five columns are already filled, no UPDATE is sent for this
						// header.
						if (assignments.Count > 0)
						{
							assignment = string.Join(", ", assignments.ToArray());
							query = string.Format("UPDATE FacturaEncabezado SET {0} WHERE ID = {1}", assignment, headerId);
							SqlHelper.ExecuteNonQuery(query, base.ConnectionString);
						}
						// Detail rows are checked for every header, whether or not the header
						// itself was updated.
						query = string.Format("SELECT * FROM FacturaDetalle WHERE IDEncabezado = {0}", headerId);
						DataTable details = SqlHelper.ExecuteDatatable(query, base.ConnectionString);
						if (details != null && details.Rows.Count > 0)
						{
							foreach (DataRow detailRow in details.Rows)
							{
								int detailId = Conversions.ToInteger(detailRow["ID"].ToString());
								// A null IvaImporte counts as 0.0, so it yields '01'. A value such
								// as 16.0 yields '02'.
								double ivaImporte = Conversions.ToDouble(Interaction.IIf(Information.IsDBNull(RuntimeHelpers.GetObjectValue(detailRow["IvaImporte"])), 0.0, detailRow["IvaImporte"].ToString()));
								if (ivaImporte > 0.0)
								{
									query = string.Format("UPDATE FacturaDetalle SET ObjectoImpuesto = '{0}' WHERE ID = {1}", "02", detailId);
								}
								else
								{
									query = string.Format("UPDATE FacturaDetalle SET ObjectoImpuesto = '{0}' WHERE ID = {1}", "01", detailId);
								}
								// The statement is always built but runs only when ObjectoImpuesto
								// is blank, so existing values are kept.
								if (string.IsNullOrWhiteSpace(detailRow["ObjectoImpuesto"].ToString()))
								{
									SqlHelper.ExecuteNonQuery(query, base.ConnectionString);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				string message = string.Format("EditDocuments: {0}", ex.Message);
				Console.WriteLine(message);
				throw new Exception(message, ex);
			}
		}

		/// <summary>
		/// Returns an empty string for null and doubles each single quote, so O'Neil becomes
		/// O''Neil and the surrounding SQL literal stays closed.
		/// </summary>
		private static string SqlText(object value)
		{
			return value == null ? string.Empty : value.ToString().Replace("'", "''");
		}

		/// <summary>
		/// Loads the full branch list on every call, which means once per header. It throws only
		/// when no branches exist at all.
		/// </summary>
		private CLS_SurcursalInfo GetSucursal(int ID)
		{
			CLS_SurcursalInfo sucursal = null;
			List<CLS_SurcursalInfo> sucursales = new CLS_SucursalBAL().GetSucursales();
			if (sucursales == null || sucursales.Count <= 0)
			{
				throw new Exception("No existe ningun registro de sucursal.");
			}
			sucursal = sucursales.Find((CLS_SurcursalInfo x) => x.Id == ID);
			if (sucursal == null)
			{
				sucursal = sucursales.ElementAt(0);
			}
			return sucursal;
		}

		/// <summary>
		/// Matches the client by the trimmed ReceptorClave of the header row.
		/// </summary>
		private CLS_ClienteInfo GetClient(DataRow row)
		{
			CLS_ClienteBAL clienteBAL = new CLS_ClienteBAL();
			CLS_ClienteInfo cliente = clienteBAL.GetClienteByClave(row["ReceptorClave"].ToString().Trim());
			if (cliente != null)
			{
				return cliente;
			}
			else
			{
				throw new Exception("No existe el cliente especificado");
			}
		}
	}
}
