using System.Collections.Generic;

namespace zentatro.DataProviders
{
	/// <summary>Errors found while loading, validating or saving, each a key and its message.</summary>
	public class GeneralErrors : List<KeyValuePair<string, string>>
	{
		public void Add(string Key, string Message)
		{
			Add(new KeyValuePair<string, string>(Key, Message));
		}

		public void Add(GeneralErrors Errors)
		{
			if (Errors != null) AddRange(Errors);
		}
	}
}
