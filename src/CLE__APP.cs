using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SytaVan
{
	/// <summary>The application: the settings file hlec.ini beside the program, the translations
	/// and the one place where every message and question is shown.</summary>
	public class CLE__APP
	{
		/// <summary>When set (by a test), it gives the answer a user would click instead of a message box.</summary>
		public static Func<string, MessageBoxButtons, DialogResult> Risposta;
		public static string Connessione;
		public string Ditta, ChildImageDir, ErrorLogFile, InfoError;

		public CLE__APP()
		{
			string strDir = AppDomain.CurrentDomain.BaseDirectory;
			var dic = File.ReadLines(Path.Combine(strDir, "hlec.ini")).Where(l => l.Contains("="))
				.ToDictionary(l => l.Substring(0, l.IndexOf('=')).Trim(), l => l.Substring(l.IndexOf('=') + 1).Trim());
			Ditta = dic["Ditta"];
			ChildImageDir = Path.Combine(strDir, dic["ChildImageDir"]);
			ErrorLogFile = Path.Combine(strDir, dic["ErrorLogFile"]);
			Connessione = dic["Connessione"];
			InfoError = "Ditta " + Ditta;
		}

		/// <summary>No translations ship: the Italian text is the text shown.</summary>
		public string Tr(ref object oThis, long lId, string strTesto) => strTesto;

		public static DialogResult MsgBox(string strMsg, MessageBoxButtons btn = MessageBoxButtons.OK, string strTitolo = "") =>
			Risposta != null ? Risposta(strMsg, btn) : MessageBox.Show(strMsg, strTitolo, btn);

		public void MsgBoxErr(string strMsg) => MsgBox(strMsg, MessageBoxButtons.OK, "Errore");
	}

	public class CLE__MENU
	{
		public CLE__APP App;
	}

	/// <summary>The parameters a window is called with.</summary>
	public class CLE__CLDP
	{
		public string strPar1 = "", strParam = "";
	}

	/// <summary>Controls shared between windows: none on this one.</summary>
	public class CLE__EVNT { }

	/// <summary>The filters a lookup is opened with.</summary>
	public class CLE__PATB
	{
		public bool bTipoProposto;
		public string strTipo = "", strCodPdc = "";
	}

	public class NTSEventArgs : EventArgs
	{
		public string TipoEvento = "", strMsg = "";
		public bool ZoomHandled;
	}

	public static class CLN__STD
	{
		public static string NTSCStr(object o) => o == null || o is DBNull ? "" : o.ToString();
		public static int NTSCInt(object o) => int.TryParse(NTSCStr(o).Trim(), out int n) ? n : 0;

		/// <summary>Writes the error to the log file and, when asked, shows it.</summary>
		public static void GestError(Exception ex, ref object oForm, string strMsg, string strInfo, string strLogFile, bool bMostra)
		{
			try { File.AppendAllText(strLogFile, $"{DateTime.Now} {strInfo} {(oForm as Form)?.Name} {strMsg} {ex}\n"); }
			catch (Exception) { }
			if (bMostra) CLE__APP.MsgBox(ex.Message, MessageBoxButtons.OK, "Errore");
		}
	}
}
