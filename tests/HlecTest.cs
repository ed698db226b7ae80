// The jobs of "Escludi conti" through the window as Program.Apri joins it, on the PostgreSQL
// database of db/hlec.sql, loaded again before each test. Questions get the answers queued in
// risposte (No when none is left), as a user would click.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Npgsql;
using SytaVan;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets a new instance from xUnit, so the constructor reloads the script and rebinds
/// CLE__APP.Risposta every time, and Dispose closes the form so no window carries over. Helpers
/// drive the grid as the keyboard would, through CurrentCell, BeginEdit and the editing control,
/// and then pump messages with Application.DoEvents so the form's events have run before anything
/// is asserted. A modal window opened by a click is handled by a timer started before the click,
/// because the click only returns once that window has closed. Saved rows are checked by counting
/// them straight in the database.
/// </summary>
public class HlecTest : IDisposable
{
	/// <summary>
	/// Set by Apri and null before it, which is why Dispose uses ?.
	/// </summary>
	FRM__HLEC f;
	/// <summary>
	/// Every question text passed to Risposta, in order; tests count these to check how many
	/// prompts appeared.
	/// </summary>
	readonly List<string> msg = new List<string>();
	/// <summary>
	/// Consumed one per question: Clicca(tlbSalva, Yes) queues Yes for the first question, and any
	/// further question gets No.
	/// </summary>
	readonly Queue<DialogResult> risposte = new Queue<DialogResult>();
	DataGridView g => f.grHlec;

	public HlecTest()
	{
		new CLE__APP();
		// The script is run as one command, so every test starts from the same rows.
		Db(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hlec.sql")));
		// An empty queue answers No instead of showing a real dialog, so an unexpected question
		// never blocks the run.
		CLE__APP.Risposta = (m, b) => { msg.Add(m); return risposte.Count > 0 ? risposte.Dequeue() : DialogResult.No; };
	}

	public void Dispose() => f?.Close();

	/// <summary>
	/// Opens a fresh connection on each call and returns the first column of the first row; for the
	/// script that value is ignored.
	/// </summary>
	static object Db(string sql)
	{
		using (var cn = new NpgsqlConnection(CLE__APP.Connessione))
		using (var cmd = new NpgsqlCommand(sql, cn))
		{
			cn.Open();
			return cmd.ExecuteScalar();
		}
	}

	/// <summary>
	/// PostgreSQL's count(*) is bigint, which Npgsql returns as long, hence the cast and the
	/// 1L-style expected values; dove goes into the SQL as written.
	/// </summary>
	static long Conta(string dove) => (long)Db("select count(*) from esconti where " + dove);

	void Apri(params string[] args)
	{
		f = Program.Apri(args);
		f.Show();
		Application.DoEvents();
	}

	/// <summary>The window of DEMO with a new row, the fourth.</summary>
	void Nuova()
	{
		Apri("DEMO");
		Clicca(f.tlbNuovo);
	}

	/// <summary>
	/// Moving the current cell can raise a question; when the answer keeps the row, CurrentCell
	/// stays where it was, as LasciareUnaRigaCambiata checks.
	/// </summary>
	void Vai(int riga, string col)
	{
		g.CurrentCell = g.Rows[riga].Cells[col];
		Application.DoEvents();
	}

	/// <summary>
	/// The text goes into the editing control, not into Value, so the value passes through the
	/// grid's edit path when ValidaLastControl runs.
	/// </summary>
	void Scrivi(int riga, string col, string testo)
	{
		Vai(riga, col);
		g.BeginEdit(true);
		g.EditingControl.Text = testo;
		f.ValidaLastControl();
	}

	/// <summary>
	/// Polls up to 40 times at 50 ms, about two seconds, and returns quietly on timeout, so the
	/// assert that follows reports the failure.
	/// </summary>
	static void Attendi(Func<bool> fatto)
	{
		for (int i = 0; i < 40 && !fatto(); i++)
		{
			System.Threading.Thread.Sleep(50);
			Application.DoEvents();
		}
	}

	object Cella(int riga, string col) => g.Rows[riga].Cells[col].Value;

	/// <summary>
	/// Answers must be queued before the click, because the questions are asked during
	/// PerformClick.
	/// </summary>
	void Clicca(DevExpress.XtraBars.BarItem b, params DialogResult[] r)
	{
		foreach (var x in r) risposte.Enqueue(x);
		b.PerformClick();
		Application.DoEvents();
	}

	/// <summary>Acts, as a user would, on the modal window whose title starts with titolo once it opens.</summary>
	static void AllaFinestra(string titolo, Action<Form, DataGridView> act)
	{
		// A Windows Forms timer ticks on the UI thread, so it keeps firing inside the modal
		// window's message loop; disposing it on the first match makes act run only once.
		var t = new Timer { Interval = 50 };
		t.Tick += (s, e) =>
		{
			var w = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.Text.StartsWith(titolo));
			if (w == null) return;
			t.Dispose();
			act(w, w.Controls.OfType<DataGridView>().First());
		};
		t.Start();
	}

