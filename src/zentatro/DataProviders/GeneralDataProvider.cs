using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using COMPONENTS.Data.SQL;

namespace zentatro.DataProviders
{
	/// <summary>
	/// Reads and writes one table. The rows it reads are those matching InitialFilter and FiltroAtual,
	/// in OrderBy order (the key by default); Item is the record it stands on.
	/// </summary>
	public class GeneralDataProvider
	{
		public string TableName, FiltroAtual = "", InitialFilter = "", OrderBy = "", SelectCommand, CountCommand;
		public SqlDao Dao;
		GeneralDataProviderItem item;

		public GeneralDataProvider(string TableName, string DatabaseName)
		{
			this.TableName = TableName;
			Dao = new SqlDao(ConfigurationManager.ConnectionStrings[DatabaseName].ConnectionString);
			PrepareSelectCountCommands();
		}

		public DataTable Schema
		{
			get { return Dao.Schema(TableName); }
		}

		public string[] KeyNames
		{
			get { return Schema.PrimaryKey.Select(c => c.ColumnName).ToArray(); }
		}

		/// <summary>The record the provider stands on; an empty record until it is placed on one.</summary>
		public GeneralDataProviderItem Item
		{
			get { return item ?? (item = new GeneralDataProviderItem(Schema, null)); }
			set { item = value; }
		}

		public void PrepareSelectCountCommands()
		{
			SelectCommand = "SELECT * FROM " + Dao.PoeColAspas(TableName);
			CountCommand = "SELECT COUNT(*) FROM " + Dao.PoeColAspas(TableName);
		}

		string Where()
		{
			string where = string.Join(" AND ", new[] { InitialFilter, FiltroAtual }.Where(f => !string.IsNullOrEmpty(f)).Select(f => "(" + f + ")"));
			return where == "" ? "" : " WHERE " + where;
		}

		public int Count()
		{
			return Convert.ToInt32(Dao.Scalar(CountCommand + Where()));
		}

		/// <summary>The rows of page Page (from 0) of PageSize rows, and the count of all rows.</summary>
		public DataTable SelectItems(int Page, int PageSize, out int Count)
		{
			Count = this.Count();
			return Select(Page * PageSize, PageSize);
		}

		/// <summary>Rows matching the filters, in order, from row Offset on.</summary>
		public DataTable Select(int Offset, int Rows)
		{
			string order = OrderBy != "" ? OrderBy : string.Join(", ", KeyNames.Select(Dao.PoeColAspas));
			return Dao.Select(SelectCommand + Where() + (order != "" ? " ORDER BY " + order : "") + " LIMIT @p0 OFFSET @p1", Rows, Offset);
		}

		/// <summary>Places the provider on the record at RecordNumber (Current) or the one after it (Next); null if there is none.</summary>
		public GeneralDataProviderItem SelectItem(int RecordNumber, FormPositioningEnum Positioning)
		{
			DataTable rows = Select(RecordNumber + (Positioning == FormPositioningEnum.Next ? 1 : 0), 1);
			return item = rows.Rows.Count > 0 ? new GeneralDataProviderItem(Schema, rows.Rows[0]) : null;
		}

		public void LocateRecordByRow(DataRow Row)
		{
			Item = new GeneralDataProviderItem(Schema, Row);
		}

		/// <summary>Places the provider on the record whose key columns have the values in Keys (other entries are ignored).</summary>
		public void FindRecord(IDictionary Keys)
		{
			DataTable rows = Dao.Select("SELECT * FROM " + Dao.PoeColAspas(TableName) + KeyWhere(0), KeyValues(Keys));
			if (rows.Rows.Count > 0) LocateRecordByRow(rows.Rows[0]);
		}

		public void InsertItem(GeneralDataProviderItem Item)
		{
			List<string> names = Item.Fields.Keys.ToList();
			Dao.Execute("INSERT INTO " + Dao.PoeColAspas(TableName) + " (" + string.Join(", ", names.Select(Dao.PoeColAspas)) + ") VALUES (" + string.Join(", ", names.Select((n, i) => "@p" + i)) + ")", names.Select(n => Item[n].GetValue()).ToArray());
		}

		/// <summary>Writes Item over the record whose keys are in Keys.</summary>
		public void UpdateItem(GeneralDataProviderItem Item, IDictionary Keys)
		{
			List<string> names = Item.Fields.Keys.ToList();
			Dao.Execute("UPDATE " + Dao.PoeColAspas(TableName) + " SET " + string.Join(", ", names.Select((n, i) => Dao.PoeColAspas(n) + " = @p" + i)) + KeyWhere(names.Count), names.Select(n => Item[n].GetValue()).Concat(KeyValues(Keys)).ToArray());
		}

		public void DeleteItem(IDictionary Keys)
		{
			Dao.Execute("DELETE FROM " + Dao.PoeColAspas(TableName) + KeyWhere(0), KeyValues(Keys));
		}

		/// <summary>" WHERE key1 = @pFirst AND ..." over the table's key columns.</summary>
		string KeyWhere(int First)
		{
			return " WHERE " + string.Join(" AND ", KeyNames.Select((k, i) => Dao.PoeColAspas(k) + " = @p" + (First + i)));
		}

		object[] KeyValues(IDictionary Keys)
		{
			return KeyNames.Select(k => Keys[k]).ToArray();
		}
	}
}
