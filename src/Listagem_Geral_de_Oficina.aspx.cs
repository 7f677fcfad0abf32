/*
 * Shows a searchable, paged list of records from the tb_oficina table in a Repeater, with a search
 * box whose text filters six columns at once. On each postback, DataPage_Load first finds which
 * repeater row raised the event and moves the row provider onto that row's record, so row button
 * handlers can read its OFIC_ID and open Cadastro_de_Oficinas.aspx. Pager clicks then change the
 * page number kept in ViewState. Finally OnLoadComplete rebuilds the filter, fetches the current
 * page, and rebinds the repeater. While it binds, it rebuilds the ViewState map from each item's
 * UniqueID to its key, which the next postback reads.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using COMPONENTS.Data;
using zentatro;
using zentatro.DataProviders;

namespace zentatro.DataPages
{
    public class Listagem_Geral_de_Oficina : GeneralDataPage, IRequiresSessionState
    {
        /// <summary>
        /// Search text copied from txtPesquisa by InitializeAlias; StartListControls puts it into
        /// the LIKE filter. If InitializeAlias has not run in this request, it keeps its empty
        /// initializer.
        /// </summary>
        public string PesquisaValorField = "";
        /// <summary>
        /// OFIC_IDField through OFIC_OBSERVACAOField are typed copies of the current record's
        /// columns, refilled on every InitializeAlias call. They fall back to "" or 0 when a column
        /// is missing or does not parse.
        /// </summary>
        public long OFIC_IDField = 0;
        public string OFIC_RAZAO_SOCIALField = "";
        public string OFIC_FANTASIAField = "";
        public string OFIC_CNPJField = "";
        public string OFIC_INS_ESTADUALField = "";
        public string OFIC_INS_MUNICIPALField = "";
        public string OFIC_TIPO_LOGRADOUROField = "";
        public string OFIC_ENDERECOField = "";
        public string OFIC_BAIRROField = "";
        public string OFIC_CIDADEField = "";
        public string OFIC_UFField = "";
        public string OFIC_CEPField = "";
        public long OFIC_TELEFONEField = 0;
        public string OFIC_EMAILField = "";
        public string OFIC_OBSERVACAOField = "";
        /// <summary>
        /// Created by CreateProvider; gives access to the main provider and to the repeater's data
        /// provider used for filtering, paging and row lookup.
        /// </summary>
        protected Listagem_Geral_de_OficinaPageProvider PageProvider;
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

        public override string FormID
        {
            get
            {
                return "23717";
            }
        }

        public override string TableName
        {
            get
            {
                return "tb_oficina";
            }
        }

        public override string DatabaseName
        {
            get
            {
                return "gcm";
            }
        }

        public override string PageName
        {
            get
            {
                return "Listagem_Geral_de_Oficina.aspx";
            }
        }

        public override string ProjectID
        {
            get
            {
                return "1E7059CF";
            }
        }

        public override string TableParameters
        {
            get
            {
                return "false";
            }
        }

        public override bool PageInsert
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// CanEdit, CanInsert and CanDelete are computed on each read from the base validation
        /// methods. CanView is fixed to true, but StartListControls still checks
        /// Utility.CheckAllowView before showing rows.
        /// </summary>
        public override bool CanEdit
        {
            get
            {
                return UpdateValidation();
            }
        }

        public override bool CanInsert
        {
            get
            {
                return InsertValidation();
            }
        }

        public override bool CanDelete
        {
            get
            {
                return DeleteValidation();
            }
        }

        public override bool CanView
        {
            get
            {
                return true;
            }
        }

        public override bool OpenInEditMode
        {
            get
            {
                return false;
            }
        }

        public override void CreateProvider()
        {
            PageProvider = new Listagem_Geral_de_OficinaPageProvider(this);
        }

        private void InitializePageContent()
        {
        }

        protected override void OnInit(EventArgs e)
        {
            // The base page gets the panel and error label here, before base.OnInit, so they are
            // already set during the rest of the lifecycle.
            AjaxPanel = MainAjaxPanel;
            // On asynchronous postbacks the client script is queued to run InitializeClient after
            // a 100 ms setTimeout delay, giving the updated markup time to be in place.
            if (IsPostBack)
                AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");

            ErrorLabel = labError;
            if (!PageInsert)
                DisableEnableContros(false);

            // DataPage_Load is attached before base.OnInit runs. It handles Load, which ASP.NET
            // raises before postback event handlers, so the provider is already on the clicked row
            // when a button handler runs.
            Load += DataPage_Load;
            base.OnInit(e);
        }

        /// <summary>
        /// Builds the repeater's content for this request. It clears the key map, sets the filter,
        /// lets the pager controller choose the page and return its rows, then binds. It runs from
        /// OnLoadComplete, after pager clicks have updated Repeater1_PageNumber.
        /// </summary>
        private void StartListControls()
        {
            // Replacing the map drops keys from the previous binding. DataPage_Load has already
            // read the old map during Load, so the reset comes after it is needed.
            Repeater1Index = new Hashtable();

            PageProvider.Repeater1RepeaterProvider.DataProvider.PrepareSelectCountCommands();

            if (!Utility.CheckAllowView(this))
                PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "1 = 2";
            else
            {
                try
                {
                    // Each column is matched with LIKE against the search text wrapped in % on
                    // both sides, and the six tests are joined with OR. Search "Auto" matches any
                    // row with "Auto" anywhere in the razão social, fantasia, CNPJ, inscrição
                    // estadual, bairro or cidade. An empty search gives '%%', which matches every
                    // row with a non-null value in one of those columns.
                    PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = @"(((((" + Dao.PoeColAspas("OFIC_RAZAO_SOCIAL") + @" LIKE " + Dao.ToSql(string.Concat("%", PesquisaValorField, "%"), FieldType.VarChar) + @" ) or  " + Dao.PoeColAspas("OFIC_FANTASIA") + @" LIKE " + Dao.ToSql(string.Concat("%", PesquisaValorField, "%"), FieldType.VarChar) + @" ) or  " + Dao.PoeColAspas("OFIC_CNPJ") + @" LIKE " + Dao.ToSql(string.Concat("%", PesquisaValorField, "%"), FieldType.VarChar) + @" ) or  " + Dao.PoeColAspas("OFIC_INS_ESTADUAL") + @" LIKE " + Dao.ToSql(string.Concat("%", PesquisaValorField, "%"), FieldType.VarChar) + @" ) or  " + Dao.PoeColAspas("OFIC_BAIRRO") + @" LIKE " + Dao.ToSql(string.Concat("%", PesquisaValorField, "%"), FieldType.VarChar) + @" ) or  " + Dao.PoeColAspas("OFIC_CIDADE") + @" LIKE " + Dao.ToSql(string.Concat("%", PesquisaValorField, "%"), FieldType.VarChar) + "";
                }
                catch
                {
                    // If building the filter throws, the empty-result filter is used instead of
                    // letting the exception end the request.
                    PageProvider.Repeater1RepeaterProvider.DataProvider.FiltroAtual = "1 = 2";
                }
            }

            int pagenum = Repeater1_PageNumber;
            // The page number is passed by ref, and ControlPagesButtons may change it. Whatever
            // comes back is saved, so a value like -1 from the "L" button is replaced by what the
            // controller settled on.
            Repeater1.DataSource = RepeaterPagerControler.ControlPagesButtons(Pager1, 5, 15, ref pagenum, true, true, PageProvider.Repeater1RepeaterProvider.DataProvider);
            Repeater1_PageNumber = pagenum;
            // The handler is attached once per StartListControls call, which runs once per
            // request, so each item is processed a single time.
            Repeater1.ItemDataBound += new RepeaterItemEventHandler(Repeater1_ItemDataBound);
            Repeater1.DataBind();
        }

        /// <summary>
        /// Zero-based current page of the repeater, kept in ViewState across postbacks; it reads as
        /// 0 before any value is stored.
        /// </summary>
        public int Repeater1_PageNumber
        {
            get
            {
                if (ViewState["Repeater1_PageNumber"] != null)
                    return (int)ViewState["Repeater1_PageNumber"];
                else
                    return 0;
            }
            set
            {
                ViewState["Repeater1_PageNumber"] = value;
            }
        }

        /// <summary>
        /// Maps a pager button's CommandArgument to a new page number. F sets 0. P steps back but
        /// not below 0. N steps forward with no upper bound here. L sets -1. Any other argument
        /// that parses as an integer is used as the page. Anything else leaves the page unchanged.
        /// </summary>
        public void __Pager1__Click(object sender, EventArgs e)
        {
            int Pagenumber;
            // Letters are compared after ToUpper, so "f" and "F" both jump to the first page.
            switch (((Button)sender).CommandArgument.ToUpper())
            {
                case "F":
                    Repeater1_PageNumber = 0;
                    return;
                case "P":
                    if (Repeater1_PageNumber > 0)
                        Repeater1_PageNumber -= 1;
                    return;
                case "N":
                    Repeater1_PageNumber += 1;
                    return;
                case "L":
                    Repeater1_PageNumber = -1;
                    return;
            }

            if (int.TryParse(((Button)sender).CommandArgument, out Pagenumber))
            {
                Repeater1_PageNumber = Pagenumber;
            }
        }

        /// <summary>
        /// Maps each repeater item's UniqueID to a key string such as "OFIC_ID=17". It is kept in
        /// ViewState so the next postback can find which record a clicked row stood for. It is null
        /// until StartListControls first assigns it.
        /// </summary>
        public Hashtable Repeater1Index
        {
            get
            {
                if (ViewState["Repeater1Index"] != null)
                {
                    return (Hashtable)ViewState["Repeater1Index"];
                }
                else
                    return null;
            }
            set
            {
                ViewState["Repeater1Index"] = value;
            }
        }

        /// <summary>
        /// Fills one repeater item and records its key. For data items, it moves the row provider
        /// onto the row, stores the key under the item's UniqueID, and then writes each column into
        /// that template's labels.
        /// </summary>
        private void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            Object DataItem = e.Item.DataItem;
            // Data bound from a DataView arrives as DataRowView; unwrapping it to its DataRow lets
            // the provider locate the row directly. Header items carry no data and leave Record
            // null.
            if (DataItem is System.Data.DataRowView)
                DataItem = ((System.Data.DataRowView)DataItem).Row;

            DataRow Record = DataItem as DataRow;

            if (Record != null)
            {
                DataListProviderSinc(Record, null, PageProvider.Repeater1RepeaterProvider.DataProvider);
                // Example: an item with UniqueID "Repeater1$ctl03" bound to OFIC_ID 17 stores
                // "OFIC_ID=17" under "Repeater1$ctl03".
                Repeater1Index[e.Item.UniqueID] = "OFIC_ID=" + Record["OFIC_ID"].ToString();
            }

            switch (e.Item.ItemType)
            {
                case ListItemType.Header:
                    break;
                // Item and AlternatingItem templates use different label IDs (Label3… and Label4…)
                // but show the same columns with the same masks. A change to one branch needs the
                // same change in the other.
                case ListItemType.Item:
                    if (Record != null)
                    {
                        RadLabel Label3 = e.Item.FindControl("Label3") as RadLabel;
                        Label3.Text = Record["OFIC_ID"].ToString();
                        // Angle brackets are replaced before the mask is applied, so the mask
                        // works on the escaped text.
                        Label3.Text = Label3.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        Label3.Text = Mask.ApplyMask(Label3.Text, "9999999999", "NUMBER");
                        RadLabel Label6 = e.Item.FindControl("Label6") as RadLabel;
                        Label6.Text = Record["OFIC_RAZAO_SOCIAL"].ToString();
                        Label6.Text = Label6.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        RadLabel Label9 = e.Item.FindControl("Label9") as RadLabel;
                        Label9.Text = Record["OFIC_FANTASIA"].ToString();
                        Label9.Text = Label9.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        RadLabel Label12 = e.Item.FindControl("Label12") as RadLabel;
                        Label12.Text = Record["OFIC_CNPJ"].ToString();
                        Label12.Text = Label12.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        Label12.Text = Mask.ApplyMask(Label12.Text, "99.999.999/9999-99", "TEXT");
                        RadLabel Label15 = e.Item.FindControl("Label15") as RadLabel;
                        Label15.Text = Record["OFIC_INS_ESTADUAL"].ToString();
                        Label15.Text = Label15.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        RadLabel Label18 = e.Item.FindControl("Label18") as RadLabel;
                        Label18.Text = Record["OFIC_INS_MUNICIPAL"].ToString();
                        Label18.Text = Label18.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        RadLabel Label21 = e.Item.FindControl("Label21") as RadLabel;
                        Label21.Text = Record["OFIC_BAIRRO"].ToString();
                        Label21.Text = Label21.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        Label21.Text = Mask.ApplyMask(Label21.Text, "@!", "TEXT");
                        RadLabel Label24 = e.Item.FindControl("Label24") as RadLabel;
                        Label24.Text = Record["OFIC_CIDADE"].ToString();
                        Label24.Text = Label24.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        Label24.Text = Mask.ApplyMask(Label24.Text, "@!", "TEXT");
                        RadLabel Label27 = e.Item.FindControl("Label27") as RadLabel;
                        Label27.Text = Record["OFIC_TELEFONE"].ToString();
                        Label27.Text = Label27.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        // OFIC_TELEFONE is formatted as a number with the "(99) 9999-9999" mask.
                        Label27.Text = Mask.ApplyMask(Label27.Text, "(99) 9999-9999", "NUMBER");
                    }
                    break;
                case ListItemType.AlternatingItem:
                    if (Record != null)
                    {
                        RadLabel Label4 = e.Item.FindControl("Label4") as RadLabel;
                        Label4.Text = Record["OFIC_ID"].ToString();
                        Label4.Text = Label4.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        Label4.Text = Mask.ApplyMask(Label4.Text, "9999999999", "NUMBER");
                        RadLabel Label7 = e.Item.FindControl("Label7") as RadLabel;
                        Label7.Text = Record["OFIC_RAZAO_SOCIAL"].ToString();
                        Label7.Text = Label7.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        RadLabel Label10 = e.Item.FindControl("Label10") as RadLabel;
                        Label10.Text = Record["OFIC_FANTASIA"].ToString();
                        Label10.Text = Label10.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        RadLabel Label13 = e.Item.FindControl("Label13") as RadLabel;
                        Label13.Text = Record["OFIC_CNPJ"].ToString();
                        Label13.Text = Label13.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        Label13.Text = Mask.ApplyMask(Label13.Text, "99.999.999/9999-99", "TEXT");
                        RadLabel Label16 = e.Item.FindControl("Label16") as RadLabel;
                        Label16.Text = Record["OFIC_INS_ESTADUAL"].ToString();
                        Label16.Text = Label16.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        RadLabel Label19 = e.Item.FindControl("Label19") as RadLabel;
                        Label19.Text = Record["OFIC_INS_MUNICIPAL"].ToString();
                        Label19.Text = Label19.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        RadLabel Label22 = e.Item.FindControl("Label22") as RadLabel;
                        Label22.Text = Record["OFIC_BAIRRO"].ToString();
                        Label22.Text = Label22.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        Label22.Text = Mask.ApplyMask(Label22.Text, "@!", "TEXT");
                        RadLabel Label25 = e.Item.FindControl("Label25") as RadLabel;
                        Label25.Text = Record["OFIC_CIDADE"].ToString();
                        Label25.Text = Label25.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        Label25.Text = Mask.ApplyMask(Label25.Text, "@!", "TEXT");
                        RadLabel Label28 = e.Item.FindControl("Label28") as RadLabel;
                        Label28.Text = Record["OFIC_TELEFONE"].ToString();
                        Label28.Text = Label28.Text.Replace("<", "&lt;").Replace(">", "&gt;");
                        Label28.Text = Mask.ApplyMask(Label28.Text, "(99) 9999-9999", "NUMBER");
                    }
                    break;
            }
        }

        /// <summary>
        /// Sends the repeater back to its first page. It clears only the page number; the filter is
        /// rebuilt on the next StartListControls call.
        /// </summary>
        public override void ResetRepeaterList()
        {
            Repeater1_PageNumber = 0;
        }

        /// <summary>
        /// Makes no change to the item itself: the state test has an empty body. It only refreshes
        /// the alias values from the item and the search box.
        /// </summary>
        public override void UpdateItemFromControl(GeneralDataProviderItem Item)
        {
            if (PageState != FormStateEnum.Normal && IsPostBack)
            {
            }

            InitializeAlias(Item);
        }

        /// <summary>
        /// In Normal state the item is the main provider's current record at PageNumber. In other
        /// states it is the one PageProvider.GetDataProviderItem returns. With validation on,
        /// aliases are refreshed first, auxiliary tables are filled only for Insert, and then the
        /// item is validated. Its errors are collected when it is not null.
        /// </summary>
        public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation)
        {
            GeneralDataProviderItem Item = PageProvider.GetDataProviderItem(DataProvider);
            if (PageState != FormStateEnum.Normal)
            {
            }
            else
            {
                Item = PageProvider.MainProvider.DataProvider.SelectItem(PageNumber, FormPositioningEnum.Current);
            }

            if (EnableValidation)
            {
                InitializeAlias(Item);
                if (PageState == FormStateEnum.Insert)
                {
                    this.FillAuxiliarTables();
                }

                PageProvider.Validate(Item);
            }

            if (Item != null)
                PageErrors.Add(Item.Errors);
            return Item;
        }

        public override void DefineMask()
        {
        }

        /// <summary>
        /// Sets up the search box through Utility.SetControlTabOnEnter when the page's start
        /// scripts are defined.
        /// </summary>
        public override void DefineStartScripts()
        {
            Utility.SetControlTabOnEnter(txtPesquisa);
        }

        public override void DisableEnableContros(bool Action)
        {
        }

        public override void ClearFields(bool ShouldClearFields)
        {
            if (ShouldClearFields)
            {
            }
            // Controls are disabled only when the page does not allow inserting and is in Normal
            // state. Otherwise they are enabled. DisableEnableContros has an empty body here, so
            // either way nothing changes on this page.
            if (!PageInsert && PageState == FormStateEnum.Normal)
                DisableEnableContros(false);
            else
                DisableEnableContros(true);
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
            // Escapes angle brackets in Label1's text.
            Label1.Text = Label1.Text.Replace("<", "&lt;");
            Label1.Text = Label1.Text.Replace(">", "&gt;");
        }

        public override void DefinePageContent(GeneralDataProviderItem Item)
        {
            // The search box gets its masks before base.DefinePageContent runs.
            ApplyMasks(txtPesquisa);
            InitializePageContent();
            base.DefinePageContent(Item);
        }

        public override void InitializeAlias(GeneralDataProviderItem Item)
        {
            // A new dictionary on every call keeps the Add calls below from throwing on duplicate
            // keys when InitializeAlias runs more than once in a request.
            PageProvider.AliasVariables = new Dictionary<string, object>();
            try
            {
                // The search text is read from the control, not the record, so it is current even
                // when Item holds no row.
                PesquisaValorField = txtPesquisa.Text;
            }
            catch
            {
                PesquisaValorField = "";
            }

            try
            {
                // The numeric fields are parsed from the formatted value with the current culture.
                // Text that is not a plain integer, such as "abc", throws and is replaced by 0.
                OFIC_IDField = long.Parse(Item["OFIC_ID"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
            }
            catch
            {
                OFIC_IDField = 0;
            }

            try
            {
                OFIC_RAZAO_SOCIALField = Item["OFIC_RAZAO_SOCIAL"].GetFormattedValue();
            }
            catch
            {
                OFIC_RAZAO_SOCIALField = "";
            }

            try
            {
                OFIC_FANTASIAField = Item["OFIC_FANTASIA"].GetFormattedValue();
            }
            catch
            {
                OFIC_FANTASIAField = "";
            }

            try
            {
                OFIC_CNPJField = Item["OFIC_CNPJ"].GetFormattedValue();
            }
            catch
            {
                OFIC_CNPJField = "";
            }

            try
            {
                OFIC_INS_ESTADUALField = Item["OFIC_INS_ESTADUAL"].GetFormattedValue();
            }
            catch
            {
                OFIC_INS_ESTADUALField = "";
            }

            try
            {
                OFIC_INS_MUNICIPALField = Item["OFIC_INS_MUNICIPAL"].GetFormattedValue();
            }
            catch
            {
                OFIC_INS_MUNICIPALField = "";
            }

            try
            {
                OFIC_TIPO_LOGRADOUROField = Item["OFIC_TIPO_LOGRADOURO"].GetFormattedValue();
            }
            catch
            {
                OFIC_TIPO_LOGRADOUROField = "";
            }

            try
            {
                OFIC_ENDERECOField = Item["OFIC_ENDERECO"].GetFormattedValue();
            }
            catch
            {
                OFIC_ENDERECOField = "";
            }

            try
            {
                OFIC_BAIRROField = Item["OFIC_BAIRRO"].GetFormattedValue();
            }
            catch
            {
                OFIC_BAIRROField = "";
            }

            try
            {
                OFIC_CIDADEField = Item["OFIC_CIDADE"].GetFormattedValue();
            }
            catch
            {
                OFIC_CIDADEField = "";
            }

            try
            {
                OFIC_UFField = Item["OFIC_UF"].GetFormattedValue();
            }
            catch
            {
                OFIC_UFField = "";
            }

            try
            {
                OFIC_CEPField = Item["OFIC_CEP"].GetFormattedValue();
            }
            catch
            {
                OFIC_CEPField = "";
            }

            try
            {
                OFIC_TELEFONEField = long.Parse(Item["OFIC_TELEFONE"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
            }
            catch
            {
                OFIC_TELEFONEField = 0;
            }

            try
            {
                OFIC_EMAILField = Item["OFIC_EMAIL"].GetFormattedValue();
            }
            catch
            {
                OFIC_EMAILField = "";
            }

            try
            {
                OFIC_OBSERVACAOField = Item["OFIC_OBSERVACAO"].GetFormattedValue();
            }
            catch
            {
                OFIC_OBSERVACAOField = "";
            }


            PageProvider.AliasVariables.Add("PesquisaValorField", PesquisaValorField);
            PageProvider.AliasVariables.Add("OFIC_IDField", OFIC_IDField);
            PageProvider.AliasVariables.Add("OFIC_RAZAO_SOCIALField", OFIC_RAZAO_SOCIALField);
            PageProvider.AliasVariables.Add("OFIC_FANTASIAField", OFIC_FANTASIAField);
            PageProvider.AliasVariables.Add("OFIC_CNPJField", OFIC_CNPJField);
            PageProvider.AliasVariables.Add("OFIC_INS_ESTADUALField", OFIC_INS_ESTADUALField);
            PageProvider.AliasVariables.Add("OFIC_INS_MUNICIPALField", OFIC_INS_MUNICIPALField);
            PageProvider.AliasVariables.Add("OFIC_TIPO_LOGRADOUROField", OFIC_TIPO_LOGRADOUROField);
            PageProvider.AliasVariables.Add("OFIC_ENDERECOField", OFIC_ENDERECOField);
            PageProvider.AliasVariables.Add("OFIC_BAIRROField", OFIC_BAIRROField);
            PageProvider.AliasVariables.Add("OFIC_CIDADEField", OFIC_CIDADEField);
            PageProvider.AliasVariables.Add("OFIC_UFField", OFIC_UFField);
            PageProvider.AliasVariables.Add("OFIC_CEPField", OFIC_CEPField);
            PageProvider.AliasVariables.Add("OFIC_TELEFONEField", OFIC_TELEFONEField);
            PageProvider.AliasVariables.Add("OFIC_EMAILField", OFIC_EMAILField);
            PageProvider.AliasVariables.Add("OFIC_OBSERVACAOField", OFIC_OBSERVACAOField);
            // Besides the field values, the page itself is exposed under "BasePage" to code that
            // reads AliasVariables.
            PageProvider.AliasVariables.Add("BasePage", this);
        }

        /// <summary>
        /// Opens the edit page for the row whose button was clicked. DataPage_Load has already
        /// moved the repeater provider onto that row. With OFIC_ID 17 the target is
        /// "Cadastro_de_Oficinas.aspx?ParamOficinas=17".
        /// </summary>
        protected void ___Button2_OnClick(object sender, EventArgs e)
        {
            try
            {
                // Convert.ToInt32 throws for an id outside the int range, or for a value that
                // cannot be converted. The catch below turns that, like any other failure, into a
                // page error instead of a navigation.
                string[] pageParameters = { "Cadastro_de_Oficinas.aspx?ParamOficinas=" + Convert.ToInt32(PageProvider.Repeater1RepeaterProvider.DataProvider.Item["OFIC_ID"].GetValue()).ToString() };
                this.PageNavigate(pageParameters);
            }
            catch (Exception ex)
            {
                PageErrors.Add("Error", ex.Message);
                ShowErrors();
            }
        }

        /// <summary>
        /// Same navigation as ___Button2_OnClick, for a second button. It relies on the same
        /// provider position set during Load.
        /// </summary>
        protected void ___Button3_OnClick(object sender, EventArgs e)
        {
            try
            {
                string[] pageParameters = { "Cadastro_de_Oficinas.aspx?ParamOficinas=" + Convert.ToInt32(PageProvider.Repeater1RepeaterProvider.DataProvider.Item["OFIC_ID"].GetValue()).ToString() };
                this.PageNavigate(pageParameters);
            }
            catch (Exception ex)
            {
                PageErrors.Add("Error", ex.Message);
                ShowErrors();
            }
        }

        protected override void OnLoadComplete(EventArgs e)
        {
            // Binding happens here rather than in Load, so search and pager event handlers have
            // already updated the search text and page number.
            StartListControls();
            base.OnLoadComplete(e);
        }

        /// <summary>
        /// Moves Provider onto one record. With a DataRow it locates that row directly. With any
        /// other key it looks the key up in Repeaterindex, which must then be non-null. The stored
        /// string is split on '§' into pairs, each split at its first '='. "OFIC_ID=17" gives
        /// {OFIC_ID: "17"}, and "A=1§B=2" would give two keys. A key that is not in the map leaves
        /// the provider where it was.
        /// </summary>
        public void DataListProviderSinc(Object LineIndex, Hashtable Repeaterindex, GeneralDataProvider Provider)
        {
            if (LineIndex is DataRow)
            {
                Provider.LocateRecordByRow((DataRow)LineIndex);
            }
            else
            {
                if (Repeaterindex.Count > 0 && Repeaterindex.ContainsKey(LineIndex))
                {
                    Dictionary<string, object> FieldKeyValues = new Dictionary<string, object>();
                    string[] fieldkeyvaluepair = Repeaterindex[LineIndex].ToString().Split('§');
                    foreach (string fieldkey in fieldkeyvaluepair)
                    {
                        FieldKeyValues.Add(fieldkey.Substring(0, fieldkey.IndexOf("=")), fieldkey.Substring(fieldkey.IndexOf("=") + 1));
                    }

                    Provider.FindRecord(FieldKeyValues);
                }
            }
        }

        /// <summary>
        /// On postback, finds the control that raised the event and, when it lies inside Repeater1,
        /// positions the row provider on that row's record before any click handler runs.
        /// </summary>
        private void DataPage_Load(Object sender, EventArgs e)
        {
            if (IsPostBack)
            {
                string eventtarget = Request["__EVENTTARGET"];
                // The target is normally the posting control's UniqueID. When it contains no '$',
                // the code looks in __EVENTARGUMENT for a "|TargetControl:" marker, which is 15
                // characters long.
                int Sep = eventtarget.LastIndexOf("$");

                if (Sep == -1)
                {
                    eventtarget = Request["__EVENTARGUMENT"];
                    int TargetStart = eventtarget.LastIndexOf("|TargetControl:");
                    if (TargetStart > -1)
                    {
                        // Takes the text after the marker up to the next '|' or the end of the
                        // string. From "x|TargetControl:Repeater1$ctl03$Button2|y", with the
                        // marker at index 1, the substring starts at 16 and ends before the last
                        // '|', giving "Repeater1$ctl03$Button2".
                        Sep = eventtarget.IndexOf("|", TargetStart + 1) > -1 ? eventtarget.IndexOf("|", TargetStart + 1) - 15 - TargetStart : eventtarget.Length - 15 - TargetStart;
                        eventtarget = eventtarget.Substring(TargetStart + 15, Sep);
                    }
                }
                Sep = eventtarget.LastIndexOf("$");
                if (eventtarget.StartsWith("Repeater1$") && Sep != -1)
                {
                    // The current record is shown before the provider is repositioned.
                    this.PageShow(FormPositioningEnum.Current);
                    // Removing the last segment, and then trimming until only one '$' remains,
                    // reduces "Repeater1$ctl03$Panel$Button2" to "Repeater1$ctl03". That is the
                    // item UniqueID under which Repeater1_ItemDataBound stored the key.
                    string DataPosition = eventtarget.Substring(0, Sep);
                    while (DataPosition.Count(c => c.Equals('$')) > 1) DataPosition = DataPosition.Substring(0, DataPosition.LastIndexOf("$"));
                    DataListProviderSinc(DataPosition, Repeater1Index, PageProvider.Repeater1RepeaterProvider.DataProvider);
                }
            }
        }

        /// <summary>
        /// Server commands are all handled locally, with the same name, target and parameters.
        /// </summary>
        public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters)
        {
            ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
        }

    }
}
