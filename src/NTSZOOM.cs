using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Npgsql;

namespace SytaVan
{
	/// <summary>The lookups (zoom) over the database and the management window of a lookup's rows.</summary>
	public static class NTSZOOM
	{
		/// <summary>The text a lookup starts on; a pick is handed back here.</summary>
		public static string strIn = "";

		/// <summary>Each lookup's rows, code first: @d is the company, @t the proposed account type
		/// (blank: any), @p the chart of accounts. 217 and 56 are the tables of the standard lookups.</summary>
		static readonly Dictionary<string, string> dicZoom = new Dictionary<string, string>
		{
			["ZOOMANAGRA"] = "select an_conto, an_descr1, an_tipo from anagra where codditt = @d and (@t = '' or an_tipo = @t) order by 1",
			["ZOOMANAGPC"] = "select ap_conto, ap_descr, ap_codpco from anagpc where ap_codpco = @p order by 1",
			["217"] = "select tb_codpcon, tb_despcon from tabpcon order by 1",
			["56"] = "select tb_coddit, tb_desditt from tabditt order by 1",
		};

		static DataTable Righe(string strZoom, string strDitta, CLE__PATB oPar, out NpgsqlDataAdapter da)
		{
			da = new NpgsqlDataAdapter(dicZoom[strZoom], CLE__APP.Connessione);
			da.SelectCommand.Parameters.AddWithValue("d", strDitta);
			da.SelectCommand.Parameters.AddWithValue("t", oPar.bTipoProposto ? oPar.strTipo : "");
			da.SelectCommand.Parameters.AddWithValue("p", oPar.strCodPdc);
			var dt = new DataTable();
			da.Fill(dt);
			return dt;
		}

		/// <summary>A window with the rows of dt, the one of code strCodice focused, and a bar of buttons.</summary>
		static DataGridView Finestra(Form frm, string strTitolo, DataTable dt, string strCodice, bool bSolaLettura)
		{
			var g = new DataGridView { Dock = DockStyle.Fill, DataSource = dt, ReadOnly = bSolaLettura, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
			frm.Text = strTitolo;
			frm.Size = new Size(500, 320);
			frm.StartPosition = FormStartPosition.CenterParent;
			frm.Controls.Add(g);
			frm.Controls.Add(new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 });
			frm.Shown += (s, e) =>
			{
				foreach (DataGridViewRow r in g.Rows)
					if (CLN__STD.NTSCStr(r.Cells[0].Value) == strCodice.Trim()) g.CurrentCell = r.Cells[0];
			};
			return g;
		}

		static Button Bottone(Form frm, string strTesto, Action click)
		{
			var b = new Button { Text = strTesto };
			b.Click += (s, e) => click();
			frm.Controls[1].Controls.Add(b);
			return b;
		}

		/// <summary>The modal lookup strZoom, on strIn; a pick goes back in strIn, a cancel leaves it.
		/// With gest, Apri and Nuovo hand the management of the lookup's rows to it.</summary>
		public static void ZoomStrIn(string strZoom, string strDitta, ref CLE__PATB oPar, Action<string> gest = null)
		{
			var frm = new Form();
			var g = Finestra(frm, "Zoom " + strZoom, Righe(strZoom, strDitta, oPar, out _), strIn, true);
			Bottone(frm, "OK", () => frm.DialogResult = DialogResult.OK);
			g.CellDoubleClick += (s, e) => frm.DialogResult = DialogResult.OK;
			if (gest != null)
			{
				Bottone(frm, "Apri", () => { gest("OPEN"); frm.Close(); });
				Bottone(frm, "Nuovo", () => { gest("NUOV"); frm.Close(); });
			}
			frm.CancelButton = Bottone(frm, "Annulla", frm.Close);
			if (frm.ShowDialog() == DialogResult.OK && g.CurrentRow != null)
				strIn = CLN__STD.NTSCStr(g.CurrentRow.Cells[0].Value);
			frm.Dispose();
		}

		/// <summary>The management of the accounts of a chart, from "APRI;chart;account" (on that account)
		/// or "NUOV;chart;text" (on a new account of the chart); Salva writes the changes.</summary>
		public static void OpenChildGest(ref Control oC, string strZoom, string strDitta, bool bFind, ref CLE__CLDP oPar)
		{
			var s = oPar.strParam.Split(new[] { ';' }, 3);
			var dt = Righe(strZoom, strDitta, new CLE__PATB { strCodPdc = s[1].Trim() }, out var da);
			new NpgsqlCommandBuilder(da);
			if (s[0] == "NUOV")
			{
				var r = dt.NewRow();
				r["ap_codpco"] = s[1].Trim();
				dt.Rows.Add(r);
				s[2] = "";
			}
			var frm = new Form();
			var g = Finestra(frm, "Gestione " + strZoom, dt, s[2], false);
			Bottone(frm, "Salva", () =>
			{
				try { g.EndEdit(); da.Update(dt); }
				catch (Exception ex) { CLE__APP.MsgBox(ex.Message); }
			});
			frm.CancelButton = Bottone(frm, "Esci", frm.Close);
			frm.ShowDialog();
			frm.Dispose();
		}
	}
}
