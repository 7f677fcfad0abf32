namespace ASP
{
	/// <summary>The site's application class (the site has no Global.asax).</summary>
	public class global_asax : System.Web.HttpApplication
	{
	}
}
