/*
 * Code-behind for a Telerik RadGrid page that lists, edits, inserts and deletes rows of
 * tb_rel_motomec. Nearly all data work goes through PageProvider, which CreateProvider builds, and
 * through its Grid1 provider; the single-record form hooks are mostly empty. Grid_NeedDataSource
 * loads one sorted page at a time. The update, insert and delete handlers collect values from the
 * edited row and its four combo boxes, pass them to the grid provider, and cancel the grid action
 * when the provider reports errors. InitializeAlias copies an item's values into the public fields
 * and into PageProvider.AliasVariables, and a row command named GridColumn10 opens another page
 * with the row's RELMOT_ID.
 */
#region Imports

using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Web.SessionState;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using COMPONENTS.Data;
using COMPONENTS.Data.SQL;
using zentatro;
using zentatro.DataProviders;
using Telerik.Web.UI;
using System.Web.Security;
using System.Linq;

#endregion

namespace zentatro.DataPages
{
	#region Page Class
	public partial class Consultas_de_Relatorios_MOTOMEC : GeneralDataPage
	{
		/// <summary>
		/// Set in CreateProvider; every grid, combo and validation call in this class goes through
		/// this provider.
		/// </summary>
		protected zentatro.DataProviders.Consultas_de_Relatorios_MOTOMECPageProvider PageProvider;

		/// <summary>
		/// Overrides that describe this page to the GeneralDataPage base class; the string values
		/// are returned exactly as written.
		/// </summary>
		public override string FormID { get { return "23722"; } }
		public override string TableName { get { return "tb_rel_motomec"; } }
		public override string DatabaseName { get { return "gcm"; } }
		public override string PageName { get { return "Consultas_de_Relatorios_MOTOMEC.aspx"; } }
		public override string ProjectID { get { return "1E7059CF"; } }
		/// <summary>
		/// A string "false", not a bool, unlike the flags below.
		/// </summary>
		public override string TableParameters { get { return "false"; } }
		/// <summary>
		/// Because this is fixed to false, OnInit always calls DisableEnableContros(false), and
		/// ClearFields enables controls only outside Normal state.
		/// </summary>
		public override bool PageInsert { get { return false; } }
		/// <summary>
		/// These three run their validation method on every read; the result is not cached.
		/// </summary>
		public override bool CanEdit { get { return UpdateValidation(); } }
		public override bool CanInsert { get { return InsertValidation(); } }
		public override bool CanDelete { get { return DeleteValidation(); } }
		public override bool CanView { get { return true; } }
		public override bool OpenInEditMode { get { return false; } }

