// Stand-in for the third-party toolbar library (DevExpress.XtraBars), which no registry serves:
// only the members this project calls, on a Windows Forms ToolStrip.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	/// <summary>
	/// Toolbar types built on a Windows Forms ToolStrip: each BarItem wraps a ToolStripButton whose
	/// click raises ItemClick, EndInit lays each Bar's links on a new ToolStrip (with a separator
	/// before BeginGroup links) inside the dock control picked by its dock style, and setting Form
	/// hooks KeyDown so the first visible item with a matching shortcut runs.
	/// </summary>
	public enum DefaultBoolean { Default, True, False }

	/// <summary>Options and appearance: the grid acts on AllowEdit, AllowSort and BackColor; the others only tune looks and are just kept.</summary>
	public class BaseOptions
	{
		public bool AllowRowSizing, EnterMoveNextColumn, UseTabKey, EnableAppearanceFocusedRow, ColumnAutoWidth, EnableAppearanceEvenRow, ShowGroupPanel,
			UseBackColor, UseTextOptions, AllowFilter, ReadOnly, AllowEdit = true, AllowQuickCustomization, DisableClose, DrawDragBorder, UseWholeRow;
		public DevExpress.XtraGrid.Views.Grid.NewItemRowPosition NewItemRowPosition;
		public DefaultBoolean AllowSort;
		public Color BackColor;
		public BaseOptions Options => this;
	}
}

namespace DevExpress.XtraBars
{
	public enum BarDockStyle { None, Top, Bottom, Left, Right }

	public class BarShortcut
	{
		public Keys Key;
		public BarShortcut(Keys key) { Key = key; }
		public override string ToString() => Key.ToString();
	}

	public class ItemClickEventArgs : EventArgs
	{
		public BarItem Item;
		public ItemClickEventArgs(BarItem item) { Item = item; }
	}

	public class BarItem : Component
	{
		public readonly ToolStripButton Button = new ToolStripButton();
		public int Id;
		public BarShortcut ItemShortcut;
		public event EventHandler<ItemClickEventArgs> ItemClick;
		public BarItem() { Button.Click += (s, e) => PerformClick(); }
		public string Caption { get => Button.Text; set => Button.Text = value; }
		public Image Glyph { get => Button.Image; set => Button.Image = value; }
		public string Hint { get => Button.ToolTipText; set => Button.ToolTipText = value; }
		public string Name { get => Button.Name; set => Button.Name = value; }
		public bool Visible { get => Button.Available; set => Button.Available = value; }
		public void PerformClick() => ItemClick?.Invoke(this, new ItemClickEventArgs(this));
	}

	public class BarButtonItem : BarItem { }

	public class LinkPersistInfo
	{
		public BarItem Item;
		public bool BeginGroup;
		public LinkPersistInfo(BarItem item, bool beginGroup = false) { Item = item; BeginGroup = beginGroup; }
	}

	public class Bar
	{
		public string BarName, Text;
		public int DockCol, DockRow;
		public BarDockStyle DockStyle;
		public List<LinkPersistInfo> LinksPersistInfo = new List<LinkPersistInfo>();
		public DevExpress.Utils.BaseOptions OptionsBar = new DevExpress.Utils.BaseOptions();
	}

	public class BarDockControl : Panel
	{
		public BarDockControl() { Size = Size.Empty; }
	}

	/// <summary>Puts each bar in the dock control of its side (added Top, Bottom, Left, Right) and
	/// runs an item when its shortcut key is pressed on the form.</summary>
	public class BarManager : Component, ISupportInitialize
	{
		public List<Bar> Bars = new List<Bar>();
		public List<BarDockControl> DockControls = new List<BarDockControl>();
		public List<BarItem> Items = new List<BarItem>();
		public bool AllowCustomization;
		public int MaxItemId;
		Form frm;

		public Form Form
		{
			get => frm;
			set
			{
				frm = value;
				frm.KeyPreview = true;
				frm.KeyDown += (s, e) =>
				{
					var item = Items.Find(i => i.ItemShortcut?.Key == e.KeyData && i.Visible);
					if (item == null) return;
					e.Handled = true;
					item.PerformClick();
				};
			}
		}

		public void BeginInit() { }

		public void EndInit()
		{
			foreach (var b in Bars)
			{
				var ts = new ToolStrip { Text = b.Text, GripStyle = ToolStripGripStyle.Hidden };
				foreach (var l in b.LinksPersistInfo)
				{
					if (l.BeginGroup) ts.Items.Add(new ToolStripSeparator());
					ts.Items.Add(l.Item.Button);
				}
				var d = DockControls[(int)b.DockStyle - 1];
				d.Dock = (DockStyle)b.DockStyle;
				d.Controls.Add(ts);
				d.Size = ts.PreferredSize;
			}
		}
	}
}
