namespace zentatro
{
	/// <summary>
	/// The rights of the signed-in user on a page. This part has no sign-in: Of is a stand-in for the
	/// rights source and grants every right.
	/// </summary>
	public class PageRights
	{
		public bool AllowView, AllowInsert, AllowUpdate, AllowDelete;

		public static PageRights Of(GeneralDataPage Page)
		{
			return new PageRights { AllowView = true, AllowInsert = true, AllowUpdate = true, AllowDelete = true };
		}
	}
}
