using System;
using System.Windows.Forms;

namespace SytaVan
{
	public static class Program
	{
		/// <summary>Arguments: the company (blank: the one of hlec.ini) and the chart of accounts.</summary>
		[STAThread]
		static void Main(string[] args) => Application.Run(Apri(args));

		public static FRM__HLEC Apri(params string[] args)
		{
			var oMenu = new CLE__MENU { App = new CLE__APP() };
			var oPar = new CLE__CLDP { strPar1 = args.Length > 1 ? args[1] : "" };
			CLE__EVNT oEvnt = null;
			var cleHlan = new CLE__HLAN();
			var frm = new FRM__HLEC();
			frm.Init(ref oMenu, ref oPar, args.Length > 0 ? args[0] : "", ref oEvnt);
			frm.InitEntity(ref cleHlan);
			return frm;
		}
	}
}