	static void Scegli(Form w, DataGridView zg, string codice, string bottone = "OK")
	{
		if (codice != null) zg.CurrentCell = zg.Rows.Cast<DataGridViewRow>().First(r => $"{r.Cells[0].Value}" == codice).Cells[0];
		// First throws when no row has that code; the button is looked up by its text among the
		// children of the window's second control, and a null codice leaves the selection as it
		// is.
		w.Controls[1].Controls.Cast<Button>().First(b => b.Text == bottone).PerformClick();
	}

	/// <summary>
	/// Values of the first column as text, in grid order.
	/// </summary>
	static List<string> Codici(DataGridView zg) => zg.Rows.Cast<DataGridViewRow>().Select(r => $"{r.Cells[0].Value}").ToList();

	[Fact]
	public void Apri_MostraLeRigheDellaDittaEDelPiano()
	{
		Apri("DEMO", "PC1");
		Assert.Equal(1, g.Rows.Count);
		Assert.Equal(new object[] { "PC1", "", DBNull.Value, 4040, "Ricavi" }, g.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
		Assert.Equal(40, ((DataGridViewTextBoxColumn)g.Columns["xx_coddit"]).MaxInputLength);
		f.Close();
		Apri("DEMO");
		Assert.Equal(3, g.Rows.Count);
		Assert.Equal("Ditta dimostrativa", Cella(0, "xx_coddit"));
		Assert.Equal("Cassa", Cella(0, "xx_conto"));
	}

	[Fact]
	public void Nuovo_AggiungeUnaRigaSulPianoDeiConti()
	{
		Apri();
		Clicca(f.tlbNuovo);
		Assert.Equal(4, g.Rows.Count);
		Assert.Equal(new System.Drawing.Point(0, 3), g.CurrentCellAddress);
		Assert.Equal(0, Cella(3, "es_conto"));
		Assert.True(f.es_codpco.Enabled);
	}

	[Fact]
	public void Salva_ScriveLaRigaConLeDescrizioni()
	{
		Nuova();
		Scrivi(3, "es_coddit", "DEMO");
		Scrivi(3, "es_conto", "2020");
		Assert.Equal("Banca", Cella(3, "xx_conto"));
		Assert.Equal("Ditta dimostrativa", Cella(3, "xx_coddit"));
		Clicca(f.tlbSalva, DialogResult.Yes);
		// The second save, with nothing changed, asks nothing, so msg still holds only the first
		// confirmation.
		Assert.Equal(1L, Conta("codditt = 'DEMO' and es_coddit = 'DEMO' and es_conto = 2020"));
		Clicca(f.tlbSalva);
		Assert.Single(msg);
	}

	[Fact]
	public void Salva_RifiutaSottocontoMancanteEChiaveDoppia()
	{
		Nuova();
		Scrivi(3, "es_coddit", "DEMO");
		Clicca(f.tlbSalva, DialogResult.Yes);
		Assert.Equal("Attenzione: indicare 'Sottoconto'", msg.Last());
		Scrivi(3, "es_conto", "1010");
		Clicca(f.tlbSalva, DialogResult.Yes);
		// 23505 is PostgreSQL's unique_violation code, and the row count stays at the four rows of
		// the script.
		Assert.Contains("23505", msg.Last());
		Assert.Equal(4L, (long)Db("select count(*) from esconti"));
	}

	[Fact]
	public void LasciareUnaRigaCambiata_ChiedeEAnnullaTieneLaRiga()
	{
		Nuova();
		Scrivi(3, "es_conto", "2020");
		risposte.Enqueue(DialogResult.Cancel);
		// The first move gets Cancel, so the row is kept at index 3; the second move finds the
		// queue empty and gets No, which drops the new row, giving three rows, two questions and
		// nothing written.
		Vai(0, "es_codpco");
		Assert.Equal(3, g.CurrentCellAddress.Y);
		Vai(0, "es_codpco");
		Assert.Equal(0, g.CurrentCellAddress.Y);
		Assert.Equal(3, g.Rows.Count);
		Assert.Equal(2, msg.Count);
		Assert.Equal(3L, Conta("codditt = 'DEMO'"));
	}

	[Fact]
	public void Ripristina_RimetteIValoriSalvati()
	{
		Nuova();
		Scrivi(3, "es_coddit", "DEMO");
		Scrivi(3, "es_conto", "2020");
		Clicca(f.tlbSalva, DialogResult.Yes);
		Scrivi(3, "es_conto", "3030");
		Clicca(f.tlbRipristina, DialogResult.Yes);
		Assert.Equal(2020, Cella(3, "es_conto"));
		Assert.Equal("Banca", Cella(3, "xx_conto"));
	}

	[Fact]
	public void Cancella_TogliLaRigaDalDatabase()
	{
		Apri("DEMO");
		Vai(2, "es_codpco");
		Clicca(f.tlbCancella, DialogResult.Yes);
		Assert.Equal(2, g.Rows.Count);
		Assert.Equal(0L, Conta("es_codpco = 'PC2'"));
		Assert.Single(msg);
		f.Close();
		Apri("ALFA");
		Clicca(f.tlbCancella, DialogResult.Yes);
		Assert.Equal(0, g.Rows.Count);
		Assert.Equal(2, msg.Count);
	}

	[Fact]
	public void BloccoRiga_ChiaviDisabilitateSeIlSottocontoNonEZero()
	{
		Apri("DEMO");
		Vai(1, "es_codpco");
		Assert.False(f.es_codpco.Enabled || f.es_coddit.Enabled || f.es_conto.Enabled);
		// BeginEdit returning false shows that the locked row cannot be edited from the grid
		// either.
		Assert.False(g.BeginEdit(true));
		Clicca(f.tlbNuovo);
		Assert.True(f.es_codpco.Enabled && f.es_coddit.Enabled && f.es_conto.Enabled);
	}

	[Fact]
	public void Zoom_SottocontiDellaDittaODelPiano()
	{
		Nuova();
		Scrivi(3, "es_coddit", "DEMO");
		Vai(3, "es_conto");
		List<string> righe = null;
		AllaFinestra("Zoom ZOOMANAGRA", (w, zg) => { righe = Codici(zg); Scegli(w, zg, "2020"); });
		Clicca(f.tlbZoom);
		Assert.Equal(new[] { "1010", "2020" }, righe);
		Assert.Equal(2020, Cella(3, "es_conto"));
		// Clearing the company and setting a chart of accounts changes which zoom opens, from
		// ZOOMANAGRA to ZOOMANAGPC.
		Scrivi(3, "es_coddit", "");
		Scrivi(3, "es_codpco", "PC1");
		Vai(3, "es_conto");
		AllaFinestra("Zoom ZOOMANAGPC", (w, zg) => { righe = Codici(zg); Scegli(w, zg, "4040"); });
		Clicca(f.tlbZoom);
		Assert.Equal(new[] { "1010", "4040" }, righe);
		Assert.Equal("Ricavi", Cella(3, "xx_conto"));
	}

	[Fact]
	public void Zoom_SenzaDittaNePianoDaErroreEAltreColonneUsanoLoZoomStandard()
	{
		Nuova();
		Vai(3, "es_conto");
		Clicca(f.tlbZoom);
		Assert.Equal("Attenzione: prima indicare o il codice ditta o il piano dei conti", msg.Single());
		Vai(3, "es_coddit");
		AllaFinestra("Zoom 56", (w, zg) => Scegli(w, zg, "ALFA"));
		Clicca(f.tlbZoom);
		Assert.Equal("Alfa S.p.A.", Cella(3, "xx_coddit"));
	}

	[Fact]
	public void ZoomGest_NuovoContoDelPianoSalvato()
	{
		Nuova();
		Scrivi(3, "es_codpco", "PC2");
		// Both handlers are armed before the click: the Zoom 217 window opens first, and its Nuovo
		// button opens the Gestione window, which the other timer then fills and saves.
		AllaFinestra("Gestione ZOOMANAGPC", (w, zg) =>
		{
			Assert.Equal("PC2", zg.CurrentRow.Cells["ap_codpco"].Value);
			zg.CurrentRow.Cells["ap_conto"].Value = 6060;
			zg.CurrentRow.Cells["ap_descr"].Value = "Oneri";
			Scegli(w, zg, null, "Salva");
			Scegli(w, zg, null, "Esci");
		});
		AllaFinestra("Zoom 217", (w, zg) => Scegli(w, zg, "PC2", "Nuovo"));
		Clicca(f.tlbZoom);
		Assert.Equal(1L, (long)Db("select count(*) from anagpc where ap_codpco = 'PC2' and ap_conto = 6060 and ap_descr = 'Oneri'"));
		Assert.Equal("PC2", Cella(3, "es_codpco"));
	}

	[Fact]
	public void Guida_MostraLaDescrizioneDellaColonna()
	{
		Apri("DEMO");
		Vai(0, "es_conto");
		f.Activate();
		// Gives activation up to about two seconds before Guida is clicked; the help text arrives
		// later, hence the second wait.
		Attendi(() => Form.ActiveForm == f);
		Clicca(f.tlbGuida);
		Attendi(() => msg.Count > 0);
		Assert.Equal("Sottoconto da escludere", msg.Single());
	}

	[Fact]
	public void Esci_ChiedeSalvaEChiude()
	{
		Nuova();
		Scrivi(3, "es_conto", "2020");
		// Cancel keeps the form open, while Yes saves the changed row and then closes and disposes
		// the form.
		Clicca(f.tlbEsci, DialogResult.Cancel);
		Assert.True(f.Visible);
		Clicca(f.tlbEsci, DialogResult.Yes);
		Assert.True(f.IsDisposed);
		Assert.Equal(1L, Conta("es_coddit = '' and es_codpco = '' and es_conto = 2020"));
	}
}
