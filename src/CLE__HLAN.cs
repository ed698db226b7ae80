using System;
using System.Data;
using Npgsql;

namespace SytaVan
{
	/// <summary>The entity of "Escludi conti": the ESCONTI rows of a company, with the descriptions of
	/// their company and sub-account, read from and written to the database.</summary>
	public class CLE__HLAN
	{
		public event EventHandler<NTSEventArgs> RemoteEvent;
		public DataSet dsShared;
		NpgsqlDataAdapter da;

		/// <summary>The company's rows, only those of strCodPcon when it is given.</summary>
		public bool HlecApri(string strDitta, string strCodPcon, ref DataSet ds)
		{
			try
			{
				da = new NpgsqlDataAdapter("select codditt, es_codpco, es_coddit, es_conto from esconti where codditt = @d and (@p = '' or es_codpco = @p) order by es_codpco, es_coddit, es_conto", CLE__APP.Connessione);
				da.SelectCommand.Parameters.AddWithValue("d", strDitta);
				da.SelectCommand.Parameters.AddWithValue("p", strCodPcon);
				new NpgsqlCommandBuilder(da);
				ds = dsShared = new DataSet();
				var dt = ds.Tables.Add("ESCONTI");
				da.Fill(dt);
				dt.Columns.Add("xx_coddit");
				dt.Columns.Add("xx_conto");
				foreach (DataRow r in dt.Rows) Descrizioni(r);
				dt.TableNewRow += (s, e) =>
				{
					e.Row["codditt"] = strDitta;
					e.Row["es_codpco"] = e.Row["es_coddit"] = "";
					e.Row["es_conto"] = 0;
				};
				dt.ColumnChanged += (s, e) => { if (e.Column.ColumnName.StartsWith("es_") && e.Row.RowState != DataRowState.Detached) Descrizioni(e.Row); };
				return true;
			}
			catch (Exception ex)
			{
				return Errore(ex);
			}
		}

		/// <summary>The company's name, and the sub-account's: of the company when given, else of the chart.</summary>
		void Descrizioni(DataRow r)
		{
			using (var cn = new NpgsqlConnection(CLE__APP.Connessione))
			using (var cmd = new NpgsqlCommand("select (select tb_desditt from tabditt where tb_coddit = @d), coalesce((select an_descr1 from anagra where codditt = @d and an_conto = @c), (select ap_descr from anagpc where ap_codpco = @p and ap_conto = @c))", cn))
			{
				cmd.Parameters.AddWithValue("d", CLN__STD.NTSCStr(r["es_coddit"]));
				cmd.Parameters.AddWithValue("p", CLN__STD.NTSCStr(r["es_codpco"]));
				cmd.Parameters.AddWithValue("c", CLN__STD.NTSCInt(r["es_conto"]));
				cn.Open();
				using (var rd = cmd.ExecuteReader())
				{
					rd.Read();
					r["xx_coddit"] = rd[0];
					r["xx_conto"] = rd[1];
				}
			}
		}

		public bool HlecRecordIsChanged() => dsShared.HasChanges();

		/// <summary>Writes the inserts, updates and deletes; an error goes to RemoteEvent.</summary>
		public bool HlecSalva(bool bDelete)
		{
			try
			{
				da.Update(dsShared.Tables["ESCONTI"]);
				return true;
			}
			catch (Exception ex)
			{
				return Errore(ex);
			}
		}

		/// <summary>Puts back the saved values of the row at nPos among those of strFiltro; a new row goes away.</summary>
		public void HlecRipristina(int nPos, string strFiltro)
		{
			var dv = new DataView(dsShared.Tables["ESCONTI"], strFiltro, "", DataViewRowState.CurrentRows);
			if (nPos >= 0 && nPos < dv.Count) dv[nPos].Row.RejectChanges();
		}

		bool Errore(Exception ex)
		{
			RemoteEvent?.Invoke(this, new NTSEventArgs { TipoEvento = "ERRORE", strMsg = ex.Message });
			return false;
		}
	}
}