			//TextBox: RELMOT_ID requires int64
			public long RELMOT_IDField = 0;
			//TextBox: RELMOT_DATA requires date
			public DateTime? RELMOT_DATAField = null;
			//TextBox: RELMOT_N_PROTOCOLO requires int64
			public long RELMOT_N_PROTOCOLOField = 0;
			//TextBox: RELMOT_DESCRICAO
			public string RELMOT_DESCRICAOField = "";
			//TextBox: RELMOT_RESUMO
			public string RELMOT_RESUMOField = "";
			//TextBox: RELMOT_STATUS requires int64
			public long RELMOT_STATUSField = 0;
			/// <summary>
			/// Hold the grid's combo-backed values as strings; InitializeAlias fills them, or sets
			/// "" when a read fails.
			/// </summary>
			public string RELMOT_VIATURAField = "";
			public string RELMOT_PLACAField = "";
			public string RELMOT_PREFIXOField = "";
		public override void CreateProvider()
		{
			// Must run before any member that touches PageProvider.
			PageProvider = new zentatro.DataProviders.Consultas_de_Relatorios_MOTOMECPageProvider(this);
		}
		/// <summary>
		/// Called by DefinePageContent before the base implementation runs; it does nothing here.
		/// </summary>
		private void InitializePageContent() {
		}
		/// <summary>
		/// Clear grid list and rebind him
		/// </summary>
		public override void GridRebind()
		{
			// Going back to page 0 keeps an old page index from pointing past the new row count;
			// the null DataSource makes Rebind raise NeedDataSource again.
			Grid1.CurrentPageIndex = 0;
			Grid1.DataSource = null;
			Grid1.Rebind();
		}
		protected override void OnInit(EventArgs e)
		{
			// The panel and error label are assigned before base.OnInit so they are already set
			// when the base initialization runs.
			base.AjaxPanel = MainAjaxPanel;
			// On every postback the client function InitializeClient is scheduled to run again
			// after 100 ms.
			if (IsPostBack)
				AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");

			base.ErrorLabel = labError;
			if (!PageInsert) DisableEnableContros(false); //Desabilitar os campos para somente leitura caso NÂO seja inclusão.
			base.OnInit(e);
		}
		/// <summary>
		/// Comando para buscar os dados da tela e adicionar ao item
		/// Preenche os valores com os dados vindos dos campos
		/// </summary>
		/// <param name="Item">Item que vai ser inserido ou atualizado no banco.</param>
		public override void UpdateItemFromControl(GeneralDataProviderItem Item)
		{
		if (PageState != FormStateEnum.Normal && IsPostBack) {



		}

			// No control values are copied into Item here; the call only refreshes the public
			// fields and the alias dictionary from Item.
			InitializeAlias(Item);
		}
		/// <summary>
		/// Comando para buscar os dados no banco ou então pegar os dados da tela.
		/// </summary>
		/// <param name="EnableValidation"></param>
		/// <returns>Retorna o item com os dados de banco ou da tela, podendo ser validado ou não</returns>
		public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation)
		{
			// Starts from a provider item; in Normal state that item is replaced by the row at
			// PageNumber, read at the current position.
			GeneralDataProviderItem Item = PageProvider.GetDataProviderItem(DataProvider);
			if (PageState == FormStateEnum.Normal) { //Verifica se a página não está em modo de edição ou inserção
				//Lê a linha referente à página atual
				Item = PageProvider.MainProvider.DataProvider.SelectItem(PageNumber, FormPositioningEnum.Current);
			}
			else { //Verifica se a página está em modo de edição ou inserção
			}
			// With validation on, the aliases are refreshed first so that Validate sees current
			// values; auxiliary tables are filled only for inserts.
			if (EnableValidation) {
				InitializeAlias(Item);
				if (PageState == FormStateEnum.Insert) {
					FillAuxiliarTables();
				}
				//Realiza a validação dos dados pelo provedor de de dados.
				PageProvider.Validate(Item);
			}
			// Item errors are collected whether or not validation ran, so errors from the select
			// also reach PageErrors.
			if (Item != null) PageErrors.Add(Item.Errors);
			//Retorna o registro com as informações
			return Item;
		}
		/// <summary>
		/// Comando que define as máscaras dos componentes para cada campo na tela.
		/// </summary>
		public override void DefineMask()
		{
		}
		public override void DefineStartScripts()
		{
		}
		/// <summary>
		/// Comando que desabilita todas as opções exceto as de navegação
		/// </summary>
		/// <param name="Action">False para desabilitar todos os componentes na página, True para habilitar todos
		/// Funciona somente para os campos dentro de <form> ou indicados pela configuração.</param>
		public override void DisableEnableContros(bool Action)
		{
		}
		public override void ClearFields(bool ShouldClearFields)
		{
			// ShouldClearFields has no effect because there are no form fields to clear; only the
			// enable state below changes.
			if (ShouldClearFields) {
			}
			// With PageInsert false, controls stay disabled in Normal state and are enabled in
			// edit or insert state.
			if (!PageInsert && PageState == FormStateEnum.Normal) DisableEnableContros(false);
			else DisableEnableContros(true);
		}
		public override void ShowInitialValues()
		{
		}
		public override void PageEdit()
		{
			// Controls are enabled before the base class switches the page into edit mode.
			DisableEnableContros(true);
			base.PageEdit();
		}
		/// <summary>
		/// Comando que mostra as fórmulas na tela caso esteja em modo de inserção ou edição.
		/// </summary>
		public override void ShowFormulas()
		{
		}
		public override void DefinePageContent(GeneralDataProviderItem Item)
		{
			// Page content is prepared before the base class renders the item.
			InitializePageContent();
			base.DefinePageContent(Item);
		}
		/// <summary>
		/// Método que copia informações da classe para a etiqueta em tempo de execução.
		/// </summary>
		public override void InitializeAlias(GeneralDataProviderItem Item)
		{
			// A new dictionary on every call keeps the Add calls below from throwing on keys left
			// over from an earlier call.
			PageProvider.AliasVariables = new Dictionary<string, object>();
			// Each field is read in its own try, so one missing or malformed value resets only
			// that field. For example, "12a" or an empty string makes Int64.Parse throw, so the
			// field becomes 0; an unparsable date becomes null. Parsing uses the current culture.
			try {
				RELMOT_IDField = Int64.Parse(Item["RELMOT_ID"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
			}
			catch {
				RELMOT_IDField = 0;
			}
			try {
				RELMOT_DATAField = DateTime.Parse(Item["RELMOT_DATA"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
			}
			catch {
				RELMOT_DATAField = null;
			}
			try {
				RELMOT_N_PROTOCOLOField = Int64.Parse(Item["RELMOT_N_PROTOCOLO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
			}
			catch {
				RELMOT_N_PROTOCOLOField = 0;
			}
			try {
				RELMOT_DESCRICAOField = Item["RELMOT_DESCRICAO"].GetFormattedValue();
			}
			catch {
				RELMOT_DESCRICAOField = "";
			}
			try {
				RELMOT_RESUMOField = Item["RELMOT_RESUMO"].GetFormattedValue();
			}
			catch {
				RELMOT_RESUMOField = "";
			}
			try {
				RELMOT_STATUSField = Int64.Parse(Item["RELMOT_STATUS"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
			}
			catch {
				RELMOT_STATUSField = 0;
			}
			try {
				RELMOT_VIATURAField = Item["RELMOT_VIATURA"].GetFormattedValue();
			}
			catch {
				RELMOT_VIATURAField = "";
			}
			try {
				RELMOT_PLACAField = Item["RELMOT_PLACA"].GetFormattedValue();
			}
			catch {
				RELMOT_PLACAField = "";
			}
			try {
				RELMOT_PREFIXOField = Item["RELMOT_PREFIXO"].GetFormattedValue();
			}
			catch {
				RELMOT_PREFIXOField = "";
			}
			// The keys match the field names, and "BasePage" exposes this page instance to
			// anything that reads AliasVariables.
			PageProvider.AliasVariables.Add("RELMOT_IDField", RELMOT_IDField);
			PageProvider.AliasVariables.Add("RELMOT_DATAField", RELMOT_DATAField);
			PageProvider.AliasVariables.Add("RELMOT_N_PROTOCOLOField", RELMOT_N_PROTOCOLOField);
			PageProvider.AliasVariables.Add("RELMOT_DESCRICAOField", RELMOT_DESCRICAOField);
			PageProvider.AliasVariables.Add("RELMOT_RESUMOField", RELMOT_RESUMOField);
			PageProvider.AliasVariables.Add("RELMOT_STATUSField", RELMOT_STATUSField);
			PageProvider.AliasVariables.Add("RELMOT_VIATURAField", RELMOT_VIATURAField);
			PageProvider.AliasVariables.Add("RELMOT_PLACAField", RELMOT_PLACAField);
			PageProvider.AliasVariables.Add("RELMOT_PREFIXOField", RELMOT_PREFIXOField);
			PageProvider.AliasVariables.Add("BasePage", this);
		}
		/// <summary>
		/// Comando para executar comandos no servidor
		/// </summary>
		/// <param name="CommandName">Nome do comando</param>
		/// <param name="TargetName">ID do componente que solicitou o comando</param>
		/// <param name="Parameters">Parametros</param>
		public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters)
		{
			// Every server command is handed to the local handler unchanged.
			ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
		}

		/// <summary>
		/// Builds a provider item from the grid's current row data. It reuses the provider's
		/// existing item when there is one. Only "Grid1" is handled; any other id returns null.
		/// </summary>
		public override GeneralDataProviderItem LoadItemFromGridControl(bool EnableValidation, string GridId)
		{
			GeneralDataProviderItem Item = null;
			switch (GridId) {
				case "Grid1":
					if (PageProvider.Consultas_de_Relatorios_MOTOMEC_Grid1Provider.DataProvider.Item == null) {
						Item = PageProvider.Consultas_de_Relatorios_MOTOMEC_Grid1Provider.GetDataProviderItem();
					}
					else {
						Item = PageProvider.Consultas_de_Relatorios_MOTOMEC_Grid1Provider.DataProvider.Item;
					}
					// This runs before the copies below, so a relation value set on any of these
					// nine fields is then overwritten by GridData.
					PageProvider.Consultas_de_Relatorios_MOTOMEC_Grid1Provider.RaiseSetRelationFields(PageProvider.Consultas_de_Relatorios_MOTOMEC_Grid1Provider, Item);
					Item.SetFieldValue(Item["RELMOT_ID"], PageProvider.Consultas_de_Relatorios_MOTOMEC_Grid1Provider.GridData["RELMOT_ID"]);
					Item.SetFieldValue(Item["RELMOT_DATA"], PageProvider.Consultas_de_Relatorios_MOTOMEC_Grid1Provider.GridData["RELMOT_DATA"]);
					Item.SetFieldValue(Item["RELMOT_STATUS"], PageProvider.Consultas_de_Relatorios_MOTOMEC_Grid1Provider.GridData["RELMOT_STATUS"]);
					Item.SetFieldValue(Item["RELMOT_N_PROTOCOLO"], PageProvider.Consultas_de_Relatorios_MOTOMEC_Grid1Provider.GridData["RELMOT_N_PROTOCOLO"]);
					Item.SetFieldValue(Item["RELMOT_RESUMO"], PageProvider.Consultas_de_Relatorios_MOTOMEC_Grid1Provider.GridData["RELMOT_RESUMO"]);
					Item.SetFieldValue(Item["RELMOT_VIATURA"], PageProvider.Consultas_de_Relatorios_MOTOMEC_Grid1Provider.GridData["RELMOT_VIATURA"]);
					Item.SetFieldValue(Item["RELMOT_PLACA"], PageProvider.Consultas_de_Relatorios_MOTOMEC_Grid1Provider.GridData["RELMOT_PLACA"]);
					Item.SetFieldValue(Item["RELMOT_PREFIXO"], PageProvider.Consultas_de_Relatorios_MOTOMEC_Grid1Provider.GridData["RELMOT_PREFIXO"]);
					Item.SetFieldValue(Item["RELMOT_DESCRICAO"], PageProvider.Consultas_de_Relatorios_MOTOMEC_Grid1Provider.GridData["RELMOT_DESCRICAO"]);
					// The grid provider's aliases are set before Validate so validation sees the
					// copied values.
					PageProvider.Consultas_de_Relatorios_MOTOMEC_Grid1Provider.InitializeAlias(Item);
					if (EnableValidation) {
						PageProvider.Consultas_de_Relatorios_MOTOMEC_Grid1Provider.Validate(Item);
					}
					break;
			}
			return Item;
		}

		/// <summary>
		/// Hides the grid actions the current user may not perform: the insert command bar, the
		/// edit column and the delete column.
		/// </summary>
		public override void setGridPerm() {
			if (!PageOperations.AllowInsert) {
				Grid1.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
			}
			// The edit column is expected at index 0; it is hidden only when it really is a
			// GridEditCommandColumn.
			if (Grid1.Columns[0] is GridEditCommandColumn) {
				if (!PageOperations.AllowUpdate) {
					Grid1.Columns[0].Visible = false;
				}
			}
			// The delete column is expected last and is recognised by its CommandName "Delete";
			// the Count check guards an empty column list.
			if (Grid1.Columns.Count != 0 && Grid1.Columns[Grid1.Columns.Count - 1] is GridButtonColumn &&
				(Grid1.Columns[Grid1.Columns.Count - 1] as GridButtonColumn).CommandName == "Delete") {
				if (!PageOperations.AllowDelete) {
					Grid1.Columns[Grid1.Columns.Count - 1].Visible = false;
				}
			}
		}

		/// <summary>
		/// Runs for every created item, but only edit-mode items get their editors sized and
		/// masked.
		/// </summary>
		protected void Grid1_ItemCreated(object sender, GridItemEventArgs e)
		{
			if (e.Item is GridEditableItem && e.Item.IsInEditMode)
			{
				// The edit column width toggles. If it is 20 and visible it becomes 70, otherwise
				// it becomes 20. For example, a first edit item at 20 sets 70, and the next call
				// resets it to 20.
				if (Grid1.Columns[0].ColumnType == "GridEditCommandColumn" &&
					PageOperations.AllowUpdate)
				{ //Update or Edit Command in grid
					if (Grid1.Columns[0].HeaderStyle.Width == 20 && Grid1.Columns[0].Visible)
					{
						Grid1.Columns[0].HeaderStyle.Width = 70;
					}
					else
					{
						Grid1.Columns[0].HeaderStyle.Width = 20;
					}

				}
				GridEditableItem editItem = (GridEditableItem)e.Item;
				// GridColumn1 uses a text editor with a 10-character mask; the onblur and isGrid
				// attributes connect it to the client-side mask script.
				TextBox cur = ((GridTextBoxColumnEditor)editItem.EditManager.GetColumnEditor("GridColumn1")).TextBoxControl;
				cur.Width = 39;
				Mask.SetMask(cur, "9999999999", 10, true);
				cur.Attributes.Add("onblur", "OnMaskBlur();");
				cur.Attributes.Add("isGrid", "true");
				ApplyMasks(cur);

				RadDatePicker CurDate = ((GridDateTimeColumnEditor)editItem.EditManager.GetColumnEditor("GridColumn2")).PickerControl;
				CurDate.Width = 78;
				// The date editor uses the .NET pattern dd/MM/yy (day, month, two-digit year), 8
				// characters long.
				Mask.SetMask(CurDate.DateInput, "dd/MM/yy", 8, false);
				CurDate.DateInput.Attributes.Add("onblur", "OnMaskBlur();");
				CurDate.DateInput.Attributes.Add("isGrid", "true");
				ApplyMasks(CurDate.DateInput);
				cur = ((GridTextBoxColumnEditor)editItem.EditManager.GetColumnEditor("GridColumn4")).TextBoxControl;
				cur.Width = 78;
				Mask.SetMask(cur, "9999999999", 10, true);
				cur.Attributes.Add("onblur", "OnMaskBlur();");
				cur.Attributes.Add("isGrid", "true");
				ApplyMasks(cur);
				// GridColumn5 and GridColumn9 are only resized; they get no mask.
				cur = ((GridTextBoxColumnEditor)editItem.EditManager.GetColumnEditor("GridColumn5")).TextBoxControl;
				cur.Width = 78;
				cur = ((GridTextBoxColumnEditor)editItem.EditManager.GetColumnEditor("GridColumn9")).TextBoxControl;
				cur.Width = 78;

				// Called only after all editors of an edit-mode item are configured.
				GridItemCreatedFinished(sender, e);
			}
		}

		/// <summary>
		/// Sets the combo's selected value from row[FieldValueName] and its text from the row's
		/// DISPLAY_FIELD, passed through Crypt.Decripta when AutoCryptDecript is true. A null row
		/// leaves the selection as it was.
		/// </summary>
		void PrepareCombo(RadComboBox cbo, string FieldTextName, string FieldValueName, DataRow row, bool AutoCryptDecript) {
			if (row != null) {
				cbo.SelectedValue = row[FieldValueName].ToString();
				if (!AutoCryptDecript)
					cbo.Text = row["DISPLAY_FIELD"].ToString();
				else
					cbo.Text = Crypt.Decripta(row["DISPLAY_FIELD"].ToString());
			}
			// The AllowFilter attribute is set even when row is null.
			cbo.Attributes.Add("AllowFilter", "False");
		}

		

		/// <summary>
		/// Hides the page-size picker in the pager, preloads the combos of a row opened for
		/// editing, and moves focus into a new insert row.
		/// </summary>
		protected void Grid1_ItemDataBound(object sender, GridItemEventArgs e) {
			if (e.Item is GridPagerItem) {
				GridPagerItem pagerItem = (GridPagerItem)e.Item;
				RadComboBox PageSizeCombo = (RadComboBox)pagerItem.FindControl("PageSizeComboBox");
				PageSizeCombo.Visible = false;
				Label ChangePageSizeLabel = (Label)pagerItem.FindControl("ChangePageSizeLabel");
				ChangePageSizeLabel.Visible = false;
			}
			if (e.Item.IsInEditMode) {
				GridEditableItem editItem = (GridEditableItem)e.Item;
				// Insert rows are skipped because they have no existing values to preload.
				if (!(editItem is IGridInsertItem)) {

					RadComboBox box0 =(RadComboBox) editItem.FindControl("GridColumn3_ComboBox");
					object objVal0 = ((System.Data.DataRowView)e.Item.DataItem)["RELMOT_STATUS"];
					// Each combo is preloaded from the provider's lookup row for the stored value,
					// so its text appears without an items request first.
					if (objVal0 != null)  PrepareCombo(box0, "DISPLAY_FIELD", "Value", PageProvider.Grid1_GridColumn3_ComboBox_GetComboItem(objVal0.ToString()), false);

					box0 =(RadComboBox) editItem.FindControl("GridColumn6_ComboBox");
					object objVal1 = ((System.Data.DataRowView)e.Item.DataItem)["RELMOT_VIATURA"];
					// Columns 6, 7 and 8 all use VIA_ID as their value field. They look up the
					// row's RELMOT_VIATURA, RELMOT_PLACA and RELMOT_PREFIXO values respectively.
					if (objVal1 != null)  PrepareCombo(box0, "Concat( + ' ' + cast(" + Dao.PoeColAspas("VIA_ID") + " as char) )", "VIA_ID",  PageProvider.Grid1_GridColumn6_ComboBox_GetComboItem(objVal1.ToString()), false);

					box0 = (RadComboBox) editItem.FindControl("GridColumn7_ComboBox");
					object objVal2 = ((System.Data.DataRowView)e.Item.DataItem)["RELMOT_PLACA"];
					if (objVal2 != null)  PrepareCombo(box0, "Concat( + ' ' + cast(" + Dao.PoeColAspas("VIA_ID") + " as char) )", "VIA_ID",  PageProvider.Grid1_GridColumn7_ComboBox_GetComboItem(objVal2.ToString()), false);

					box0 = (RadComboBox) editItem.FindControl("GridColumn8_ComboBox");
					object objVal3 = ((System.Data.DataRowView)e.Item.DataItem)["RELMOT_PREFIXO"];
					if (objVal3 != null)  PrepareCombo(box0, "Concat( + ' ' + cast(" + Dao.PoeColAspas("VIA_ID") + " as char) )", "VIA_ID",  PageProvider.Grid1_GridColumn8_ComboBox_GetComboItem(objVal3.ToString()), false);

				}
			}
			if (e.Item is GridDataInsertItem && e.Item.OwnerTableView.IsItemInserted) { //Insert item
				GridDataInsertItem item = (GridDataInsertItem)e.Item;
				// Focus goes to the first control in the second column, the first column being the
				// edit column.
				if (Grid1.Columns.Count > 0 && item[Grid1.Columns[1]].Controls.Count > 0) {
					item[Grid1.Columns[1]].Controls[0].Focus();
				}
			}
		}

		/// <summary>
		/// Puts the four combos' SelectedValue into newValues under their field names, replacing
		/// whatever the grid extracted for those fields. An unknown GridId leaves newValues
		/// unchanged.
		/// </summary>
		private void FillGridComboValues(string GridId, Hashtable newValues, GridTableRow item) {
			RadComboBox box1;
			switch (GridId) {
				//Combo box control: GridColumn3_ComboBox
				case "Grid1":
				box1 = (RadComboBox)item.FindControl("GridColumn3_ComboBox");
				newValues["RELMOT_STATUS"] = box1.SelectedValue;
				box1 = (RadComboBox)item.FindControl("GridColumn6_ComboBox");
				newValues["RELMOT_VIATURA"] = box1.SelectedValue;
				box1 = (RadComboBox)item.FindControl("GridColumn7_ComboBox");
				newValues["RELMOT_PLACA"] = box1.SelectedValue;
				box1 = (RadComboBox)item.FindControl("GridColumn8_ComboBox");
				newValues["RELMOT_PREFIXO"] = box1.SelectedValue;
					break;
			}
		}

		protected void Grid1_ItemCommand(object source, GridCommandEventArgs e) {
			RadGrid grid = (RadGrid)source;
			// Opening an insert closes open edit forms, and opening an edit clears the insert
			// flag, so only one form is open at a time.
			if (e.CommandName == "InitInsert") {//it is a grid initialize insert command
				grid.MasterTableView.ClearEditItems();
			}
			if (e.CommandName == "Edit") {
				e.Item.OwnerTableView.IsItemInserted = false;
			}
			// Collapses every other expanded row, leaving only the clicked row expanded.
			if (e.CommandName == "ExpandCollapse") {
				foreach (GridItem g in e.Item.OwnerTableView.Items) {
					if (g.Expanded == true && g != e.Item) {
						g.Expanded = false;
					}
				}
			}
			// For exports, paging is turned off and ignored so the file gets every row, not just
			// the visible page.
			if (e.CommandName == "ExportToWord" ||
				e.CommandName == "ExportToPdf" ||
				e.CommandName == "ExportToExcel" ||
				e.CommandName == "ExportToCsv") {
				grid.AllowPaging = false;
				grid.ExportSettings.IgnorePaging = true;
				grid.ExportSettings.OpenInNewWindow = true;
			}
			// Data-row commands other than Cancel, Update and Insert first load the clicked row
			// into the grid provider, then run any per-column action.
			if (e.Item is GridDataItem && !(e.Item is GridDataInsertItem) && 
				e.CommandName != "Cancel" && e.CommandName != "Update" && e.CommandName != "Insert") {
				GeneralGridProvider prov = GetGridProvider(grid);
				Hashtable keys = new Hashtable();
				GridDataItem item = (GridDataItem)e.Item;
				// A numeric CommandArgument picks a row by index within the same table view. For
				// example, "3" uses Items[3]; non-numeric text keeps the clicked row.
				if (e.CommandArgument != null && e.CommandArgument.ToString() != "") {
					int val = 0;
					if (int.TryParse(e.CommandArgument.ToString(), out val))
						item = e.Item.OwnerTableView.Items[val];
				}
				item.ExtractValues(keys);
					Label lab;
					lab = item["GridColumn6"].FindControl("GridColumn6_Label") as Label;
					keys["VIA_ID"] = lab.Attributes["Value"];
					lab = item["GridColumn7"].FindControl("GridColumn7_Label") as Label;
					keys["VIA_ID"] = lab.Attributes["Value"];
					lab = item["GridColumn8"].FindControl("GridColumn8_Label") as Label;
					keys["VIA_ID"] = lab.Attributes["Value"];
				// Each data key is stored under its provider alias when one exists, otherwise
				// under the raw key name, overriding extracted values with the same key.
				foreach (string keyname in item.OwnerTableView.DataKeyNames) {
					if (prov.DataProvider.Item.GetFieldAliasByFieldName(keyname) != "")
						keys[prov.DataProvider.Item.GetFieldAliasByFieldName(keyname)] = item.GetDataKeyValue(keyname);
					else
						keys[keyname] = item.GetDataKeyValue(keyname);
				}
				// After this call prov.DataProvider.Item holds the selected row, which the
				// GridColumn10 branch reads.
				prov.SelectItem(this, grid.ID, keys);

							switch (e.CommandName) {
								case "GridColumn10":
							try {
								string[] Parameters = new string[1];
								// Passes RELMOT_ID as ParamViatura; for RELMOT_ID 57 the target is
								// Relatorio_MOTOMEC_Cadastro.aspx?ParamViatura=57. A conversion or
								// navigation exception is shown through PageErrors.
								Parameters[0] = "Relatorio_MOTOMEC_Cadastro.aspx?ParamViatura=" + Convert.ToInt32(prov.DataProvider.Item["RELMOT_ID"].GetValue()).ToString();
								PageNavigate(Parameters);
							}
							catch (Exception err) {
								PageErrors.Add("Error", err.Message);
								ShowErrors();
							}
									break;
							}

			}
		}

		/// <summary>
		/// Closes any open edit or insert form when the page navigates to another record.
		/// </summary>
		public override void RefreshOnNavigation()
		{
			Grid1.MasterTableView.ClearEditItems();
			Grid1.MasterTableView.IsItemInserted = false;
		}
		protected void Grid_Init(object sender, EventArgs e) {
			RadGrid grid = (RadGrid)sender;
			GridFilterMenu menu = grid.FilterMenu;
			// After RemoveAt, i is decremented so the item that moved into slot i is also checked.
			// For example, in [EqualTo, Between, NotBetween], removing Between at 1 moves
			// NotBetween to 1, and it is then removed too.
			for (int i = 0; i < menu.Items.Count; ++i) {
				if (menu.Items[i].Value == "Between"
					|| menu.Items[i].Value == "NotBetween") {
					menu.Items.RemoveAt(i);
					--i;
				}
			}
		}
		protected void Grid_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
		{
			int itemCount = 0;
			RadGrid grid = (RadGrid)source;
			// Builds the ORDER BY text from the grid's sort list. Sorting A ascending and B
			// descending gives "qA ASC, qB DESC", where qA and qB are the names returned by
			// PoeColAspas. The last two characters, the trailing ", ", are cut off. With no sort
			// expressions the provider's OrderBy is left unchanged.
			if (grid.MasterTableView.SortExpressions.Count > 0)
			{
				String OrderBy = "";
				foreach (GridSortExpression expression in grid.MasterTableView.SortExpressions)
				{
					OrderBy += PageProvider.GetGridProvider(grid).DataProvider.Dao.PoeColAspas(expression.FieldName) + " " + expression.SortOrderAsString() + ", ";
				}
				PageProvider.GetGridProvider(grid).DataProvider.OrderBy = OrderBy.Remove(OrderBy.Length - 2);
			}




			// Only the current page is fetched. The total row count goes into VirtualItemCount so
			// the pager can show every page.
			grid.DataSource = PageProvider.GetGridProvider(grid).DataProvider.SelectItems(grid.CurrentPageIndex, grid.PageSize, out itemCount);
			grid.VirtualItemCount = itemCount;
		}
		protected void Grid_UpdateCommand(object source, GridCommandEventArgs e)
		{
			// FillGridValues returns the field values and the alias-keyed keys; combo selections
			// then replace their fields before DefineGridInsertValues prepares the update.
			GridEditableItem editableItem = e.Item as GridEditableItem;
			RadGrid Grid = (RadGrid)source;
			var values = FillGridValues(editableItem,Grid);
			FillGridComboValues(Grid.ID, values.Item1, e.Item);
			GetGridProvider(Grid).UpdateItem(this,Grid.ID, DefineGridInsertValues(Grid.ID, values.Item1), values.Item2);
			// When the provider reports errors the update is canceled so the edit form stays open;
			// on success the grid reloads and the current record is shown again.
			if (GetGridProvider(Grid).PageErrors != null) {
				e.Canceled = true;
				PageErrors.Add(GetGridProvider(Grid).PageErrors);
			}
			else {
				Grid.DataSource = null;
				Grid.Rebind();
				PageShow(FormPositioningEnum.Current, true);
			}
		}
		protected void Grid_InsertCommand(object source, GridCommandEventArgs e)
		{
			GridEditableItem editableItem = e.Item as GridEditableItem;
			RadGrid Grid = (RadGrid)source;
			Hashtable values = new Hashtable();
			// An insert has no existing keys, so only the extracted values and combo selections
			// are sent.
			e.Item.OwnerTableView.ExtractValuesFromItem(values, editableItem);
			FillGridComboValues(Grid.ID, values, e.Item);
			GetGridProvider(Grid).InsertItem(this, Grid.ID, DefineGridInsertValues(Grid.ID, values));
			if (GetGridProvider(Grid).PageErrors != null) {
				e.Canceled = true;
				PageErrors.Add(GetGridProvider(Grid).PageErrors);
			}
			else
				PageShow(FormPositioningEnum.Current, true);
		}
		/// <summary>
		/// Deletes the single row whose command was raised; provider errors cancel the action and
		/// are added to PageErrors.
		/// </summary>
		protected void Grid_DeleteCommand(object source, GridCommandEventArgs e)
		{
			RadGrid Grid = (RadGrid)source;
			DeleteGrid(Grid, false, (GridEditableItem)e.Item);
			if (GetGridProvider(Grid).PageErrors != null) {
				e.Canceled = true;
				PageErrors.Add(GetGridProvider(Grid).PageErrors);
			}
			else PageShow(FormPositioningEnum.Current, true);
		}
	public override void DeleteChildItens()
	{
		// No child rows are deleted here beyond what the base class does.
		base.DeleteChildItens();
	}

		/// <summary>
		/// In single mode the row at SingleItem.ItemIndex is deleted once. In all-items mode the
		/// grid reloads from page 0 and deletes page after page until no rows remain or an error is
		/// recorded.
		/// </summary>
		public void DeleteGrid(RadGrid Grid, bool DeleteAllItems, GridEditableItem SingleItem)
		{
			int starter = 0;
			if (!DeleteAllItems)
				starter = SingleItem.ItemIndex;
			else {
				Grid.DataSource = null;
				Grid.CurrentPageIndex = 0;
				Grid.Rebind();
			}
			// Stopping on any PageErrors entry ends the loop when deletes keep failing and rows
			// never disappear.
			while (Grid.Items.Count != 0 && PageErrors.Count == 0) {
				for (int i = starter; Grid.MasterTableView.Items.Count > i; i++)
				{
					var values = FillGridValues(Grid.MasterTableView.Items[i], Grid);
					GetGridProvider(Grid).DeleteItem(this,Grid.ID, values.Item1,values.Item2);
					if (GetGridProvider(Grid).PageErrors != null)
						PageErrors.Add(GetGridProvider(Grid).PageErrors);
					if (!DeleteAllItems)
						break;
				}
				Grid.DataSource = null;
				if (DeleteAllItems) Grid.CurrentPageIndex = 0;
				// When the deleted row was the only one on a later page, the page index steps
				// back. For example, index 2 with one row becomes index 1, so the rebind does not
				// show an empty page.
				if (!DeleteAllItems &&
				 Grid.Items.Count == 1 && Grid.CurrentPageIndex > 0)
					Grid.CurrentPageIndex--;
				Grid.Rebind();
				if (!DeleteAllItems) break;
			}
		}
		/// <summary>
		/// Returns two tables built from the edited row. The first holds values keyed by field
		/// name, plus any data key not already present. The second is a copy whose key values are
		/// also stored under the provider's alias for each key field.
		/// </summary>
		private Tuple<Hashtable, Hashtable> FillGridValues(GridEditableItem editableItem, RadGrid Grid)
		{
			Hashtable hValues = new Hashtable();
			editableItem.OwnerTableView.ExtractValuesFromItem(hValues, editableItem);
			// The clone is made before keys are added, so only the alias-named entries are added
			// to it and only the raw key names are added to hValues.
			Hashtable hKeyNames = (Hashtable)hValues.Clone();
			foreach (string name in Grid.MasterTableView.DataKeyNames)
			{
				// The alias is the key of the provider field whose Name equals the data key name.
				string aliasKeyName = GetGridProvider(Grid).DataProvider.Item.Fields.Where(f => f.Value.Name == name).Select(f => f.Key).FirstOrDefault();
				if(!hValues.ContainsKey(name))
					hValues.Add(name, editableItem.GetDataKeyValue(name));
				if (!hKeyNames.ContainsKey(aliasKeyName))
					hKeyNames.Add(aliasKeyName, editableItem.GetDataKeyValue(name));
				else
					hKeyNames[aliasKeyName] = editableItem.GetDataKeyValue(name);
			}
			
			return Tuple.Create(hValues, hKeyNames);
		}
		public override GeneralGridProvider GetGridProvider(RadGrid Grid)
		{
			// Only Grid1 has a provider; any other grid id gets null.
			switch (Grid.ID) {
				case "Grid1":
					return PageProvider.Consultas_de_Relatorios_MOTOMEC_Grid1Provider;
			}
			return null;
		}
		protected void ___Grid1_GridColumn3_ComboBox_OnItemsRequested(object sender, Telerik.Web.UI.RadComboBoxItemsRequestedEventArgs e)
		{
			var allowFilter = e.Context.FirstOrDefault(c => c.Key == "AllowFilter");
			Boolean bAllowFilter = false;
			if (allowFilter.Value != null)
				bAllowFilter = Convert.ToBoolean(allowFilter.Value);
			var IsRefresh = e.Context.FirstOrDefault(c => c.Key == "IsRefresh");
			Boolean bIsRefresh = false;
			if (IsRefresh.Value != null)
				bIsRefresh = Convert.ToBoolean(IsRefresh.Value);
			int itemCount = Convert.ToInt32(e.Context["ItemsCount"]);
			RadComboBoxItem ComboBoxAll = new RadComboBoxItem("Todos");
			ComboBoxAll.Font.Bold = true;
			if (((RadComboBox)sender).ID.EndsWith("Filter")) ((RadComboBox)sender).Items.Add(ComboBoxAll);
			e.EndOfItems = PageProvider.FillGrid1_GridColumn3_ComboBox(sender as RadComboBox, e.NumberOfItems, e.Text, bAllowFilter);
		}
		/// <summary>
		/// Same request pattern as the GridColumn3 handler, filled by the GridColumn6 provider
		/// method.
		/// </summary>
		protected void ___Grid1_GridColumn6_ComboBox_OnItemsRequested(object sender, Telerik.Web.UI.RadComboBoxItemsRequestedEventArgs e)
		{
			var allowFilter = e.Context.FirstOrDefault(c => c.Key == "AllowFilter");
			Boolean bAllowFilter = false;
			if (allowFilter.Value != null)
				bAllowFilter = Convert.ToBoolean(allowFilter.Value);
			var IsRefresh = e.Context.FirstOrDefault(c => c.Key == "IsRefresh");
			Boolean bIsRefresh = false;
			if (IsRefresh.Value != null)
				bIsRefresh = Convert.ToBoolean(IsRefresh.Value);
			int itemCount = Convert.ToInt32(e.Context["ItemsCount"]);
			RadComboBoxItem ComboBoxAll = new RadComboBoxItem("Todos");
			ComboBoxAll.Font.Bold = true;
			if (((RadComboBox)sender).ID.EndsWith("Filter")) ((RadComboBox)sender).Items.Add(ComboBoxAll);
			e.EndOfItems = PageProvider.FillGrid1_GridColumn6_ComboBox(sender as RadComboBox, e.NumberOfItems, e.Text, bAllowFilter);
		}
		/// <summary>
		/// Same request pattern as the GridColumn3 handler, filled by the GridColumn7 provider
		/// method.
		/// </summary>
		protected void ___Grid1_GridColumn7_ComboBox_OnItemsRequested(object sender, Telerik.Web.UI.RadComboBoxItemsRequestedEventArgs e)
		{
			var allowFilter = e.Context.FirstOrDefault(c => c.Key == "AllowFilter");
			Boolean bAllowFilter = false;
			if (allowFilter.Value != null)
				bAllowFilter = Convert.ToBoolean(allowFilter.Value);
			var IsRefresh = e.Context.FirstOrDefault(c => c.Key == "IsRefresh");
			Boolean bIsRefresh = false;
			if (IsRefresh.Value != null)
				bIsRefresh = Convert.ToBoolean(IsRefresh.Value);
			int itemCount = Convert.ToInt32(e.Context["ItemsCount"]);
			RadComboBoxItem ComboBoxAll = new RadComboBoxItem("Todos");
			ComboBoxAll.Font.Bold = true;
			if (((RadComboBox)sender).ID.EndsWith("Filter")) ((RadComboBox)sender).Items.Add(ComboBoxAll);
			e.EndOfItems = PageProvider.FillGrid1_GridColumn7_ComboBox(sender as RadComboBox, e.NumberOfItems, e.Text, bAllowFilter);
		}
		/// <summary>
		/// Same request pattern as the GridColumn3 handler, filled by the GridColumn8 provider
		/// method.
		/// </summary>
		protected void ___Grid1_GridColumn8_ComboBox_OnItemsRequested(object sender, Telerik.Web.UI.RadComboBoxItemsRequestedEventArgs e)
		{
			var allowFilter = e.Context.FirstOrDefault(c => c.Key == "AllowFilter");
			Boolean bAllowFilter = false;
			if (allowFilter.Value != null)
				bAllowFilter = Convert.ToBoolean(allowFilter.Value);
			var IsRefresh = e.Context.FirstOrDefault(c => c.Key == "IsRefresh");
			Boolean bIsRefresh = false;
			if (IsRefresh.Value != null)
				bIsRefresh = Convert.ToBoolean(IsRefresh.Value);
			int itemCount = Convert.ToInt32(e.Context["ItemsCount"]);
			RadComboBoxItem ComboBoxAll = new RadComboBoxItem("Todos");
			ComboBoxAll.Font.Bold = true;
			if (((RadComboBox)sender).ID.EndsWith("Filter")) ((RadComboBox)sender).Items.Add(ComboBoxAll);
			e.EndOfItems = PageProvider.FillGrid1_GridColumn8_ComboBox(sender as RadComboBox, e.NumberOfItems, e.Text, bAllowFilter);
		}
	}
	#endregion

}
