/*
 * Site drives the web app like a browser, and Get and Post both go through Send. Send keeps the
 * cookies of one HttpClient and records the status and redirect target. For a non-redirect reply
 * it stores the HTML and re-parses its form into Fields, so the next Post echoes the page's hidden
 * state. Db opens one MySQL connection per call and binds positional parameters. Tests run one at
 * a time because they share that database and some count whole tables.
 */
using System.Net;
using System.Text.RegularExpressions;
using MySqlConnector;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Frota.Tests;

// Drives a Web Forms page over HTTP: GET it, then post its form back with the hidden fields and the given overrides.
public class Site
{
	public static readonly Uri Base = new Uri(Environment.GetEnvironmentVariable("FROTA_URL") ?? "http://127.0.0.1:8080/");
	/// <summary>
	/// Redirects are not followed, so tests can read the 302 and its Location. Each Site has its
	/// own cookie container and so its own session.
	/// </summary>
	readonly HttpClient http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() }) { Timeout = TimeSpan.FromSeconds(120) };
	public Uri Url;
	public HttpStatusCode Status;
	public string Html = "", Location, Action;
	public bool Follow;
	public Dictionary<string, string> Fields = new Dictionary<string, string>();

	/// <summary>
	/// Resolved against the last page loaded, or against Base on the first call.
	/// </summary>
	public Site Get(string url) => Send(HttpMethod.Get, new Uri(Url ?? Base, url), null);

	public Site Post(params (string Name, string Value)[] overrides)
	{
		// Post needs a page loaded first, for Url. The copy leaves Fields as parsed, the event
		// fields are added only when the page lacks them, and overrides win.
		var f = new Dictionary<string, string>(Fields);
		f.TryAdd("__EVENTTARGET", "");
		f.TryAdd("__EVENTARGUMENT", "");
		foreach (var (n, v) in overrides) f[n] = v;
		return Send(HttpMethod.Post, new Uri(Url, Action ?? Url.PathAndQuery), new FormUrlEncodedContent(f));
	}

	public Site PostBack(string target, string argument = "") => Post(("__EVENTTARGET", target), ("__EVENTARGUMENT", argument));

	Site Send(HttpMethod method, Uri url, HttpContent body)
	{
		using var res = http.Send(new HttpRequestMessage(method, url) { Content = body });
		Status = res.StatusCode;
		// Cleared on every request so a previous redirect target does not linger.
		Location = null;
		if ((int)Status >= 300 && (int)Status < 400 && res.Headers.Location != null)
		{
			Location = new Uri(url, res.Headers.Location).ToString();
			// On a redirect, Url, Html and Fields keep the previous page unless Follow loads the
			// target.
			return Follow ? Get(Location) : this;
		}
		Url = url;
		Html = res.Content.ReadAsStringAsync().Result;
		Parse();
		return this;
	}

	static string Attr(string tag, string name)
	{
		// Handles a double-quoted, single-quoted or bare value. Only one group matches, so joining
		// them yields the value; the result is null when the attribute is absent.
		var m = Regex.Match(tag, @"\s" + name + @"\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+))", RegexOptions.IgnoreCase);
		return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value + m.Groups[2].Value + m.Groups[3].Value) : null;
	}

	void Parse()
	{
		Fields.Clear();
		var form = Regex.Match(Html, @"<form\b[^>]*>", RegexOptions.IgnoreCase);
		Action = form.Success ? Attr(form.Value, "action") : null;
		foreach (Match m in Regex.Matches(Html, @"<input\b[^>]*>", RegexOptions.IgnoreCase))
		{
			string name = Attr(m.Value, "name"), type = (Attr(m.Value, "type") ?? "text").ToLower();
			// Buttons are left out because a browser sends only the one clicked; tests pass that
			// one as an override.
			if (name == null || Attr(m.Value, "disabled") != null || type is "submit" or "button" or "image" or "reset") continue;
			if ((type is "checkbox" or "radio") && !Regex.IsMatch(m.Value, @"\schecked\b", RegexOptions.IgnoreCase)) continue;
			// A checked checkbox without a value sends "on".
			Fields[name] = Attr(m.Value, "value") ?? (type == "checkbox" ? "on" : "");
		}
		foreach (Match m in Regex.Matches(Html, @"<select\b([^>]*)>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
		{
			var name = Attr(m.Groups[1].Value, "name");
			if (name == null) continue;
			var opts = Regex.Matches(m.Groups[2].Value, @"<option\b([^>]*)>([^<]*)", RegexOptions.IgnoreCase);
			// Takes the selected option, or else the first, as a browser submits a single select.
			var o = opts.FirstOrDefault(x => Regex.IsMatch(x.Groups[1].Value, @"\sselected\b", RegexOptions.IgnoreCase)) ?? opts.FirstOrDefault();
			if (o != null) Fields[name] = Attr(o.Groups[1].Value, "value") ?? WebUtility.HtmlDecode(o.Groups[2].Value.Trim());
		}
		foreach (Match m in Regex.Matches(Html, @"<textarea\b([^>]*)>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
		{
			var name = Attr(m.Groups[1].Value, "name");
			if (name != null) Fields[name] = WebUtility.HtmlDecode(m.Groups[2].Value);
		}
	}
}

// The site's database, reached with Web.config's connection string; parameters are @p0, @p1, ...
public static class Db
{
	public static readonly string ConnectionString = Environment.GetEnvironmentVariable("FROTA_DB") ?? "Server=127.0.0.1;Port=3306;Database=gcm;User ID=gcm;Password=gcm;";

	public static MySqlConnection Open()
	{
		var c = new MySqlConnection(ConnectionString);
		c.Open();
		return c;
	}

	static T Run<T>(string sql, object[] ps, Func<MySqlCommand, T> f)
	{
		using var c = Open();
		using var cmd = new MySqlCommand(sql, c);
		// Values bind as @p0, @p1, ... in order, and null becomes DBNull.
		for (int i = 0; i < ps.Length; i++) cmd.Parameters.AddWithValue("@p" + i, ps[i] ?? DBNull.Value);
		return f(cmd);
	}

	public static int Exec(string sql, params object[] ps) => Run(sql, ps, c => c.ExecuteNonQuery());

	/// <summary>
	/// Returns the first column of the first row of the first result set. After an INSERT followed
	/// by a SELECT, that is the SELECT's value; it is null when no row comes back.
	/// </summary>
	public static object Scalar(string sql, params object[] ps) => Run(sql, ps, c => c.ExecuteScalar());
}
