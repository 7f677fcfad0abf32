using System;
using System.Web.UI.WebControls;
using zentatro.DataProviders;

namespace zentatro
{
	public static class RepeaterPagerControler
	{
		/// <summary>
		/// Returns the rows of page PageNumber (0 is the first; -1 or a page past the end is the last)
		/// and sets the pager's nine buttons __{Pager}__Button1..9: first, previous, ButtonCount
		/// numbered pages around the current one, next and last.
		/// </summary>
		public static object ControlPagesButtons(Panel Pager, int ButtonCount, int PageSize, ref int PageNumber, bool FirstLast, bool PreviousNext, GeneralDataProvider Provider)
		{
			int count = Provider.Count();
			int pages = Math.Max(1, (count + PageSize - 1) / PageSize);
			if (PageNumber < 0 || PageNumber >= pages) PageNumber = pages - 1;
			int first = Math.Max(0, Math.Min(PageNumber - ButtonCount / 2, pages - ButtonCount));
			for (int i = 1; i <= 9; i++)
			{
				Button button = (Button)Pager.FindControl("__" + Pager.ID + "__Button" + i);
				if (button == null) continue;
				int page = first + i - 3;
				switch (i)
				{
					case 1: button.Text = "<<"; button.CommandArgument = "F"; button.Visible = FirstLast && PageNumber > 0; break;
					case 2: button.Text = "<"; button.CommandArgument = "P"; button.Visible = PreviousNext && PageNumber > 0; break;
					case 8: button.Text = ">"; button.CommandArgument = "N"; button.Visible = PreviousNext && PageNumber < pages - 1; break;
					case 9: button.Text = ">>"; button.CommandArgument = "L"; button.Visible = FirstLast && PageNumber < pages - 1; break;
					default:
						button.Text = (page + 1).ToString();
						button.CommandArgument = page.ToString();
						button.Visible = i - 3 < ButtonCount && page < pages;
						button.Enabled = page != PageNumber;
						break;
				}
			}
			return Provider.Select(PageNumber * PageSize, PageSize);
		}
	}
}
