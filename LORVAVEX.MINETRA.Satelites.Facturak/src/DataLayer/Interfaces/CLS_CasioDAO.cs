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
		public CLS_CasioDAO(string SQLConnectionString) : base(SQLConnectionString)
		{
			// If the base leaves the Facturak connection blank, the system connection is used
			// instead.
			if (string.IsNullOrWhiteSpace(this.FacturakConnectionString))
			{
				this.FacturakConnectionString = CONFIG.SystemConnectionString;
			}
		}

		public void EditDocuments()
		{
			try
			{
				if (MOD_General.gGeneralConfig == null || MOD_General.gSystemConfig == null)
				{
					return;
				}
				string text = string.Empty;
				string text2 = string.Empty;
				if (MOD_General.gGeneralConfig.CFDVersion != CLS_GeneralConfigInfo.eCFDVersion.Avanzado4_0)
				{
					return;
				}
				text2 = "4.0";
				// Rows whose FacturakProcesado is NULL count as unprocessed, the same as 0.
				text = string.Format("SELECT * FROM FacturaEncabezado WHERE ISNULL(FacturakProcesado, 0) = 0 AND Version = '{0}'", text2);
				DataTable dataTable = SqlHelper.ExecuteDatatable(text, base.ConnectionString);
				if (dataTable != null && dataTable.Rows.Count > 0)
				{
					foreach (object obj in dataTable.Rows)
					{
						DataRow dataRow = (DataRow)obj;
						int num = Conversions.ToInteger(dataRow["ID"].ToString());
						// A null branch key falls back to branch 1, and GetSucursal then falls
						// back to the first branch if that ID has no match.
						int num2 = Conversions.ToInteger(Interaction.IIf(Information.IsDBNull(RuntimeHelpers.GetObjectValue(dataRow["ClaveSucursal"])), 1, dataRow["ClaveSucursal"].ToString()));
						CLS_SurcursalInfo sucursal = this.GetSucursal(num2);
						string text3 = string.Empty;
						List<string> list = new List<string>();
						if (string.IsNullOrWhiteSpace(dataRow["RFC"].ToString()))
						{
							text3 = string.Format("RFC = '{0}'", SqlText(sucursal.Rfc));
							list.Add(text3);
						}
						if (string.IsNullOrWhiteSpace(dataRow["RazonSocial"].ToString()))
						{
							text3 = string.Format("RazonSocial = '{0}'", SqlText(sucursal.Nombre));
							list.Add(text3);
						}
						if (string.IsNullOrWhiteSpace(dataRow["RegimenFiscal"].ToString()))
						{
							text3 = string.Format("RegimenFiscal = '{0}'", SqlText(MOD_General.gGeneralConfig.RegimenFiscal));
							list.Add(text3);
						}
						if (string.IsNullOrWhiteSpace(dataRow["Exportacion"].ToString()))
						{
							text3 = string.Format("Exportacion = '{0}'", "01");
							list.Add(text3);
						}
						if (string.IsNullOrWhiteSpace(dataRow["RegimenFiscalReceptor"].ToString()))
						{
							// The customer is looked up only when the receptor regime is blank, so
							// an unknown ReceptorClave fails only those invoices.
							CLS_ClienteInfo client = this.GetClient(dataRow);
							text3 = string.Format("RegimenFiscalReceptor = '{0}'", SqlText(client.RegimenFiscalReceptor));
							list.Add(text3);
						}
						// Only blank header fields are set, all in one UPDATE, e.g. "SET RFC =
						// 'X', Exportacion = '01' WHERE ID = 7". If no field is blank, no UPDATE
						// is run.
						if (list.Count > 0)
						{
							text3 = string.Join(", ", list.ToArray());
							text = string.Format("UPDATE FacturaEncabezado SET {0} WHERE ID = {1}", text3, num);
							SqlHelper.ExecuteNonQuery(text, base.ConnectionString);
						}
						text = string.Format("SELECT * FROM FacturaDetalle WHERE IDEncabezado = {0}", num);
						DataTable dataTable2 = SqlHelper.ExecuteDatatable(text, base.ConnectionString);
						if (dataTable2 != null && dataTable2.Rows.Count > 0)
						{
							foreach (object obj2 in dataTable2.Rows)
							{
								DataRow dataRow2 = (DataRow)obj2;
								int num3 = Conversions.ToInteger(dataRow2["ID"].ToString());
								double num4 = Conversions.ToDouble(Interaction.IIf(Information.IsDBNull(RuntimeHelpers.GetObjectValue(dataRow2["IvaImporte"])), 0.0, dataRow2["IvaImporte"].ToString()));
								// Any positive VAT amount gives '02'; zero, negative or null gives
								// '01'. For example, IvaImporte 16.0 gives '02', and DBNull
								// becomes 0.0, which gives '01'.
								if (num4 > 0.0)
								{
									text = string.Format("UPDATE FacturaDetalle SET ObjectoImpuesto = '{0}' WHERE ID = {1}", "02", num3);
								}
								else
								{
									text = string.Format("UPDATE FacturaDetalle SET ObjectoImpuesto = '{0}' WHERE ID = {1}", "01", num3);
								}
								// The update is built for every line but only runs when
								// ObjectoImpuesto is blank, so an existing tax-object code is
								// never overwritten.
								if (string.IsNullOrWhiteSpace(dataRow2["ObjectoImpuesto"].ToString()))
								{
									SqlHelper.ExecuteNonQuery(text, base.ConnectionString);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				string text4 = string.Format("EditDocuments: {0}", ex2.Message);
				Console.WriteLine(text4);
				throw new Exception(text4, ex2);
			}
		}

		private static string SqlText(object value)
		{
			// Single quotes are doubled so the value fits inside a quoted SQL literal, e.g. O'Neil
			// becomes O''Neil. A null value becomes an empty string.
			return value == null ? string.Empty : value.ToString().Replace("'", "''");
		}

		private CLS_SurcursalInfo GetSucursal(int ID)
		{
			CLS_SurcursalInfo clsIntegraYAInfo = null;
			List<CLS_SurcursalInfo> sucursales = new CLS_SucursalBAL().GetSucursales();
			if (sucursales == null || sucursales.Count <= 0)
			{
				throw new Exception("No existe ningun registro de sucursal.");
			}
			// An unknown ID never throws here; only an empty branch list does.
			clsIntegraYAInfo = sucursales.Find((CLS_SurcursalInfo x) => x.Id == ID);
			if (clsIntegraYAInfo == null)
			{
				clsIntegraYAInfo = sucursales.ElementAt(0);
			}
			return clsIntegraYAInfo;
		}

		private CLS_ClienteInfo GetClient(DataRow row)
		{
			CLS_ClienteInfo cls_ClienteInfo = null;
			CLS_ClienteBAL cls_ClienteBAL = new CLS_ClienteBAL();
			cls_ClienteInfo = cls_ClienteBAL.GetClienteByClave(row["ReceptorClave"].ToString().Trim());
			CLS_ClienteInfo result;
			if (cls_ClienteInfo != null)
			{
				result = cls_ClienteInfo;
			}
			else
			{
				throw new Exception("No existe el cliente especificado");
			}
			return result;
		}
	}
}
