using System.Collections.Generic;
using System.Data;
using System.Linq;
using Telerik.Web.UI;

namespace zentatro.DataProviders
{
	/// <summary>A provider of records of one table for a page, a repeater or a grid.</summary>
	public class GeneralProvider
	{
		public GeneralDataProvider DataProvider;

		public GeneralProvider(string TableName, string DatabaseName)
		{
			DataProvider = new GeneralDataProvider(TableName, DatabaseName);
		}
	}

	/// <summary>The providers of a page; MainProvider reads the page's own table.</summary>
	public class GeneralPageProvider
	{
		public GeneralDataPage Page;
		public GeneralProvider MainProvider;
		public Dictionary<string, object> AliasVariables = new Dictionary<string, object>();

		public GeneralPageProvider(GeneralDataPage Page)
		{
			this.Page = Page;
			Page.PageProvider = this;
			MainProvider = new GeneralProvider(Page.TableName, Page.DatabaseName);
		}

		public GeneralDataProviderItem GetDataProviderItem(GeneralDataProvider Provider)
		{
			return new GeneralDataProviderItem(Provider.Schema, null);
		}

		public virtual void Validate(GeneralDataProviderItem Item)
		{
		}

		public GeneralGridProvider GetGridProvider(RadGrid Grid)
		{
			return Page.GetGridProvider(Grid);
		}

		/// <summary>A fixed list of combo rows (Value, DISPLAY_FIELD), each given as value and text.</summary>
		protected static DataTable FixedList(params string[] ValuesAndTexts)
		{
			DataTable list = new DataTable();
			list.Columns.Add("Value");
			list.Columns.Add("DISPLAY_FIELD");
			for (int i = 0; i < ValuesAndTexts.Length; i += 2) list.Rows.Add(ValuesAndTexts[i], ValuesAndTexts[i + 1]);
			return list;
		}

		/// <summary>Adds to the combo the rows (ValueField, DISPLAY_FIELD); true when no rows are left to ask for.</summary>
		protected static bool FillCombo(RadComboBox Combo, DataTable Rows, string ValueField, int PageSize)
		{
			foreach (DataRow row in Rows.Rows) Combo.Items.Add(new RadComboBoxItem(row["DISPLAY_FIELD"].ToString(), row[ValueField].ToString()));
			return Rows.Rows.Count < PageSize;
		}

		/// <summary>The rows of a fixed list whose text contains Text, from row Offset on.</summary>
		protected static DataTable Matching(DataTable List, int Offset, string Text)
		{
			DataTable rows = List.Clone();
			foreach (DataRow row in List.Rows.Cast<DataRow>().Where(r => r["DISPLAY_FIELD"].ToString().ToUpper().Contains((Text ?? "").ToUpper())).Skip(Offset)) rows.ImportRow(row);
			return rows;
		}

		protected static DataRow Find(DataTable List, string Value)
		{
			return List.Rows.Cast<DataRow>().FirstOrDefault(r => r["Value"].ToString() == Value);
		}
	}
}
