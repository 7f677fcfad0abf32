using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using zentatro.DataProviders;

namespace zentatro
{
	/// <summary>
	/// Base of the data pages. On every request it builds the page's record from its controls
	/// (LoadItemFromControl, then UpdateItemFromControl, which sets the page's alias fields), so
	/// the posted values are known before the page's own Load and LoadComplete work; it shows
	/// PageErrors in ErrorLabel, and includes the client script js/zentatro.js.
	/// </summary>
	public abstract class GeneralDataPage : Page
	{
		public GeneralPageProvider PageProvider;
		public RadAjaxPanel AjaxPanel;
		public Label ErrorLabel;
		public GeneralErrors PageErrors = new GeneralErrors();
		public PageRights PageOperations;

		public abstract string FormID { get; }
		public abstract string TableName { get; }
		public abstract string DatabaseName { get; }
		public abstract string PageName { get; }
		public abstract string ProjectID { get; }
		public abstract string TableParameters { get; }
		public abstract bool PageInsert { get; }
		public abstract bool CanEdit { get; }
		public abstract bool CanInsert { get; }
		public abstract bool CanDelete { get; }
		public abstract bool CanView { get; }
		public abstract bool OpenInEditMode { get; }

		public abstract void CreateProvider();
		public abstract void UpdateItemFromControl(GeneralDataProviderItem Item);
		public abstract GeneralDataProviderItem LoadItemFromControl(bool EnableValidation);
		public abstract void DefineMask();
		public abstract void DefineStartScripts();
		public abstract void DisableEnableContros(bool Action);
		public abstract void ClearFields(bool ShouldClearFields);
		public abstract void ShowInitialValues();
		public abstract void ShowFormulas();
		public abstract void InitializeAlias(GeneralDataProviderItem Item);
		public abstract void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters);

		public virtual void ResetRepeaterList() { }
		public virtual void GridRebind() { }
		public virtual void setGridPerm() { }
		public virtual void RefreshOnNavigation() { }
		public virtual void DeleteChildItens() { }
		public virtual void FillAuxiliarTables() { }
		public virtual GeneralDataProviderItem LoadItemFromGridControl(bool EnableValidation, string GridId) { return null; }
		public virtual GeneralGridProvider GetGridProvider(RadGrid Grid) { return null; }
		protected virtual void GridItemCreatedFinished(object sender, GridItemEventArgs e) { }

		public GeneralDataProvider DataProvider
		{
			get { return PageProvider.MainProvider.DataProvider; }
		}

		/// <summary>The record number of the page's record in its table (0 is the first).</summary>
		public int PageNumber
		{
			get { return ViewState["PageNumber"] != null ? (int)ViewState["PageNumber"] : 0; }
			set { ViewState["PageNumber"] = value; }
		}

		public FormStateEnum PageState
		{
			get { return ViewState["PageState"] != null ? (FormStateEnum)ViewState["PageState"] : FormStateEnum.Normal; }
			set { ViewState["PageState"] = value; }
		}

		public bool UpdateValidation() { return PageOperations.AllowUpdate; }
		public bool InsertValidation() { return PageOperations.AllowInsert; }
		public bool DeleteValidation() { return PageOperations.AllowDelete; }

		protected override void OnPreInit(EventArgs e)
		{
			PageOperations = PageRights.Of(this);
			CreateProvider();
			base.OnPreInit(e);
		}

		protected override void OnLoad(EventArgs e)
		{
			setGridPerm();
			if (!IsPostBack)
			{
				ClearFields(true);
				ShowInitialValues();
				DefineMask();
				DefineStartScripts();
			}
			ShowPage();
			base.OnLoad(e);
		}

		/// <summary>
		/// Shows the page's record at Positioning (Next moves the page one record on). Refresh also
		/// closes open grid rows and sends the lists back to their first page; Clear clears the fields
		/// and Initial shows their initial values.
		/// </summary>
		public void PageShow(FormPositioningEnum Positioning, bool Refresh = false, bool Clear = false, bool Initial = false)
		{
			if (Positioning == FormPositioningEnum.Next) PageNumber++;
			if (Refresh)
			{
				RefreshOnNavigation();
				ResetRepeaterList();
			}
			if (Clear) ClearFields(true);
			if (Initial) ShowInitialValues();
			ShowPage();
		}

		void ShowPage()
		{
			GeneralDataProviderItem Item = LoadItemFromControl(false);
			UpdateItemFromControl(Item);
			DefinePageContent(Item);
			ShowFormulas();
		}

		public virtual void DefinePageContent(GeneralDataProviderItem Item) { }

		public virtual void PageEdit()
		{
			PageState = FormStateEnum.Edit;
		}

		/// <summary>Shows the control's value through the mask Mask.SetMask gave it, and applies it again in the browser on blur.</summary>
		public void ApplyMasks(WebControl Control)
		{
			TextBox text = Control as TextBox;
			if (text == null || Control.Attributes["mask"] == null) return;
			text.Text = Mask.ApplyMask(text.Text, Control.Attributes["mask"], Control.Attributes["masktype"]);
			if (Control.Attributes["onblur"] == null) Control.Attributes["onblur"] = "OnMaskBlur();";
		}

		/// <summary>Sends the browser to the address in Parameters[0].</summary>
		public void PageNavigate(string[] Parameters)
		{
			Response.Redirect(Parameters[0], false);
		}

		/// <summary>The server commands of the framework itself; this part has none, so a page's command ends here.</summary>
		public void ExecuteLocalCommandRequest(string CommandName, string TargetName, string[] Parameters)
		{
		}

		public Hashtable DefineGridInsertValues(string GridId, Hashtable Values)
		{
			return Values;
		}

		public void ShowErrors()
		{
			if (ErrorLabel != null) ErrorLabel.Text = string.Join("<br/>", PageErrors.Select(error => HttpUtility.HtmlEncode(error.Value)));
		}

		protected override void OnPreRender(EventArgs e)
		{
			ShowErrors();
			ClientScript.RegisterClientScriptInclude("zentatro", ResolveUrl("~/js/zentatro.js"));
			base.OnPreRender(e);
		}
	}
}
