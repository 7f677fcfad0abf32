// Stand-in for Telerik's RadGrid columns, items, editors, event arguments and helper types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
	public enum GridKnownFunction { NoFilter, Contains, DoesNotContain, StartsWith, EndsWith, EqualTo, NotEqualTo, GreaterThan, LessThan, GreaterThanOrEqualTo, LessThanOrEqualTo, Between, NotBetween, IsEmpty, NotIsEmpty, IsNull, NotIsNull }
	public enum GridCommandItemDisplay { None, Top, Bottom, TopAndBottom }
	public enum GridSortOrder { None, Ascending, Descending }
	public enum GridItemType { CommandItem, Header, FilteringItem, Item, AlternatingItem, EditItem, Pager }

	public class GridTypeConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string);
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) => Type.GetType((string)value, true);
	}

	public class GridColumn
	{
		string uniqueName;
		public string UniqueName { get { return uniqueName ?? DataField; } set { uniqueName = value; } }
		public string HeaderText { get; set; } = "";
		public string DataField { get; set; } = "";
		[TypeConverter(typeof(GridTypeConverter))]
		public Type DataType { get; set; } = typeof(string);
		public GridKnownFunction CurrentFilterFunction { get; set; }
		public string CurrentFilterValue { get; set; } = "";
		public bool Visible { get; set; } = true;
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public TableItemStyle HeaderStyle { get; } = new TableItemStyle();
		public string ColumnType => GetType().Name;
	}

	public class GridEditableColumn : GridColumn
	{
		public string GetActiveDataField() => DataField;
	}

	public class GridBoundColumn : GridEditableColumn
	{
		public string DataFormatString { get; set; }
	}

	public class GridNumericColumn : GridBoundColumn { }

	public class GridDateTimeColumn : GridBoundColumn
	{
		public GridDateTimeColumn() { DataType = typeof(DateTime); }
	}

	public class GridTemplateColumn : GridEditableColumn
	{
		[PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridItem))]
		public ITemplate ItemTemplate { get; set; }
		[PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridItem))]
		public ITemplate EditItemTemplate { get; set; }
		[PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridItem))]
		public ITemplate FilterTemplate { get; set; }
	}

	public class GridButtonColumn : GridColumn
	{
		public string CommandName { get; set; } = "";
		public string Text { get; set; } = "";
	}

	public class GridEditCommandColumn : GridColumn { }

	public class GridColumnCollection : List<GridColumn>
	{
		public GridColumn FindByUniqueName(string uniqueName) => Find(c => c.UniqueName == uniqueName);
	}

	public class GridSortExpression
	{
		public string FieldName { get; set; }
		public GridSortOrder SortOrder { get; set; }
		public string SortOrderAsString() => SortOrder == GridSortOrder.Descending ? "DESC" : "ASC";
	}

	public class GridSortExpressionCollection : List<GridSortExpression> { }

	public class RadMenuItem
	{
		public string Text { get; set; }
		public string Value { get; set; }
	}

	public class GridFilterMenu
	{
		public List<RadMenuItem> Items { get; } = new List<RadMenuItem>();
	}

	public class GridExportSettings
	{
		public bool IgnorePaging { get; set; }
		public bool OpenInNewWindow { get; set; }
	}

	public class GridTableRow : TableRow { }

	public class GridItem : GridTableRow, INamingContainer, IDataItemContainer
	{
		public GridTableView OwnerTableView { get; internal set; }
		public GridItemType ItemType { get; internal set; }
		public int ItemIndex { get; internal set; } = -1;
		public bool IsInEditMode { get; internal set; }
		public object DataItem { get; set; }
		/// <summary>
		/// In this stub Expanded only stores the value, unlike Telerik, where setting it shows or
		/// hides the item's detail tables.
		/// </summary>
		public bool Expanded { get; set; }
		int IDataItemContainer.DataItemIndex => ItemIndex;
		int IDataItemContainer.DisplayIndex => ItemIndex;
	}

	public interface IGridInsertItem { }

	public interface IGridColumnEditor { }

	public class GridTextBoxColumnEditor : IGridColumnEditor
	{
		public TextBox TextBoxControl { get; internal set; }
	}

	public class GridDateTimeColumnEditor : IGridColumnEditor
	{
		public RadDatePicker PickerControl { get; internal set; }
	}

	public class GridEditManager
	{
		internal readonly Dictionary<string, IGridColumnEditor> Editors = new Dictionary<string, IGridColumnEditor>();
		public IGridColumnEditor GetColumnEditor(string uniqueName)
		{
			IGridColumnEditor e;
			return Editors.TryGetValue(uniqueName, out e) ? e : null;
		}
	}

	public class GridEditableItem : GridItem
	{
		internal object[] Keys;
		public TableCell this[string uniqueName] => Cells[OwnerTableView.Columns.FindIndex(c => c.UniqueName == uniqueName)];
		public TableCell this[GridColumn column] => Cells[OwnerTableView.Columns.IndexOf(column)];
		public GridEditManager EditManager { get; } = new GridEditManager();
		/// <summary>
		/// Only bound columns in edit mode get editors here, so values from a template column's
		/// two-way Bind expressions are not extracted, unlike Telerik, which extracts those too.
		/// </summary>
		public void ExtractValues(IDictionary newValues) => OwnerTableView.ExtractValuesFromItem(newValues, this);
		public object GetDataKeyValue(string keyName)
		{
			int i = Array.IndexOf(OwnerTableView.DataKeyNames, keyName);
			return Keys == null || i < 0 || i >= Keys.Length ? null : Keys[i];
		}
	}

	public class GridDataItem : GridEditableItem { }

	public class GridDataInsertItem : GridDataItem, IGridInsertItem { }

	public class GridHeaderItem : GridItem { }

	public class GridFilteringItem : GridItem { }

	public class GridPagerItem : GridItem { }

	public class GridCommandItem : GridItem { }

	public class GridItemEventArgs : EventArgs
	{
		public GridItemEventArgs(GridItem item) { Item = item; }
		public GridItem Item { get; }
	}

	public class GridNeedDataSourceEventArgs : EventArgs { }

	public class GridCommandEventArgs : CommandEventArgs
	{
		public GridCommandEventArgs(GridItem item, string commandName, object commandArgument) : base(commandName, commandArgument) { Item = item; }
		public GridItem Item { get; }
		public bool Canceled { get; set; }
	}

	public delegate void GridItemEventHandler(object sender, GridItemEventArgs e);
	public delegate void GridCommandEventHandler(object sender, GridCommandEventArgs e);
	public delegate void GridNeedDataSourceEventHandler(object sender, GridNeedDataSourceEventArgs e);
}
