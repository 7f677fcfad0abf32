// Stand-in for Telerik's RadGrid and its GridTableView: a server-side table with paging, sorting, filtering and inline edit/insert on full postbacks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
	[ParseChildren(true)]
	public class GridTableView
	{
		internal RadGrid Grid;
		[TypeConverter(typeof(StringArrayConverter))]
		public string[] DataKeyNames { get; set; } = new string[0];
		public GridCommandItemDisplay CommandItemDisplay { get; set; }
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public GridColumnCollection Columns { get; } = new GridColumnCollection();
		public List<GridDataItem> Items => Grid.Items;
		public GridSortExpressionCollection SortExpressions { get; } = new GridSortExpressionCollection();
		/// <summary>
		/// Nothing in this stub builds this from the column filters, unlike Telerik, which writes
		/// into it the expression made from each column's CurrentFilterFunction and
		/// CurrentFilterValue when the grid filters.
		/// </summary>
		public string FilterExpression { get; set; } = "";
		public bool IsItemInserted { get { return Grid.VS("in", false); } set { Grid.State["in"] = value; } }
		public void ClearEditItems() => Grid.State["ei"] = -1;
		public GridColumn GetColumn(string uniqueName) => Columns.FindByUniqueName(uniqueName);

		public void ExtractValuesFromItem(IDictionary newValues, GridEditableItem editedItem)
		{
			foreach (GridColumn c in Columns)
			{
				IGridColumnEditor ed = editedItem.EditManager.GetColumnEditor(c.UniqueName);
				var tb = ed as GridTextBoxColumnEditor;
				var dp = ed as GridDateTimeColumnEditor;
				if (ed == null || c.DataField == "") continue;
				string s = tb != null ? tb.TextBoxControl.Text : dp.PickerControl.DateInput.Text;
				newValues[c.DataField] = string.IsNullOrEmpty(s) ? null : dp != null ? (object)dp.PickerControl.SelectedDate ?? s : s;
			}
		}
	}

	[ParseChildren(true), PersistChildren(false)]
	public class RadGrid : WebControl, INamingContainer, IPostBackEventHandler
	{
		public const string InitInsertCommandName = "InitInsert", EditCommandName = "Edit", UpdateCommandName = "Update",
			PerformInsertCommandName = "PerformInsert", CancelCommandName = "Cancel", DeleteCommandName = "Delete",
			FilterCommandName = "Filter", SortCommandName = "Sort", PageCommandName = "Page", ExpandCollapseCommandName = "ExpandCollapse",
			ExportToWordCommandName = "ExportToWord", ExportToPdfCommandName = "ExportToPdf", ExportToExcelCommandName = "ExportToExcel",
			ExportToCsvCommandName = "ExportToCsv";

		readonly List<GridDataItem> items = new List<GridDataItem>();
		Table table;
		int binds;

		public RadGrid() : base(HtmlTextWriterTag.Div)
		{
			MasterTableView = new GridTableView { Grid = this };
			foreach (string n in Enum.GetNames(typeof(GridKnownFunction)))
				FilterMenu.Items.Add(new RadMenuItem { Text = n, Value = n });
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		public GridTableView MasterTableView { get; }
		public GridColumnCollection Columns => MasterTableView.Columns;
		public List<GridDataItem> Items => items;
		public GridFilterMenu FilterMenu { get; } = new GridFilterMenu();
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public GridExportSettings ExportSettings { get; } = new GridExportSettings();
		public object DataSource { get; set; }
		public bool AllowPaging { get; set; }
		public bool AllowCustomPaging { get; set; }
		public bool AllowSorting { get; set; }
		public bool AllowFilteringByColumn { get; set; }
		public int PageSize { get { return VS("ps", 10); } set { ViewState["ps"] = value; } }
		public int CurrentPageIndex { get { return VS("pi", 0); } set { ViewState["pi"] = value; } }
		public int VirtualItemCount { get { return VS("vc", 0); } set { ViewState["vc"] = value; } }
		int EditIndex { get { return VS("ei", -1); } set { ViewState["ei"] = value; } }
		int PageCount => Math.Max(1, (VS("bt", 0) + PageSize - 1) / Math.Max(1, PageSize));

		public event GridNeedDataSourceEventHandler NeedDataSource;
		public event GridItemEventHandler ItemCreated, ItemDataBound;
		public event GridCommandEventHandler ItemCommand, InsertCommand, UpdateCommand, DeleteCommand;

		internal StateBag State => ViewState;
		internal T VS<T>(string key, T def) { object o = ViewState[key]; return o == null ? def : (T)o; }

		public void Rebind() => Bind();

		void Bind()
		{
			binds++;
			if (DataSource == null) NeedDataSource?.Invoke(this, new GridNeedDataSourceEventArgs());
			object ds = DataSource;
			DataView dv = ds as DataView ?? (ds as DataTable)?.DefaultView ?? ((ds as DataSet)?.Tables.Count > 0 ? ((DataSet)ds).Tables[0].DefaultView : null);
			List<object> rows = ((IEnumerable)dv ?? ds as IEnumerable ?? new object[0]).Cast<object>().ToList();
			ViewState["bt"] = AllowCustomPaging ? VirtualItemCount : rows.Count;
			// Rows are only paged here: sort expressions and column filters are never applied to
			// the data, whereas Telerik by default sorts and filters the bound data itself.
			if (AllowPaging && !AllowCustomPaging) rows = rows.Skip(CurrentPageIndex * PageSize).Take(PageSize).ToList();
			ViewState["be"] = EditIndex;
			ViewState["bi"] = MasterTableView.IsItemInserted;
			Build(rows, dv == null ? null : new DataView(dv.Table.Clone()).AddNew());
			ViewState["k"] = items.Select(i => (object)i.Keys).ToArray();
		}

		void Build(List<object> rows, object blank)
		{
			bool bind = rows != null;
			Controls.Clear();
			items.Clear();
			table = new Table { CssClass = "rgMasterTable" };
			Controls.Add(table);
			object[] keys = bind ? null : (object[])ViewState["k"] ?? new object[0];
			int edit = VS("be", -1), n = bind ? rows.Count : keys.Length;
			Add(new GridCommandItem { ID = "cmd", ItemType = GridItemType.CommandItem }, bind, null);
			Add(new GridHeaderItem { ID = "hdr", ItemType = GridItemType.Header }, bind, null);
			Add(new GridFilteringItem { ID = "flt", ItemType = GridItemType.FilteringItem }, bind, null);
			if (VS("bi", false))
				Add(new GridDataInsertItem { ID = "ins", ItemType = GridItemType.EditItem, IsInEditMode = true }, bind, blank);
			for (int i = 0; i < n; i++)
			{
				var it = new GridDataItem { ID = "r" + i, ItemIndex = i, IsInEditMode = i == edit, ItemType = i == edit ? GridItemType.EditItem : i % 2 == 0 ? GridItemType.Item : GridItemType.AlternatingItem };
				it.Keys = bind ? MasterTableView.DataKeyNames.Select(k => Nul(Value(rows[i], k))).ToArray() : (object[])keys[i];
				items.Add(it);
				Add(it, bind, bind ? rows[i] : null);
			}
			Add(new GridPagerItem { ID = "pgr", ItemType = GridItemType.Pager }, bind, null);
		}

		void Add(GridItem it, bool bind, object data)
		{
			it.OwnerTableView = MasterTableView;
			table.Rows.Add(it);
			if (it is GridCommandItem || it is GridPagerItem)
			{
				var cell = new TableCell();
				it.Cells.Add(cell);
				if (it is GridCommandItem)
					cell.Controls.Add(new Lit { R = w => w.Write(Link("InitInsert$cmd$", "+ Adicionar")) });
				else
				{
					cell.Controls.Add(new Lit { R = RenderPager });
					cell.Controls.Add(new Label { ID = "ChangePageSizeLabel", Text = " Itens por página: " });
					// The combo holds only the current size and nothing handles a choice, so the
					// page size cannot be changed from the page, unlike Telerik's pager, which
					// lists several sizes and rebinds when one is picked.
					cell.Controls.Add(new RadComboBox { ID = "PageSizeComboBox", Items = { new RadComboBoxItem(PageSize.ToString(), PageSize.ToString()) } });
				}
			}
			else
				foreach (GridColumn c in Columns)
				{
					var cell = new TableCell();
					it.Cells.Add(cell);
					Fill(it, c, cell, bind, data);
				}
			ItemCreated?.Invoke(this, new GridItemEventArgs(it));
			// Combos in edit and filter rows are filled as soon as the row is created here, while
			// Telerik's load-on-demand combos ask for items only when the user opens or types in
			// them on the client.
			if (it.IsInEditMode || it is GridFilteringItem)
				foreach (RadComboBox cb in All(it).OfType<RadComboBox>().ToList()) cb.RequestItems();
			if (!bind) return;
			it.DataItem = data;
			it.DataBind();
			ItemDataBound?.Invoke(this, new GridItemEventArgs(it));
		}

		void Fill(GridItem it, GridColumn c, TableCell cell, bool bind, object data)
		{
			string u = c.UniqueName, id = it.ID;
			var tc = c as GridTemplateColumn;
			var bc = c as GridBoundColumn;
			var btn = c as GridButtonColumn;
			if (it is GridHeaderItem)
				cell.Controls.Add(new Lit { R = w => w.Write(AllowSorting && c is GridEditableColumn && c.DataField != "" ? Link("Sort$hdr$" + c.DataField, Enc(c.HeaderText) + Arrow(c.DataField)) : Enc(c.HeaderText)) });
			else if (it is GridFilteringItem)
			{
				if (bc != null)
				{
					var tb = new TextBox { ID = u };
					var fn = new RadComboBox { ID = u + "_fn" };
					cell.Controls.Add(tb);
					cell.Controls.Add(fn);
					fn.Items.AddRange(FilterMenu.Items.Select(m => new RadComboBoxItem(m.Text, m.Value)));
					if (bind) { tb.Text = c.CurrentFilterValue; fn.SelectedValue = c.CurrentFilterFunction.ToString(); }
				}
				else if (tc?.FilterTemplate != null) tc.FilterTemplate.InstantiateIn(cell);
				else return;
				cell.Controls.Add(new Lit { R = w => w.Write(" " + Link("Filter$flt$" + u, "Filtrar")) });
			}
			else if (c is GridEditCommandColumn)
			{
				if (!it.IsInEditMode)
					cell.Controls.Add(new Lit { R = w => w.Write(Link("Edit$" + id + "$", "Editar")) });
				else
				{
					bool ins = it is GridDataInsertItem;
					cell.Controls.Add(new Button { ID = ins ? "PerformInsertButton" : "UpdateButton", Text = ins ? "Inserir" : "Salvar", CommandName = ins ? PerformInsertCommandName : UpdateCommandName, CausesValidation = false });
					cell.Controls.Add(new Lit { R = w => w.Write(" " + Link("Cancel$" + id + "$", "Cancelar")) });
				}
			}
			else if (btn != null)
			{
				if (!it.IsInEditMode)
					cell.Controls.Add(new Lit { R = w => w.Write(Link(btn.CommandName + "$" + id + "$", Enc(btn.Text == "" ? btn.CommandName : btn.Text))) });
			}
			else if (tc != null)
				(it.IsInEditMode ? tc.EditItemTemplate ?? tc.ItemTemplate : tc.ItemTemplate)?.InstantiateIn(cell);
			else if (bc != null)
			{
				object v = bind && data != null && c.DataField != "" ? Value(data, c.DataField) : null;
				var ed = ((GridEditableItem)it).EditManager.Editors;
				if (!it.IsInEditMode)
				{
					if (bind) cell.Text = Enc(Format(v, bc.DataFormatString));
				}
				else if (c is GridDateTimeColumn)
				{
					var p = new RadDatePicker { ID = u };
					cell.Controls.Add(p);
					ed[u] = new GridDateTimeColumnEditor { PickerControl = p };
					if (bind) p.DbSelectedDate = Nul(v);
				}
				else
				{
					var t = new TextBox { ID = u };
					cell.Controls.Add(t);
					ed[u] = new GridTextBoxColumnEditor { TextBoxControl = t };
					if (bind) t.Text = Format(v, null);
				}
			}
		}

		public void RaisePostBackEvent(string eventArgument)
		{
			string[] p = (eventArgument ?? "").Split(new[] { '$' }, 3);
			GridItem it = p.Length < 2 || table == null ? null : table.Rows.OfType<GridItem>().FirstOrDefault(i => i.ID == p[1]);
			if (it != null) Command(p[0], p.Length > 2 ? p[2] : "", it);
		}

		protected override bool OnBubbleEvent(object source, EventArgs args)
		{
			var ce = args as CommandEventArgs;
			Control c = source as Control;
			while (c != null && !(c is GridItem)) c = c.Parent;
			if (ce == null || c == null) return false;
			Command(ce.CommandName, ce.CommandArgument, (GridItem)c);
			return true;
		}

		void Command(string name, object arg, GridItem it)
		{
			GridColumn col = null;
			string fn = null;
			if (name == FilterCommandName)
			{
				col = Columns.FindByUniqueName(arg as string);
				if (col == null) return;
				TableCell cell = it.Cells[Columns.IndexOf(col)];
				string v;
				if (col is GridBoundColumn)
				{
					v = ((TextBox)cell.FindControl(col.UniqueName)).Text;
					fn = ((RadComboBox)cell.FindControl(col.UniqueName + "_fn")).SelectedValue;
					if (fn == "") fn = col.CurrentFilterFunction.ToString();
				}
				else
				{
					Control ctl = All(cell).FirstOrDefault(x => x is RadComboBox || x is ITextControl);
					v = ctl is RadComboBox ? ((RadComboBox)ctl).SelectedValue : (ctl as ITextControl)?.Text ?? "";
					fn = v == "" ? "NoFilter" : col.CurrentFilterFunction != GridKnownFunction.NoFilter ? col.CurrentFilterFunction.ToString() : "EqualTo";
				}
				col.CurrentFilterValue = fn == "NoFilter" ? "" : v.Trim();
				arg = new Pair(fn, col.UniqueName);
			}
			var e = new GridCommandEventArgs(it, name, arg);
			ItemCommand?.Invoke(this, e);
			if (e.Canceled) return;
			int b = binds, edit = EditIndex;
			bool ins = MasterTableView.IsItemInserted;
			switch (name)
			{
				case InitInsertCommandName: MasterTableView.IsItemInserted = true; break;
				case EditCommandName: EditIndex = it.ItemIndex; break;
				case CancelCommandName:
					if (it is IGridInsertItem) MasterTableView.IsItemInserted = false; else EditIndex = -1;
					break;
				case UpdateCommandName:
					EditIndex = -1;
					UpdateCommand?.Invoke(this, e);
					if (e.Canceled) EditIndex = edit;
					break;
				case PerformInsertCommandName:
					MasterTableView.IsItemInserted = false;
					InsertCommand?.Invoke(this, e);
					if (e.Canceled) MasterTableView.IsItemInserted = ins;
					break;
				case DeleteCommandName: DeleteCommand?.Invoke(this, e); break;
				case PageCommandName:
					int pg;
					// Only a page number is accepted; any other argument ends the command. Telerik
					// also takes First, Prev, Next and Last as page arguments.
					if (!int.TryParse(Convert.ToString(arg), out pg)) return;
					CurrentPageIndex = Math.Max(0, Math.Min(pg, PageCount) - 1);
					break;
				case SortCommandName:
					string f = Convert.ToString(arg);
					GridSortExpression se = MasterTableView.SortExpressions.FirstOrDefault(s => s.FieldName == f);
					GridSortOrder o = se == null ? GridSortOrder.Ascending : se.SortOrder == GridSortOrder.Ascending ? GridSortOrder.Descending : GridSortOrder.None;
					MasterTableView.SortExpressions.Clear();
					if (o != GridSortOrder.None) MasterTableView.SortExpressions.Add(new GridSortExpression { FieldName = f, SortOrder = o });
					break;
				case FilterCommandName:
					col.CurrentFilterFunction = (GridKnownFunction)Enum.Parse(typeof(GridKnownFunction), fn);
					CurrentPageIndex = 0;
					break;
				// Export, ExpandCollapse and any other command reach only ItemCommand here, with
				// no rebind, whereas Telerik exports the grid on the export commands and toggles
				// detail rows on ExpandCollapse.
				default: return;
			}
			if (!e.Canceled && binds == b)
			{
				DataSource = null;
				Bind();
			}
		}

		protected override void LoadViewState(object savedState)
		{
			base.LoadViewState(savedState);
			var fv = ViewState["fv"] as string[];
			var ff = ViewState["ff"] as int[];
			for (int i = 0; fv != null && i < fv.Length && i < Columns.Count; i++)
			{
				Columns[i].CurrentFilterValue = fv[i];
				Columns[i].CurrentFilterFunction = (GridKnownFunction)ff[i];
			}
			foreach (string s in ViewState["so"] as string[] ?? new string[0])
				MasterTableView.SortExpressions.Add(new GridSortExpression { SortOrder = (GridSortOrder)(s[0] - '0'), FieldName = s.Substring(1) });
			if (ViewState["k"] != null) Build(null, null);
		}

		protected override object SaveViewState()
		{
			ViewState["fv"] = Columns.Select(c => c.CurrentFilterValue ?? "").ToArray();
			ViewState["ff"] = Columns.Select(c => (int)c.CurrentFilterFunction).ToArray();
			ViewState["so"] = MasterTableView.SortExpressions.Select(s => (int)s.SortOrder + s.FieldName).ToArray();
			return base.SaveViewState();
		}

		protected override void OnPreRender(EventArgs e)
		{
			if (table == null) Bind();
			Page.ClientScript.GetPostBackEventReference(this, "");
			base.OnPreRender(e);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			int vis = Columns.Count(c => c.Visible);
			foreach (GridItem it in table.Rows)
			{
				if (it is GridCommandItem) it.Visible = MasterTableView.CommandItemDisplay != GridCommandItemDisplay.None;
				if (it is GridFilteringItem) it.Visible = AllowFilteringByColumn;
				if (it is GridPagerItem) it.Visible = AllowPaging;
				if (it is GridCommandItem || it is GridPagerItem) it.Cells[0].ColumnSpan = vis;
				else
					for (int j = 0; j < Columns.Count; j++)
					{
						it.Cells[j].Visible = Columns[j].Visible;
						if (it is GridHeaderItem) it.Cells[j].ApplyStyle(Columns[j].HeaderStyle);
					}
			}
			base.RenderContents(writer);
		}

		void RenderPager(HtmlTextWriter w)
		{
			int pc = PageCount, cur = CurrentPageIndex, a = Math.Max(0, Math.Min(cur - 4, pc - 10)), z = Math.Min(pc, a + 10);
			w.Write("Página " + (cur + 1) + " de " + pc + ": ");
			if (a > 0) w.Write(Link("Page$pgr$1", "1") + " ... ");
			for (int p = a; p < z; p++)
				w.Write((p == cur ? "<span class=\"rgCurrentPage\">" + (p + 1) + "</span>" : Link("Page$pgr$" + (p + 1), (p + 1).ToString())) + " ");
			if (z < pc) w.Write("... " + Link("Page$pgr$" + pc, pc.ToString()));
		}

		string Arrow(string field)
		{
			GridSortExpression s = MasterTableView.SortExpressions.FirstOrDefault(x => x.FieldName == field);
			return s == null ? "" : s.SortOrder == GridSortOrder.Descending ? " &#9660;" : " &#9650;";
		}

		string Link(string arg, string html) =>
			"<a href=\"" + HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackClientHyperlink(this, arg)) + "\">" + html + "</a>";

		static string Enc(string s) => HttpUtility.HtmlEncode(s ?? "");

		static object Nul(object v) => v is DBNull ? null : v;

		static object Value(object data, string field) => data is DataRowView ? ((DataRowView)data)[field] : DataBinder.GetPropertyValue(data, field);

		static string Format(object v, string format)
		{
			if (v == null || v is DBNull) return "";
			if (!string.IsNullOrEmpty(format)) return string.Format(CultureInfo.CurrentCulture, format, v);
			return v is DateTime && ((DateTime)v).TimeOfDay == TimeSpan.Zero ? ((DateTime)v).ToString("d", CultureInfo.CurrentCulture) : Convert.ToString(v, CultureInfo.CurrentCulture);
		}

		static IEnumerable<Control> All(Control c)
		{
			foreach (Control x in c.Controls)
			{
				yield return x;
				foreach (Control y in All(x)) yield return y;
			}
		}

		class Lit : Control
		{
			internal Action<HtmlTextWriter> R;
			protected override void Render(HtmlTextWriter writer) => R(writer);
		}
	}
}
