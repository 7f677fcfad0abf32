// Stand-in for Telerik's RadComboBox: a plain <select> that posts its SelectedValue back; one filled on request has a text box whose text filters its items.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
	public class RadComboBoxItem
	{
		Style st;
		public RadComboBoxItem(string text) : this(text, "") { }
		public RadComboBoxItem(string text, string value) { Text = text; Value = value; }
		public string Text { get; set; }
		public string Value { get; set; }
		public FontInfo Font => (st ?? (st = new Style())).Font;
		internal bool Bold => st != null && st.Font.Bold;
	}

	public class RadComboBoxItemsRequestedEventArgs : EventArgs
	{
		public IDictionary<string, object> Context { get; } = new Dictionary<string, object>();
		public int NumberOfItems { get; set; }
		public string Text { get; set; } = "";
		public bool EndOfItems { get; set; }
	}

	public delegate void RadComboBoxItemsRequestedEventHandler(object sender, RadComboBoxItemsRequestedEventArgs e);

	public class RadComboBox : WebControl, IPostBackDataHandler
	{
		public RadComboBox() : base(HtmlTextWriterTag.Select) { }

		public List<RadComboBoxItem> Items { get; } = new List<RadComboBoxItem>();
		public string SelectedValue { get { return (string)ViewState["v"] ?? ""; } set { ViewState["v"] = value; } }
		public string Text { get { return (string)ViewState["t"] ?? ""; } set { ViewState["t"] = value; } }
		public event RadComboBoxItemsRequestedEventHandler ItemsRequested;

		internal void RequestItems()
		{
			var e = new RadComboBoxItemsRequestedEventArgs { Text = Typed };
			e.Context["ItemsCount"] = 0;
			e.Context["NumberOfItems"] = 0;
			e.Context["Text"] = e.Text;
			ItemsRequested?.Invoke(this, e);
		}

		string Typed => Page?.Request.Form[UniqueID + "$text"] ?? "";

		// A combo filled on request gets a text box: the text typed there (posted on change) filters its items.
		protected override void Render(HtmlTextWriter writer)
		{
			if (ItemsRequested != null)
				writer.Write("<input type=\"text\" name=\"" + UniqueID + "$text\" value=\"" + HttpUtility.HtmlAttributeEncode(Typed) + "\" size=\"6\" onchange=\"this.form.submit()\" onkeydown=\"if (event.keyCode == 13) { this.blur(); return false; }\" /> ");
			base.Render(writer);
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			base.AddAttributesToRender(writer);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			string v = SelectedValue, t = Text;
			int sel = Items.FindIndex(i => i.Value == v);
			if (sel < 0 && t != "") sel = Items.FindIndex(i => i.Text == t);
			if (sel < 0) Option(writer, t == "" ? v : t, v, true, false);
			for (int i = 0; i < Items.Count; i++) Option(writer, Items[i].Text, Items[i].Value, i == sel, Items[i].Bold);
		}

		static void Option(HtmlTextWriter w, string text, string value, bool selected, bool bold)
		{
			w.Write("<option value=\"" + HttpUtility.HtmlAttributeEncode(value ?? "") + "\"" + (selected ? " selected=\"selected\"" : "") + (bold ? " style=\"font-weight:bold\"" : "") + ">" + HttpUtility.HtmlEncode(text ?? "") + "</option>");
		}

		/// <summary>
		/// Only SelectedValue is taken from the post and this always returns false, so Text keeps
		/// its view-state value and no change event fires; Telerik's combo also reads the typed
		/// text from the post and raises SelectedIndexChanged or TextChanged when they change.
		/// </summary>
		public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			string v = postCollection[postDataKey];
			if (v != null) SelectedValue = v;
			return false;
		}

		public void RaisePostDataChangedEvent() { }
	}
}
