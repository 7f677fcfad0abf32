using System;
using System.Collections;
using System.Collections.Generic;

namespace zentatro.DataProviders
{
	/// <summary>
	/// The provider behind a grid. Insert, update and delete take the grid's values (GridData), let the
	/// page build the record from them (LoadItemFromGridControl), validate it and write it;
	/// PageErrors is null when all went well, else the errors to show.
	/// </summary>
	public class GeneralGridProvider : GeneralProvider
	{
		public Hashtable GridData = new Hashtable();
		public GeneralErrors PageErrors;
		public Dictionary<string, object> AliasVariables = new Dictionary<string, object>();
		public event Action<GeneralGridProvider, GeneralDataProviderItem> SetRelationFields;

		public GeneralGridProvider(string TableName, string DatabaseName) : base(TableName, DatabaseName)
		{
		}

		public GeneralDataProviderItem GetDataProviderItem()
		{
			return new GeneralDataProviderItem(DataProvider.Schema, null);
		}

		/// <summary>Lets a master page set the fields that tie the record to its master record.</summary>
		public void RaiseSetRelationFields(GeneralGridProvider Provider, GeneralDataProviderItem Item)
		{
			if (SetRelationFields != null) SetRelationFields(Provider, Item);
		}

		public void InitializeAlias(GeneralDataProviderItem Item)
		{
			AliasVariables = new Dictionary<string, object>();
			foreach (var field in Item.Fields) AliasVariables[field.Key + "Field"] = field.Value.GetValue();
		}

		public virtual void Validate(GeneralDataProviderItem Item)
		{
		}

		/// <summary>A record whose field is empty gets the error "Label não pode ser vazio!".</summary>
		protected void Required(GeneralDataProviderItem Item, string Alias, string Label)
		{
			if (Item[Alias].GetFormattedValue().Trim() == "") Item.Errors.Add(Alias, Label + " não pode ser vazio!");
		}

		public void SelectItem(GeneralDataPage Page, string GridId, Hashtable Keys)
		{
			DataProvider.FindRecord(Keys);
		}

		public void InsertItem(GeneralDataPage Page, string GridId, Hashtable Values)
		{
			DataProvider.Item = null;
			GridData = Values;
			GeneralDataProviderItem item = Page.LoadItemFromGridControl(true, GridId);
			Save(item, () => DataProvider.InsertItem(item));
		}

		public void UpdateItem(GeneralDataPage Page, string GridId, Hashtable Values, Hashtable Keys)
		{
			DataProvider.FindRecord(Keys);
			GridData = Values;
			GeneralDataProviderItem item = Page.LoadItemFromGridControl(true, GridId);
			Save(item, () => DataProvider.UpdateItem(item, Keys));
		}

		public void DeleteItem(GeneralDataPage Page, string GridId, Hashtable Values, Hashtable Keys)
		{
			Save(new GeneralDataProviderItem(DataProvider.Schema, null), () => DataProvider.DeleteItem(Keys));
		}

		void Save(GeneralDataProviderItem Item, Action Write)
		{
			PageErrors = null;
			if (Item.Errors.Count == 0)
			{
				try
				{
					Write();
					return;
				}
				catch (Exception error)
				{
					Item.Errors.Add("Error", error.Message);
				}
			}
			PageErrors = Item.Errors;
		}
	}
}
