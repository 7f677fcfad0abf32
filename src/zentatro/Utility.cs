using System.Web.UI.WebControls;

namespace zentatro
{
	public static class Utility
	{
		public static bool CheckAllowView(GeneralDataPage Page)
		{
			return Page.PageOperations.AllowView;
		}

		/// <summary>Enter in the control moves the focus to the next field (see InitializeClient in js/zentatro.js).</summary>
		public static void SetControlTabOnEnter(WebControl Control)
		{
			Control.Attributes["tabonenter"] = "true";
		}
	}
}
