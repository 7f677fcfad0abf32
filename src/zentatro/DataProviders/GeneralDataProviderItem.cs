using System.Collections.Generic;
using System.Data;
using System.Linq;
using COMPONENTS.Data;

namespace zentatro.DataProviders
{
	/// <summary>A record of a provider's table: its fields by alias (the column name) and the errors found in it.</summary>
	public class GeneralDataProviderItem
	{
		public Dictionary<string, Field> Fields = new Dictionary<string, Field>();
		public GeneralErrors Errors = new GeneralErrors();

		public GeneralDataProviderItem(DataTable Schema, DataRow Row)
		{
			foreach (DataColumn column in Schema.Columns)
			{
				Field field = new Field(column.ColumnName, Field.TypeOf(column.DataType));
				if (Row != null && Row.Table.Columns.Contains(column.ColumnName)) field.SetValue(Row[column.ColumnName]);
				Fields[column.ColumnName] = field;
			}
		}

		public Field this[string Alias]
		{
			get { return Fields[Alias]; }
		}

		/// <summary>Stores a value in a field; a value the field cannot hold leaves it as it was and is an error of the item.</summary>
		public void SetFieldValue(Field Field, object Value)
		{
			try
			{
				Field.SetValue(Value);
			}
			catch (System.Exception)
			{
				Errors.Add(Field.Name, Field.Name + ": valor inválido (" + Value + ")");
			}
		}

		public string GetFieldAliasByFieldName(string Name)
		{
			return Fields.Where(f => f.Value.Name == Name).Select(f => f.Key).FirstOrDefault() ?? "";
		}
	}
}
