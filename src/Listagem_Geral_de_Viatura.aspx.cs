/*
 * Code-behind for a vehicle listing page built around one RadGrid, Grid1, which is served by the
 * grid provider that the page provider exposes. Before each fetch, the grid's column filters are
 * turned into a filter string for the provider and its sort expressions into an order-by clause,
 * and only the current page of rows is requested. The grid's insert, update and delete commands go
 * to that provider; any errors it reports are copied into PageErrors and the grid command is
 * cancelled. Page-level overrides fix the table, database and form identifiers, and copy a
 * record's formatted field values into typed alias fields published in the provider's
 * AliasVariables dictionary. CreateProvider must run before any member that reads PageProvider.
 */
#pragma warning disable 1587
/// <summary>
/// Descrição: Esta classe representa a parte funcional do formulário Listagem_Geral_de_Viatura versão WEB.
/// </summary>
#pragma warning restore 1587

#region Imports de NameSpaces

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml.Serialization;
using System.Data;
using System.Drawing;
using COMPONENTS.Data;
using Telerik.Web.UI;
using zentatro;
using zentatro.DataProviders;
using ASP;

#endregion

namespace zentatro.DataPages {
    /// <summary>
    /// Page class for the vehicle listing; implementing IRequiresSessionState gives the request
    /// read/write access to ASP.NET session state.
    /// </summary>
    public class Listagem_Geral_de_Viatura : GeneralDataPage, IRequiresSessionState
    {
        
        #pragma warning disable 1591
        
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        
        protected global::System.Web.UI.ScriptManager MainScriptManager;
        
        protected global::System.Web.UI.WebControls.Label labModuleTitle;
        
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div1;
        
        /// <summary>
        /// The only grid on the page; GetGridProvider, LoadItemFromGridControl and
        /// FillGridComboValues select their branch by matching its ID, "Grid1".
        /// </summary>
        protected global::Telerik.Web.UI.RadGrid Grid1;
        
        protected global::System.Web.UI.WebControls.Label labError;
        
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel ___Form1_AjaxLoading;
        
        protected global::Telerik.Web.UI.RadAjaxPanel MainAjaxPanel;
        
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        
        #pragma warning restore 1591

        /// <summary>
        /// Provedor de dados da página
        /// </summary>
        protected Listagem_Geral_de_ViaturaPageProvider PageProvider;
        
        /// <summary>
        /// Retorna o Profile para páginas ASPX
        /// </summary>
        protected new DefaultProfile Profile {
            get {
                // Hides the base Profile with a typed view; the cast throws InvalidCastException
                // if the configured profile object is not a DefaultProfile.
                return (DefaultProfile)base.Context.Profile;
            }
        }
        
