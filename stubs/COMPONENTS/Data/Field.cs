// Stand-in for the generator's component library COMPONENTS.Data: a typed field of a record.
using System;
using System.Globalization;

namespace COMPONENTS.Data
{
	public class Field
	{
		public string Name;
		public FieldType Type;
		protected object Value = DBNull.Value;

		public Field(string Name, FieldType Type)
		{
			this.Name = Name;
			this.Type = Type;
		}

		public static FieldType TypeOf(System.Type type)
		{
			switch (System.Type.GetTypeCode(type))
			{
				case TypeCode.Int16: case TypeCode.Int32: case TypeCode.SByte: case TypeCode.Byte: case TypeCode.UInt16: return FieldType.Integer;
				case TypeCode.Int64: case TypeCode.UInt32: case TypeCode.UInt64: return FieldType.Long;
				case TypeCode.Decimal: case TypeCode.Double: case TypeCode.Single: return FieldType.Decimal;
				case TypeCode.DateTime: return FieldType.DateTime;
				case TypeCode.Boolean: return FieldType.Boolean;
				case TypeCode.String: return FieldType.VarChar;
			}
			return type == typeof(byte[]) ? FieldType.Binary : FieldType.NotDefined;
		}

		public object GetValue()
		{
			return Value;
		}

		/// <summary>
		/// Stores a value converted to the field's type. Text is read under the current culture;
		/// empty text or null is DBNull. Text that the type cannot hold throws FormatException.
		/// </summary>
		public void SetValue(object NewValue)
		{
			string text = NewValue as string;
			if (NewValue == null || (text != null && text.Trim() == "" && Type != FieldType.VarChar && Type != FieldType.Memo && Type != FieldType.NotDefined))
				Value = DBNull.Value;
			else if (text == null || Type == FieldType.VarChar || Type == FieldType.Memo || Type == FieldType.NotDefined || Type == FieldType.Binary)
				Value = NewValue;
			else switch (Type)
			{
				case FieldType.Integer: Value = int.Parse(text, NumberStyles.Number, CultureInfo.CurrentCulture); break;
				case FieldType.Long: Value = long.Parse(text, NumberStyles.Number, CultureInfo.CurrentCulture); break;
				case FieldType.Decimal: Value = decimal.Parse(text, NumberStyles.Number, CultureInfo.CurrentCulture); break;
				case FieldType.DateTime: Value = DateTime.Parse(text, CultureInfo.CurrentCulture); break;
				case FieldType.Boolean: Value = bool.Parse(text); break;
			}
		}

		public virtual string GetFormattedValue()
		{
			if (Value == DBNull.Value || Value == null) return "";
			if (Value is DateTime) return ((DateTime)Value).ToString(((DateTime)Value).TimeOfDay == TimeSpan.Zero ? "d" : "G", CultureInfo.CurrentCulture);
			return Convert.ToString(Value, CultureInfo.CurrentCulture);
		}
	}
}
