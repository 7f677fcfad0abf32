/*
 * Tests the maintenance listing: each test adds jobs tagged with its marker, searches by the
 * responsible person, and checks the listed cells, the pager and the redirect a row button
 * returns.
 */
namespace Frota.Tests;

public class ManutencaoTests : IDisposable
{
	const string Page = "MANUTENCAO_FROTA_Listagem.aspx";
	readonly Rows db = new Rows("tb_manutencao_frota", "MANUT_ID");

	public void Dispose() => db.Dispose();

	/// <summary>
	/// Dates default to null, which Db binds as DBNull; the other columns are fixed.
	/// </summary>
	long Job(string who, DateTime? day = null, DateTime? start = null, DateTime? due = null) =>
		db.Add("MANUT_OFICINA, MANUT_TIPO_SERVICO, MANUT_PLACA, MANUT_VIATURA, MANUT_DATA, MANUT_DATA_INICIO, MANUT_DATA_PREVISTA, MANUT_RESPONSAVEL, MANUT_TIPO, MANUT_KM", 3, 4, "XYZ1234", "Viatura", day, start, due, who, "Preventiva", 1500);

	[Fact]
	public void SearchResponsible_ListsOnlyThatPersonsMaintenance_DatesAsDayMonthYear_EmptyDateEmpty()
	{
		long a = Job("Fulano " + db.M, new DateTime(2024, 3, 5), null, new DateTime(2025, 12, 31));
		long b = Job("Fulano " + db.M, new DateTime(2023, 11, 20), new DateTime(2023, 11, 21), null);
		Job("Beltrano " + db.M, new DateTime(2024, 1, 1));
		// Beltrano's job is left out. Dates show as dd/MM/yy, and a null date shows as an empty
		// cell.
		var s = new Site().Get(Page).Search("Fulano " + db.M);
		Assert.Equal(new[] {
			new[] { a.ToString(), "3", "4", "XYZ1234", "Viatura", "05/03/24", "", "31/12/25", "Preventiva", "1500" },
			new[] { b.ToString(), "3", "4", "XYZ1234", "Viatura", "20/11/23", "21/11/23", "", "Preventiva", "1500" } }, Lists.Rows(s));
	}

	[Fact]
	public void Pager_WalksTheMaintenanceOfASearch()
	{
		var ids = Enumerable.Range(0, 31).Select(i => Job("Pessoa " + db.M)).ToList();
		// 31 jobs at 15 a page give three pages, the last holding one row.
		Lists.Walk(new Site().Get(Page).Search(db.M), 15, () => ids);
	}

	[Fact]
	public void RowButton_GoesToTheMaintenanceOfThatRow()
	{
		var ids = Enumerable.Range(0, 3).Select(i => Job("Pessoa " + db.M)).ToArray();
		var s = new Site().Get(Page).Search(db.M).PostBack("Repeater1$ctl02$Button3");
		// Site does not follow redirects by default, so the 302 and its Location stay readable.
		Assert.Equal(System.Net.HttpStatusCode.Found, s.Status);
		Assert.EndsWith("/Manutencao_de_Viatura.aspx?ParamManutencao=" + ids[1], s.Location);
	}
}
