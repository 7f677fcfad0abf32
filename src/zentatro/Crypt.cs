using System;

namespace zentatro
{
	public static class Crypt
	{
		/// <summary>No data of this part is encrypted, so there is nothing to decrypt here.</summary>
		public static string Decripta(string Text)
		{
			throw new NotSupportedException("Crypt.Decripta: no encrypted data in this part");
		}
	}
}
