/*
 * Tests the vehicle search page. Each test inserts vehicles through a Rows tracker, loads the page
 * with Site, searches, and reads the repeater's cells and pager through the Lists helpers. Walk
 * compares each pager step with a slice of keys recomputed from the database or taken from a fixed
 * list, so the expected rows of a page follow from the page size alone. xUnit builds a new
 * instance per test and disposes it afterwards, so each test's rows are deleted when it ends.
 */
using System.Net;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace Frota.Tests;

// Rows one test puts in a table, with a random marker M for their texts; removed when the test ends.
sealed class Rows : IDisposable
{
	/// <summary>
	/// Six characters: "Q" plus five letters from A to Z. The upper bound of Random.Next is
	/// exclusive, hence 'Z' + 1.
	/// </summary>
	public readonly string M = "Q" + new string(Enumerable.Range(0, 5).Select(_ => (char)Random.Shared.Next('A', 'Z' + 1)).ToArray());
	readonly string table, key;
	readonly List<long> ids = new List<long>();

	public Rows(string table, string key) { this.table = table; this.key = key; }

	public long Add(string cols, params object[] vals)
	{
		// One placeholder per value. For example, Add("A, B", x, y) runs "INSERT INTO t (A, B)
		// VALUES (@p0,@p1); SELECT LAST_INSERT_ID()", and Db.Scalar returns the new auto-increment
		// id. cols must name as many columns as vals holds.
		long id = Convert.ToInt64(Db.Scalar($"INSERT INTO {table} ({cols}) VALUES ({string.Join(",", vals.Select((_, i) => "@p" + i))}); SELECT LAST_INSERT_ID()", vals));
		ids.Add(id);
		return id;
	}

	/// <summary>
	/// Deletes only the ids this instance inserted; the check avoids sending an empty IN list,
	/// which MySQL rejects.
	/// </summary>
	public void Dispose() { if (ids.Count > 0) Db.Exec($"DELETE FROM {table} WHERE {key} IN ({string.Join(",", ids)})"); }
}

// What a repeater list page shows: its rows' cells (the first is the row's id) and its pager.
static class Lists
{
	public static Site Search(this Site s, string text) => s.Post(("__EVENTTARGET", "Button1"), ("txtPesquisa", text));

	/// <summary>
	/// Only rows whose first td holds an input named Repeater1$... count. Group 1 is the rest of
	/// the row up to the first &lt;/tr&gt;, and each span in it becomes one decoded cell.
	/// </summary>
	public static string[][] Rows(Site s) => Regex.Matches(s.Html, @"<tr[^>]*><td><input[^>]*name=""Repeater1\$[^>]*></td>(.*?)</tr>", RegexOptions.Singleline)
		.Select(m => Regex.Matches(m.Groups[1].Value, @"<span[^>]*>(.*?)</span>").Select(c => WebUtility.HtmlDecode(c.Groups[1].Value)).ToArray()).ToArray();

	/// <summary>
	/// Throws if a row's first span is not a number.
	/// </summary>
	public static long[] Ids(Site s) => Rows(s).Select(r => long.Parse(r[0])).ToArray();

	/// <summary>
	/// Matches only __Pager1__Button0 through __Pager1__Button9, one digit each.
	/// </summary>
	static IEnumerable<string> Pager(Site s) => Regex.Matches(s.Html, @"<input[^>]*name=""__Pager1__Button\d""[^>]*>").Select(m => m.Value);

	static string Name(string tag) => Regex.Match(tag, @"name=""([^""]*)""").Groups[1].Value;

	/// <summary>
	/// Single throws unless exactly one pager button carries that value.
	/// </summary>
	public static string Numbered(Site s, string page) => Name(Pager(s).Single(t => t.Contains($"value=\"{page}\"")));

	/// <summary>
	/// The current page is read from the one disabled pager button; Single throws if none or
	/// several are disabled.
	/// </summary>
	public static string Current(Site s) => Regex.Match(Pager(s).Single(t => t.Contains("disabled")), @"value=""(\d+)""").Groups[1].Value;

	public static bool Shows(Site s, string button) => Pager(s).Any(t => Name(t) == button);

	public static List<long> Keys(string table, string key)
	{
		using var c = Db.Open();
		using var r = new MySqlCommand($"SELECT {key} FROM {table} ORDER BY {key}", c).ExecuteReader();
		var l = new List<long>();
		while (r.Read()) l.Add(r.GetInt64(0));
		return l;
	}

	/// <summary>
	/// Pages are zero-based, and a negative page means the last one, (Count - 1) / size. With size
	/// 10, 21 keys give page 2 holding one key, while 20 keys give page 1 rather than an empty page
	/// 2.
	/// </summary>
	static long[] Slice(List<long> all, int page, int size) => all.Skip((page < 0 ? Math.Max(0, (all.Count - 1) / size) : page) * size).Take(size).ToArray();

