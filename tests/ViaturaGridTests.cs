/*
 * Grid reads the grid's HTML (rows, error label, pager text, combo options). It posts commands as
 * a postback to Grid1 with arguments such as Sort$hdr$COLUMN, Page$pgr$N or Edit$rN$.
 * ViaturaGridTests inserts vehicles whose plates begin with a per-test marker and narrows the grid
 * to them with a plate filter. It then checks paging, sorting, filters, insert, edit, delete and
 * rejected values against the rendered rows and the stored columns.
 */
using System.Net;
using System.Text.RegularExpressions;

namespace Frota.Tests;

// Reading the RadGrid stand-in's table: data rows, the error label, the options of a combo.
static class Grid
{
	/// <summary>
	/// Keeps each row's inner HTML with its tags, so tests search it with Contains.
	/// </summary>
	public static List<string> Rows(Site s) =>
		Regex.Matches(s.Html, @"<tr id=""Grid1_r\d+"">(.*?)</tr>", RegexOptions.Singleline).Select(m => WebUtility.HtmlDecode(m.Groups[1].Value)).ToList();

	/// <summary>
	/// Empty when the page has no error label or the label is blank.
	/// </summary>
	public static string Error(Site s) => WebUtility.HtmlDecode(Regex.Match(s.Html, @"<span id=""labError""[^>]*>(.*?)</span>", RegexOptions.Singleline).Groups[1].Value);

	public static string Pages(Site s) => Regex.Match(s.Html, @"Página \d+ de \d+").Value;

