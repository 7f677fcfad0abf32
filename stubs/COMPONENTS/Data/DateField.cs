// Stand-in for the generator's component library COMPONENTS.Data: a date field built from its text.
using System;
using System.Globalization;

namespace COMPONENTS.Data
{
	public class DateField : Field
	{
		/// <summary>
		/// Text is a date as the current culture writes it (what DataRow.ToString() gives for a DATE
		/// column); empty text is an empty date.
		/// </summary>
		public DateField(string Name, string Text) : base(Name, FieldType.DateTime)
		{
			SetValue(Text);
		}

		public string GetFormattedValue(string Format)
		{
			return Value is DateTime ? ((DateTime)Value).ToString(Format, CultureInfo.CurrentCulture) : "";
		}
	}
}
