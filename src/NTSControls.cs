using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace SytaVan
{
	public class NTSBarManager : BarManager { }

	public class NTSBar : Bar
	{
		/// <summary>Each button's tooltip: its caption and its shortcut key, where it has one.</summary>
		public void NTSSetToolTip()
		{
			foreach (var l in LinksPersistInfo)
				l.Item.Hint = l.Item.Caption + (l.Item.ItemShortcut == null ? "" : $" ({l.Item.ItemShortcut})");
		}
	}

	public class NTSBarButtonItem : BarButtonItem
	{
		public string GlyphPath
		{
			set => Glyph = Image.FromFile(value.Replace('\\', Path.DirectorySeparatorChar));
		}
	}

	public class NTSGrid : GridControl { }

	public class NTSGridView : GridView
	{
		public bool Enabled, NTSAllowDelete, NTSAllowInsert, NTSAllowUpdate;
		public object NTSMenuContext;
		public string strDescr = "";

		public event EventHandler<FocusedRowChangedEventArgs> NTSFocusedRowChanged { add => FocusedRowChanged += value; remove => FocusedRowChanged -= value; }
		public event EventHandler<RowAllowEventArgs> NTSBeforeRowUpdate { add => BeforeLeaveRow += value; remove => BeforeLeaveRow -= value; }

		public void NTSSetParam(ref CLE__MENU oMenu, string strDescrizione) => strDescr = strDescrizione;

		/// <summary>The save prompt of the current row: Abort when nothing changed, else Yes, No or Cancel.</summary>
		public DialogResult NTSSalvaRigaCorrente(BindingSource bs, Func<bool> fnCambiato, bool bNoDomanda)
		{
			bs.EndEdit();
			return fnCambiato() ? CLE__APP.MsgBox("Salvare le modifiche alla riga?", MessageBoxButtons.YesNoCancel) : DialogResult.Abort;
		}

		/// <summary>After the current row is left, a new row at the bottom with the focus on the column of strCampo.</summary>
		public void NTSNuovo(string strCampo)
		{
			if (!LasciaRiga()) return;
			var dt = ((DataView)((BindingSource)GridControl.DataSource).List).Table;
			SenzaUscita(() =>
			{
				dt.Rows.Add(dt.NewRow());
				GridControl.CurrentCell = GridControl.Rows[GridControl.Rows.Count - 1].Cells[Columns.Find(c => c.FieldName == strCampo).Name];
			});
			GridControl.Focus();
		}

		/// <summary>Drops the typing under way and, when confirmed, lets the row be restored.</summary>
		public bool NTSRipristinaRigaCorrenteBefore(BindingSource bs, bool bChiedi)
		{
			GridControl.CancelEdit();
			bs.EndEdit();
			return bs.Current != null && (!bChiedi || CLE__APP.MsgBox("Ripristinare la riga?", MessageBoxButtons.YesNo) == DialogResult.Yes);
		}

		public void NTSRipristinaRigaCorrenteAfter() => GridControl.Refresh();

		/// <summary>When confirmed, deletes the current row and hands it back in row.</summary>
		public bool NTSDeleteRigaCorrente(BindingSource bs, bool bChiedi, ref DataRow row)
		{
			if (bs.Current == null || bChiedi && CLE__APP.MsgBox("Cancellare la riga?", MessageBoxButtons.YesNo) != DialogResult.Yes)
				return false;
			GridControl.CancelEdit();
			bs.EndEdit();
			row = ((DataRowView)bs.Current).Row;
			SenzaUscita(bs.RemoveCurrent);
			return true;
		}
	}

	public delegate void NTSZoomGestEventHandler(object sender, ref NTSEventArgs e);

	public class NTSGridColumn : GridColumn
	{
		public object NTSRepositoryComboBox, NTSRepositoryItemCheck, NTSRepositoryItemText;
		public bool NTSForzaVisZoom, bRichiesto, bEnabledRoule = true;
		/// <summary>The help text, the standard lookup (blank: none), the length and the enabled state
		/// that GctlSetVisEnab gives back, set by NTSSetParam*.</summary>
		public string strDescr = "", strZoom = "";
		public int nMaxLen;
		public event NTSZoomGestEventHandler NTSZoomGest;

		public bool Enabled { get => OptionsColumn.AllowEdit; set => OptionsColumn.AllowEdit = value; }

		void SetParam(string strDescrizione, int nLen, int nTabe)
		{
			strDescr = strDescrizione;
			bEnabledRoule = Enabled;
			nMaxLen = nLen;
			strZoom = nTabe > 0 ? nTabe.ToString() : "";
		}

		public void NTSSetParamSTRTabe(ref CLE__MENU oMenu, string strDescrizione, int nTabe, bool bVuotoOk) => SetParam(strDescrizione, 0, nTabe);
		public void NTSSetParamSTR(ref CLE__MENU oMenu, string strDescrizione, int nLen, bool bVuotoOk) => SetParam(strDescrizione, nLen, 0);
		public void NTSSetParamNUMTabe(ref CLE__MENU oMenu, string strDescrizione, int nTabe) => SetParam(strDescrizione, 0, nTabe);
		public void NTSSetRichiesto() => bRichiesto = true;
		public void NTSSetParamZoom(string strNome) => strZoom = strNome;

		/// <summary>Raises NTSZoomGest with the action chosen in the lookup; null when nobody handles it.</summary>
		public Action<string> ZoomGest => NTSZoomGest == null ? null : (Action<string>)(t =>
		{
			var e = new NTSEventArgs { TipoEvento = t };
			NTSZoomGest(this, ref e);
		});
	}

	public class NTSTextBox : TextBox
	{
		public string strZoom = "";

		public void Zoom()
		{
			var oZ = new CLE__PATB();
			NTSZOOM.strIn = Text;
			NTSZOOM.ZoomStrIn(strZoom, "", ref oZ);
			Text = NTSZOOM.strIn;
		}
	}
}
