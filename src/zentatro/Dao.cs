using System;
using System.Globalization;
using COMPONENTS.Data;

namespace zentatro
{
	public static class Dao
	{
		/// <summary>Quotes a column name for MariaDB.</summary>
		public static string PoeColAspas(string Column)
		{
			return "`" + Column.Replace("`", "``") + "`";
		}

		/// <summary>
		/// The SQL literal of a value of the given type: numbers and dates read under the current
		/// culture, anything else (or a value its type cannot hold) as a quoted, escaped string.
		/// </summary>
		public static string ToSql(object Value, FieldType Type)
		{
			if (Value == null || Value == DBNull.Value) return "NULL";
			string text = Convert.ToString(Value, CultureInfo.CurrentCulture);
			decimal number;
			DateTime date;
			switch (Type)
			{
				case FieldType.Integer: case FieldType.Long: case FieldType.Decimal:
					if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out number)) return number.ToString(CultureInfo.InvariantCulture);
					break;
				case FieldType.DateTime:
					if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date)) return "'" + date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
					break;
				case FieldType.Boolean:
					return text == "1" || text.ToLower() == "true" ? "1" : "0";
			}
			return "'" + text.Replace("\\", "\\\\").Replace("'", "''") + "'";
		}
	}
}
