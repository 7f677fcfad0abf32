/*
 * Lists records from a paged repeater, filtered by the text in txtPesquisa, and opens
 * Cadastro_de_Viaturas.aspx for the row whose button is clicked. On every request OnLoadComplete
 * runs StartListControls, which builds a LIKE filter from PesquisaValorField, gets one page of
 * rows and binds them. While binding, each repeater item's UniqueID is mapped to its VIA_ID in
 * Repeater1Index, which is kept in ViewState. On a later postback DataPage_Load reduces the event
 * target to that item UniqueID and uses the stored key to move the repeater's provider onto the
 * clicked row, so the button handlers, which run after Load, read that row's VIA_ID.
 * InitializeAlias copies the search text and the current item's columns into the public fields and
 * the provider's AliasVariables.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Data;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Collections;
using System.Collections.Generic;
using System.Net.Mail;
using System.Globalization;
using zentatro;
using COMPONENTS.Data;
using System.Web.SessionState;
using System.Linq;

namespace zentatro.DataPages
{
	public class Consulta_de_Viatura : GeneralDataPage, IRequiresSessionState
	{
		/// <summary>
		/// Hides the base PageProvider with the page-specific provider type; CreateProvider assigns
		/// it, and every repeater data access below goes through it.
		/// </summary>
		protected new zentatro.DataProviders.Consulta_de_ViaturaPageProvider PageProvider;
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

		#region Properties

		public override string FormID { get { return "23719"; } }
		public override string TableName { get { return "tb_viaturas"; } }

		public override string DatabaseName { get { return "gcm"; } }
		public override string PageName { get { return "Consulta_de_Viatura.aspx"; } }
		public override string ProjectID { get { return "1E7059CF"; } }
		public override string TableParameters { get { return "false"; } }
		public override bool PageInsert { get { return false; } }

		/// <summary>
		/// Edit, insert and delete permissions are computed on each read by the validation methods,
		/// while viewing is always allowed.
		/// </summary>
		public override bool CanEdit { get { return UpdateValidation(); } }
		public override bool CanInsert { get { return InsertValidation(); } }
		public override bool CanDelete { get { return DeleteValidation(); } }
		public override bool CanView { get { return true; } }
		public override bool OpenInEditMode { get { return false; } }
		/// <summary>
		/// Working copies of the search text and of the current item's columns, filled by
		/// InitializeAlias; a value that is missing or fails to parse keeps the default shown here
		/// ("" , 0 or null).
		/// </summary>
		public string PesquisaValorField = "";
		public Int64 VIA_IDField = 0;
		public string VIA_VIATURAField = "";
		public string VIA_MARCAField = "";
		public string VIA_MODELOField = "";
		public string VIA_VERSAOField = "";
		public string VIA_PLACAField = "";
		public string VIA_PREFIXOField = "";
		public string VIA_COMBUSTIVELField = "";
		public string VIA_RENAVANField = "";
		public string VIA_CHASSIField = "";
		public Int64 VIA_KMField = 0;
		public string VIA_CORField = "";
		public string VIA_TIPOField = "";
		public Int64 VIA_ANOField = 0;
		public Int64 VIA_ANO_MODELOField = 0;
		public DateTime? VIA_DATA_AQUISICAOField = null;
		public double VIA_VALORField = 0;
		public Int64 VIA_N_PATRIMONIOField = 0;
		public Int64 VIA_STATUSField = 0;
		#endregion

		#region DataView

		public override void CreateProvider()
		{
			PageProvider = new zentatro.DataProviders.Consulta_de_ViaturaPageProvider(this);
		}

		#region Metodos Auxiliares


		#region Javascript
		void InitializePageContent()
		{
		}
		#endregion


		#endregion
		#endregion

		#region Events
		/// <summary>
		/// AjaxPanel and ErrorLabel are assigned before base.OnInit runs, and DataPage_Load is
		/// attached to Load here so that the clicked row is located before any postback event
		/// handler runs.
		/// </summary>
		protected override void OnInit(System.EventArgs e)
		{
            AjaxPanel = MainAjaxPanel;
			// On postbacks, queues a client call to InitializeClient 100 ms after the AJAX
			// response is applied.
			if (IsPostBack) this.AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
            
			ErrorLabel = labError;
            // PageInsert is false, so this always runs and starts the page with controls disabled.
            if(!PageInsert) DisableEnableContros(false); 
			this.Load += new System.EventHandler(DataPage_Load);
			base.OnInit(e);

		}
		#endregion

		#region ListControls

		#region StartListControls

		/// <summary>
		/// Rebuilds the list from scratch: it creates a new empty index, sets the filter, fetches
		/// the current page, and binds, which refills the index through Repeater1_ItemDataBound.
		/// </summary>
		private void StartListControls()
		{
			// A fresh table per bind means keys from earlier renders never survive; only the items
			// bound now can be located on the next postback.
			Repeater1Index = new System.Collections.Hashtable();
			PageProvider.Repeater1RepeaterProvider.DataProvider.PrepareSelectCountCommands();
			if (!Utility.CheckAllowView(this))
			{
				// "1 = 2" matches no row, so a user without view permission sees an empty list.
				PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "1 = 2";
			}
			else
			{
				try
				{
					// ORs six LIKE tests with the search text wrapped in %...%. Example: searching
					// "ABC" keeps a row if VIA_VIATURA, VIA_MARCA, VIA_PREFIXO, VIA_PLACA,
					// VIA_RENAVAN or VIA_CHASSI contains "ABC". An empty search gives "%%", which
					// matches every non-null value.
					PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "(((((" + Dao.PoeColAspas("VIA_VIATURA") + " LIKE " + Dao.ToSql("%" + PesquisaValorField + "%", FieldType.VarChar) + " ) or  " + Dao.PoeColAspas("VIA_MARCA") + " LIKE " + Dao.ToSql("%" + PesquisaValorField + "%", FieldType.VarChar) + " ) or  " + Dao.PoeColAspas("VIA_PREFIXO") + " LIKE " + Dao.ToSql("%" + PesquisaValorField + "%", FieldType.VarChar) + " ) or  " + Dao.PoeColAspas("VIA_PLACA") + " LIKE " + Dao.ToSql("%" + PesquisaValorField + "%", FieldType.VarChar) + " ) or  " + Dao.PoeColAspas("VIA_RENAVAN") + " LIKE " + Dao.ToSql("%" + PesquisaValorField + "%", FieldType.VarChar) + " ) or  " + Dao.PoeColAspas("VIA_CHASSI") + " LIKE " + Dao.ToSql("%" + PesquisaValorField + "%", FieldType.VarChar);
				}
				catch
				{
					// If building the filter throws, the list falls back to no rows instead of
					// showing an unfiltered result.
					PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "1 = 2";
				}

			}
			int tmpRepeater1_PageNumber = Repeater1_PageNumber;
			// 5 page buttons, 10 rows per page, and both first/last and previous/next controls.
			// It returns the rows for the current page.
			Repeater1.DataSource = RepeaterPagerControler.ControlPagesButtons(Pager1, 5, 10, ref tmpRepeater1_PageNumber, true, true, PageProvider.Repeater1RepeaterProvider.DataProvider);
			// ControlPagesButtons may change the page number passed by ref, for example when it
			// resolves a value such as -1 from the Last button, so the value it returns is written
			// back to ViewState.
			Repeater1_PageNumber = tmpRepeater1_PageNumber;
			Repeater1.ItemDataBound += Repeater1_ItemDataBound;
			Repeater1.DataBind();
		}
		#region Repeater1

		/// <summary>
		/// Zero-based page index kept in ViewState; it reads as 0 when nothing is stored yet.
		/// </summary>
		public int Repeater1_PageNumber { get { return ViewState["Repeater1_PageNumber"] != null ? (int)ViewState["Repeater1_PageNumber"] : 0; } set { ViewState["Repeater1_PageNumber"] = value; } }

		/// <summary>
		/// Handles all pager buttons by their CommandArgument. "F" goes to 0, "P" steps back but
		/// not below 0, "N" steps forward, and "L" stores -1 for the pager controller to interpret.
		/// Any other argument that parses as an integer becomes the page index, and anything else
		/// is ignored. The change only takes effect when OnLoadComplete rebinds later in the same
		/// request.
		/// </summary>
		public void __Pager1__Click(object sender, EventArgs e)
		{
			// The letter codes are matched case-insensitively, because of ToUpper, while the
			// numeric branch parses the argument as given.
			switch (((Button)sender).CommandArgument.ToUpper())
			{
				case "F": Repeater1_PageNumber = 0; return;
				case "P": { if (Repeater1_PageNumber > 0) Repeater1_PageNumber--; return; }
				case "N": Repeater1_PageNumber++; return;
				case "L": Repeater1_PageNumber = -1; return;
			}
			int p;
			if (int.TryParse(((Button)sender).CommandArgument, out p))
			{
				Repeater1_PageNumber = p;
			}
		}

		/// <summary>
		/// Maps repeater item UniqueID to a key string such as "VIA_ID=42"; it is null until
		/// StartListControls first creates it.
		/// </summary>
		public System.Collections.Hashtable Repeater1Index
		{
			get
			{
				if (ViewState["Repeater1Index"] != null)
				{
					return (System.Collections.Hashtable)ViewState["Repeater1Index"];
				}
				else return null;
			}
			set { ViewState["Repeater1Index"] = value; }
		}

		/// <summary>
		/// Runs once per repeater item during DataBind. Data items record their key for later
		/// postbacks, and Item and AlternatingItem rows fill their own label sets with the same
		/// columns.
		/// </summary>
		private void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			object LineIndex = e.Item.DataItem;
			// Rows arrive either as DataRowView or DataRow; both are reduced to DataRow. Header
			// and other item types have no data item and leave row null.
			if (LineIndex is DataRowView) LineIndex = ((DataRowView)LineIndex).Row;
			DataRow row = LineIndex as DataRow;
			if (row != null)
			{
				// Moves the provider onto this row as it is bound.
				DataListProviderSinc(row, null, PageProvider.Repeater1RepeaterProvider.DataProvider);
				// Example: item "Repeater1$ctl01" bound to VIA_ID 42 stores "VIA_ID=42", which
				// DataListProviderSinc later splits back into a filter.
				Repeater1Index[e.Item.UniqueID] = "VIA_ID=" + row["VIA_ID"].ToString();
			}
			switch (e.Item.ItemType)
			{
				case ListItemType.Header: break;
				case ListItemType.Item:
					if (row != null)
					{
						RadLabel Label3 = e.Item.FindControl("Label3") as RadLabel;
						// Each label gets the column text with < and > turned into entities. The
						// numeric columns VIA_ID, VIA_N_PATRIMONIO, VIA_KM and VIA_STATUS then
						// pass through the same "9999999999" NUMBER mask.
						Label3.Text = row["VIA_ID"].ToString();
						Label3.Text = Label3.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						Label3.Text = Mask.ApplyMask(Label3.Text, "9999999999", "NUMBER");
						RadLabel Label6 = e.Item.FindControl("Label6") as RadLabel;
						Label6.Text = row["VIA_N_PATRIMONIO"].ToString();
						Label6.Text = Label6.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						Label6.Text = Mask.ApplyMask(Label6.Text, "9999999999", "NUMBER");
						RadLabel Label9 = e.Item.FindControl("Label9") as RadLabel;
						Label9.Text = row["VIA_VIATURA"].ToString();
						Label9.Text = Label9.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						RadLabel Label12 = e.Item.FindControl("Label12") as RadLabel;
						Label12.Text = row["VIA_MARCA"].ToString();
						Label12.Text = Label12.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						RadLabel Label15 = e.Item.FindControl("Label15") as RadLabel;
						Label15.Text = row["VIA_PREFIXO"].ToString();
						Label15.Text = Label15.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						RadLabel Label18 = e.Item.FindControl("Label18") as RadLabel;
						Label18.Text = row["VIA_PLACA"].ToString();
						Label18.Text = Label18.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						RadLabel Label21 = e.Item.FindControl("Label21") as RadLabel;
						Label21.Text = row["VIA_RENAVAN"].ToString();
						Label21.Text = Label21.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						RadLabel Label24 = e.Item.FindControl("Label24") as RadLabel;
						Label24.Text = row["VIA_CHASSI"].ToString();
						Label24.Text = Label24.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						RadLabel Label27 = e.Item.FindControl("Label27") as RadLabel;
						Label27.Text = row["VIA_KM"].ToString();
						Label27.Text = Label27.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						Label27.Text = Mask.ApplyMask(Label27.Text, "9999999999", "NUMBER");
						RadLabel Label30 = e.Item.FindControl("Label30") as RadLabel;
						Label30.Text = row["VIA_STATUS"].ToString();
						Label30.Text = Label30.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						Label30.Text = Mask.ApplyMask(Label30.Text, "9999999999", "NUMBER");

					}
					break;
				case ListItemType.AlternatingItem:
					if (row != null)
					{
						RadLabel Label4 = e.Item.FindControl("Label4") as RadLabel;
						// Mirrors the Item branch above, writing to the alternating row's labels.
						Label4.Text = row["VIA_ID"].ToString();
						Label4.Text = Label4.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						Label4.Text = Mask.ApplyMask(Label4.Text, "9999999999", "NUMBER");
						RadLabel Label7 = e.Item.FindControl("Label7") as RadLabel;
						Label7.Text = row["VIA_N_PATRIMONIO"].ToString();
						Label7.Text = Label7.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						Label7.Text = Mask.ApplyMask(Label7.Text, "9999999999", "NUMBER");
						RadLabel Label10 = e.Item.FindControl("Label10") as RadLabel;
						Label10.Text = row["VIA_VIATURA"].ToString();
						Label10.Text = Label10.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						RadLabel Label13 = e.Item.FindControl("Label13") as RadLabel;
						Label13.Text = row["VIA_MARCA"].ToString();
						Label13.Text = Label13.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						RadLabel Label16 = e.Item.FindControl("Label16") as RadLabel;
						Label16.Text = row["VIA_PREFIXO"].ToString();
						Label16.Text = Label16.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						RadLabel Label19 = e.Item.FindControl("Label19") as RadLabel;
						Label19.Text = row["VIA_PLACA"].ToString();
						Label19.Text = Label19.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						RadLabel Label22 = e.Item.FindControl("Label22") as RadLabel;
						Label22.Text = row["VIA_RENAVAN"].ToString();
						Label22.Text = Label22.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						RadLabel Label25 = e.Item.FindControl("Label25") as RadLabel;
						Label25.Text = row["VIA_CHASSI"].ToString();
						Label25.Text = Label25.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						RadLabel Label28 = e.Item.FindControl("Label28") as RadLabel;
						Label28.Text = row["VIA_KM"].ToString();
						Label28.Text = Label28.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						Label28.Text = Mask.ApplyMask(Label28.Text, "9999999999", "NUMBER");
						RadLabel Label31 = e.Item.FindControl("Label31") as RadLabel;
						Label31.Text = row["VIA_STATUS"].ToString();
						Label31.Text = Label31.Text.Replace("<", "&lt;").Replace(">", "&gt;");
						Label31.Text = Mask.ApplyMask(Label31.Text, "9999999999", "NUMBER");

					}
					break;
			}
		}
		#endregion
		/// <summary>
		/// Sends the list back to the first page.
		/// </summary>
		public override void ResetRepeaterList()
		{
			Repeater1_PageNumber = 0;
		}
		#endregion

		#endregion

		#region DataView

		/// <summary>
		/// The state check has an empty body, so this only refreshes the alias fields from the
		/// item.
		/// </summary>
		public override void UpdateItemFromControl(zentatro.DataProviders.GeneralDataProviderItem Item)
		{
			if (PageState != FormStateEnum.Normal && IsPostBack)
			{
			}
			InitializeAlias(Item);
		}


		/// <summary>
		/// Starts from the provider's item and, in Normal state, replaces it with the main
		/// provider's record at the current PageNumber position. With validation on, it refreshes
		/// the aliases, fills auxiliary tables only when inserting, and validates. Any errors on a
		/// non-null item are added to PageErrors. The returned item may be null.
		/// </summary>
		public override zentatro.DataProviders.GeneralDataProviderItem LoadItemFromControl(bool EnableValidation)
		{
			zentatro.DataProviders.GeneralDataProviderItem Item = PageProvider.GetDataProviderItem(this.DataProvider);
			if (PageState == FormStateEnum.Normal)
			{
				Item = PageProvider.MainProvider.DataProvider.SelectItem(this.PageNumber, zentatro.DataProviders.FormPositioningEnum.Current);
			}
			if (EnableValidation)
			{
				InitializeAlias(Item); // You can edit values set on this method
				if (PageState == FormStateEnum.Insert) {FillAuxiliarTables();}
				PageProvider.Validate(Item); 
			}
			if (Item != null) PageErrors.Add(Item.Errors);
			return Item;
		}
		public override void DefineMask()
		{
		}

		public override void DefineStartScripts()
		{
			zentatro.Utility.SetControlTabOnEnter(this.txtPesquisa);
		}

		public override void DisableEnableContros(bool Action)
		{

		}

		public override void ClearFields(bool ShouldClearFields)
		{
			if (ShouldClearFields)
			{

			}
			// Because PageInsert is false, Normal state passes false and every other state passes
			// true.
			if (!PageInsert && PageState == FormStateEnum.Normal) DisableEnableContros(false); else DisableEnableContros(true);
		}

		public override void ShowInitialValues()
		{
		}

		public override void PageEdit()
		{
			DisableEnableContros(true);
			base.PageEdit();
		}

		public override void ShowFormulas()
		{
			// Escapes < and > in Label1's text.
			Label1.Text = Label1.Text.Replace("<", "&lt;");
			Label1.Text = Label1.Text.Replace(">", "&gt;");
		}
		/// <summary>
		/// Applies masks to the search box before the base class defines the rest of the page
		/// content.
		/// </summary>
		public override void DefinePageContent(zentatro.DataProviders.GeneralDataProviderItem Item)
		{
			this.ApplyMasks(txtPesquisa);
			InitializePageContent();
			base.DefinePageContent(Item);
		}
		/// <summary>
		/// The dictionary is recreated on every call, so the Add calls at the end never hit
		/// duplicate keys from an earlier call. Each value is read inside its own try, so a null
		/// Item, a missing column or a parse failure only resets that one field to its default.
		/// </summary>
		public override void InitializeAlias(zentatro.DataProviders.GeneralDataProviderItem Item)
		{
			PageProvider.AliasVariables = new Dictionary<String, object>();
			try
			{
				PesquisaValorField = txtPesquisa.Text;
			}
			catch
			{
				PesquisaValorField = "";
			}
			try
			{
				// Numeric and date columns are parsed with the current culture. For example,
				// VIA_VALOR "1234,5" becomes 1234.5 under a culture whose decimal separator is a
				// comma.
				VIA_IDField = Int64.Parse(Item["VIA_ID"].GetFormattedValue(), CultureInfo.CurrentCulture);
			}
			catch
			{
				VIA_IDField = 0;
			}
			try
			{
				VIA_VIATURAField = Item["VIA_VIATURA"].GetFormattedValue();
			}
			catch
			{
				VIA_VIATURAField = "";
			}
			try
			{
				VIA_MARCAField = Item["VIA_MARCA"].GetFormattedValue();
			}
			catch
			{
				VIA_MARCAField = "";
			}
			try
			{
				VIA_MODELOField = Item["VIA_MODELO"].GetFormattedValue();
			}
			catch
			{
				VIA_MODELOField = "";
			}
			try
			{
				VIA_VERSAOField = Item["VIA_VERSAO"].GetFormattedValue();
			}
			catch
			{
				VIA_VERSAOField = "";
			}
			try
			{
				VIA_PLACAField = Item["VIA_PLACA"].GetFormattedValue();
			}
			catch
			{
				VIA_PLACAField = "";
			}
			try
			{
				VIA_PREFIXOField = Item["VIA_PREFIXO"].GetFormattedValue();
			}
			catch
			{
				VIA_PREFIXOField = "";
			}
			try
			{
				VIA_COMBUSTIVELField = Item["VIA_COMBUSTIVEL"].GetFormattedValue();
			}
			catch
			{
				VIA_COMBUSTIVELField = "";
			}
			try
			{
				VIA_RENAVANField = Item["VIA_RENAVAN"].GetFormattedValue();
			}
			catch
			{
				VIA_RENAVANField = "";
			}
			try
			{
				VIA_CHASSIField = Item["VIA_CHASSI"].GetFormattedValue();
			}
			catch
			{
				VIA_CHASSIField = "";
			}
			try
			{
				VIA_KMField = Int64.Parse(Item["VIA_KM"].GetFormattedValue(), CultureInfo.CurrentCulture);
			}
			catch
			{
				VIA_KMField = 0;
			}
			try
			{
				VIA_CORField = Item["VIA_COR"].GetFormattedValue();
			}
			catch
			{
				VIA_CORField = "";
			}
			try
			{
				VIA_TIPOField = Item["VIA_TIPO"].GetFormattedValue();
			}
			catch
			{
				VIA_TIPOField = "";
			}
			try
			{
				VIA_ANOField = Int64.Parse(Item["VIA_ANO"].GetFormattedValue(), CultureInfo.CurrentCulture);
			}
			catch
			{
				VIA_ANOField = 0;
			}
			try
			{
				VIA_ANO_MODELOField = Int64.Parse(Item["VIA_ANO_MODELO"].GetFormattedValue(), CultureInfo.CurrentCulture);
			}
			catch
			{
				VIA_ANO_MODELOField = 0;
			}
			try
			{
				VIA_DATA_AQUISICAOField = DateTime.Parse(Item["VIA_DATA_AQUISICAO"].GetFormattedValue(), CultureInfo.CurrentCulture);
			}
			catch
			{
				VIA_DATA_AQUISICAOField = null;
			}
			try
			{
				VIA_VALORField = double.Parse(Item["VIA_VALOR"].GetFormattedValue(), CultureInfo.CurrentCulture);
			}
			catch
			{
				VIA_VALORField = 0;
			}
			try
			{
				VIA_N_PATRIMONIOField = Int64.Parse(Item["VIA_N_PATRIMONIO"].GetFormattedValue(), CultureInfo.CurrentCulture);
			}
			catch
			{
				VIA_N_PATRIMONIOField = 0;
			}
			try
			{
				VIA_STATUSField = Int64.Parse(Item["VIA_STATUS"].GetFormattedValue(), CultureInfo.CurrentCulture);
			}
			catch
			{
				VIA_STATUSField = 0;
			}
			PageProvider.AliasVariables.Add("PesquisaValorField", PesquisaValorField);
			PageProvider.AliasVariables.Add("VIA_IDField", VIA_IDField);
			PageProvider.AliasVariables.Add("VIA_VIATURAField", VIA_VIATURAField);
			PageProvider.AliasVariables.Add("VIA_MARCAField", VIA_MARCAField);
			PageProvider.AliasVariables.Add("VIA_MODELOField", VIA_MODELOField);
			PageProvider.AliasVariables.Add("VIA_VERSAOField", VIA_VERSAOField);
			PageProvider.AliasVariables.Add("VIA_PLACAField", VIA_PLACAField);
			PageProvider.AliasVariables.Add("VIA_PREFIXOField", VIA_PREFIXOField);
			PageProvider.AliasVariables.Add("VIA_COMBUSTIVELField", VIA_COMBUSTIVELField);
			PageProvider.AliasVariables.Add("VIA_RENAVANField", VIA_RENAVANField);
			PageProvider.AliasVariables.Add("VIA_CHASSIField", VIA_CHASSIField);
			PageProvider.AliasVariables.Add("VIA_KMField", VIA_KMField);
			PageProvider.AliasVariables.Add("VIA_CORField", VIA_CORField);
			PageProvider.AliasVariables.Add("VIA_TIPOField", VIA_TIPOField);
			PageProvider.AliasVariables.Add("VIA_ANOField", VIA_ANOField);
			PageProvider.AliasVariables.Add("VIA_ANO_MODELOField", VIA_ANO_MODELOField);
			PageProvider.AliasVariables.Add("VIA_DATA_AQUISICAOField", VIA_DATA_AQUISICAOField);
			PageProvider.AliasVariables.Add("VIA_VALORField", VIA_VALORField);
			PageProvider.AliasVariables.Add("VIA_N_PATRIMONIOField", VIA_N_PATRIMONIOField);
			PageProvider.AliasVariables.Add("VIA_STATUSField", VIA_STATUSField);
			// The page itself is exposed to alias consumers under "BasePage".
			PageProvider.AliasVariables.Add("BasePage", this);
		}
		#endregion

		#region Eventos
		/// <summary>
		/// Builds the edit URL from the current VIA_ID. For example, 42 gives
		/// "Cadastro_de_Viaturas.aspx?Param_id_viatura=42". On a first load this is emitted as a
		/// startup script, and on postbacks it goes into the AJAX response scripts. A missing item
		/// or a VIA_ID outside Int32 range throws, and the message is shown through PageErrors.
		/// </summary>
		protected void ___Button2_OnClick(object sender, EventArgs e)
		{
			try
			{
				// The ID comes from the provider's current item, which DataPage_Load
				// positioned on the clicked row.
				string navURL = "Cadastro_de_Viaturas.aspx?Param_id_viatura=" + Convert.ToInt32(this.PageProvider.Repeater1RepeaterProvider.DataProvider.Item["VIA_ID"].GetValue()).ToString();
				if (!IsPostBack) ClientScript.RegisterStartupScript(this.GetType(), "OnClick_WindowHome", "<script>NavigateTargetByReference('" + navURL + "','WindowHome', { Modal: false, Center: true });</script>");
				else this.AjaxPanel.ResponseScripts.Add("NavigateTargetByReference('" + navURL + "','WindowHome', { Modal: false, Center: true });");
			}
			catch (Exception error)
			{
				PageErrors.Add("Error", error.Message);
				ShowErrors();
			}
		}

		/// <summary>
		/// Same navigation as ___Button2_OnClick, reading the VIA_ID of the row that DataPage_Load
		/// located.
		/// </summary>
		protected void ___Button3_OnClick(object sender, EventArgs e)
		{
			try
			{
				string navURL = "Cadastro_de_Viaturas.aspx?Param_id_viatura=" + Convert.ToInt32(this.PageProvider.Repeater1RepeaterProvider.DataProvider.Item["VIA_ID"].GetValue()).ToString();
				if (!IsPostBack) ClientScript.RegisterStartupScript(this.GetType(), "OnClick_WindowHome", "<script>NavigateTargetByReference('" + navURL + "','WindowHome', { Modal: false, Center: true });</script>");
				else this.AjaxPanel.ResponseScripts.Add("NavigateTargetByReference('" + navURL + "','WindowHome', { Modal: false, Center: true });");
			}
			catch (Exception error)
			{
				PageErrors.Add("Error", error.Message);
				ShowErrors();
			}
		}

		/// <summary>
		/// Binding here, after Load and after postback event handlers, lets pager clicks and the
		/// current search text take effect in the same request.
		/// </summary>
		protected override void OnLoadComplete(EventArgs e)
		{
			StartListControls();
			base.OnLoadComplete(e);
		}

		/// <summary>
		/// Moves Provider to a record in one of two ways. A DataRow is located directly. Any other
		/// value is looked up as a key in Repeaterindex, and its stored string is split on '§' into
		/// name=value pairs, each cut at the first '=', and passed to FindRecord. Example:
		/// "VIA_ID=42" gives the filter {VIA_ID: "42"}. A key that is not present leaves the
		/// provider where it was.
		/// </summary>
		public void DataListProviderSinc(object LineIndex, System.Collections.Hashtable Repeaterindex, zentatro.DataProviders.GeneralDataProvider Provider)
		{
			if (LineIndex is DataRow)
			{
				Provider.LocateRecordByRow((DataRow)LineIndex);
			}
			else
			{
				if (Repeaterindex.Count > 0 && Repeaterindex.ContainsKey(LineIndex))
				{
					Dictionary<string, object> Filters = new Dictionary<string, object>();
					foreach (string KeyValue in Repeaterindex[LineIndex].ToString().Split('§'))
					{
						Filters.Add(KeyValue.Substring(0, KeyValue.IndexOf("=")), KeyValue.Substring(KeyValue.IndexOf("=") + 1));
					}
					Provider.FindRecord(Filters);
				}
			}

		}

		/// <summary>
		/// On postback, finds which repeater item raised the event so the provider points at that
		/// row before the click handlers read it.
		/// </summary>
		private void DataPage_Load(object sender, EventArgs e)
		{
			if (IsPostBack)
			{
				string eventTarget = Request["__EVENTTARGET"];
				int posX = eventTarget.LastIndexOf("$");
				// A target with no '$' does not name a repeater child, so the control ID is looked
				// for inside the AJAX event argument instead.
				if (posX == -1)
				{
					eventTarget = Request["__EVENTARGUMENT"];
					int targetStart = eventTarget.LastIndexOf("|TargetControl:");
					if (targetStart > -1)
					{
						// Pulls the control ID out of an AJAX argument shaped like
						// "...|TargetControl:<id>|...". 15 is the length of "|TargetControl:", so
						// the ID starts at targetStart + 15 and runs to the next '|' or to the end.
						// Example: "x|TargetControl:Repeater1$ctl01$B|y" with targetStart 1 gives
						// start 16 and length 18, which yields "Repeater1$ctl01$B".
						posX = eventTarget.IndexOf("|", targetStart + 1) > -1 ? eventTarget.IndexOf("|", targetStart + 1) - 15 - targetStart : eventTarget.Length - 15 - targetStart;
						eventTarget = eventTarget.Substring(targetStart + 15, posX);
					}
				}
				posX = eventTarget.LastIndexOf("$");
				// Only events from inside Repeater1 are handled here.
				if (eventTarget.StartsWith("Repeater1$") && posX != -1)
				{
					PageShow(zentatro.DataProviders.FormPositioningEnum.Current);
					// Drops the control's own ID, then trims trailing segments until one '$'
					// remains, leaving the item UniqueID used as the key in Repeater1Index.
					// Example: "Repeater1$ctl03$Panel$Button2" becomes "Repeater1$ctl03$Panel" and
					// then "Repeater1$ctl03".
					String newEventTarget = eventTarget.Substring(0, posX);
					while (newEventTarget.Where(c => c.Equals('$')).Count() > 1) newEventTarget = newEventTarget.Substring(0, newEventTarget.LastIndexOf("$"));
					DataListProviderSinc(newEventTarget, Repeater1Index, PageProvider.Repeater1RepeaterProvider.DataProvider);
				}
			}
		}

		/// <summary>
		/// Forwards server command requests to the local handler unchanged.
		/// </summary>
		public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters)
		{
			ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
		}

		#endregion

	}
}
