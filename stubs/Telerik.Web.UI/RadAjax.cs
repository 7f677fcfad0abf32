// Stand-in for Telerik's RadLabel, RadTextBox, RadAjaxPanel and RadAjaxLoadingPanel (plain full postbacks).
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
	public class RadLabel : Label { }

	public class RadTextBox : TextBox { }

	public class RadAjaxLoadingPanel : WebControl
	{
		/// <summary>
		/// Renders nothing, unlike Telerik's, which writes markup shown during AJAX requests.
		/// </summary>
		protected override void Render(HtmlTextWriter writer) { }
	}

	public class RadAjaxPanel : Panel
	{
		public List<string> ResponseScripts { get; } = new List<string>();

		protected override void RenderContents(HtmlTextWriter writer)
		{
			base.RenderContents(writer);
			foreach (string s in ResponseScripts)
				writer.Write("<script type=\"text/javascript\">" + s + "</script>");
		}
	}
}
