/*
 * Tests the MOTOMEC report grid through the Grid helpers. The constructor adds two vehicles, Alfa
 * and Beta, and each test adds reports pointing at them. The test then drives the grid with
 * postback commands and checks both the rendered rows and the stored columns read back by Column.
 * Dispose removes the reports and vehicles tagged with the marker.
 */
using System.Text.RegularExpressions;

namespace Frota.Tests;

// Consultas_de_Relatorios_MOTOMEC.aspx: each test's vehicles and reports carry its own marker M
// (in the vehicle's name, plate and prefix, and in the report's summary); the grid is sorted newest first to find them.
public class MotomecGridTests : IDisposable
{
	const string Page = "Consultas_de_Relatorios_MOTOMEC.aspx";
	readonly string M = Grid.Marker();
	readonly long Alfa, Beta;

	public MotomecGridTests()
	{
		Alfa = Vehicle("Alfa");
		Beta = Vehicle("Beta");
	}

	public void Dispose()
	{
		// LIKE M% matches summaries written as M + summary and vehicle names written as M + " " +
		// name.
		Db.Exec("DELETE FROM tb_rel_motomec WHERE RELMOT_RESUMO LIKE @p0", M + "%");
		Db.Exec("DELETE FROM tb_viaturas WHERE VIA_VIATURA LIKE @p0", M + "%");
	}

	long Vehicle(string name)
	{
		// The name's first letter tags the plate and prefix: Alfa gets plate M + "A" and prefix
		// "P" + M + "A".
		Db.Exec("INSERT INTO tb_viaturas (VIA_VIATURA, VIA_PLACA, VIA_PREFIXO) VALUES (@p0, @p1, @p2)", M + " " + name, M + name[0], "P" + M + name[0]);
		// Exec returns no id, so the id is read back by the name, which the marker keeps unique.
		return Convert.ToInt64(Db.Scalar("SELECT VIA_ID FROM tb_viaturas WHERE VIA_VIATURA = @p0", M + " " + name));
	}

	long Report(string summary, int status, long vehicle)
	{
		// The vehicle id goes into the vehicle, plate and prefix columns alike; the date and
		// protocol are fixed.
		Db.Exec("INSERT INTO tb_rel_motomec (RELMOT_DATA, RELMOT_N_PROTOCOLO, RELMOT_RESUMO, RELMOT_STATUS, RELMOT_VIATURA, RELMOT_PLACA, RELMOT_PREFIXO, RELMOT_DESCRICAO) VALUES ('2024-04-01', 77, @p0, @p1, @p2, @p2, @p2, 'descrição')",
			M + summary, status, vehicle);
		// MAX picks the newest row if a summary was inserted more than once.
		return Convert.ToInt64(Db.Scalar("SELECT MAX(RELMOT_ID) FROM tb_rel_motomec WHERE RELMOT_RESUMO = @p0", M + summary));
	}

	/// <summary>
	/// Returns null once no row has that summary, which the delete test relies on.
	/// </summary>
	object Column(string column, string summary) => Db.Scalar("SELECT " + column + " FROM tb_rel_motomec WHERE RELMOT_RESUMO = @p0", M + summary);

	/// <summary>
	/// The second click on the id header reverses the sort, so this test's new reports come first
	/// on page 1 whatever else the table holds.
	/// </summary>
	Site Newest() => new Site().Get(Page).Command("Sort$hdr$RELMOT_ID").Command("Sort$hdr$RELMOT_ID");

	/// <summary>
	/// Returns -1 when no row on the current page contains the text.
	/// </summary>
	static int Row(Site s, string text) => Grid.Rows(s).FindIndex(r => r.Contains(text));

	[Fact]
	public void ListsAndPagesTheReportsWithTheVehicleNames()
	{
		// Odd i go to Beta and even i to Alfa, so r11 belongs to Beta; status 3 is listed as
		// Concluído.
		for (int i = 1; i <= 11; i++) Report(" r" + i, 3, i % 2 == 0 ? Alfa : Beta);
		var s = new Site().Get(Page);
		long n = Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM tb_rel_motomec"));
		// Ten rows a page, rounded up: 23 reports give (23 + 9) / 10 = 3 pages.
		Assert.Equal($"Página 1 de {(n + 9) / 10}", Grid.Pages(s));
		s.Command("Sort$hdr$RELMOT_ID").Command("Sort$hdr$RELMOT_ID");
		string first = Grid.Rows(s)[0];
		Assert.Contains(M + " r11", first);
		Assert.Contains(M + " Beta", first);
		Assert.Contains(M + "B", first);
		Assert.Contains("Concluído", first);
		Assert.Contains("01/04/2024", first);
		s.Command("Page$pgr$2");
		// Newest first, the eleventh row is r1; the "<" after it keeps r10 and r11 from matching.
		Assert.Contains(M + " r1<", Grid.Rows(s)[0]);
	}

