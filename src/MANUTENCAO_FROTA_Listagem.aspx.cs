/*
 * Shows a paged, searchable list of fleet maintenance records and lets a row's button open that
 * record on another page. OnInit wires the AJAX panel, the error label and DataPage_Load. On a
 * postback, DataPage_Load works out which repeater row raised the event and moves the repeater's
 * data provider onto that row, using the row keys saved in ViewState by the previous request.
 * OnLoadComplete then calls StartListControls, which builds the search filter, applies paging and
 * binds the repeater. Repeater1_ItemDataBound fills each row's labels and saves the row's key for
 * the next postback.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Linq;
using Telerik.Web.UI;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using zentatro;
using zentatro.DataProviders;


namespace zentatro.DataPages
{
	public class MANUTENCAO_FROTA_Listagem : GeneralDataPage, IRequiresSessionState
	{		
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.ScriptManager MainScriptManager;
		protected System.Web.UI.WebControls.Label labModuleTitle;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Div1;
		protected Telerik.Web.UI.RadLabel Label1;
		protected Telerik.Web.UI.RadTextBox txtPesquisa;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ___DIVtxtPesquisa;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Repeater Repeater1;
		protected System.Web.UI.WebControls.Button __Pager1__Button1;
		protected System.Web.UI.WebControls.Button __Pager1__Button2;
		protected System.Web.UI.WebControls.Button __Pager1__Button3;
		protected System.Web.UI.WebControls.Button __Pager1__Button4;
		protected System.Web.UI.WebControls.Button __Pager1__Button5;
		protected System.Web.UI.WebControls.Button __Pager1__Button6;
		protected System.Web.UI.WebControls.Button __Pager1__Button7;
		protected System.Web.UI.WebControls.Button __Pager1__Button8;
		protected System.Web.UI.WebControls.Button __Pager1__Button9;
		protected System.Web.UI.WebControls.Panel Pager1;
		protected System.Web.UI.WebControls.Label labError;
		protected Telerik.Web.UI.RadAjaxLoadingPanel ___Form1_AjaxLoading;
		protected Telerik.Web.UI.RadAjaxPanel MainAjaxPanel;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		/// <summary>
		/// Created by CreateProvider with this page as owner. Its
		/// Repeater1RepeaterProvider.DataProvider carries the list filter, the paging and the
		/// current row that the button handlers read.
		/// </summary>
		protected MANUTENCAO_FROTA_ListagemPageProvider PageProvider;
		
		protected System.Web.Profile.DefaultProfile Profile
		{ get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
										
		protected ASP.global_asax ApplicationInstance
		{ get { return (ASP.global_asax)Context.ApplicationInstance; } }
		
		public override string FormID
		{ get { return "28558"; } }
		
		public override string TableName
		{ get { return "tb_manutencao_frota"; } }
		
		public override string DatabaseName
		{ get { return "gcm"; } }
		
		public override string PageName
		{ get { return "MANUTENCAO_FROTA_Listagem.aspx"; } }
		
		public override string ProjectID
		{ get { return "1E7059CF"; } }
		
		public override string TableParameters
		{ get { return "false"; } }
		
		public override bool PageInsert
		{ get { return false; } }
		
		/// <summary>
		/// Edit, insert and delete rights are worked out again on every read by calling the
		/// validation methods. Viewing is always allowed.
		/// </summary>
		public override bool CanEdit
		{ get { return UpdateValidation(); } }
		
		public override bool CanInsert
		{ get { return InsertValidation(); } }
		
		public override bool CanDelete
		{ get { return DeleteValidation();  } }
		
		public override bool CanView
		{ get { return true; } }
		
		public override bool OpenInEditMode
		{ get { return false; } }

		/// <summary>
		/// Search text copied from txtPesquisa by InitializeAlias and placed inside LIKE patterns
		/// by StartListControls. An empty value gives '%%', which matches any non-null column
		/// value.
		/// </summary>
		public string PesquisaValorField = "";
		/// <summary>
		/// These fields mirror the current item's columns. Each one falls back to 0, "" or null
		/// when InitializeAlias cannot read or parse its column.
		/// </summary>
		public Int64 MANUT_IDField = 0;
		public Int64 MANUT_OFICINAField = 0;
		public Int64 MANUT_TIPO_SERVICOField = 0;
		public string MANUT_DESCRICAOField = "";
		public string MANUT_PLACAField = "";
		public string MANUT_VIATURAField = "";
		public DateTime? MANUT_DATAField = null;
		public DateTime? MANUT_DATA_INICIOField = null;
		public DateTime? MANUT_DATA_PREVISTA_TERMINOField = null;
		public DateTime? MANUT_DATA_PREVISTAField = null;
		public string MANUT_RESPONSAVELField = "";
		public string MANUT_TIPOField = "";
		public Double MANUT_VALORField = 0;
		public Int64 MANUT_KMField = 0;
		public string MANUT_OBSERVACAOField = "";
		public string MANUT_PREFIXOField = "";
		
		public override void CreateProvider()
		{ PageProvider = new MANUTENCAO_FROTA_ListagemPageProvider(this); }
		private void InitializePageContent()
		{ }
		
		protected override void OnInit(EventArgs e)
		{
            AjaxPanel = MainAjaxPanel;
			// On postbacks, InitializeClient is queued to run 100 ms after the AJAX response, so
			// the client script runs again over the partly refreshed markup.
			if (IsPostBack) { AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);"); }
			ErrorLabel = labError;
			// PageInsert is always false here, so this call runs on every request.
			if (!PageInsert) DisableEnableContros(false);
			// DataPage_Load is hooked to the Load phase, so it positions the provider before
			// OnLoadComplete rebuilds and rebinds the list.
			Load += new System.EventHandler(DataPage_Load);
			base.OnInit(e);
		}

		private void StartListControls()
		{
			// A fresh index is made on every bind, so after binding it holds only the rows of the
			// page just shown. DataPage_Load reads the earlier index before this line replaces it.
			Repeater1Index = new Hashtable();
			PageProvider.Repeater1RepeaterProvider.DataProvider.PrepareSelectCountCommands();
			// Without view permission, the filter "1 = 2" matches no row, so the repeater renders
			// empty.
			if (!zentatro.Utility.CheckAllowView(this))
			{ PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "1 = 2"; }
			else
			{
				try
				{
					// ORs a LIKE test over plate, vehicle, responsible and type. For the search
					// text ABC, each column is tested against the value Dao.ToSql builds from
					// %ABC%. If building the string throws, the catch below falls back to the
					// filter that matches no row.
					PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "(((" + Dao.PoeColAspas("MANUT_PLACA") + " LIKE " + Dao.ToSql("%" + PesquisaValorField + "%", COMPONENTS.Data.FieldType.VarChar) + " ) or  " + Dao.PoeColAspas("MANUT_VIATURA") + " LIKE " + Dao.ToSql("%" + PesquisaValorField + "%", COMPONENTS.Data.FieldType.VarChar) + " ) or  " + Dao.PoeColAspas("MANUT_RESPONSAVEL") + " LIKE " + Dao.ToSql("%" + PesquisaValorField + "%", COMPONENTS.Data.FieldType.VarChar) + " ) or  " + Dao.PoeColAspas("MANUT_TIPO") + " LIKE " + Dao.ToSql("%" + PesquisaValorField + "%", COMPONENTS.Data.FieldType.VarChar);
				}
				catch
				{ PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "1 = 2"; }
			}
			int prevPage = Repeater1_PageNumber;				
			// The page number is passed by reference and written back afterwards. Any change
			// ControlPagesButtons makes to it, for example to the -1 set by the "L" button, is
			// kept in ViewState for the next postback.
			Repeater1.DataSource = RepeaterPagerControler.ControlPagesButtons(Pager1, 5, 15, ref prevPage, true, true, PageProvider.Repeater1RepeaterProvider.DataProvider);
			Repeater1_PageNumber = prevPage;				
			// The handler must be attached before DataBind. StartListControls runs once per
			// request, so it is attached once per request.
			Repeater1.ItemDataBound += new RepeaterItemEventHandler(Repeater1_ItemDataBound);
			Repeater1.DataBind();
		}		

		/// <summary>
		/// Current page of the list, kept in ViewState; 0 when nothing is stored yet.
		/// </summary>
		public int Repeater1_PageNumber
		{
			get
			{ if (ViewState["Repeater1_PageNumber"] != null) return (int)ViewState["Repeater1_PageNumber"]; else return 0; }
			set
			{ ViewState["Repeater1_PageNumber"] = value; }
		}
		/// <summary>
		/// Pager buttons send F, P, N, L or a page number, and letters are matched in any case. On
		/// page 2, "P" gives 1; on page 0 it stays 0. "N" has no upper bound here. An unknown
		/// argument that is not a number leaves the page unchanged. The click runs before
		/// OnLoadComplete, so the new page is used by the bind in the same request.
		/// </summary>
		public void __Pager1__Click(object sender, EventArgs e)
		{
			string xcmd = ((Button)sender).CommandArgument.ToUpper();
			switch (xcmd)
			{
				case "F": Repeater1_PageNumber = 0; break;
				case "P": if (Repeater1_PageNumber > 0) Repeater1_PageNumber = Repeater1_PageNumber - 1; break;
				case "N": Repeater1_PageNumber = Repeater1_PageNumber + 1; break;
				case "L": Repeater1_PageNumber = -1; break;
				default: if (Int32.TryParse(((Button)sender).CommandArgument, out int changePage)) { Repeater1_PageNumber = changePage; } break;
			}
		}
		/// <summary>
		/// Maps each repeater item's UniqueID to a key string such as "MANUT_ID=17". It is null
		/// until StartListControls first sets it.
		/// </summary>
		public Hashtable Repeater1Index
		{
			get
			{ if (ViewState["Repeater1Index"] != null) { return (Hashtable)ViewState["Repeater1Index"]; } else return null; }
			set
			{ ViewState["Repeater1Index"] = value; }
		}
		private void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			object DataItem = e.Item.DataItem;
			// Data sources may yield DataRowView items; both DataRowView and DataRow items end up
			// in dr. Header items have no data item, so dr is null for them.
			if (DataItem is DataRowView) DataItem = ((DataRowView)DataItem).Row;
			DataRow dr = DataItem as DataRow;
			if (dr != null){
			 // Moves the provider onto each bound row in turn, so provider-based values match the
			 // row being rendered. Repeater1Index must already have been set by StartListControls.
			 DataListProviderSinc(dr,null,PageProvider.Repeater1RepeaterProvider.DataProvider); 
             Repeater1Index[e.Item.UniqueID] = "MANUT_ID=" +  dr["MANUT_ID"].ToString();
		}
		switch (e.Item.ItemType)
			{
				case ListItemType.Header:
				{
					break;
				}
				case ListItemType.Item:
				{
					if (dr != null)
					{
						RadLabel Label3 = e.Item.FindControl("Label3") as RadLabel;
						Label3.Text = dr["MANUT_ID"].ToString();
						// Each label's text has its angle brackets escaped before display, and
						// numeric columns are then passed through the NUMBER mask.
						Label3.Text = Label3.Text.Replace("<", "&lt;").Replace(">", "&gt;");
			Label3.Text = zentatro.Mask.ApplyMask(Label3.Text, "9999999999", "NUMBER");
						RadLabel Label6 = e.Item.FindControl("Label6") as RadLabel;
						Label6.Text = dr["MANUT_OFICINA"].ToString();
						Label6.Text = Label6.Text.Replace("<", "&lt;").Replace(">", "&gt;");
			Label6.Text = zentatro.Mask.ApplyMask(Label6.Text, "9999999999", "NUMBER");
						RadLabel Label9 = e.Item.FindControl("Label9") as RadLabel;
						Label9.Text = dr["MANUT_TIPO_SERVICO"].ToString();
						Label9.Text = Label9.Text.Replace("<", "&lt;").Replace(">", "&gt;");
			Label9.Text = zentatro.Mask.ApplyMask(Label9.Text, "9999999999", "NUMBER");
						RadLabel Label12 = e.Item.FindControl("Label12") as RadLabel;
						Label12.Text = dr["MANUT_PLACA"].ToString();
						Label12.Text = Label12.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						RadLabel Label15 = e.Item.FindControl("Label15") as RadLabel;
						Label15.Text = dr["MANUT_VIATURA"].ToString();
						Label15.Text = Label15.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						RadLabel Label18 = e.Item.FindControl("Label18") as RadLabel;
						// Dates are parsed from the row's string value by DateField and shown with
						// the dd/MM/yy pattern.
						Label18.Text = (new COMPONENTS.Data.DateField("",dr["MANUT_DATA"].ToString())).GetFormattedValue("dd/MM/yy");
						Label18.Text = Label18.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						RadLabel Label21 = e.Item.FindControl("Label21") as RadLabel;
						Label21.Text = (new COMPONENTS.Data.DateField("",dr["MANUT_DATA_INICIO"].ToString())).GetFormattedValue("dd/MM/yy");
						Label21.Text = Label21.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						RadLabel Label27 = e.Item.FindControl("Label27") as RadLabel;
						Label27.Text = (new COMPONENTS.Data.DateField("",dr["MANUT_DATA_PREVISTA"].ToString())).GetFormattedValue("dd/MM/yy");
						Label27.Text = Label27.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						RadLabel Label33 = e.Item.FindControl("Label33") as RadLabel;
						Label33.Text = dr["MANUT_TIPO"].ToString();
						Label33.Text = Label33.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						RadLabel Label36 = e.Item.FindControl("Label36") as RadLabel;
						Label36.Text = dr["MANUT_KM"].ToString();
						Label36.Text = Label36.Text.Replace("<", "&lt;").Replace(">", "&gt;");
			Label36.Text = zentatro.Mask.ApplyMask(Label36.Text, "9999999999", "NUMBER");
					}
					break;
				}
				// Alternating rows fill their own set of labels with the same steps as the Item
				// case. A change to one branch must be repeated in the other.
				case ListItemType.AlternatingItem:
				{
					if (dr != null)
					{
						RadLabel Label4 = e.Item.FindControl("Label4") as RadLabel;
						Label4.Text = dr["MANUT_ID"].ToString();
						Label4.Text = Label4.Text.Replace("<", "&lt;").Replace(">", "&gt;");
			Label4.Text = zentatro.Mask.ApplyMask(Label4.Text, "9999999999", "NUMBER");
						RadLabel Label7 = e.Item.FindControl("Label7") as RadLabel;
						Label7.Text = dr["MANUT_OFICINA"].ToString();
						Label7.Text = Label7.Text.Replace("<", "&lt;").Replace(">", "&gt;");
			Label7.Text = zentatro.Mask.ApplyMask(Label7.Text, "9999999999", "NUMBER");
						RadLabel Label10 = e.Item.FindControl("Label10") as RadLabel;
						Label10.Text = dr["MANUT_TIPO_SERVICO"].ToString();
						Label10.Text = Label10.Text.Replace("<", "&lt;").Replace(">", "&gt;");
			Label10.Text = zentatro.Mask.ApplyMask(Label10.Text, "9999999999", "NUMBER");
						RadLabel Label13 = e.Item.FindControl("Label13") as RadLabel;
						Label13.Text = dr["MANUT_PLACA"].ToString();
						Label13.Text = Label13.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						RadLabel Label16 = e.Item.FindControl("Label16") as RadLabel;
						Label16.Text = dr["MANUT_VIATURA"].ToString();
						Label16.Text = Label16.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						RadLabel Label19 = e.Item.FindControl("Label19") as RadLabel;
						Label19.Text = (new COMPONENTS.Data.DateField("",dr["MANUT_DATA"].ToString())).GetFormattedValue("dd/MM/yy");
						Label19.Text = Label19.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						RadLabel Label22 = e.Item.FindControl("Label22") as RadLabel;
						Label22.Text = (new COMPONENTS.Data.DateField("",dr["MANUT_DATA_INICIO"].ToString())).GetFormattedValue("dd/MM/yy");
						Label22.Text = Label22.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						RadLabel Label28 = e.Item.FindControl("Label28") as RadLabel;
						Label28.Text = (new COMPONENTS.Data.DateField("",dr["MANUT_DATA_PREVISTA"].ToString())).GetFormattedValue("dd/MM/yy");
						Label28.Text = Label28.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						RadLabel Label34 = e.Item.FindControl("Label34") as RadLabel;
						Label34.Text = dr["MANUT_TIPO"].ToString();
						Label34.Text = Label34.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						RadLabel Label37 = e.Item.FindControl("Label37") as RadLabel;
						Label37.Text = dr["MANUT_KM"].ToString();
						Label37.Text = Label37.Text.Replace("<", "&lt;").Replace(">", "&gt;");
			Label37.Text = zentatro.Mask.ApplyMask(Label37.Text, "9999999999", "NUMBER");
					}
					break;
				}
			}
		}
		
		/// <summary>
		/// Sends the list back to its first page.
		/// </summary>
		public override void ResetRepeaterList()
		{ Repeater1_PageNumber = 0; }
		
		public override void UpdateItemFromControl(zentatro.DataProviders.GeneralDataProviderItem Item)
		{
			if (PageState != FormStateEnum.Normal && IsPostBack)
			{}
			// Refreshes the page fields and alias variables from the item.
			InitializeAlias(Item);
		}

		public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation)
		{
			GeneralDataProviderItem Item = PageProvider.GetDataProviderItem(DataProvider);
			if (PageState != FormStateEnum.Normal)  {  }
			else  { Item = PageProvider.MainProvider.DataProvider.SelectItem(PageNumber, FormPositioningEnum.Next); } 
			if (EnableValidation)
			{
				InitializeAlias(Item);
				// Auxiliary tables are filled only for inserts, before validation runs.
				if (PageState == FormStateEnum.Insert) FillAuxiliarTables();
				PageProvider.Validate(Item);
			}
			// The item's validation errors are added to the page's error list whenever an item
			// exists, whether or not validation was requested.
			if (Item != null) PageErrors.Add(Item.Errors);
			return Item;
		}
		
		public override void DefineMask()
		{ }

		public override void DefineStartScripts()
		{
			// Pressing Enter in the search box moves focus to the next control.
			zentatro.Utility.SetControlTabOnEnter(txtPesquisa);
		}
		
		public override void DisableEnableContros(bool Action)
		{
		}

		public override void ClearFields(bool ShouldClearFields)
		{
			if (ShouldClearFields) { }
			// Since PageInsert is always false, controls are enabled only when the page is not in
			// the Normal state.
			if (!PageInsert && PageState == FormStateEnum.Normal) DisableEnableContros(false);
			else DisableEnableContros(true);
		}

		public override void ShowInitialValues()
		{ }

		public override void PageEdit()
		{
			DisableEnableContros(true);
			base.PageEdit();
		}
		
		public override void ShowFormulas()
		{
			// Escapes angle brackets in Label1's text so that any markup in it is shown as text.
			Label1.Text = Label1.Text.Replace("<", "&lt;");
			Label1.Text = Label1.Text.Replace(">", "&gt;");
		}

		public override void DefinePageContent(GeneralDataProviderItem Item)
		{
			// The search box's masks are applied before the base class lays out the page content.
			ApplyMasks(txtPesquisa);
			InitializePageContent();
			base.DefinePageContent(Item);
		}

		public override void InitializeAlias(GeneralDataProviderItem Item)
		{
			// A new dictionary on each call keeps the Add calls below from failing on keys left by
			// an earlier call.
			PageProvider.AliasVariables = new Dictionary<string, object>();
			try { PesquisaValorField = txtPesquisa.Text; } catch { PesquisaValorField = ""; }
			// Each column is read in its own try block, so a missing column or bad value resets
			// only that field. Numbers and dates are parsed with the current culture: "1.234,5"
			// parses as 1234.5 for MANUT_VALOR under pt-BR, but under a culture using '.' for
			// decimals it fails and gives 0.
			try { MANUT_IDField = Int64.Parse(Item["MANUT_ID"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); } catch { MANUT_IDField = 0; }
			try { MANUT_OFICINAField = Int64.Parse(Item["MANUT_OFICINA"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); } catch { MANUT_OFICINAField = 0; }
			try { MANUT_TIPO_SERVICOField = Int64.Parse(Item["MANUT_TIPO_SERVICO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); } catch { MANUT_TIPO_SERVICOField = 0; }
			try { MANUT_DESCRICAOField = Item["MANUT_DESCRICAO"].GetFormattedValue(); } catch { MANUT_DESCRICAOField = ""; }
			try { MANUT_PLACAField = Item["MANUT_PLACA"].GetFormattedValue(); } catch { MANUT_PLACAField = ""; }
			try { MANUT_VIATURAField = Item["MANUT_VIATURA"].GetFormattedValue(); } catch { MANUT_VIATURAField = ""; }
			try { MANUT_DATAField = DateTime.Parse(Item["MANUT_DATA"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); } catch { MANUT_DATAField = null; }
			try { MANUT_DATA_INICIOField = DateTime.Parse(Item["MANUT_DATA_INICIO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); } catch { MANUT_DATA_INICIOField = null; }
			try { MANUT_DATA_PREVISTA_TERMINOField = DateTime.Parse(Item["MANUT_DATA_PREVISTA_TERMINO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); } catch { MANUT_DATA_PREVISTA_TERMINOField = null; }
			try { MANUT_DATA_PREVISTAField = DateTime.Parse(Item["MANUT_DATA_PREVISTA"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); } catch { MANUT_DATA_PREVISTAField = null; }
			try { MANUT_RESPONSAVELField = Item["MANUT_RESPONSAVEL"].GetFormattedValue(); } catch { MANUT_RESPONSAVELField = ""; }
			try { MANUT_TIPOField = Item["MANUT_TIPO"].GetFormattedValue(); } catch { MANUT_TIPOField = ""; }
			try { MANUT_VALORField = Double.Parse(Item["MANUT_VALOR"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); } catch { MANUT_VALORField = 0; }
			try { MANUT_KMField = Int64.Parse(Item["MANUT_KM"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); } catch { MANUT_KMField = 0; }
			try { MANUT_OBSERVACAOField = Item["MANUT_OBSERVACAO"].GetFormattedValue(); } catch { MANUT_OBSERVACAOField = ""; }
			try { MANUT_PREFIXOField = Item["MANUT_PREFIXO"].GetFormattedValue(); } catch { MANUT_PREFIXOField = ""; }
			PageProvider.AliasVariables.Add("PesquisaValorField",PesquisaValorField);
			PageProvider.AliasVariables.Add("MANUT_IDField",MANUT_IDField);
			PageProvider.AliasVariables.Add("MANUT_OFICINAField",MANUT_OFICINAField);
			PageProvider.AliasVariables.Add("MANUT_TIPO_SERVICOField",MANUT_TIPO_SERVICOField);
			PageProvider.AliasVariables.Add("MANUT_DESCRICAOField",MANUT_DESCRICAOField);
			PageProvider.AliasVariables.Add("MANUT_PLACAField",MANUT_PLACAField);
			PageProvider.AliasVariables.Add("MANUT_VIATURAField",MANUT_VIATURAField);
			PageProvider.AliasVariables.Add("MANUT_DATAField",MANUT_DATAField);
			PageProvider.AliasVariables.Add("MANUT_DATA_INICIOField",MANUT_DATA_INICIOField);
			PageProvider.AliasVariables.Add("MANUT_DATA_PREVISTA_TERMINOField",MANUT_DATA_PREVISTA_TERMINOField);
			PageProvider.AliasVariables.Add("MANUT_DATA_PREVISTAField",MANUT_DATA_PREVISTAField);
			PageProvider.AliasVariables.Add("MANUT_RESPONSAVELField",MANUT_RESPONSAVELField);
			PageProvider.AliasVariables.Add("MANUT_TIPOField",MANUT_TIPOField);
			PageProvider.AliasVariables.Add("MANUT_VALORField",MANUT_VALORField);
			PageProvider.AliasVariables.Add("MANUT_KMField",MANUT_KMField);
			PageProvider.AliasVariables.Add("MANUT_OBSERVACAOField",MANUT_OBSERVACAOField);
			PageProvider.AliasVariables.Add("MANUT_PREFIXOField",MANUT_PREFIXOField);
			// Also exposes the page itself to code that reads the alias variables.
			PageProvider.AliasVariables.Add("BasePage",this);
		}
		
		protected void ___Button2_OnClick(object sender, System.EventArgs e)
		{
			try
			{
				// Reads MANUT_ID from the provider row chosen by DataPage_Load. For MANUT_ID 42
				// the target is "Manutencao_de_Viatura.aspx?ParamManutencao=42". A value that
				// Convert.ToInt32 cannot handle is caught and shown as an error.
				this.PageNavigate(new string[] {"Manutencao_de_Viatura.aspx?ParamManutencao=" + Convert.ToInt32(PageProvider.Repeater1RepeaterProvider.DataProvider.Item["MANUT_ID"].GetValue()).ToString()});
			}
			catch (Exception Exc)
			{
				PageErrors.Add("Error",Exc.Message);
				ShowErrors();
			}
		}
		
		protected void ___Button3_OnClick(object sender, System.EventArgs e)
		{
			try
			{
				// Opens the same URL as ___Button2_OnClick, built from the same provider row.
				this.PageNavigate(new string[] {"Manutencao_de_Viatura.aspx?ParamManutencao=" + Convert.ToInt32(PageProvider.Repeater1RepeaterProvider.DataProvider.Item["MANUT_ID"].GetValue()).ToString()});
			}
			catch (Exception Exc)
			{
				PageErrors.Add("Error",Exc.Message);
				ShowErrors();
			}
		}

		protected override void OnLoadComplete(EventArgs e)
		{
			// Runs after Load and after the postback event handlers, so the bind uses the page
			// number changed by the pager and the search text last stored in PesquisaValorField.
			StartListControls();
			base.OnLoadComplete(e);
		}

		/// <summary>
		/// A DataRow positions the provider directly. Any other value is used as a key into
		/// Repeaterindex, whose value is split on '§' into name=value pairs, each cut at its first
		/// '='. For example, "MANUT_ID=17" becomes the filter {MANUT_ID: "17"} for FindRecord. A
		/// key not found leaves the provider where it is. Repeaterindex must be non-null whenever
		/// LineIndex is not a DataRow.
		/// </summary>
		public void DataListProviderSinc(Object LineIndex, Hashtable Repeaterindex, zentatro.DataProviders.GeneralDataProvider Provider){
			if (LineIndex is DataRow)
			{
				Provider.LocateRecordByRow((DataRow)LineIndex);
				return;
			}
			else			
				if (Repeaterindex.Count > 0 && Repeaterindex.ContainsKey(LineIndex))
				{
					Dictionary<string,object> Filters = new Dictionary<string,object>();
					string[] KeyValues = Repeaterindex[LineIndex].ToString().Split('§');
					foreach (string KeyValuePair in KeyValues)
						Filters.Add(KeyValuePair.Substring(0,KeyValuePair.IndexOf("=")), KeyValuePair.Substring(KeyValuePair.IndexOf("=")+1));
					Provider.FindRecord(Filters);
				}
		}		

		private void DataPage_Load(object sender, System.EventArgs e)
		{
			string EventTarget;
			string SourceControl;
			int P;
			int PosControl;
			// * Post Back Control
			if (IsPostBack) {
				// * Buscar Control ID
				EventTarget = Request["__EVENTTARGET"];
				// A target with no '$' may be an AJAX request. In that case the control name is
				// read from __EVENTARGUMENT after the 15-character marker "|TargetControl:", up to
				// the next '|' or the end of the string.
				P = EventTarget.LastIndexOf("$");
				if (P == -1)
				{
					EventTarget = Request["__EVENTARGUMENT"];
					PosControl = EventTarget.LastIndexOf("|TargetControl:");
					if (PosControl > -1)
					{
						// For "x|TargetControl:Repeater1$ctl02$Button2|y", PosControl is 1, the
						// name starts at 16 and the length is 39 - 15 - 1 = 23. That yields
						// "Repeater1$ctl02$Button2".
						P = EventTarget.IndexOf("|", PosControl + 1) > -1 ? EventTarget.IndexOf("|", PosControl + 1) - 15 - PosControl : EventTarget.Length - 15 - PosControl;
						EventTarget = EventTarget.Substring(PosControl + 15, P);
					} 
				}
				P = EventTarget.LastIndexOf("$");
				// Only events raised inside Repeater1 that carry a '$' lead to a row lookup.
				if ((EventTarget.StartsWith("Repeater1$")) && P != -1)
				{
					// PageShow is called before the provider is moved onto the clicked row.
					PageShow(FormPositioningEnum.Next);
					SourceControl = EventTarget.Substring(0,P);
					// Trims the event target down to the repeater item's ID.
					// "Repeater1$ctl02$Button2" becomes "Repeater1$ctl02", and deeper paths lose
					// one segment per loop until only one '$' remains. This matches the UniqueID
					// keys stored during binding.
					while(SourceControl.Count(c => c.Equals('$')) > 1) {SourceControl = SourceControl.Substring(0,SourceControl.LastIndexOf("$"));}
					// Uses the index saved in ViewState by the previous request's bind.
					// StartListControls has not replaced it yet at this point.
					DataListProviderSinc(SourceControl,Repeater1Index,PageProvider.Repeater1RepeaterProvider.DataProvider);
				}
			}
		}
		
		public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters)
		{
			// Server command requests are passed straight to the local command handler.
			ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
		}
	}
}
