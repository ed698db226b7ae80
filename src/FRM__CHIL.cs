using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SytaVan
{
	/// <summary>The base of every child window: its application and company, the rules of its
	/// grid columns, the lookups, the entity's messages and the help (F1).</summary>
	public class FRM__CHIL : Form
	{
		public CLE__MENU oMenu;
		public CLE__APP oApp;
		public string DittaCorrente = "", GctlTipoDoc = "";
		public Control NTSLastControlFocussed;

		/// <summary>Under Mono on X11, SendKeys finds no key for the function keys and sends letters
		/// instead (F1 becomes P): their X key symbols are put in its table.</summary>
		static FRM__CHIL()
		{
			var a = typeof(Form).Assembly.GetType("System.Windows.Forms.X11Keyboard")?.GetField("nonchar_vkey_key", BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null) as int[];
			for (int i = 0; a != null && i < 12; i++) a[(int)Keys.F1 + i] = 0xFFBE + i;
		}

		IEnumerable<(NTSGridView v, NTSGridColumn c)> Colonne =>
			from g in Controls.OfType<NTSGrid>() let v = (NTSGridView)g.MainView from NTSGridColumn c in v.Columns select (v, c);

		public void InitControlsBeginEndInit(ref Control oCtrl, bool bEnd)
		{
			if (bEnd) oCtrl.ResumeLayout();
			else oCtrl.SuspendLayout();
		}

		/// <summary>Runs the customer's script for the event: none ship.</summary>
		public object NTSScriptExec(string strEvento, ref object oThis, ref object oPar) => null;

		/// <summary>Applies the lengths that the columns were given.</summary>
		public void GctlSetRoules()
		{
			foreach (var (v, c) in Colonne)
				if (c.nMaxLen > 0) ((DataGridViewTextBoxColumn)v.GridControl.Columns[c.Name]).MaxInputLength = c.nMaxLen;
		}

		public void GctlSetVisEnab(NTSGridColumn c, bool bDisabilita) => c.Enabled = c.bEnabledRoule && !bDisabilita;

		/// <summary>False, with a message, when a required column of the focused row is blank or zero.</summary>
		public bool GctlControllaOutNotEqual()
		{
			foreach (var (v, c) in Colonne)
				if (c.bRichiesto && (CLN__STD.NTSCStr(v.GetFocusedRowCellValue(c)).Trim() is "" or "0"))
				{
					oApp.MsgBoxErr($"Attenzione: indicare '{c.Caption}'");
					return false;
				}
			return true;
		}

		/// <summary>Commits the edit under way in the grids.</summary>
		public void ValidaLastControl()
		{
			foreach (var g in Controls.OfType<NTSGrid>()) g.EndEdit();
		}

		public Control NTSFindControlForZoom()
		{
			var c = ActiveControl;
			while (c != null && !(c is NTSGrid || c is NTSTextBox)) c = c.Parent;
			return c ?? NTSLastControlFocussed;
		}

		NTSGridView VistaFocus => (NTSFindControlForZoom() as NTSGrid)?.MainView as NTSGridView;

		public void SetFastZoom(ref string strIn, ref CLE__PATB oPar) => NTSZOOM.strIn = strIn;

		/// <summary>The focused column's own lookup; the pick goes into its cell.</summary>
		public void NTSCallStandardZoom()
		{
			var v = VistaFocus;
			if (!(v?.FocusedColumn is NTSGridColumn c) || c.strZoom == "") return;
			var oZ = new CLE__PATB();
			string strPrima = NTSZOOM.strIn;
			NTSZOOM.ZoomStrIn(c.strZoom, DittaCorrente, ref oZ, c.ZoomGest);
			if (NTSZOOM.strIn != strPrima) v.SetFocusedRowCellValue(c, NTSZOOM.strIn);
		}

		public void GestisciEventiEntity(object sender, NTSEventArgs e) => oApp.MsgBoxErr(e.strMsg);

		public FRM__CHIL() => KeyPreview = true;

		/// <summary>F1: the help of the focused column (else of the grid) with the window's title.</summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyData != Keys.F1) return;
			var v = VistaFocus;
			CLE__APP.MsgBox((v?.FocusedColumn as NTSGridColumn)?.strDescr ?? v?.strDescr ?? "", MessageBoxButtons.OK, "Guida - " + Text);
			e.Handled = true;
		}
	}
}