        /// <summary>
        /// Retorna o global.asax
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                // The cast throws InvalidCastException if the running application instance is not
                // the global_asax type.
                return (global_asax)base.Context.ApplicationInstance;
            }
        }

		/// <summary>
		/// Id do formulário: Listagem_Geral_de_Viatura
		/// </summary>
		public override string FormID { 
			get {
			   return "23137";
			}
		}
		
		/// <summary>
		/// Nome da tabela principal.
		/// </summary>
		public override string TableName { 
			get {
			    return "tb_viaturas";
			}
		}

		/// <summary>
		/// Nome do Banco de dados.
		/// </summary>
		public override string DatabaseName { 
			get {
			    return "gcm";
			}
		}

		/// <summary>
		/// Nome do arquivo .aspx da página.
		/// </summary>
		public override string PageName { 
			get {
			    return "Listagem_Geral_de_Viatura.aspx";
			}
		}
		
		public override string ProjectID { 
			get {
			    return "1E7059CF";
			}
		}
		
		public override string TableParameters { 
			get {
			    return "false";
			}
		}

		/// <summary>
		/// Because this is always false, OnInit always calls DisableEnableContros(false), and
		/// ClearFields takes its disabling branch whenever the page is in the Normal state.
		/// </summary>
		public override bool PageInsert { 
			get { return false; }
		}

		public override Boolean CanEdit { 
			get {
				// Recomputed on every read by calling UpdateValidation, so the result can change
				// within one request; CanInsert and CanDelete behave the same way.
				return this.UpdateValidation(); }
		}

		public override Boolean CanInsert { 
			get {
				return this.InsertValidation(); }
		}

		public override Boolean CanDelete { 
			get {
				return this.DeleteValidation(); }
		}

		public override Boolean CanView { 
			// Viewing is always allowed, and the page never opens directly in edit mode.
			get { return true; }
		}

		public override Boolean OpenInEditMode { 
			get { return false; }
		}

		/// <summary>
		/// Cria o provedor de dados da página
		/// </summary>
		public override void CreateProvider() {
			// Hands the page itself to the provider's constructor; every later use of PageProvider
			// depends on this having run, otherwise it is null.
			this.PageProvider = new Listagem_Geral_de_ViaturaPageProvider(this);
		}

		/// <summary>
		/// Inicializa variáveis na carga da página, apenas
		/// quando ela não é PostBack
		/// </summary>
		private void InitializePageContent() {
		}

        /// <summary>
        /// Rebinda o grid
        /// </summary>
        public override void GridRebind() {
			// Resets to the first page and clears DataSource, so Rebind raises NeedDataSource and
			// Grid_NeedDataSource fetches the rows again with the current filters and sort order.
			this.Grid1.CurrentPageIndex = 0;
			this.Grid1.DataSource = null;
			this.Grid1.Rebind();
        }

        /// <summary>
        /// Evento disparado ao iniciar a página
        /// </summary>
		protected override void OnInit(EventArgs e) {
			//Associa o RadAjaxPanel ao objeto AjaxPanel da classe GeneralDataPage
			this.AjaxPanel = this.MainAjaxPanel;
			// The scripts run on the client 100 ms after the AJAX response. InitializeClient is
			// only queued on postbacks, while RegisterClientValidateScript is queued on every
			// request. AjaxPanel must be assigned first, because both calls go through it.
			if(IsPostBack)
			{
				this.AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
			}
			this.AjaxPanel.ResponseScripts.Add("setTimeout(\"RegisterClientValidateScript();\",100);");

			// The error label is set before base.OnInit runs.
			this.ErrorLabel = this.labError;

			// PageInsert is always false, so this call always runs; DisableEnableContros is empty
			// in this class.
			if (!this.PageInsert)
				this.DisableEnableContros (false);

			base.OnInit(e);
		}


        /// <summary>
        /// Atualiza dados de um item (DataProviderItem) a partir dos 
        /// valores dos controles da interface
        /// </summary>
        public override void UpdateItemFromControl(GeneralDataProviderItem Item){
			// Copies no control values into Item; it only refreshes the alias fields and the
			// AliasVariables dictionary from the item as it stands.
			this.InitializeAlias(Item);
		}

        /// <summary>
        /// Cria um item (DataProviderItem) a partir dos valores dos controles 
		/// da interface
        /// </summary>
        public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation){
			// The Normal state replaces the new item with the provider's current record at PageNumber.
			GeneralDataProviderItem Item = this.PageProvider.GetDataProviderItem(this.DataProvider);
			if (this.PageState == FormStateEnum.Normal){
				Item = this.PageProvider.MainProvider.DataProvider.SelectItem(this.PageNumber, FormPositioningEnum.Current);
			}
			
			// With validation on, the aliases are rebuilt from the chosen item before Validate
			// runs. Auxiliary tables are filled only in the Insert state.
			if (EnableValidation)
			{
				this.InitializeAlias(Item);
				if (this.PageState == FormStateEnum.Insert)
				{
					base.FillAuxiliarTables();
				}
				
				this.PageProvider.Validate(Item);
			}
			
			// Errors are collected only for a non-null item; a null item is returned unchanged,
			// with nothing added to PageErrors.
			if (Item != null) 
				this.PageErrors.Add(Item.Errors);
			
			return Item;
		}

		/// <summary>
		/// Aplica máscaras nos campos da página.
		/// </summary>
		public override void DefineMask()
		{
		}

		/// <summary>
		/// Executa scripts pré-configurados para rodar ao iniciar a página.
		/// </summary>
		public override void DefineStartScripts()
		{
		}

		/// <summary>
		/// Habilita ou não os controles da página
		/// </summary>
		public override void DisableEnableContros(bool Action)
		{
		}

		/// <summary>
		/// Limpa os campos na inicialização da página ou após uma pesquisa.
		/// </summary>
		public override void ClearFields(bool ShouldClearFields)
		{
			// Controls are enabled only outside the Normal (view) state, because PageInsert
			// is always false.
			if (!this.PageInsert && (this.PageState == FormStateEnum.Normal))
				this.DisableEnableContros(false);
			else
				this.DisableEnableContros(true);
		}

        /// <summary>
        /// Preenche objetos de interface com valores iniciais
        /// </summary>
		public override void ShowInitialValues() {
		}

        /// <summary>
        /// Coloca a página em modo de edição
        /// </summary>
		public override void PageEdit() {
			// Calls the empty DisableEnableContros(true) before handing over to base.PageEdit.
			this.DisableEnableContros(true);
			base.PageEdit();
		}

		/// <summary>
		/// Calcula fórmulas dos campos da página.
		/// </summary>
		public override void ShowFormulas()
		{
		}
        /// <summary>
        /// Cria o conteúdo da página
        /// </summary>
        public override void DefinePageContent(GeneralDataProviderItem Item)
             {
			// Runs the empty InitializePageContent first, on every call, and then the base
			// implementation.
			this.InitializePageContent();
			base.DefinePageContent(Item);
		}
		
		/// <summary>
		/// Typed copies of the current record's fields, filled by InitializeAlias. The initial
		/// values (0, empty string, null) are also what InitializeAlias falls back to when a field
		/// is missing or cannot be parsed.
		/// </summary>
		public long VIA_IDField = 0;
		public string VIA_VIATURAField = "";
		public string VIA_MARCAField = "";
		public string VIA_MODELOField = "";
		public string VIA_VERSAOField = "";
		public string VIA_PLACAField = "";
		public string VIA_PREFIXOField = "";
		public string VIA_COMBUSTIVELField = "";
		public string VIA_RENAVANField = "";
		public string VIA_CHASSIField = "";
		public long VIA_KMField = 0;
		public string VIA_CORField = "";
		public string VIA_TIPOField = "";
		public long VIA_ANOField = 0;
		public long VIA_ANO_MODELOField = 0;
		public DateTime? VIA_DATA_AQUISICAOField = null;
		public double VIA_VALORField = 0;
		public long VIA_N_PATRIMONIOField = 0;
		public long VIA_STATUSField = 0;
		
        /// <summary>
        /// Inicializa os aliases para serem usados pelas fórmulas e código em geral
        /// </summary>
		public override void InitializeAlias(GeneralDataProviderItem Item)
        {
			// A fresh dictionary on every call keeps the Add calls below from throwing
			// ArgumentException for duplicate keys when the aliases are rebuilt a second time.
			this.PageProvider.AliasVariables = new Dictionary<string, object>();
			// Each field is read as formatted text and parsed with the current culture. Any
			// exception, whether a missing key, a null value, bad format or Int64 overflow, is
			// caught and leaves that field at its default, so one bad field never stops the
			// others.
			try{ this.VIA_IDField = Int64.Parse(Item["VIA_ID"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); }catch { this.VIA_IDField = 0; }
			try{ this.VIA_VIATURAField = Item["VIA_VIATURA"].GetFormattedValue();}catch{ this.VIA_VIATURAField = ""; }
			try{ this.VIA_MARCAField = Item["VIA_MARCA"].GetFormattedValue();}catch{ this.VIA_MARCAField = ""; }
			try{ this.VIA_MODELOField = Item["VIA_MODELO"].GetFormattedValue();}catch{ this.VIA_MODELOField = ""; }
			try{ this.VIA_VERSAOField = Item["VIA_VERSAO"].GetFormattedValue();}catch{ this.VIA_VERSAOField = ""; }
			try{ this.VIA_PLACAField = Item["VIA_PLACA"].GetFormattedValue();}catch{ this.VIA_PLACAField = ""; }
			try{ this.VIA_PREFIXOField = Item["VIA_PREFIXO"].GetFormattedValue();}catch{ this.VIA_PREFIXOField = ""; }
			try{ this.VIA_COMBUSTIVELField = Item["VIA_COMBUSTIVEL"].GetFormattedValue();}catch{ this.VIA_COMBUSTIVELField = ""; }
			try{ this.VIA_RENAVANField = Item["VIA_RENAVAN"].GetFormattedValue();}catch{ this.VIA_RENAVANField = ""; }
			try{ this.VIA_CHASSIField = Item["VIA_CHASSI"].GetFormattedValue();}catch{ this.VIA_CHASSIField = ""; }
			// Int64.Parse uses its default integer style, which rejects group separators: if the
			// formatted text were "12.500", the parse would throw and VIA_KMField would become 0.
			try{ this.VIA_KMField = Int64.Parse(Item["VIA_KM"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); }catch { this.VIA_KMField = 0; }
			try{ this.VIA_CORField = Item["VIA_COR"].GetFormattedValue();}catch{ this.VIA_CORField = ""; }
			try{ this.VIA_TIPOField = Item["VIA_TIPO"].GetFormattedValue();}catch{ this.VIA_TIPOField = ""; }
			try{ this.VIA_ANOField = Int64.Parse(Item["VIA_ANO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); }catch { this.VIA_ANOField = 0; }
			try{ this.VIA_ANO_MODELOField = Int64.Parse(Item["VIA_ANO_MODELO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); }catch { this.VIA_ANO_MODELOField = 0; }
			// A failed date parse leaves null rather than a default date, so a missing acquisition
			// date can be told apart from a real one.
			try{ this.VIA_DATA_AQUISICAOField = DateTime.Parse(Item["VIA_DATA_AQUISICAO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); }catch { this.VIA_DATA_AQUISICAOField = null; }
			// Double.Parse accepts group separators by default: under a culture with ',' as the
			// decimal mark and '.' as the group mark, "1.234,56" becomes 1234.56.
			try{ this.VIA_VALORField = Double.Parse(Item["VIA_VALOR"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); }catch { this.VIA_VALORField = 0; }
			try{ this.VIA_N_PATRIMONIOField = Int64.Parse(Item["VIA_N_PATRIMONIO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); }catch { this.VIA_N_PATRIMONIOField = 0; }
			try{ this.VIA_STATUSField = Int64.Parse(Item["VIA_STATUS"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); }catch { this.VIA_STATUSField = 0; }
			
			// Each key is the field name with a "Field" suffix; numeric and date values are stored
			// boxed.
			this.PageProvider.AliasVariables.Add("VIA_IDField", this.VIA_IDField);
			this.PageProvider.AliasVariables.Add("VIA_VIATURAField", this.VIA_VIATURAField);
			this.PageProvider.AliasVariables.Add("VIA_MARCAField", this.VIA_MARCAField);
			this.PageProvider.AliasVariables.Add("VIA_MODELOField", this.VIA_MODELOField);
			this.PageProvider.AliasVariables.Add("VIA_VERSAOField", this.VIA_VERSAOField);
			this.PageProvider.AliasVariables.Add("VIA_PLACAField", this.VIA_PLACAField);
			this.PageProvider.AliasVariables.Add("VIA_PREFIXOField", this.VIA_PREFIXOField);
			this.PageProvider.AliasVariables.Add("VIA_COMBUSTIVELField", this.VIA_COMBUSTIVELField);
			this.PageProvider.AliasVariables.Add("VIA_RENAVANField", this.VIA_RENAVANField);
			this.PageProvider.AliasVariables.Add("VIA_CHASSIField", this.VIA_CHASSIField);
			this.PageProvider.AliasVariables.Add("VIA_KMField", this.VIA_KMField);
			this.PageProvider.AliasVariables.Add("VIA_CORField", this.VIA_CORField);
			this.PageProvider.AliasVariables.Add("VIA_TIPOField", this.VIA_TIPOField);
			this.PageProvider.AliasVariables.Add("VIA_ANOField", this.VIA_ANOField);
			this.PageProvider.AliasVariables.Add("VIA_ANO_MODELOField", this.VIA_ANO_MODELOField);
			this.PageProvider.AliasVariables.Add("VIA_DATA_AQUISICAOField", this.VIA_DATA_AQUISICAOField);
			this.PageProvider.AliasVariables.Add("VIA_VALORField", this.VIA_VALORField);
			this.PageProvider.AliasVariables.Add("VIA_N_PATRIMONIOField", this.VIA_N_PATRIMONIOField);
			this.PageProvider.AliasVariables.Add("VIA_STATUSField", this.VIA_STATUSField);
			// The page itself is also published, under the key "BasePage".
			this.PageProvider.AliasVariables.Add("BasePage", this);
		}

        /// <summary>
        /// Evento disparado quando ocorre um comando de servidor
        /// </summary>
        public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters)
        {
                // Forwards the command name, target and parameters unchanged to
                // ExecuteLocalCommandRequest.
                this.ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
        }

		/// <summary>
        /// Cria um item (DataProviderItem) a partir dos valores dos controles do Grid
        /// </summary>
        public override GeneralDataProviderItem LoadItemFromGridControl(bool EnableValidation, string GridId)
        {
            // Stays null for any GridId other than "Grid1", and null is then returned.
            GeneralDataProviderItem Item = null;
            switch (GridId)
            {
                case "Grid1":
                    // Reuses the provider's current item when one exists; otherwise a new item is
                    // obtained from the grid provider.
                    if (this.PageProvider.Listagem_Geral_de_Veiculos_GridProvider.DataProvider.Item == null)
                        Item = this.PageProvider.Listagem_Geral_de_Veiculos_GridProvider.GetDataProviderItem();
                    else
                       Item = this.PageProvider.Listagem_Geral_de_Veiculos_GridProvider.DataProvider.Item;
                    // Relation fields are set before the grid values are copied, so for any field
                    // set in both places, the value from GridData wins.
                    this.PageProvider.Listagem_Geral_de_Veiculos_GridProvider.RaiseSetRelationFields(this.PageProvider.Listagem_Geral_de_Veiculos_GridProvider, Item);
                    // VIA_STATUS is not among the copied fields, so it keeps whatever value the
                    // item already held.
                    Item.SetFieldValue(Item["VIA_ID"], this.PageProvider.Listagem_Geral_de_Veiculos_GridProvider.GridData["VIA_ID"]);
                    Item.SetFieldValue(Item["VIA_N_PATRIMONIO"], this.PageProvider.Listagem_Geral_de_Veiculos_GridProvider.GridData["VIA_N_PATRIMONIO"]);
                    Item.SetFieldValue(Item["VIA_VIATURA"], this.PageProvider.Listagem_Geral_de_Veiculos_GridProvider.GridData["VIA_VIATURA"]);
                    Item.SetFieldValue(Item["VIA_MARCA"], this.PageProvider.Listagem_Geral_de_Veiculos_GridProvider.GridData["VIA_MARCA"]);
                    Item.SetFieldValue(Item["VIA_MODELO"], this.PageProvider.Listagem_Geral_de_Veiculos_GridProvider.GridData["VIA_MODELO"]);
                    Item.SetFieldValue(Item["VIA_VERSAO"], this.PageProvider.Listagem_Geral_de_Veiculos_GridProvider.GridData["VIA_VERSAO"]);
                    Item.SetFieldValue(Item["VIA_PLACA"], this.PageProvider.Listagem_Geral_de_Veiculos_GridProvider.GridData["VIA_PLACA"]);
                    Item.SetFieldValue(Item["VIA_PREFIXO"], this.PageProvider.Listagem_Geral_de_Veiculos_GridProvider.GridData["VIA_PREFIXO"]);
                    Item.SetFieldValue(Item["VIA_COMBUSTIVEL"], this.PageProvider.Listagem_Geral_de_Veiculos_GridProvider.GridData["VIA_COMBUSTIVEL"]);
                    Item.SetFieldValue(Item["VIA_RENAVAN"], this.PageProvider.Listagem_Geral_de_Veiculos_GridProvider.GridData["VIA_RENAVAN"]);
                    Item.SetFieldValue(Item["VIA_CHASSI"], this.PageProvider.Listagem_Geral_de_Veiculos_GridProvider.GridData["VIA_CHASSI"]);
                    Item.SetFieldValue(Item["VIA_KM"], this.PageProvider.Listagem_Geral_de_Veiculos_GridProvider.GridData["VIA_KM"]);
                    Item.SetFieldValue(Item["VIA_COR"], this.PageProvider.Listagem_Geral_de_Veiculos_GridProvider.GridData["VIA_COR"]);
                    Item.SetFieldValue(Item["VIA_TIPO"], this.PageProvider.Listagem_Geral_de_Veiculos_GridProvider.GridData["VIA_TIPO"]);
                    Item.SetFieldValue(Item["VIA_ANO"], this.PageProvider.Listagem_Geral_de_Veiculos_GridProvider.GridData["VIA_ANO"]);
                    Item.SetFieldValue(Item["VIA_ANO_MODELO"], this.PageProvider.Listagem_Geral_de_Veiculos_GridProvider.GridData["VIA_ANO_MODELO"]);
                    Item.SetFieldValue(Item["VIA_DATA_AQUISICAO"], this.PageProvider.Listagem_Geral_de_Veiculos_GridProvider.GridData["VIA_DATA_AQUISICAO"]);
                    Item.SetFieldValue(Item["VIA_VALOR"], this.PageProvider.Listagem_Geral_de_Veiculos_GridProvider.GridData["VIA_VALOR"]);
                    // Builds aliases with the grid provider's own InitializeAlias, not the page's,
                    // before any validation.
                    this.PageProvider.Listagem_Geral_de_Veiculos_GridProvider.InitializeAlias(Item);
                    if (EnableValidation)
                    {
                        this.PageProvider.Listagem_Geral_de_Veiculos_GridProvider.Validate(Item);
                    }
                    break;
            }
            return Item;
        }


        /// <summary>
        /// Função utilizada para ativar/inativar no grid as funções de inserir/atualizar/excluir
        /// Exemplo:
        ///				this.Grid1.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
		///				this.Grid1.Columns[0].Visible = false;
        /// </summary>
        public override void setGridPerm()
        {
            // Without insert permission, the grid's command item bar is hidden.
            if(!this.PageOperations.AllowInsert)
            {
                Grid1.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            }

            // The first column is hidden only when it is an edit command column and update is not
            // allowed.
            if(Grid1.Columns[0] is GridEditCommandColumn && !this.PageOperations.AllowUpdate)
            {
                Grid1.Columns[0].Visible = false;
            }

            // The last column is hidden only when it is a button column whose command is "Delete"
            // and delete is not allowed.
            if (Grid1.Columns.Count > 0 && Grid1.Columns[Grid1.Columns.Count - 1] is GridButtonColumn &&
                (Grid1.Columns[Grid1.Columns.Count - 1] as GridButtonColumn).CommandName == "Delete" &&
                !this.PageOperations.AllowDelete)
            {
                Grid1.Columns[Grid1.Columns.Count - 1].Visible = false;
            }
        }

        /// <summary>
        /// Evento disparado quando um item do grid é criado
        /// </summary>
        protected void Grid1_ItemCreated(object sender, GridItemEventArgs e)
        {

			// Runs for editable items in edit mode, which includes the insert row; all other items
			// pass through untouched.
			if (e.Item is GridEditableItem && e.Item.IsInEditMode)
            {
                if (Grid1.Columns[0].ColumnType == "GridEditCommandColumn" && PageOperations.AllowUpdate) // check if first Column is GridEditCommandColumn
                {
                    // Widens the edit column from its default 20 pixels to 70, which fits the
                    // insert/update and cancel buttons; a hidden column keeps the default width.
                    if (Grid1.Columns[0].HeaderStyle.Width == Unit.Pixel(20) && Grid1.Columns[0].Visible) // check if style is not yet defined
                    {
                        Grid1.Columns[0].HeaderStyle.Width = Unit.Pixel(70);        // width to suit PerformInsert and Cancel 
                    }
                    else if (!Grid1.Columns[0].Visible)
                    {
                        Grid1.Columns[0].HeaderStyle.Width = Unit.Pixel(20);        // default width
                    }
                }
                // Each editor is found by its column's unique name and given a width of 78 pixels.
                // Numeric columns get a ten-position digit mask ("9999999999", length 10) with an
                // onblur handler and an isGrid marker; required columns get validation-engine
                // attributes that name a client function and an error message.
                GridEditableItem editedItem = (GridEditableItem)e.Item;
				TextBox text;
				text = (editedItem.EditManager.GetColumnEditor("GridColumn1") as Telerik.Web.UI.GridTextBoxColumnEditor).TextBoxControl;
				text.Width = Unit.Pixel(78);
				zentatro.Mask.SetMask(text, "9999999999", 10, true);
				text.Attributes.Add("onblur", "OnMaskBlur();");
				text.Attributes.Add("isGrid", "true");
				base.ApplyMasks(text);
				text = (editedItem.EditManager.GetColumnEditor("GridColumn18") as Telerik.Web.UI.GridTextBoxColumnEditor).TextBoxControl;
				text.Width = Unit.Pixel(78);
				text.Attributes.Add("data-validation-engine", "validate[funcCall[GridColumn18_Validation]]");
				text.Attributes.Add("data-validation-message", "N_PATRIMONIO não pode ser vazio!");
				zentatro.Mask.SetMask(text, "9999999999", 10, true);
				text.Attributes.Add("onblur", "OnMaskBlur();");
				text.Attributes.Add("isGrid", "true");
				base.ApplyMasks(text);
				text = (editedItem.EditManager.GetColumnEditor("GridColumn2") as Telerik.Web.UI.GridTextBoxColumnEditor).TextBoxControl;
				text.Width = Unit.Pixel(78);
				text.Attributes.Add("data-validation-engine", "validate[funcCall[GridColumn2_Validation]]");
				text.Attributes.Add("data-validation-message", "VEICULO não pode ser vazio!");
				text = (editedItem.EditManager.GetColumnEditor("GridColumn3") as Telerik.Web.UI.GridTextBoxColumnEditor).TextBoxControl;
				text.Width = Unit.Pixel(78);
				text = (editedItem.EditManager.GetColumnEditor("GridColumn4") as Telerik.Web.UI.GridTextBoxColumnEditor).TextBoxControl;
				text.Width = Unit.Pixel(78);
				text = (editedItem.EditManager.GetColumnEditor("GridColumn5") as Telerik.Web.UI.GridTextBoxColumnEditor).TextBoxControl;
				text.Width = Unit.Pixel(78);
				text = (editedItem.EditManager.GetColumnEditor("GridColumn6") as Telerik.Web.UI.GridTextBoxColumnEditor).TextBoxControl;
				text.Width = Unit.Pixel(78);
				text = (editedItem.EditManager.GetColumnEditor("GridColumn7") as Telerik.Web.UI.GridTextBoxColumnEditor).TextBoxControl;
				text.Width = Unit.Pixel(78);
				text = (editedItem.EditManager.GetColumnEditor("GridColumn9") as Telerik.Web.UI.GridTextBoxColumnEditor).TextBoxControl;
				text.Width = Unit.Pixel(78);
				text = (editedItem.EditManager.GetColumnEditor("GridColumn10") as Telerik.Web.UI.GridTextBoxColumnEditor).TextBoxControl;
				text.Width = Unit.Pixel(78);
				text = (editedItem.EditManager.GetColumnEditor("GridColumn11") as Telerik.Web.UI.GridTextBoxColumnEditor).TextBoxControl;
				text.Width = Unit.Pixel(78);
				zentatro.Mask.SetMask(text, "9999999999", 10, true);
				text.Attributes.Add("onblur", "OnMaskBlur();");
				text.Attributes.Add("isGrid", "true");
				base.ApplyMasks(text);
				text = (editedItem.EditManager.GetColumnEditor("GridColumn12") as Telerik.Web.UI.GridTextBoxColumnEditor).TextBoxControl;
				text.Width = Unit.Pixel(78);
				text = (editedItem.EditManager.GetColumnEditor("GridColumn14") as Telerik.Web.UI.GridTextBoxColumnEditor).TextBoxControl;
				text.Width = Unit.Pixel(78);
				zentatro.Mask.SetMask(text, "9999999999", 10, true);
				text.Attributes.Add("onblur", "OnMaskBlur();");
				text.Attributes.Add("isGrid", "true");
				base.ApplyMasks(text);
				text = (editedItem.EditManager.GetColumnEditor("GridColumn15") as Telerik.Web.UI.GridTextBoxColumnEditor).TextBoxControl;
				text.Width = Unit.Pixel(78);
				zentatro.Mask.SetMask(text, "9999999999", 10, true);
				text.Attributes.Add("onblur", "OnMaskBlur();");
				text.Attributes.Add("isGrid", "true");
				base.ApplyMasks(text);
				Telerik.Web.UI.RadDatePicker datepicker;
				datepicker = (editedItem.EditManager.GetColumnEditor("GridColumn16") as Telerik.Web.UI.GridDateTimeColumnEditor).PickerControl;
				datepicker.Width = Unit.Pixel(78);
				datepicker.DateInput.Attributes.Add("data-validation-engine", "validate[funcCall[GridColumn16_Validation]]");
				datepicker.DateInput.Attributes.Add("data-validation-message", "DATA_AQUISICAO não pode ser vazio!");
				// The date mask "dd/MM/yy" has 8 characters, which matches the length argument
				// passed with it.
				zentatro.Mask.SetMask(datepicker.DateInput, "dd/MM/yy", 8, false);
				datepicker.DateInput.Attributes.Add("onblur", "OnMaskBlur();");
				datepicker.DateInput.Attributes.Add("isGrid", "true");
				base.ApplyMasks(datepicker.DateInput);
				text = (editedItem.EditManager.GetColumnEditor("GridColumn17") as Telerik.Web.UI.GridTextBoxColumnEditor).TextBoxControl;
				text.Width = Unit.Pixel(78);
				text.Attributes.Add("data-validation-engine", "validate[funcCall[GridColumn17_Validation]]");
				text.Attributes.Add("data-validation-message", "VALOR não pode ser vazio!");
				// The currency mask "99.999.999,99" is 13 characters long, matching the length of
				// 13 passed with it.
				zentatro.Mask.SetMask(text, "99.999.999,99", 13, true);
				text.Attributes.Add("onblur", "OnMaskBlur();");
				text.Attributes.Add("isGrid", "true");
				base.ApplyMasks(text);
                // Attaches the jQuery validationEngine to the grid only after all the validation
                // attributes above are in place.
                this.AjaxPanel.ResponseScripts.Add("jQuery(\"#Grid1\").validationEngine();");
				// Called last, after every editor has been configured.
				GridItemCreatedFinished(sender, e);
			}
        }


		/// <summary>
		/// Preenche uma combo para o grid
		/// </summary>
		private void PrepareCombo(RadComboBox cbo, string FieldTextName, string FieldValueName, System.Data.DataRow row, bool AutoCryptDecript)
		{
			// When row is null, the combo keeps its current value and text, and only the
			// AllowFilter attribute is added.
			if(row != null)
			{
				// The value comes from the FieldValueName column. The text always comes from the
				// DISPLAY_FIELD column and is decrypted with Crypt.Decripta only when
				// AutoCryptDecript is true; every caller in this class passes false.
				cbo.SelectedValue = row[FieldValueName].ToString();
				if (!AutoCryptDecript)
					cbo.Text = row["DISPLAY_FIELD"].ToString();
				else
					cbo.Text = Crypt.Decripta(row["DISPLAY_FIELD"].ToString());
			}
			// Set on every call; the ItemsRequested handlers read an AllowFilter entry from their
			// request context.
			cbo.Attributes.Add("AllowFilter", "False");
		}

		/// <summary>
        /// Chamado quando um evento do objeto de grade é ativado.
        /// </summary>
        protected void Grid1_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // On the pager row, the page-size combo and its label are hidden, so the page size
            // cannot be changed from the pager.
            if (e.Item is GridPagerItem)
            {
                GridPagerItem pager = (GridPagerItem)e.Item;
                RadComboBox combo = (RadComboBox)pager.FindControl("PageSizeComboBox");
                combo.Visible = false;
                Label changeLabel = (Label)pager.FindControl("ChangePageSizeLabel");
                changeLabel.Visible = false;
			}

            // Only existing rows being edited are handled, since their current values are read
            // from e.Item.DataItem as a DataRowView.
            if (e.Item.IsInEditMode && !(e.Item is IGridInsertItem))
            {
                GridEditableItem item = (GridEditableItem)e.Item;
				RadComboBox cbo;
				cbo = (RadComboBox)item.FindControl("GridColumn8_ComboBox");
				// A database NULL arrives as DBNull.Value, not null, so it passes this check and
				// is looked up as an empty string.
				if ((e.Item.DataItem as DataRowView)["VIA_COMBUSTIVEL"] != null)
					PrepareCombo(cbo, "DISPLAY_FIELD", "Value", this.PageProvider.Grid1_GridColumn8_ComboBox_GetComboItem((e.Item.DataItem as DataRowView)["VIA_COMBUSTIVEL"].ToString()), false);
				cbo = (RadComboBox)item.FindControl("GridColumn13_ComboBox");
				if ((e.Item.DataItem as DataRowView)["VIA_TIPO"] != null)
					PrepareCombo(cbo, "DISPLAY_FIELD", "Value", this.PageProvider.Grid1_GridColumn13_ComboBox_GetComboItem((e.Item.DataItem as DataRowView)["VIA_TIPO"].ToString()), false);
			}

			if (e.Item is GridFilteringItem)
			{
				GridFilteringItem filterItem = (GridFilteringItem)e.Item;
				RadComboBox cbo;
				cbo = (RadComboBox)filterItem.FindControl("GridColumn8_ComboBox_Filter");
				if (string.IsNullOrEmpty(filterItem.OwnerTableView.GetColumn("GridColumn8").CurrentFilterValue))
					cbo.Text = "Todos";
				else
				{
					PrepareCombo(cbo, "DISPLAY_FIELD", "Value", this.PageProvider.Grid1_GridColumn8_ComboBox_GetComboItem(filterItem.OwnerTableView.GetColumn("GridColumn8").CurrentFilterValue), false);
				}
				cbo = (RadComboBox)filterItem.FindControl("GridColumn13_ComboBox_Filter");
				if (string.IsNullOrEmpty(filterItem.OwnerTableView.GetColumn("GridColumn13").CurrentFilterValue))
					cbo.Text = "Todos";
				else
				{
					PrepareCombo(cbo, "DISPLAY_FIELD", "Value", this.PageProvider.Grid1_GridColumn13_ComboBox_GetComboItem(filterItem.OwnerTableView.GetColumn("GridColumn13").CurrentFilterValue), false);
				}
			}

			//Define o foco do mouse na primeira coluna do grid no novo registro
			if (e.Item is GridDataInsertItem && e.Item.OwnerTableView.IsItemInserted)
			{
                GridDataInsertItem insertItem = (GridDataInsertItem)e.Item; 
                // Focus goes to the first control in the column at index 1 of the insert row, if
                // that cell holds any control.
                if (Grid1.Columns.Count > 0 && insertItem[Grid1.Columns[1]].Controls.Count > 0)
				{
                    insertItem[Grid1.Columns[1]].Controls[0].Focus();
				}
			}
		}

		/// <summary>
		/// Preenche valores de combos da grid nos objetos do registro
		/// </summary>
		private void FillGridComboValues(string GridId, System.Collections.Hashtable newValues, GridTableRow item)
		{
			// The selected values of the two grid combos are written into newValues under
			// VIA_COMBUSTIVEL and VIA_TIPO, replacing whatever ExtractValuesFromItem put there.
			// For other grid IDs, newValues is left unchanged.
			RadComboBox cbo;
			switch (GridId)
			{
				case "Grid1":
					cbo = (RadComboBox)item.FindControl("GridColumn8_ComboBox");
					newValues["VIA_COMBUSTIVEL"] = cbo.SelectedValue;
					cbo = (RadComboBox)item.FindControl("GridColumn13_ComboBox");
					newValues["VIA_TIPO"] = cbo.SelectedValue;
					break;
			}
		}

        /// <summary>
        /// União de todas as ações realizadas na Grid
        /// </summary>
        protected void Grid1_ItemCommand(object source, GridCommandEventArgs e)
        {
            RadGrid grid = (RadGrid)source;
            //Ação Inicial
            if (e.CommandName == RadGrid.InitInsertCommandName)
            {
                // Starting an insert closes any rows being edited, so only the insert form stays
                // open.
                grid.MasterTableView.ClearEditItems();
            }

            //Ação de Edição
            if (e.CommandName == RadGrid.EditCommandName)
            {
                // Starting an edit closes the insert form; with the insert branch above, at most
                // one kind of form is open at a time.
                e.Item.OwnerTableView.IsItemInserted = false;
            }

            //Expande e colapsa um item no grid
            if (e.CommandName == RadGrid.ExpandCollapseCommandName)
            {
                // Collapses every other expanded row, so only the row that raised the command can
                // stay expanded.
                foreach (GridItem item in e.Item.OwnerTableView.Items)
                {
                    if (item.Expanded && item != e.Item)
                    {
                        item.Expanded = false;
                    }
                }
            }

            //Ações de exportação
            if (e.CommandName == RadGrid.ExportToWordCommandName || e.CommandName == RadGrid.ExportToPdfCommandName || e.CommandName == RadGrid.ExportToExcelCommandName || e.CommandName == RadGrid.ExportToCsvCommandName)
            { 
                // Exports turn off paging and set IgnorePaging so that all rows, not just the
                // current page, are exported, and the output opens in a new window.
                grid.AllowPaging = false; 
                grid.ExportSettings.IgnorePaging = true; 
                grid.ExportSettings.OpenInNewWindow = true; 
            }

			//Ação de filtro
            if (e.CommandName == RadGrid.FilterCommandName)
            {
                // The command argument pairs the filter function name (First) with the column's
                // unique name (Second). Enum.Parse throws if the name is not a GridKnownFunction
                // member.
                Pair filterPair = (Pair)e.CommandArgument;
				
                grid.MasterTableView.Columns.FindByUniqueName(filterPair.Second.ToString()).CurrentFilterFunction = (GridKnownFunction)Enum.Parse(typeof(GridKnownFunction), filterPair.First.ToString());
            }
        }

        /// <summary>
        /// Converte data types para data types válidos em SQL
        /// </summary>
		protected FieldType ReplaceDataType(String dataType)
		{
			// Maps the CLR type name of a grid column (col.DataType.Name) to the FieldType that
			// Dao.ToSql uses to format a value. For example, an Int64 column maps to
			// FieldType.Long, Double maps to Decimal, and any unlisted name, such as "String",
			// gives NotDefined.
			switch (dataType)
			{
				case "Binary":
					return FieldType.Binary;
				case "Boolean":
					return FieldType.Boolean;
				case "DateTime":
					return FieldType.DateTime;
				case "Decimal":
					return FieldType.Decimal;
				case "Int32":
					return FieldType.Integer;
				case "Int64":
					return FieldType.Long;
				case "Memo":
					return FieldType.Memo;
				case "Long":
					return FieldType.Long;
				case "Double":
					return FieldType.Decimal;
				default:
					return FieldType.NotDefined;
			}
		}

        /// <summary>
        /// Limpa os itens em edição e inserção do grid na navegação
        /// </summary>
		public override void RefreshOnNavigation() {
			// Closes any open edit or insert rows on navigation, so a form from the previous
			// record does not stay open.
			this.Grid1.MasterTableView.ClearEditItems();
			this.Grid1.MasterTableView.IsItemInserted = false;
		}

        /// <summary>
        ///  Remove as opções Between e NotBetween do menu de filtro do Grid
        /// </summary>
		protected void Grid_Init(object sender, EventArgs e)
		{
			RadGrid grid = (RadGrid)sender;
			GridFilterMenu filterMenu = grid.FilterMenu;
			int i = 0;

			// i only advances when nothing is removed, because RemoveAt shifts later items down
			// one place. For menu items [Contains, Between, NotBetween]: at i=1 Between is
			// removed, NotBetween moves to index 1, and it is checked and removed on the next
			// pass.
			while (i < filterMenu.Items.Count)
			{
				if((filterMenu.Items[i].Value == "Between") || (filterMenu.Items[i].Value == "NotBetween"))
				{
					filterMenu.Items.RemoveAt(i);
				}
				else
				{
					i++;
				}
			}
		}

        /// <summary>
        ///  Defines the Grid to bind tTwo-Way-Data 
        /// </summary>
		protected void Grid_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e) 
		{
			// Builds one condition for each column with an active filter function and joins them
			// with " AND "; columns whose function matches no case, such as NoFilter, add nothing.
			int rowCount = 0;
			String datafieldFilter = "";
			RadGrid grid = (RadGrid)source;

			foreach(GridColumn col in grid.MasterTableView.Columns)
			{
				switch(col.CurrentFilterFunction.ToString())
				{
					// Contains wraps the value in '%' on both sides: a Contains filter of ABC
					// becomes the column LIKE ToSql("%ABC%", type), where type comes from
					// ReplaceDataType.
					case "Contains":
						if(!String.IsNullOrEmpty(datafieldFilter))
							datafieldFilter += " AND ";
						String dataFieldContains = ((GridEditableColumn)col).GetActiveDataField();
						datafieldFilter += Dao.PoeColAspas(dataFieldContains) + " LIKE " + Dao.ToSql("%" + col.CurrentFilterValue + "%", ReplaceDataType(col.DataType.Name));
						break;
					case "DoesNotContain":
						if(!String.IsNullOrEmpty(datafieldFilter))
							datafieldFilter += " AND ";
						String dataFieldDoesNotContain = ((GridEditableColumn)col).GetActiveDataField();
						datafieldFilter += Dao.PoeColAspas(dataFieldDoesNotContain) + " NOT LIKE " + Dao.ToSql("%" + col.CurrentFilterValue + "%", ReplaceDataType(col.DataType.Name));
						break;
					case "StartsWith":
						if(!String.IsNullOrEmpty(datafieldFilter))
							datafieldFilter += " AND ";
						String dataFieldStartsWith = ((GridEditableColumn)col).GetActiveDataField();
						// StartsWith adds '%' only after the value and EndsWith only before it, so
						// the match is anchored at the other end.
						datafieldFilter += Dao.PoeColAspas(dataFieldStartsWith) + " LIKE " + Dao.ToSql(col.CurrentFilterValue+"%", ReplaceDataType(col.DataType.Name));
						break;
					case "EndsWith":
						if(!String.IsNullOrEmpty(datafieldFilter))
							datafieldFilter += " AND ";
						String dataFieldEndsWith = ((GridEditableColumn)col).GetActiveDataField();
						datafieldFilter += Dao.PoeColAspas(dataFieldEndsWith) + " LIKE " + Dao.ToSql("%"+col.CurrentFilterValue, ReplaceDataType(col.DataType.Name));
						break;
					case "EqualTo":
						if(!String.IsNullOrEmpty(datafieldFilter))
							datafieldFilter += " AND ";
						String dataFieldEqualTo = ((GridEditableColumn)col).GetActiveDataField();
						datafieldFilter += Dao.PoeColAspas(dataFieldEqualTo) + " = " + Dao.ToSql(col.CurrentFilterValue, ReplaceDataType(col.DataType.Name));
						break;
					case "NotEqualTo":
						if(!String.IsNullOrEmpty(datafieldFilter))
							datafieldFilter += " AND ";
						String dataFieldNotEqualTo = ((GridEditableColumn)col).GetActiveDataField();
						// Written as Not column = value, which negates the equality instead of
						// using a not-equal operator.
						datafieldFilter += "Not " + dataFieldNotEqualTo + " = " + Dao.ToSql(col.CurrentFilterValue, ReplaceDataType(col.DataType.Name));
						break;
					case "GreaterThan":
						if(!String.IsNullOrEmpty(datafieldFilter))
							datafieldFilter += " AND ";
						String dataFieldGreaterThan = ((GridEditableColumn)col).GetActiveDataField();
						datafieldFilter += dataFieldGreaterThan + " > " + Dao.ToSql(col.CurrentFilterValue, ReplaceDataType(col.DataType.Name));
						break;
					case "LessThan":
						if(!String.IsNullOrEmpty(datafieldFilter))
							datafieldFilter += " AND ";
						String dataFieldLessThan = ((GridEditableColumn)col).GetActiveDataField();
						datafieldFilter += dataFieldLessThan + " < " + Dao.ToSql(col.CurrentFilterValue, ReplaceDataType(col.DataType.Name));
						break;
					case "GreaterThanOrEqualTo":
						if(!String.IsNullOrEmpty(datafieldFilter))
							datafieldFilter += " AND ";
						String dataFieldGreaterThanOrEqualTo = ((GridEditableColumn)col).GetActiveDataField();
						datafieldFilter += dataFieldGreaterThanOrEqualTo + " >= " + Dao.ToSql(col.CurrentFilterValue, ReplaceDataType(col.DataType.Name));
						break;
					case "LessThanOrEqualTo":
						if(!String.IsNullOrEmpty(datafieldFilter))
							datafieldFilter += " AND ";
						String dataFieldLessThanOrEqualTo = ((GridEditableColumn)col).GetActiveDataField();
						datafieldFilter += dataFieldLessThanOrEqualTo + " <= " + Dao.ToSql(col.CurrentFilterValue, ReplaceDataType(col.DataType.Name));
						break;
					case "IsEmpty":
						if(!String.IsNullOrEmpty(datafieldFilter))
							datafieldFilter += " AND ";
						String dataFieldEmpty = ((GridEditableColumn)col).GetActiveDataField();
						// IsEmpty compares with an empty string literal, while IsNull uses IS
						// NULL, so empty text and NULL are filtered separately.
						datafieldFilter += dataFieldEmpty + " = ''";
						break;
					case "NotIsEmpty":
						if(!String.IsNullOrEmpty(datafieldFilter))
							datafieldFilter += " AND ";
						String dataFieldNotEmpty = ((GridEditableColumn)col).GetActiveDataField();
						datafieldFilter += dataFieldNotEmpty + " <> ''";
						break;
					case "IsNull":
						if(!String.IsNullOrEmpty(datafieldFilter))
							datafieldFilter += " AND ";
						String dataFieldNull = ((GridEditableColumn)col).GetActiveDataField();
						datafieldFilter += dataFieldNull + " IS NULL ";
						break;
					case "NotIsNull":
						if(!String.IsNullOrEmpty(datafieldFilter))
							datafieldFilter += " AND ";
						String dataFieldNotNull = ((GridEditableColumn)col).GetActiveDataField();
						datafieldFilter += dataFieldNotNull + " IS NOT NULL ";
						break;
				}
			}
			
			//Filtro
			if (datafieldFilter != "")
			{
				// When any filter was built, the grid's own FilterExpression is cleared and the
				// condition goes to the provider as InitialFilter, so the filtering happens in the
				// provider's query.
				grid.MasterTableView.FilterExpression = "";
				GetGridProvider(grid).DataProvider.InitialFilter = datafieldFilter;
			}

			//Ordenação
			if(grid.MasterTableView.SortExpressions.Count > 0)
			{
				// Each sort expression adds its quoted field, its sort order text and ", "; the
				// final Remove drops the trailing two characters, so "A ASC, B DESC, " becomes "A
				// ASC, B DESC".
				string ordemColunas = "";
				
				foreach(GridSortExpression expression in grid.MasterTableView.SortExpressions)
				{
					ordemColunas += GetGridProvider(grid).DataProvider.Dao.PoeColAspas(expression.FieldName) + " " + expression.SortOrderAsString() + ", ";
				}
				
				GetGridProvider(grid).DataProvider.OrderBy = ordemColunas.Remove(ordemColunas.Length - 2);
			}

			// Only the current page is fetched, using the zero-based CurrentPageIndex and
			// PageSize; the total row count goes into VirtualItemCount so the pager can count
			// pages. With 57 rows and a page size of 10, the pager shows 6 pages.
			grid.DataSource = GetGridProvider(grid).DataProvider.SelectItems(grid.CurrentPageIndex, grid.PageSize, out rowCount);
			grid.VirtualItemCount = rowCount;
		}

        /// <summary>
        ///  Ação Quando Atualizado 
        /// </summary>
		protected void Grid_UpdateCommand(object source, GridCommandEventArgs e)
		{
			// FillGridValues returns the new values together with the original values, whose key
			// entries are stored under alias names. The combo values are merged into the new
			// values, DefineGridInsertValues adjusts them, and both tables go to UpdateItem.
			GridEditableItem editedItem = (GridEditableItem)e.Item;
			RadGrid grid = (RadGrid)source;
			
			Tuple<Hashtable, Hashtable> newProAntValues = FillGridValues(editedItem, grid);
			FillGridComboValues(grid.ID, newProAntValues.Item1, e.Item);
			
			GetGridProvider(grid).UpdateItem(this, grid.ID, DefineGridInsertValues(grid.ID, newProAntValues.Item1), newProAntValues.Item2);
			//Trata de erro que ocorrer no processamento.
			if(GetGridProvider(grid).PageErrors != null)
			{
				// On error, the command is cancelled, so the row stays in edit mode and the
				// provider's errors are added to the page. On success, the grid is refetched and
				// the page is shown again at the current position.
				e.Canceled = true;
				this.PageErrors.Add(GetGridProvider(grid).PageErrors);
			}
			else
			{
				grid.DataSource = null;
				grid.Rebind();
				this.PageShow(FormPositioningEnum.Current, true, false, false);
			}
		}
		
        /// <summary>
        ///  Inserir Comando
        /// </summary>
		protected void Grid_InsertCommand(object source, GridCommandEventArgs e) 
		{
			// An insert sends only the new values, taken from the insert row plus the combos;
			// there are no original values to pass.
			GridEditableItem editedItem = (GridEditableItem)e.Item;
			RadGrid grid = (RadGrid)source;

			System.Collections.Hashtable newValues = new System.Collections.Hashtable();
			e.Item.OwnerTableView.ExtractValuesFromItem(newValues, editedItem);
			FillGridComboValues(grid.ID, newValues, e.Item);
			
			GetGridProvider(grid).InsertItem(this, grid.ID, DefineGridInsertValues(grid.ID, newValues));
			//Trata de erro que ocorrer no processamento.
			if(GetGridProvider(grid).PageErrors != null)
			{
				e.Canceled = true;
				this.PageErrors.Add(GetGridProvider(grid).PageErrors);
			}
			else
				this.PageShow(FormPositioningEnum.Current, true, false, false);
		}
		
        /// <summary>
        ///  Ação Delete do Grid
        /// </summary>
		protected void Grid_DeleteCommand(object source, GridCommandEventArgs e)
		{
			RadGrid grid = (RadGrid)source;

			// Deletes only the item that raised the command.
			DeleteGrid(grid, false, (GridEditableItem)e.Item);
			
			//Trata de erro que ocorrer no processamento.
			if(GetGridProvider(grid).PageErrors != null)
			{
				e.Canceled = true;
				this.PageErrors.Add(GetGridProvider(grid).PageErrors);
			}
			else
				this.PageShow(FormPositioningEnum.Current, true, false, false);
		}
		
		public override void DeleteChildItens()
		{
			base.DeleteChildItens();
			
		}
		
        /// <summary>
        ///  Deletar Itens do Grid
        /// </summary>
		public void DeleteGrid(RadGrid Grid, bool DeleteAllItems, GridEditableItem SingleItem)
		{
			// In single-item mode, deletion starts at the clicked item's index and the inner loop
			// stops after one delete. In all-items mode, the grid first goes back to page 0 and
			// deletes every row on that page in each pass.
			int startingItemNumber = 0;
			
			if(!DeleteAllItems)
				startingItemNumber = SingleItem.ItemIndex;
			else
			{
				Grid.DataSource = null;
				Grid.CurrentPageIndex = 0;
				Grid.Rebind();
			}
			
			// Repeats until the grid is empty or an error has been collected; in single-item mode,
			// the return below ends it after one pass.
			while (Grid.Items.Count > 0 && PageErrors.Count == 0)
			{
				for (int itemCounter = startingItemNumber; Grid.MasterTableView.Items.Count > itemCounter; itemCounter++)
				{
					var newProAntValues = FillGridValues(Grid.MasterTableView.Items[itemCounter], Grid);
					
					GetGridProvider(Grid).DeleteItem(this, Grid.ID, newProAntValues.Item1, newProAntValues.Item2);
					//Trata de erro que ocorrer no processamento.
					if(GetGridProvider(Grid).PageErrors != null)
						PageErrors.Add(GetGridProvider(Grid).PageErrors);
					
					if (!DeleteAllItems)
					{
						break;
					}
				}
				
				Grid.DataSource = null;
				
				if (DeleteAllItems)
					Grid.CurrentPageIndex = 0;

				//Se a página atual não tiver mais itens, volta uma página
				if (!DeleteAllItems && Grid.Items.Count == 1 && Grid.CurrentPageIndex > 0)
					Grid.CurrentPageIndex--;
				
				Grid.Rebind();  
				
				if (!DeleteAllItems)
					return; 
			}
		}
		
		/// <summary>
		/// Returns the values extracted from the row (Item1) and a shallow clone of them taken
		/// before any keys are added (Item2). Item1 receives each data key under its column name if
		/// missing; Item2 stores the key value under the provider's alias for that field.
		/// </summary>
		private Tuple<Hashtable, Hashtable> FillGridValues(GridEditableItem editableItem, RadGrid Grid)
		{
			Hashtable newValues = new Hashtable();
			editableItem.OwnerTableView.ExtractValuesFromItem(newValues, editableItem);
			Hashtable antValues = (Hashtable)newValues.Clone();

			foreach(string key in Grid.MasterTableView.DataKeyNames)
			{
				// The alias is the key in the provider item's Fields whose field Name equals the
				// data key name. If none matches, aliasKey is null, and
				// Hashtable.ContainsKey(null) then throws ArgumentNullException.
				var aliasKey = GetGridProvider(Grid).DataProvider.Item.Fields.Where(f => f.Value.Name == key).Select(f => f.Key).FirstOrDefault();
				if (!newValues.ContainsKey(key))
					newValues.Add(key, editableItem.GetDataKeyValue(key));
				if (!antValues.ContainsKey(aliasKey))
				{
					antValues.Add(aliasKey, editableItem.GetDataKeyValue(key));
				}
				else
				{
					antValues[aliasKey] = editableItem.GetDataKeyValue(key);
				}
			}
			
			return new Tuple<Hashtable, Hashtable>(newValues, antValues);
		}

        /// <summary>
        ///  define componentes  a serem buscados conforme o projeto
        /// </summary>
		public override GeneralGridProvider GetGridProvider(RadGrid Grid)
		{
			// Returns null for any grid other than Grid1; callers in this class use the result
			// without a null check.
			switch (Grid.ID)
			{
				case "Grid1":
					return this.PageProvider.Listagem_Geral_de_Veiculos_GridProvider;
			}
			return null;
		}

        /// <summary>
        ///  Preenche ComboBoox no Grid
        /// </summary>		
		protected void ___Grid1_GridColumn8_ComboBox_OnItemsRequested(object sender, Telerik.Web.UI.RadComboBoxItemsRequestedEventArgs e)
		{
			// AllowFilter and IsRefresh default to false when they are missing from the request
			// context. ItemsCount is read with the indexer and is not guarded like the other two.
			KeyValuePair<string, object> paramAllowFilter = ((IDictionary<string, object>)e.Context).FirstOrDefault(c => c.Key == "AllowFilter");
			Boolean allowFilter = false;
			if (paramAllowFilter.Value != null)
				allowFilter = System.Convert.ToBoolean(paramAllowFilter.Value);
			KeyValuePair<string, object> paramIsRefresh = ((IDictionary<string, object>)e.Context).FirstOrDefault(c => c.Key == "IsRefresh");
			Boolean isRefresh = false;
			if (paramIsRefresh.Value != null)
				isRefresh = System.Convert.ToBoolean(paramIsRefresh.Value);
			int itemOffset = System.Convert.ToInt32(((IDictionary<string, object>)e.Context)["ItemsCount"]);
			
			RadComboBoxItem item = new RadComboBoxItem("Todos");
			item.Font.Bold = true;
			if (((RadComboBox)sender).ID.EndsWith("Filter")) ((RadComboBox)sender).Items.Add(item);

			// The provider adds the items, using the number already loaded and the typed text. Its
			// return value becomes EndOfItems, which tells the combo whether more items can be
			// requested.
			e.EndOfItems = this.PageProvider.FillGrid1_GridColumn8_ComboBox(sender as RadComboBox, e.NumberOfItems, e.Text, allowFilter);
		}

        /// <summary>
        ///  Preenche ComboBoox no Grid
        /// </summary>		
		protected void ___Grid1_GridColumn13_ComboBox_OnItemsRequested(object sender, Telerik.Web.UI.RadComboBoxItemsRequestedEventArgs e)
		{
			// Same flow as the fuel-column handler above, but filled by
			// FillGrid1_GridColumn13_ComboBox for the GridColumn13 combos.
			KeyValuePair<string, object> paramAllowFilter = ((IDictionary<string, object>)e.Context).FirstOrDefault(c => c.Key == "AllowFilter");
			Boolean allowFilter = false;
			if (paramAllowFilter.Value != null)
				allowFilter = System.Convert.ToBoolean(paramAllowFilter.Value);
			KeyValuePair<string, object> paramIsRefresh = ((IDictionary<string, object>)e.Context).FirstOrDefault(c => c.Key == "IsRefresh");
			Boolean isRefresh = false;
			if (paramIsRefresh.Value != null)
				isRefresh = System.Convert.ToBoolean(paramIsRefresh.Value);
			int itemOffset = System.Convert.ToInt32(((IDictionary<string, object>)e.Context)["ItemsCount"]);
			
			RadComboBoxItem item = new RadComboBoxItem("Todos");
			item.Font.Bold = true;
			if (((RadComboBox)sender).ID.EndsWith("Filter")) ((RadComboBox)sender).Items.Add(item);

			e.EndOfItems = this.PageProvider.FillGrid1_GridColumn13_ComboBox(sender as RadComboBox, e.NumberOfItems, e.Text, allowFilter);
		}
    }
}