	// (value, text, selected) of each option of the select named Name
	public static List<(string Value, string Text, bool Selected)> Options(Site s, string name) =>
		Regex.Matches(Regex.Match(s.Html, @"<select name=""" + Regex.Escape(name) + @""".*?</select>", RegexOptions.Singleline).Value, @"<option value=""([^""]*)""( selected=""selected"")?[^>]*>([^<]*)")
			.Select(m => (WebUtility.HtmlDecode(m.Groups[1].Value), WebUtility.HtmlDecode(m.Groups[3].Value), m.Groups[2].Success)).ToList();

	/// <summary>
	/// The event target and argument are appended after the extra fields, so they take precedence
	/// in Post.
	/// </summary>
	public static Site Command(this Site s, string argument, params (string, string)[] fields) =>
		s.Post(fields.Append(("__EVENTTARGET", "Grid1")).Append(("__EVENTARGUMENT", argument)).ToArray());

	public static Site Filter(this Site s, string column, string function, string value) =>
		s.Command("Filter$flt$" + column, ("Grid1$flt$" + column, value), ("Grid1$flt$" + column + "_fn", function));

	/// <summary>
	/// "T" plus the first eight hex digits of a new GUID, upper-cased.
	/// </summary>
	public static string Marker() => "T" + Guid.NewGuid().ToString("N")[..8].ToUpper();
}

// Listagem_Geral_de_Viatura.aspx: each test's vehicles carry a plate starting with its own marker M.
public class ViaturaGridTests : IDisposable
{
	const string Page = "Listagem_Geral_de_Viatura.aspx";
	readonly string M = Grid.Marker();

	public void Dispose() => Db.Exec("DELETE FROM tb_viaturas WHERE VIA_PLACA LIKE @p0", M + "%");

	// n vehicles with plates M01.., names "M i", KM i; every other one without a make
	void Add(int n)
	{
		// Plates run M01, M02, ... via the "00" format, and KM is i. Patrimony, acquisition date
		// and value are fixed.
		for (int i = 1; i <= n; i++)
			Db.Exec("INSERT INTO tb_viaturas (VIA_VIATURA, VIA_PLACA, VIA_KM, VIA_MARCA, VIA_N_PATRIMONIO, VIA_DATA_AQUISICAO, VIA_VALOR) VALUES (@p0, @p1, @p2, @p3, 1, '2024-01-02', 10)",
				M + " " + i, M + i.ToString("00"), i, i % 2 == 0 ? "Marca" : null);
	}

	/// <summary>
	/// Filters GridColumn6 by plate prefix, leaving only this test's vehicles.
	/// </summary>
	Site Mine() => new Site().Get(Page).Filter("GridColumn6", "StartsWith", M);

	/// <summary>
	/// Gives an empty string for a row without such a plate.
	/// </summary>
	List<string> Plates(Site s) => Grid.Rows(s).Select(r => Regex.Match(r, M + @"\d\d").Value).ToList();

	/// <summary>
	/// Reads the column of plate M01; null once that row is gone.
	/// </summary>
	object Column(string column) => Db.Scalar("SELECT " + column + " FROM tb_viaturas WHERE VIA_PLACA = @p0", M + "01");

	[Fact]
	public void ListsPagesAndSorts()
	{
		Add(12);
		var s = new Site().Get(Page);
		int n = Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM tb_viaturas"));
		// Ten rows a page, rounded up: 25 vehicles would give (25 + 9) / 10 = 3 pages.
		Assert.Equal($"Página 1 de {(n + 9) / 10}", Grid.Pages(s));
		Assert.Equal(Math.Min(n, 10), Grid.Rows(s).Count);
		s.Filter("GridColumn6", "StartsWith", M);
		Assert.Equal("Página 1 de 2", Grid.Pages(s));
		// The first header click sorts by KM ascending; the second sorts descending.
		s.Command("Sort$hdr$VIA_KM");
		Assert.Equal(M + "01", Plates(s)[0]);
		s.Command("Sort$hdr$VIA_KM");
		Assert.Equal(M + "12", Plates(s)[0]);
		s.Command("Page$pgr$2");
		Assert.Equal("Página 2 de 2", Grid.Pages(s));
		// Sorted descending, page 2 holds KM 2 and 1.
		Assert.Equal(new[] { M + "02", M + "01" }, Plates(s));
	}

	[Fact]
	public void FiltersByContains()
	{
		Add(3);
		// Dropping the marker's first two characters makes the match a substring, and " 2" then
		// selects the name M + " 2" only.
		var s = new Site().Get(Page).Filter("GridColumn2", "Contains", M[2..] + " 2");
		Assert.Equal(new[] { M + "02" }, Plates(s));
	}

	[Fact]
	public void InsertsAVehicle()
	{
		var s = new Site().Get(Page).Command("InitInsert$cmd$");
		// The date is read day first as 5 March 2024, and the value is in Brazilian form with a
		// dot for thousands and a comma for decimals. Plate M01 lets Column and Dispose find the
		// row.
		s.Post(("Grid1$ins$GridColumn18", "4711"), ("Grid1$ins$GridColumn2", "Novo " + M), ("Grid1$ins$GridColumn6", M + "01"), ("Grid1$ins$GridColumn11", "150"),
			("Grid1$ins$GridColumn8_ComboBox", "Diesel"), ("Grid1$ins$GridColumn13_ComboBox", "Van"), ("Grid1$ins$GridColumn16$dateInput", "05/03/24"),
			("Grid1$ins$GridColumn17", "12.345,67"), ("Grid1$ins$PerformInsertButton", "Inserir"));
		Assert.Equal("", Grid.Error(s));
		// The insert row is gone after a successful insert.
		Assert.DoesNotContain("PerformInsertButton", s.Html);
		Assert.Equal("Novo " + M, Column("VIA_VIATURA"));
		Assert.Equal("Diesel", Column("VIA_COMBUSTIVEL"));
		Assert.Equal("Van", Column("VIA_TIPO"));
		Assert.Equal(12345.67m, Column("VIA_VALOR"));
		Assert.Equal(new DateTime(2024, 3, 5), Column("VIA_DATA_AQUISICAO"));
		Assert.Equal(4711L, Column("VIA_N_PATRIMONIO"));
	}

	[Fact]
	public void EditsAVehicle()
	{
		Add(1);
		var s = Mine().Command("Edit$r0$");
		Assert.Equal(M + " 1", s.Fields["Grid1$r0$GridColumn2"]);
		// The edit row renders '2024-01-02' as dd/MM/yy.
		Assert.Equal("02/01/24", s.Fields["Grid1$r0$GridColumn16$dateInput"]);
		// Only KM changes; the rest is posted back as rendered, so the value stays 10.
		s.Post(("Grid1$r0$GridColumn11", "4321"), ("Grid1$r0$UpdateButton", "Salvar"));
		Assert.Equal("", Grid.Error(s));
		Assert.DoesNotContain("UpdateButton", s.Html);
		Assert.Equal(4321L, Column("VIA_KM"));
		Assert.Equal(10m, Column("VIA_VALOR"));
	}

	[Fact]
	public void DeletesAVehicle()
	{
		Add(2);
		var s = Mine().Command("Delete$r0$");
		// Deleting r0 of the filtered grid removes M01.
		Assert.Equal(new[] { M + "02" }, Plates(s));
		Assert.Null(Column("VIA_ID"));
	}

	[Fact]
	public void FiltersByComparisonAndByNull()
	{
		Add(4);
		var s = Mine().Filter("GridColumn11", "GreaterThan", "2");
		Assert.Equal(new[] { M + "03", M + "04" }, Plates(s));
		s.Filter("GridColumn11", "EqualTo", "2");
		Assert.Equal(new[] { M + "02" }, Plates(s));
		// NoFilter clears the KM filter while the plate filter stays; odd rows have no make.
		s.Filter("GridColumn11", "NoFilter", "").Filter("GridColumn3", "IsNull", "");
		Assert.Equal(new[] { M + "01", M + "03" }, Plates(s));
		s.Filter("GridColumn3", "NotIsNull", "");
		Assert.Equal(new[] { M + "02", M + "04" }, Plates(s));
	}

	[Theory]
	[InlineData("Grid1$r0$GridColumn11", "12x", "VIA_KM: valor inválido (12x)")]
	[InlineData("Grid1$r0$GridColumn16$dateInput", "31/02/24", "VIA_DATA_AQUISICAO: valor inválido (31/02/24)")]
	[InlineData("Grid1$r0$GridColumn17", "1,2,3", "VIA_VALOR: valor inválido (1,2,3)")]
	[InlineData("Grid1$r0$GridColumn2", "", "VEICULO não pode ser vazio!")]
	public void AValueThatCannotBeStoredKeepsTheRowOpen(string field, string value, string message)
	{
		Add(1);
		// KM is also set to 99 in every case, or to the bad value when KM is the field tested. So
		// KM still being 1 shows the update stored nothing.
		var s = Mine().Command("Edit$r0$").Post((field, value), ("Grid1$r0$GridColumn11", field.EndsWith("11") ? value : "99"), ("Grid1$r0$UpdateButton", "Salvar"));
		Assert.Equal(message, Grid.Error(s));
		// The rejected text stays in the open edit row.
		Assert.Equal(value, s.Fields[field]);
		Assert.Equal(1L, Column("VIA_KM"));
		// Cancel clears the error and closes the row.
		s.Command("Cancel$r0$");
		Assert.Equal("", Grid.Error(s));
		Assert.DoesNotContain("UpdateButton", s.Html);
	}

	[Fact]
	public void DeletingTheOnlyRowOfTheLastPageShowsThePageBefore()
	{
		Add(11);
		// With 11 rows, page 2 holds only M11.
		var s = Mine().Command("Page$pgr$2");
		Assert.Equal("Página 2 de 2", Grid.Pages(s));
		Assert.Equal(new[] { M + "11" }, Plates(s));
		s.Command("Delete$r0$");
		// The one remaining page of 10 rows is shown.
		Assert.Equal("Página 1 de 1", Grid.Pages(s));
		Assert.Equal(10, Plates(s).Count);
		Assert.Equal(10L, Db.Scalar("SELECT COUNT(*) FROM tb_viaturas WHERE VIA_PLACA LIKE @p0", M + "%"));
	}
}
