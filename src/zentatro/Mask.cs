using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web.UI.WebControls;

namespace zentatro
{
	/// <summary>
	/// Display masks. "@!" is upper case; a mask with d, M or y is a date format; a mask with a comma
	/// is a number with that many decimals; otherwise each 9 of the mask takes the next digit of the
	/// text. The same rules run in the browser (OnMaskBlur in js/zentatro.js).
	/// </summary>
	public static class Mask
	{
		public static string ApplyMask(string Text, string MaskText, string MaskType)
		{
			if (string.IsNullOrEmpty(Text)) return Text;
			if (MaskText == "@!") return Text.ToUpper(CultureInfo.CurrentCulture);
			if (MaskText.IndexOfAny(new[] { 'd', 'M', 'y' }) >= 0)
			{
				DateTime date;
				return DateTime.TryParse(Text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date) ? date.ToString(MaskText, CultureInfo.CurrentCulture) : Text;
			}
			if (MaskText.Contains(","))
			{
				decimal number;
				return decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out number) ? number.ToString("N" + (MaskText.Length - MaskText.IndexOf(',') - 1), CultureInfo.CurrentCulture) : Text;
			}
			string digits = new string(Text.Where(char.IsDigit).ToArray());
			if (digits == "") return Text;
			StringBuilder result = new StringBuilder();
			int next = 0;
			foreach (char c in MaskText)
			{
				if (next == digits.Length) break;
				result.Append(c == '9' ? digits[next++] : c);
			}
			return result.ToString() + digits.Substring(next);
		}

		/// <summary>Gives an editor its mask, applied when it is shown (ApplyMasks) and when it loses the focus.</summary>
		public static void SetMask(WebControl Control, string MaskText, int Length, bool Numeric)
		{
			Control.Attributes["mask"] = MaskText;
			Control.Attributes["masktype"] = Numeric ? "NUMBER" : "TEXT";
			if (Control is TextBox) ((TextBox)Control).MaxLength = Length;
		}
	}
}