	// From the first page: next, the number 3, first, last (-1); each shows the rows that page of all() holds.
	public static void Walk(Site s, int size, Func<List<long>> all)
	{
		Assert.Equal(Slice(all(), 0, size), Ids(s));
		s.PostBack("__Pager1__Button8");
		Assert.Equal(Slice(all(), 1, size), Ids(s));
		// The "3" button is looked up on the page just loaded, so the data must reach at least
		// three pages or Single throws.
		s.PostBack(Numbered(s, "3"));
		Assert.Equal(Slice(all(), 2, size), Ids(s));
		s.PostBack("__Pager1__Button1");
		Assert.Equal(Slice(all(), 0, size), Ids(s));
		s.PostBack("__Pager1__Button9");
		Assert.Equal(Slice(all(), -1, size), Ids(s));
	}
}

public class ConsultaViaturaTests : IDisposable
{
	const string Page = "Consulta_de_Viatura.aspx";
	readonly Rows db = new Rows("tb_viaturas", "VIA_ID");

	public void Dispose() => db.Dispose();

	/// <summary>
	/// number fills the patrimony column and KM as number * 10, so 4501 is listed as 4501 and
	/// 45010.
	/// </summary>
	long Car(string name, string plate, long number = 1) =>
		db.Add("VIA_VIATURA, VIA_MARCA, VIA_PREFIXO, VIA_PLACA, VIA_RENAVAN, VIA_CHASSI, VIA_KM, VIA_N_PATRIMONIO, VIA_STATUS", name, "Fiat", "P-9", plate, "REN", "CH", number * 10, number, 2);

	[Fact]
	public void SearchPartOfPlate_ListsJustTheMatchingVehiclesWithMaskedNumbers()
	{
		long a = Car("Viatura A", db.M + "01", 4501), b = Car("Viatura B", db.M + "02", 77);
		Car("Viatura C", db.M + "11");
		// Dropping the marker's first two characters and appending "0" matches the plates ending
		// 01 and 02 but not 11.
		var s = new Site().Get(Page).Search(db.M.Substring(2) + "0");
		Assert.Equal(new[] {
			new[] { a.ToString(), "4501", "Viatura A", "Fiat", "P-9", db.M + "01", "REN", "CH", "45010", "2" },
			new[] { b.ToString(), "77", "Viatura B", "Fiat", "P-9", db.M + "02", "REN", "CH", "770", "2" } }, Lists.Rows(s));
	}

	[Fact]
	public void Pager_WalksAnEmptySearch()
	{
		// With no search text the page lists the whole table, so the expected pages come from
		// every key, re-read at each step.
		for (int i = 0; i < 21; i++) Car("Frota " + db.M, db.M + i);
		Lists.Walk(new Site().Get(Page), 10, () => Lists.Keys("tb_viaturas", "VIA_ID"));
	}

	[Fact]
	public void RowButton_OpensTheRegistrationOfThatRow()
	{
		var ids = Enumerable.Range(0, 5).Select(i => Car("Abrir " + db.M, db.M + i)).ToArray();
		// Item ctl04 is expected to be ids[3], one past its zero-based index.
		var s = new Site().Get(Page).Search(db.M).PostBack("Repeater1$ctl04$Button3");
		Assert.Contains($"NavigateTargetByReference('Cadastro_de_Viaturas.aspx?Param_id_viatura={ids[3]}','WindowHome'", s.Html);
	}

	[Fact]
	public void QuoteInSearch_FindsTheRowHoldingIt()
	{
		long id = Car("Auto D'Oeste " + db.M, db.M);
		Assert.Equal(new[] { id }, Lists.Ids(new Site().Get(Page).Search("D'Oeste " + db.M)));
	}

	[Fact]
	public void LastButtonShowsTheLastPage_AndAPagePastTheEndShowsTheNewLastPage()
	{
		// Plates are empty; names hold X for the first 15 rows and Y for the last 10.
		var ids = Enumerable.Range(0, 25).Select(i => Car($"{db.M} {(i < 15 ? "X" : "Y")}{i}", "")).ToArray();
		var s = new Site().Get(Page).Search(db.M).PostBack("__Pager1__Button9");
		// Ten rows a page: 25 rows leave five on page 3.
		Assert.Equal(ids[20..], Lists.Ids(s));
		Assert.Equal("3", Lists.Current(s));
		Assert.False(Lists.Shows(s, "__Pager1__Button8") || Lists.Shows(s, "__Pager1__Button9"));
		// Narrowing to the 15 X rows while on page 3 leaves two pages, so page 2 is shown with
		// ids[10..15].
		s.Search(db.M + " X");
		Assert.Equal(ids[10..15], Lists.Ids(s));
		Assert.Equal("2", Lists.Current(s));
	}
}
