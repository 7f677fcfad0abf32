// Stand-in for Telerik's RadDatePicker: a text box for a date typed under the current culture (dd/MM/yy or dd/MM/yyyy).
using System;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
	public class RadDateInput : TextBox { }

	public class RadDatePicker : WebControl, INamingContainer
	{
		public RadDatePicker() : base(HtmlTextWriterTag.Span)
		{
			DateInput = new RadDateInput { ID = "dateInput" };
			Controls.Add(DateInput);
		}

		public RadDateInput DateInput { get; }

		public DateTime? SelectedDate
		{
			get
			{
				DateTime d;
				return DateTime.TryParse(DateInput.Text.Trim(), CultureInfo.CurrentCulture, DateTimeStyles.None, out d) ? d : (DateTime?)null;
			}
			set { DateInput.Text = value.HasValue ? value.Value.ToString("d", CultureInfo.CurrentCulture) : ""; }
		}

		public object DbSelectedDate
		{
			get { return SelectedDate; }
			set { SelectedDate = value == null || value is DBNull ? (DateTime?)null : Convert.ToDateTime(value, CultureInfo.CurrentCulture); }
		}

		protected override void OnPreRender(EventArgs e)
		{
			if (!Width.IsEmpty) DateInput.Width = Width;
			base.OnPreRender(e);
		}
	}
}
