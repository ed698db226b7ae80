/*
 * A child form for editing a grid of excluded accounts, where each row holds a chart-of-accounts
 * code, a company code and a sub-account, plus two read-only description columns. Init stores the
 * menu, the application, the call parameters and the company, then builds the layout. InitEntity
 * must attach the CLE__HLAN entity before the form loads, because Load asks it to fill dsHlec and
 * then binds the ESCONTI table through dcHlec to the grid. Salva is the one save gate: row update,
 * form closing, the Save button and Exit all go through it. A false result from Salva blocks the
 * row change or the close.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace SytaVan
{
	/// <summary>
	/// A child form built on FRM__CHIL. Its oMenu, oApp, DittaCorrente and Gctl helpers come from
	/// that base class.
	/// </summary>
	public class FRM__HLEC : FRM__CHIL
	{
		/// <summary>
		/// Entity that opens, saves and restores the rows. Load dereferences it, so InitEntity has
		/// to run before the form is shown.
		/// </summary>
		public CLE__HLAN oCleHlan;
		/// <summary>
		/// Filled by HlecApri through a ref argument in Load. Its ESCONTI table is the grid's data,
		/// and it is disposed in FormClosed.
		/// </summary>
		public DataSet dsHlec;
		/// <summary>
		/// Set in Init. Its strPar1 becomes strCodPcon. The local of the same name in
		/// es_codpco_NTSZoomGest hides this field.
		/// </summary>
		public CLE__CLDP oCallParams;
		/// <summary>
		/// Sits between ESCONTI and the grid. Its Position and Filter tell HlecRipristina which row
		/// to restore.
		/// </summary>
		public BindingSource dcHlec;
		/// <summary>
		/// Chart-of-accounts code taken from Param.strPar1 in Init and passed to HlecApri when the
		/// form loads.
		/// </summary>
		public string strCodPcon;
		/// <summary>
		/// Account type used only by the sub-account zoom. When it is blank, the zoom falls back to
		/// "C".
		/// </summary>
		public string strTipoConto;

		[System.Diagnostics.DebuggerNonUserCode()]
		public FRM__HLEC()
		{
			// INIZIO
			Load += FRM__HLEC_Load;
			// The lifecycle handlers are hooked here, but no controls exist until Init calls
			// InitializeComponent.
			FormClosing += FRM__HLEC_FormClosing;
			FormClosed += FRM__HLEC_FormClosed;
			// FINE

			dcHlec = new BindingSource();
			strCodPcon = "";
			strTipoConto = "";
		}

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			// Standard designer disposal: designer components are released only on an explicit
			// Dispose, not during finalization.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);

		}

		private NTSBarManager _NtsBarManager1;

		//Oggetto Container dei componenti (obbligatorio per il designer).
		// NOTA. Modificare utilizzando designer
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Plain designer properties. Only the setters that carry events do more than store the
		/// value.
		/// </summary>
		public virtual NTSBarManager NtsBarManager1
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _NtsBarManager1; }
			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set { _NtsBarManager1 = value; }
		}

		private NTSBar _tlbMain;

		public virtual NTSBar tlbMain
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _tlbMain; }
			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set { _tlbMain = value; }
		}

		private DevExpress.XtraBars.BarDockControl _barDockControlTop;

		public virtual DevExpress.XtraBars.BarDockControl barDockControlTop
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _barDockControlTop; }
			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set { _barDockControlTop = value; }
		}

		private DevExpress.XtraBars.BarDockControl _barDockControlBottom;

		public virtual DevExpress.XtraBars.BarDockControl barDockControlBottom
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _barDockControlBottom; }
			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set { _barDockControlBottom = value; }
		}

		private DevExpress.XtraBars.BarDockControl _barDockControlLeft;

		public virtual DevExpress.XtraBars.BarDockControl barDockControlLeft
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _barDockControlLeft; }
			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set { _barDockControlLeft = value; }
		}

		private DevExpress.XtraBars.BarDockControl _barDockControlRight;
		public virtual DevExpress.XtraBars.BarDockControl barDockControlRight
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _barDockControlRight; }
			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set { _barDockControlRight = value; }
		}

		private NTSBarButtonItem _tlbNuovo;

		public virtual NTSBarButtonItem tlbNuovo
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _tlbNuovo; }
			// The handler is detached from the old item before the new one is stored. Reassigning
			// the button therefore never leaves a handler on the old item or subscribes twice to
			// the new one.
			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_tlbNuovo != null)
				{
					_tlbNuovo.ItemClick -= tlbNuovo_ItemClick;
				}

				_tlbNuovo = value;
				if (_tlbNuovo != null)
				{
					_tlbNuovo.ItemClick += tlbNuovo_ItemClick;
				}
			}
		}

		private NTSBarButtonItem _tlbRipristina;

		public virtual NTSBarButtonItem tlbRipristina
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _tlbRipristina; }
			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_tlbRipristina != null)
				{
					_tlbRipristina.ItemClick -= tlbRipristina_ItemClick;
				}

				_tlbRipristina = value;
				if (_tlbRipristina != null)
				{
					_tlbRipristina.ItemClick += tlbRipristina_ItemClick;
				}
			}
		}

		private NTSBarButtonItem _tlbSalva;

		public virtual NTSBarButtonItem tlbSalva
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _tlbSalva; }
			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_tlbSalva != null)
				{
					_tlbSalva.ItemClick -= tlbSalva_ItemClick;
				}

				_tlbSalva = value;
				if (_tlbSalva != null)
				{
					_tlbSalva.ItemClick += tlbSalva_ItemClick;
				}
			}
		}

		private NTSBarButtonItem _tlbCancella;

		public virtual NTSBarButtonItem tlbCancella
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _tlbCancella; }
			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_tlbCancella != null)
				{
					_tlbCancella.ItemClick -= tlbCancella_ItemClick;
				}

				_tlbCancella = value;
				if (_tlbCancella != null)
				{
					_tlbCancella.ItemClick += tlbCancella_ItemClick;
				}
			}
		}

		private NTSBarButtonItem _tlbZoom;

		public virtual NTSBarButtonItem tlbZoom
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _tlbZoom; }
			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_tlbZoom != null)
				{
					_tlbZoom.ItemClick -= tlbZoom_ItemClick;
				}

				_tlbZoom = value;
				if (_tlbZoom != null)
				{
					_tlbZoom.ItemClick += tlbZoom_ItemClick;
				}
			}
		}

		private NTSBarButtonItem _tlbGuida;

		public virtual NTSBarButtonItem tlbGuida
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _tlbGuida; }
			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_tlbGuida != null)
				{
					_tlbGuida.ItemClick -= tlbGuida_ItemClick;
				}

				_tlbGuida = value;
				if (_tlbGuida != null)
				{
					_tlbGuida.ItemClick += tlbGuida_ItemClick;
				}
			}
		}

		private NTSBarButtonItem _tlbEsci;

		public virtual NTSBarButtonItem tlbEsci
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _tlbEsci; }
			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_tlbEsci != null)
				{
					_tlbEsci.ItemClick -= tlbEsci_ItemClick;
				}

				_tlbEsci = value;
				if (_tlbEsci != null)
				{
					_tlbEsci.ItemClick += tlbEsci_ItemClick;
				}
			}
		}

		private NTSGrid _grHlec;

		public virtual NTSGrid grHlec
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _grHlec; }
			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set { _grHlec = value; }
		}

		private NTSGridView _grvHlec;

		public virtual NTSGridView grvHlec
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get => _grvHlec;

			// Two grid events are moved here: focus change, which locks the key columns, and
			// before-row-update, which saves the row.
			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_grvHlec != null)
				{
					_grvHlec.NTSFocusedRowChanged -= grvHlec_NTSFocusedRowChanged;
					_grvHlec.NTSBeforeRowUpdate -= this.grvHlec_NTSBeforeRowUpdate;
				}

				_grvHlec = value;
				if (_grvHlec != null)
				{
					_grvHlec.NTSFocusedRowChanged += grvHlec_NTSFocusedRowChanged;
					_grvHlec.NTSBeforeRowUpdate += this.grvHlec_NTSBeforeRowUpdate;
				}
			}
		}

		private NTSGridColumn _es_codpco;

		public virtual NTSGridColumn es_codpco
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _es_codpco; }
			// The zoom handler follows the column object. Replacing the column moves
			// es_codpco_NTSZoomGest to the new one.
			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (_es_codpco != null)
				{
					_es_codpco.NTSZoomGest -= es_codpco_NTSZoomGest;
				}

				_es_codpco = value;
				if (_es_codpco != null)
				{
					_es_codpco.NTSZoomGest += es_codpco_NTSZoomGest;
				}
			}
		}

		private NTSGridColumn _es_coddit;

		public virtual NTSGridColumn es_coddit
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _es_coddit; }
			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set { _es_coddit = value; }
		}

		/// <summary>
		/// Display-only column. The designer turns off editing and paints it grey, and the same
		/// holds for xx_conto.
		/// </summary>
		private NTSGridColumn _xx_coddit;

		public virtual NTSGridColumn xx_coddit
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get { return _xx_coddit; }
			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set { _xx_coddit = value; }
		}

		private NTSGridColumn _es_conto;

		public virtual NTSGridColumn es_conto
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get => _es_conto;

			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set => _es_conto = value;
		}

		private NTSGridColumn _xx_conto;

		public virtual NTSGridColumn xx_conto
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get => _xx_conto;

			[System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
			set => _xx_conto = value;
		}

		/// <summary> 
		/// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
		/// il contenuto del metodo utilizzando l'editor di codice.
		/// </summary>
		public virtual void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRM__HLEC));
			this.NtsBarManager1 = new SytaVan.NTSBarManager();

			this.tlbMain = new SytaVan.NTSBar();
			this.tlbNuovo = new SytaVan.NTSBarButtonItem();
			this.tlbRipristina = new SytaVan.NTSBarButtonItem();
			this.tlbSalva = new SytaVan.NTSBarButtonItem();
			this.tlbCancella = new SytaVan.NTSBarButtonItem();
			this.tlbZoom = new SytaVan.NTSBarButtonItem();
			this.tlbGuida = new SytaVan.NTSBarButtonItem();
			this.tlbEsci = new SytaVan.NTSBarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.grHlec = new SytaVan.NTSGrid();
			this.grvHlec = new SytaVan.NTSGridView();
			this.es_codpco = new SytaVan.NTSGridColumn();
			this.es_coddit = new SytaVan.NTSGridColumn();
			this.xx_coddit = new SytaVan.NTSGridColumn();
			this.es_conto = new SytaVan.NTSGridColumn();
			this.xx_conto = new SytaVan.NTSGridColumn();
			((System.ComponentModel.ISupportInitialize)this.NtsBarManager1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.grHlec).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.grvHlec).BeginInit();
			this.SuspendLayout();

			// NtsBarManager1
			this.NtsBarManager1.AllowCustomization = false;
			this.NtsBarManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { this.tlbMain });
			this.NtsBarManager1.DockControls.Add(this.barDockControlTop);
			this.NtsBarManager1.DockControls.Add(this.barDockControlBottom);
			this.NtsBarManager1.DockControls.Add(this.barDockControlLeft);
			this.NtsBarManager1.DockControls.Add(this.barDockControlRight);
			this.NtsBarManager1.Form = this;
			this.NtsBarManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { this.tlbNuovo, this.tlbRipristina, this.tlbSalva, this.tlbCancella, this.tlbZoom, this.tlbGuida, this.tlbEsci });
			this.NtsBarManager1.MaxItemId = 7;

			// tlbMain
			this.tlbMain.BarName = "tlbMain";
			this.tlbMain.DockCol = 0;
			this.tlbMain.DockRow = 0;
			this.tlbMain.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.tlbMain.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(this.tlbNuovo), new DevExpress.XtraBars.LinkPersistInfo(this.tlbSalva), new DevExpress.XtraBars.LinkPersistInfo(this.tlbRipristina), new DevExpress.XtraBars.LinkPersistInfo(this.tlbCancella), new DevExpress.XtraBars.LinkPersistInfo(this.tlbZoom, true), new DevExpress.XtraBars.LinkPersistInfo(this.tlbGuida, true), new DevExpress.XtraBars.LinkPersistInfo(this.tlbEsci) });
			this.tlbMain.OptionsBar.AllowQuickCustomization = false;
			this.tlbMain.OptionsBar.DisableClose = true;
			this.tlbMain.OptionsBar.DrawDragBorder = false;
			this.tlbMain.OptionsBar.UseWholeRow = true;
			this.tlbMain.Text = "tlbMain";

			// tlbNuovo

			this.tlbNuovo.Caption = "Nuovo";
			this.tlbNuovo.Glyph = (System.Drawing.Image)resources.GetObject("tlbNuovo.Glyph");
			this.tlbNuovo.Id = 0;
			this.tlbNuovo.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.F2));
			this.tlbNuovo.Name = "tlbNuovo";
			this.tlbNuovo.Visible = true;

			// tlbRipristina

			this.tlbRipristina.Caption = "Ripristina";
			this.tlbRipristina.Glyph = (System.Drawing.Image)resources.GetObject("tlbRipristina.Glyph");
			this.tlbRipristina.Id = 1;
			this.tlbRipristina.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.F8));
			this.tlbRipristina.Name = "tlbRipristina";
			this.tlbRipristina.Visible = true;

			// tlbSalva

			this.tlbSalva.Caption = "Salva";
			this.tlbSalva.Glyph = (System.Drawing.Image)resources.GetObject("tlbSalva.Glyph");
			this.tlbSalva.Id = 2;
			this.tlbSalva.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.F9));
			this.tlbSalva.Name = "tlbSalva";
			this.tlbSalva.Visible = true;

			// tlbCancella
			this.tlbCancella.Caption = "Cancella";
			this.tlbCancella.Glyph = (System.Drawing.Image)resources.GetObject("tlbCancella.Glyph");
			this.tlbCancella.Id = 3;
			this.tlbCancella.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.F4));
			this.tlbCancella.Name = "tlbCancella";
			this.tlbCancella.Visible = true;

			// tlbZoom
			this.tlbZoom.Caption = "Zoom";
			this.tlbZoom.Glyph = (System.Drawing.Image)resources.GetObject("tlbZoom.Glyph");
			this.tlbZoom.Id = 4;
			this.tlbZoom.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.F5));
			this.tlbZoom.Name = "tlbZoom";
			this.tlbZoom.Visible = true;

			// tlbGuida
			this.tlbGuida.Caption = "Guida";
			this.tlbGuida.Glyph = (System.Drawing.Image)resources.GetObject("tlbGuida.Glyph");
			this.tlbGuida.Id = 5;
			this.tlbGuida.Name = "tlbGuida";
			this.tlbGuida.Visible = true;

			// tlbEsci
			this.tlbEsci.Caption = "Esci";
			this.tlbEsci.Glyph = (System.Drawing.Image)resources.GetObject("tlbEsci.Glyph");
			this.tlbEsci.Id = 6;
			this.tlbEsci.Name = "tlbEsci";
			this.tlbEsci.Visible = true;

			// grHlec
			this.grHlec.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grHlec.EmbeddedNavigator.Name = "";

			this.grHlec.Location = new System.Drawing.Point(0, 26);
			this.grHlec.MainView = this.grvHlec;
			this.grHlec.Name = "grHlec";
			this.grHlec.Size = new System.Drawing.Size(603, 240);
			this.grHlec.TabIndex = 42;
			this.grHlec.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.grvHlec });

			// grvHlec
			this.grvHlec.ActiveFilterEnabled = false;
			this.grvHlec.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.es_codpco, this.es_coddit, this.xx_coddit, this.es_conto, this.xx_conto });
			this.grvHlec.CustomizationFormBounds = new System.Drawing.Rectangle(680, 326, 208, 170);
			this.grvHlec.Enabled = true;
			this.grvHlec.GridControl = this.grHlec;
			this.grvHlec.Name = "grvHlec";
			this.grvHlec.NTSAllowDelete = true;
			this.grvHlec.NTSAllowInsert = true;
			this.grvHlec.NTSAllowUpdate = true;
			this.grvHlec.NTSMenuContext = null;
			this.grvHlec.OptionsCustomization.AllowRowSizing = true;
			this.grvHlec.OptionsNavigation.EnterMoveNextColumn = true;
			this.grvHlec.OptionsNavigation.UseTabKey = false;
			this.grvHlec.OptionsSelection.EnableAppearanceFocusedRow = false;
			this.grvHlec.OptionsView.ColumnAutoWidth = false;
			this.grvHlec.OptionsView.EnableAppearanceEvenRow = true;
			this.grvHlec.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
			this.grvHlec.OptionsView.ShowGroupPanel = false;
			this.grvHlec.RowHeight = 16;

			// es_codpco

			this.es_codpco.AppearanceCell.Options.UseBackColor = true;
			this.es_codpco.AppearanceCell.Options.UseTextOptions = true;
			this.es_codpco.Caption = "Piano dei conti";
			this.es_codpco.Enabled = true;
			this.es_codpco.FieldName = "es_codpco";
			this.es_codpco.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.es_codpco.Name = "es_codpco";
			this.es_codpco.NTSRepositoryComboBox = null;
			this.es_codpco.NTSRepositoryItemCheck = null;
			this.es_codpco.NTSRepositoryItemText = null;
			this.es_codpco.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.es_codpco.OptionsFilter.AllowFilter = false;
			this.es_codpco.Visible = true;
			this.es_codpco.VisibleIndex = 0;
			this.es_codpco.Width = 97;

			// es_coddit

			this.es_coddit.AppearanceCell.Options.UseBackColor = true;
			this.es_coddit.AppearanceCell.Options.UseTextOptions = true;
			this.es_coddit.Caption = "Codice ditta";
			this.es_coddit.Enabled = true;
			this.es_coddit.FieldName = "es_coddit";
			this.es_coddit.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.es_coddit.Name = "es_coddit";
			this.es_coddit.NTSRepositoryComboBox = null;
			this.es_coddit.NTSRepositoryItemCheck = null;
			this.es_coddit.NTSRepositoryItemText = null;
			this.es_coddit.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.es_coddit.OptionsFilter.AllowFilter = false;
			this.es_coddit.Visible = true;
			this.es_coddit.VisibleIndex = 1;
			this.es_coddit.Width = 100;

			// xx_coddit

			this.xx_coddit.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.xx_coddit.AppearanceCell.Options.UseBackColor = true;
			this.xx_coddit.AppearanceCell.Options.UseTextOptions = true;
			this.xx_coddit.Caption = "Descrizione ditta";
			this.xx_coddit.Enabled = false;
			this.xx_coddit.FieldName = "xx_coddit";
			this.xx_coddit.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.xx_coddit.Name = "xx_coddit";
			this.xx_coddit.NTSRepositoryComboBox = null;
			this.xx_coddit.NTSRepositoryItemCheck = null;
			this.xx_coddit.NTSRepositoryItemText = null;
			this.xx_coddit.OptionsColumn.AllowEdit = false;
			this.xx_coddit.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.xx_coddit.OptionsColumn.ReadOnly = true;
			this.xx_coddit.OptionsFilter.AllowFilter = false;
			this.xx_coddit.Visible = true;
			this.xx_coddit.VisibleIndex = 2;
			this.xx_coddit.Width = 149;

			// es_conto

			this.es_conto.AppearanceCell.Options.UseBackColor = true;
			this.es_conto.AppearanceCell.Options.UseTextOptions = true;
			this.es_conto.Caption = "Sottoconto";
			this.es_conto.Enabled = true;
			this.es_conto.FieldName = "es_conto";
			this.es_conto.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.es_conto.Name = "es_conto";
			this.es_conto.NTSRepositoryComboBox = null;
			this.es_conto.NTSRepositoryItemCheck = null;
			this.es_conto.NTSRepositoryItemText = null;
			this.es_conto.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.es_conto.OptionsFilter.AllowFilter = false;
			this.es_conto.Visible = true;
			this.es_conto.VisibleIndex = 3;
			this.es_conto.Width = 102;

			// xx_conto

			this.xx_conto.AppearanceCell.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.xx_conto.AppearanceCell.Options.UseBackColor = true;
			this.xx_conto.AppearanceCell.Options.UseTextOptions = true;
			this.xx_conto.Caption = "Descr. sottoconto";
			this.xx_conto.Enabled = false;
			this.xx_conto.FieldName = "xx_conto";
			this.xx_conto.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.xx_conto.Name = "xx_conto";
			this.xx_conto.NTSRepositoryComboBox = null;
			this.xx_conto.NTSRepositoryItemCheck = null;
			this.xx_conto.NTSRepositoryItemText = null;
			this.xx_conto.OptionsColumn.AllowEdit = false;
			this.xx_conto.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.xx_conto.OptionsColumn.ReadOnly = true;
			this.xx_conto.OptionsFilter.AllowFilter = false;
			this.xx_conto.Visible = true;
			this.xx_conto.VisibleIndex = 4;
			this.xx_conto.Width = 164;

			// FRM__HLEC
			this.ClientSize = new System.Drawing.Size(603, 266);
			this.Controls.Add(this.grHlec);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "FRM__HLEC";
			this.NTSLastControlFocussed = this.grHlec;
			this.Text = "Escludi conti";
			((System.ComponentModel.ISupportInitialize)this.NtsBarManager1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.grHlec).EndInit();
			((System.ComponentModel.ISupportInitialize)this.grvHlec).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Returns true on every path shown. If Ditta is null or empty, the company falls back to
		/// oApp.Ditta. MinimumSize is taken right after InitializeComponent, so the form cannot
		/// shrink below its designed size.
		/// </summary>
		public bool Init(ref CLE__MENU Menu, ref CLE__CLDP Param, [Optional, DefaultParameterValue("")] string Ditta, [Optional, DefaultParameterValue(null)] ref CLE__EVNT SharedControls)
		{
			oMenu = Menu;
			oApp = oMenu.App;

			oCallParams = Param;
			strCodPcon = Param.strPar1;

			if (!string.IsNullOrEmpty(Ditta))
				DittaCorrente = Ditta;
			else
			{
				DittaCorrente = oApp.Ditta;
			}

			// Cleared before the layout is built, so no document type applies to this form.
			GctlTipoDoc = "";

			InitializeComponent();
			MinimumSize = this.Size;

			return true;
		}

		/// <summary>
		/// Each call adds another subscription of GestisciEventiEntity, so it should run once per
		/// entity.
		/// </summary>
		public virtual void InitEntity(ref CLE__HLAN cleHlan)
		{
			oCleHlan = cleHlan;
			oCleHlan.RemoteEvent += GestisciEventiEntity;
		}

		/// <summary>
		/// All setup is bracketed between InitControlsBeginEndInit(false) and (true). The closing
		/// call sits outside the try, so it still runs after an error has been reported.
		/// </summary>
		public void InitControls()
		{
			Control oCtrl = this;
			object oThis = this;
			object oNull = null;
			InitControlsBeginEndInit(ref oCtrl, false);

			try
			{
				try
				{
					// A failure while setting any glyph path is swallowed. A missing image
					// directory or file leaves the default glyphs and does not stop the column
					// setup below.
					tlbNuovo.GlyphPath = oApp.ChildImageDir + "\\new.gif";
					tlbSalva.GlyphPath = oApp.ChildImageDir + "\\save.gif";
					tlbCancella.GlyphPath = oApp.ChildImageDir + "\\delete.gif";
					tlbRipristina.GlyphPath = oApp.ChildImageDir + "\\restore.gif";
					tlbZoom.GlyphPath = oApp.ChildImageDir + "\\zoom.gif";
					tlbGuida.GlyphPath = oApp.ChildImageDir + "\\help.gif";
					tlbEsci.GlyphPath = oApp.ChildImageDir + "\\exit.gif";
				}
				catch (Exception)
				{
				}

				tlbMain.NTSSetToolTip();
				// Each caption goes through oApp.Tr with its own key and a default text.
				grvHlec.NTSSetParam(ref oMenu, oApp.Tr(ref oThis, 128230023442278172L, "Griglia conti esclusi da Zoom"));

				es_codpco.NTSSetParamSTRTabe(ref oMenu, oApp.Tr(ref oThis, 128230023442434345L, "Codice piano dei conti"), 217, true);
				es_coddit.NTSSetParamSTRTabe(ref oMenu, oApp.Tr(ref oThis, 128230023442590518L, "Codice ditta"), 56, true);
				xx_coddit.NTSSetParamSTR(ref oMenu, oApp.Tr(ref oThis, 128230023442746691L, "Descrizione ditta"), 40, true);

				es_conto.NTSSetParamNUMTabe(ref oMenu, oApp.Tr(ref oThis, 128230023442902864L, "Sottoconto da escludere"), 3);
				xx_conto.NTSSetParamSTR(ref oMenu, oApp.Tr(ref oThis, 128230023443059037L, "Descrizione sottoconto da escludere"), 30, true);

				// The sub-account is required and always shows its zoom button. Its zoom itself is
				// run by tlbZoom_ItemClick, not by a named zoom.
				es_conto.NTSSetRichiesto();
				es_conto.NTSSetParamZoom("");
				es_conto.NTSForzaVisZoom = true;
				// Runs the script hook only after the standard setup has finished.
				NTSScriptExec("InitControls", ref oThis, ref oNull);
			}
			catch (Exception ex)
			{
				object oForm = this;
				CLN__STD.GestError(ex, ref oForm, "", oApp.InfoError, oApp.ErrorLogFile, true);
			}

			oCtrl = this;
			InitControlsBeginEndInit(ref oCtrl, true);

		}

		public virtual void FRM__HLEC_Load(object sender, EventArgs e)
		{
			try
			{
				InitControls();
				// If the entity cannot open the data, the form closes before anything is bound.
				if (oCleHlan.HlecApri(DittaCorrente, strCodPcon, ref dsHlec) == false)
				{
					Close();
					return;
				}
				dcHlec.DataSource = dsHlec.Tables["ESCONTI"];
				// Loaded rows are marked as unchanged. Only edits made after loading then count as
				// pending changes.
				dsHlec.AcceptChanges();
				grHlec.DataSource = dcHlec;
				// The enable rules are applied only once the grid is bound.
				GctlSetRoules();
			}
			catch (Exception ex)
			{
				object oForm = this;
				CLN__STD.GestError(ex, ref oForm, "", oApp.InfoError, oApp.ErrorLogFile, true);
			}
		}

		/// <summary>
		/// If Salva fails or the user cancels, the form stays open and the pending row is kept.
		/// </summary>
		public virtual void FRM__HLEC_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (Salva() == false)
				e.Cancel = true;
		}

		public virtual void FRM__HLEC_FormClosed(object sender, FormClosedEventArgs e)
		{
			dcHlec.Dispose();
			dsHlec.Dispose();
		}

		/// <summary>
		/// Leaving an edited row triggers a save. If Salva returns false, Allow is set to false and
		/// focus stays on that row.
		/// </summary>
		public virtual void grvHlec_NTSBeforeRowUpdate(object sender, DevExpress.XtraGrid.Views.Base.RowAllowEventArgs e)
		{
			try
			{
				if (Salva() == false)
					e.Allow = false;
			}
			catch (Exception ex)
			{
				object oForm = this;
				CLN__STD.GestError(ex, ref oForm, "", oApp.InfoError, oApp.ErrorLogFile, true);
			}
		}

		public virtual void grvHlec_NTSFocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			try
			{
				// The sub-account cell is read as text, trimmed and turned into a number. For
				// example, " 42 " becomes 42, which is non-zero, so all three key columns are
				// disabled. A value of 0 takes the else branch.
				if (CLN__STD.NTSCInt(CLN__STD.NTSCStr(grvHlec.GetFocusedRowCellValue(es_conto)).Trim()) != 0)
				{
					es_codpco.Enabled = false;
					es_coddit.Enabled = false;
					es_conto.Enabled = false;
				}
				else
				{
					GctlSetVisEnab(es_codpco, false);
					GctlSetVisEnab(es_coddit, false);
					GctlSetVisEnab(es_conto, false);
				}
			}
			catch (Exception ex)
			{
				object oForm = this;
				CLN__STD.GestError(ex, ref oForm, "", oApp.InfoError, oApp.ErrorLogFile, true);
			}
		}

		/// <summary>
		/// ValidaLastControl runs first so the value being typed is committed before the row is
		/// checked.
		/// </summary>
		public bool Salva()
		{
			try
			{
				ValidaLastControl();
				// Yes: runs GctlControllaOutNotEqual and then HlecSalva(false), and if either
				// fails the result is false. Cancel: returns false. No: restores the current row.
				// Abort or any other result: returns true with no action. An exception is reported
				// and gives false.
				switch (grvHlec.NTSSalvaRigaCorrente(dcHlec, oCleHlan.HlecRecordIsChanged, false))
				{
				case DialogResult.Yes:
					{
						if (GctlControllaOutNotEqual() == false)
							return false;
						if (oCleHlan.HlecSalva(false) == false)
							return false;
						break;
					}

				case DialogResult.Cancel:
					{
						return false;
					}

				case DialogResult.No:
					{
						// Discarding restores the row at the current position under the current
						// filter, then returns true as a success.
						oCleHlan.HlecRipristina(dcHlec.Position, dcHlec.Filter);
						break;
					}

				case DialogResult.Abort:
					{
						break;
					}
				}
				return true;
			}
			catch (Exception ex)
			{
				object oForm = this;
				CLN__STD.GestError(ex, ref oForm, "", oApp.InfoError, oApp.ErrorLogFile, true);
			}

			return false;
		}

		public virtual void tlbNuovo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				// Starts a new row, passing the name of the chart-of-accounts column.
				grvHlec.NTSNuovo(es_codpco.FieldName);
			}
			catch (Exception ex)
			{
				object oForm = this;
				CLN__STD.GestError(ex, ref oForm, "", oApp.InfoError, oApp.ErrorLogFile, true);
			}
		}

		public virtual void tlbRipristina_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				// If the grid declines the restore, nothing is changed. Otherwise the entity
				// restores the row and the grid refreshes afterwards.
				if (!grvHlec.NTSRipristinaRigaCorrenteBefore(dcHlec, true))
					return;
				oCleHlan.HlecRipristina(dcHlec.Position, dcHlec.Filter);
				grvHlec.NTSRipristinaRigaCorrenteAfter();
			}
			catch (Exception ex)
			{
				object oForm = this;
				CLN__STD.GestError(ex, ref oForm, "", oApp.InfoError, oApp.ErrorLogFile, true);
			}
		}

		public virtual void tlbSalva_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				Salva();
			}
			catch (Exception ex)
			{
				object oForm = this;
				CLN__STD.GestError(ex, ref oForm, "", oApp.InfoError, oApp.ErrorLogFile, true);
			}
		}

		public virtual void tlbCancella_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				DataRow row = null;
				// Stops if the grid does not delete the row. A true argument to HlecSalva then
				// writes the deletion.
				if (grvHlec.NTSDeleteRigaCorrente(dcHlec, true, ref row) == false)
					return;
				oCleHlan.HlecSalva(true);
			}
			catch (Exception ex)
			{
				object oForm = this;
				CLN__STD.GestError(ex, ref oForm, "", oApp.InfoError, oApp.ErrorLogFile, true);
			}
		}

		/// <summary>
		/// Zooms the focused control. A text box gets a fast-zoom preset and then its own zoom. In
		/// the grid, the sub-account column picks its lookup from the row's company or chart code,
		/// and every other column uses the standard zoom.
		/// </summary>
		public virtual void tlbZoom_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{

            Control oControl = null;
			var oZ = new CLE__PATB();
			try
			{
				oControl = NTSFindControlForZoom();
				if (oControl == null)
				{
					return;
				}
				// Matched by type-name substring, with text boxes checked first. Any type whose
				// name contains "NTSGrid" takes the second branch.
				if (oControl.GetType().ToString().IndexOf("NTSTextBox") > -1)
				{
					string argstrIn = ((NTSTextBox)oControl).Text;
					this.SetFastZoom(ref argstrIn, ref oZ);
					((NTSTextBox)oControl).Text = argstrIn;
					((NTSTextBox)oControl).Zoom();
				}
				else if (oControl.GetType().ToString().IndexOf("NTSGrid") > -1)
				{
					string argstrIn1 = CLN__STD.NTSCStr(((NTSGridView)((NTSGrid)oControl).DefaultView).EditingValue);
					this.SetFastZoom(ref argstrIn1, ref oZ);
					if (grvHlec.FocusedColumn.Name == "es_conto")
					{
						// At least one of the two codes must be filled. Otherwise an error message
						// is shown and no zoom opens.
						if (CLN__STD.NTSCStr(grvHlec.GetFocusedRowCellValue(es_codpco)).Trim() == "" && CLN__STD.NTSCStr(grvHlec.GetFocusedRowCellValue(es_coddit)).Trim() == "")
						{
							object oThis = this;
							oApp.MsgBoxErr(oApp.Tr(ref oThis, 127791222143593750L, "Attenzione: prima indicare o il codice ditta o il piano dei conti"));
							return;
						}
						// The company code wins. For example, with company "001" and chart "A1"
						// both filled, the company lookup runs and the chart branch is never
						// reached.
						if (CLN__STD.NTSCStr(grvHlec.GetFocusedRowCellValue(es_coddit)).Trim() != "")
						{
							oZ.bTipoProposto = true;
							oZ.strTipo = strTipoConto.Trim() == "" ? "C" : strTipoConto;
							string argstrIn2 = CLN__STD.NTSCStr(((NTSGridView)((NTSGrid)oControl).DefaultView).EditingValue);
							this.SetFastZoom(ref argstrIn2, ref oZ);
							// strIn is seeded with the current value. The cell is written only
							// when the zoom hands back something different, so an unchanged result
							// leaves the row untouched.
							NTSZOOM.strIn = CLN__STD.NTSCStr(grvHlec.EditingValue);
							NTSZOOM.ZoomStrIn("ZOOMANAGRA", DittaCorrente, ref oZ);
							if (NTSZOOM.strIn != CLN__STD.NTSCStr(grvHlec.EditingValue))
								grvHlec.SetFocusedRowCellValue(es_conto, NTSZOOM.strIn);
							return;
						}
						if (CLN__STD.NTSCStr(grvHlec.GetFocusedRowCellValue(es_codpco)).Trim() != "")
						{
							// This branch is reached only when the company is blank. The chart
							// code is passed on to restrict the lookup.
							oZ.strCodPdc = grvHlec.GetFocusedRowCellValue(es_codpco).ToString();
							string argstrIn3 = CLN__STD.NTSCStr(((NTSGridView)((NTSGrid)oControl).DefaultView).EditingValue);
							this.SetFastZoom(ref argstrIn3, ref oZ);
							NTSZOOM.strIn = CLN__STD.NTSCStr(grvHlec.EditingValue);
							NTSZOOM.ZoomStrIn("ZOOMANAGPC", DittaCorrente, ref oZ);
							if (NTSZOOM.strIn != CLN__STD.NTSCStr(grvHlec.EditingValue))
								grvHlec.SetFocusedRowCellValue(es_conto, NTSZOOM.strIn);
							return;
						}
					}
					else
					{
						NTSCallStandardZoom();
					}
				}
			}
			catch (Exception ex)
			{
				object oForm = this;
				CLN__STD.GestError(ex, ref oForm, "", oApp.InfoError, oApp.ErrorLogFile, true);
			}
		}

		public virtual void tlbGuida_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Sends an F1 keystroke, so help is handled as if the user had pressed F1.
			System.Windows.Forms.SendKeys.Send("{F1}");
		}

		public virtual void tlbEsci_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Closes only after a successful save. Close then raises FormClosing, which calls
			// Salva a second time.
			if (!Salva())
				return;
			Close();
		}

		/// <summary>
		/// Opens the chart-of-accounts form from the zoom. An OPEN event sends "APRI;" with bFind
		/// false, and any other event sends "NUOV;" with bFind true. The chart code is padded to 12
		/// characters and the editing value is appended. For example, OPEN with code "PC1" gives
		/// "APRI;PC1         ;PC1".
		/// </summary>
		public virtual void es_codpco_NTSZoomGest(object sender, ref NTSEventArgs e)
		{
			bool bFind = true;
			var oCallParams = new CLE__CLDP();
			var oC = new Control();
			try
			{
				ValidaLastControl();
				if (e.TipoEvento == "OPEN")
				{
					bFind = false;
					oCallParams.strParam = "APRI;";
				}
				else
				{
					oCallParams.strParam = "NUOV;";
				}

				oCallParams.strParam = oCallParams.strParam + CLN__STD.NTSCStr(grvHlec.GetFocusedRowCellValue(es_codpco)).PadRight(12) + ";";
				oC.Text = CLN__STD.NTSCStr(grvHlec.EditingValue);
				oCallParams.strParam = oCallParams.strParam + oC.Text;
				NTSZOOM.OpenChildGest(ref oC, "ZOOMANAGPC", DittaCorrente, bFind, ref oCallParams);
				// Setting ZoomHandled marks the zoom as already handled, and focus is then
				// returned to the grid.
				e.ZoomHandled = true;
				grHlec.Focus();

			}
			catch (Exception ex)
			{
				object oForm = this;
				CLN__STD.GestError(ex, ref oForm, "", oApp.InfoError, oApp.ErrorLogFile, true);
			}
		}
	}
}
