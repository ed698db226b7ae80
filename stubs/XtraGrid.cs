// Stand-in for the third-party grid library (DevExpress.XtraGrid), which no registry serves:
// only the members this project calls, on a Windows Forms DataGridView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
	public enum ColumnFilterMode { Value, DisplayText }

	/// <summary>The grid: a DataGridView showing the columns of its main view, built at EndInit.</summary>
	public class GridControl : DataGridView, ISupportInitialize
	{
		public BaseView MainView;
		public List<BaseView> ViewCollection = new List<BaseView>();
		public Control EmbeddedNavigator { get; } = new Control();
		public BaseView DefaultView => MainView;

		public GridControl()
		{
			AutoGenerateColumns = AllowUserToAddRows = AllowUserToDeleteRows = false;
		}

		/// <summary>Moving to another row asks the view first; a refusal keeps the row.</summary>
		protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
		{
			int y = CurrentCellAddress.Y;
			if (y >= 0 && y < Rows.Count && rowIndex >= 0 && rowIndex != y && !((GridView)MainView).LasciaRiga())
			{
				BeginInvoke((Action)(() => { ClearSelection(); CurrentCell.Selected = true; }));
				return false;
			}
			return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
		}

		void ISupportInitialize.BeginInit() { }

		void ISupportInitialize.EndInit()
		{
			foreach (var c in ((GridView)MainView).Columns.OrderBy(c => c.VisibleIndex))
				Columns.Add(new DataGridViewTextBoxColumn
				{
					Name = c.Name, DataPropertyName = c.FieldName, HeaderText = c.Caption, Width = c.Width, Visible = c.Visible,
					SortMode = c.OptionsColumn.AllowSort == DefaultBoolean.False ? DataGridViewColumnSortMode.NotSortable : DataGridViewColumnSortMode.Automatic,
					DefaultCellStyle = { BackColor = c.AppearanceCell.BackColor }
				});
		}
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public class GridColumn
	{
		public string Caption, FieldName, Name;
		public bool Visible;
		public int VisibleIndex, Width;
		public ColumnFilterMode FilterMode;
		public BaseOptions AppearanceCell = new BaseOptions(), OptionsColumn = new BaseOptions(), OptionsFilter = new BaseOptions();
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public class BaseView : Component { }

	public class RowAllowEventArgs : EventArgs
	{
		public bool Allow = true;
	}

	public class FocusedRowChangedEventArgs : EventArgs
	{
		public int PrevFocusedRowHandle, FocusedRowHandle;
		public FocusedRowChangedEventArgs(int prev, int focused) { PrevFocusedRowHandle = prev; FocusedRowHandle = focused; }
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public enum NewItemRowPosition { None, Top, Bottom }

	/// <summary>The view: its columns, the focused row and cell of its grid, and the events of
	/// leaving and entering a row. A column not allowed to edit refuses the editor.</summary>
	public class GridView : BaseView, ISupportInitialize
	{
		public List<GridColumn> Columns = new List<GridColumn>();
		public bool ActiveFilterEnabled;
		public Rectangle CustomizationFormBounds;
		public string Name;
		public int RowHeight;
		public BaseOptions OptionsCustomization = new BaseOptions(), OptionsNavigation = new BaseOptions(), OptionsSelection = new BaseOptions(), OptionsView = new BaseOptions();
		public event EventHandler<FocusedRowChangedEventArgs> FocusedRowChanged;
		public event EventHandler<RowAllowEventArgs> BeforeLeaveRow;
		GridControl grid;
		int riga = -1;
		bool bInUscita;

		public GridControl GridControl
		{
			get => grid;
			set
			{
				grid = value;
				grid.CellBeginEdit += (s, e) => e.Cancel = !Colonna(grid.Columns[e.ColumnIndex]).OptionsColumn.AllowEdit;
				grid.CurrentCellChanged += (s, e) =>
				{
					if (grid.CurrentCellAddress.Y == riga) return;
					var a = new FocusedRowChangedEventArgs(riga, riga = grid.CurrentCellAddress.Y);
					FocusedRowChanged?.Invoke(this, a);
				};
			}
		}

		GridColumn Colonna(DataGridViewColumn c) => c == null ? null : Columns.Find(x => x.Name == c.Name);
		DataRowView Riga => grid.CurrentRow?.DataBoundItem as DataRowView;
		public GridColumn FocusedColumn => Colonna(grid.CurrentCell?.OwningColumn);
		public object EditingValue => grid.CurrentCell?.EditedFormattedValue;
		public object GetFocusedRowCellValue(GridColumn c) => Riga?[c.FieldName];

		public void SetFocusedRowCellValue(GridColumn c, object v)
		{
			grid.EndEdit();
			Riga[c.FieldName] = v;
			grid.Refresh();
		}

		/// <summary>Raises BeforeLeaveRow once (not again from inside its handlers); false when refused.</summary>
		public bool LasciaRiga()
		{
			var a = new RowAllowEventArgs();
			if (!bInUscita) SenzaUscita(() => BeforeLeaveRow?.Invoke(this, a));
			return a.Allow;
		}

		/// <summary>Runs a with BeforeLeaveRow held back, so that moving to another row there does not raise it.</summary>
		protected void SenzaUscita(Action a)
		{
			bool b = bInUscita;
			bInUscita = true;
			try { a(); }
			finally { bInUscita = b; }
		}

		public void BeginInit() { }
		public void EndInit() { }
	}
}
