namespace zentatro.DataPages
{
	public partial class Consultas_de_Relatorios_MOTOMEC
	{
		protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
		protected global::System.Web.UI.ScriptManager MainScriptManager;
		protected global::System.Web.UI.WebControls.Label labModuleTitle;
		protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div1;
		protected global::Telerik.Web.UI.RadGrid Grid1;
		protected global::System.Web.UI.WebControls.Label labError;
		protected global::Telerik.Web.UI.RadAjaxLoadingPanel ___Form1_AjaxLoading;
		protected global::Telerik.Web.UI.RadAjaxPanel MainAjaxPanel;
		protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
	}
}