	[Fact]
	public void InsertsAReport()
	{
		var s = new Site().Get(Page).Command("InitInsert$cmd$");
		// Combos are posted by vehicle id, and "07/08/24" is read day first as 7 August 2024.
		s.Post(("Grid1$ins$GridColumn2$dateInput", "07/08/24"), ("Grid1$ins$GridColumn3_ComboBox", "2"), ("Grid1$ins$GridColumn4", "4242"), ("Grid1$ins$GridColumn5", M + " novo"),
			("Grid1$ins$GridColumn6_ComboBox", Alfa.ToString()), ("Grid1$ins$GridColumn7_ComboBox", Alfa.ToString()), ("Grid1$ins$GridColumn8_ComboBox", Beta.ToString()),
			("Grid1$ins$GridColumn9", "texto"), ("Grid1$ins$PerformInsertButton", "Inserir"));
		Assert.Equal("", Grid.Error(s));
		Assert.Equal(new DateTime(2024, 8, 7), Column("RELMOT_DATA", " novo"));
		Assert.Equal(2L, Column("RELMOT_STATUS", " novo"));
		Assert.Equal(4242L, Column("RELMOT_N_PROTOCOLO", " novo"));
		Assert.Equal(Alfa, Column("RELMOT_VIATURA", " novo"));
		Assert.Equal(Alfa, Column("RELMOT_PLACA", " novo"));
		Assert.Equal(Beta, Column("RELMOT_PREFIXO", " novo"));
		Assert.Equal("texto", Column("RELMOT_DESCRICAO", " novo"));
	}

	[Fact]
	public void EditsAReport()
	{
		Report(" antes", 1, Alfa);
		var s = Newest();
		int r = Row(s, M + " antes");
		// Fields not overridden are posted back as the edit row rendered them, so status, vehicle
		// and date must come back unchanged.
		s.Command($"Edit$r{r}$").Post(($"Grid1$r{r}$GridColumn5", M + " depois"), ($"Grid1$r{r}$UpdateButton", "Salvar"));
		Assert.Equal("", Grid.Error(s));
		Assert.Equal(1L, Column("RELMOT_STATUS", " depois"));
		Assert.Equal(Alfa, Column("RELMOT_VIATURA", " depois"));
		Assert.Equal(new DateTime(2024, 4, 1), Column("RELMOT_DATA", " depois"));
	}

	[Fact]
	public void DeletesAReport()
	{
		Report(" apagar", 1, Alfa);
		var s = Newest();
		s.Command($"Delete$r{Row(s, M + " apagar")}$");
		Assert.Equal(-1, Row(s, M + " apagar"));
		Assert.Null(Column("RELMOT_ID", " apagar"));
	}

	[Fact]
	public void OpensTheReportOfARow()
	{
		long id = Report(" abrir", 1, Alfa);
		var s = Newest();
		// The link command redirects with the report's id in ParamViatura.
		s.Command($"GridColumn10$r{Row(s, M + " abrir")}$");
		Assert.Equal(302, (int)s.Status);
		Assert.EndsWith("/Relatorio_MOTOMEC_Cadastro.aspx?ParamViatura=" + id, s.Location);
	}

	[Fact]
	public void VehicleCombosOfferOnlyTheVehiclesMatchingTheTypedText()
	{
		var s = new Site().Get(Page).Command("InitInsert$cmd$");
		// M matches both vehicle names, M + "B" matches only Beta's plate, and "zz" + M matches
		// nothing. The empty-valued option is left out of the checks.
		s.Post(("Grid1$ins$GridColumn6_ComboBox$text", M), ("Grid1$ins$GridColumn7_ComboBox$text", M + "B"), ("Grid1$ins$GridColumn8_ComboBox$text", "zz" + M));
		Assert.Equal(new[] { (Alfa.ToString(), M + " Alfa"), (Beta.ToString(), M + " Beta") }, Grid.Options(s, "Grid1$ins$GridColumn6_ComboBox").Where(o => o.Value != "").Select(o => (o.Value, o.Text)));
		Assert.Equal(new[] { (Beta.ToString(), M + "B") }, Grid.Options(s, "Grid1$ins$GridColumn7_ComboBox").Where(o => o.Value != "").Select(o => (o.Value, o.Text)));
		Assert.DoesNotContain(Grid.Options(s, "Grid1$ins$GridColumn8_ComboBox"), o => o.Value != "");
	}

	[Fact]
	public void AnEditRowShowsTheStoredStatusAndVehicleSelected()
	{
		Report(" selecionado", 4, Beta);
		var s = Newest();
		int r = Row(s, M + " selecionado");
		s.Command($"Edit$r{r}$");
		// Status 4 renders as Cancelado; the vehicle combo selects by name and the prefix combo by
		// prefix.
		Assert.Equal(("4", "Cancelado"), Grid.Options(s, $"Grid1$r{r}$GridColumn3_ComboBox").Where(o => o.Selected).Select(o => (o.Value, o.Text)).Single());
		Assert.Equal((Beta.ToString(), M + " Beta"), Grid.Options(s, $"Grid1$r{r}$GridColumn6_ComboBox").Where(o => o.Selected).Select(o => (o.Value, o.Text)).Single());
		Assert.Equal((Beta.ToString(), "P" + M + "B"), Grid.Options(s, $"Grid1$r{r}$GridColumn8_ComboBox").Where(o => o.Selected).Select(o => (o.Value, o.Text)).Single());
	}
}
