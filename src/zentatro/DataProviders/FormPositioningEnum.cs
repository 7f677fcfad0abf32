namespace zentatro.DataProviders
{
	/// <summary>Which record a provider selects, relative to the page's record number.</summary>
	public enum FormPositioningEnum { Current, Next }
}
