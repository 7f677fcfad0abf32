/*
 * Tests the workshop listing: each test adds workshops tagged with its marker in the city,
 * searches, and checks the cells, the pager and the row button's redirect.
 */
namespace Frota.Tests;

public class OficinaTests : IDisposable
{
	const string Page = "Listagem_Geral_de_Oficina.aspx";
	readonly Rows db = new Rows("tb_oficina", "OFIC_ID");

	public void Dispose() => db.Dispose();

	/// <summary>
	/// The CNPJ is stored as given, either raw digits by default or already punctuated, and the
	/// phone is stored as a number.
	/// </summary>
	long Shop(string name, string city, string district = "Centro", string cnpj = "12345678000195", long phone = 1133334444) =>
		db.Add("OFIC_RAZAO_SOCIAL, OFIC_FANTASIA, OFIC_CNPJ, OFIC_INS_ESTADUAL, OFIC_INS_MUNICIPAL, OFIC_BAIRRO, OFIC_CIDADE, OFIC_TELEFONE", name, "Auto", cnpj, "IE1", "IM1", district, city, phone);

	[Fact]
	public void SearchPartOfCity_ListsOnlyThatCitysWorkshops_CnpjAndPhoneMasked_PlacesUpperCase()
	{
		long a = Shop("Oficina A", db.M + " São José dos Campos", "jardim são dimas", "12345678000195", 1239221100);
		long b = Shop("Oficina B", db.M + " são josé dos campos", "Vila Ema", "98.765.432/0001-10", 1233334444);
		Shop("Oficina C", db.M + " São Paulo");
		// The search also finds the lower-case "são josé" row but not São Paulo. Both CNPJ forms
		// come out punctuated, phones look like (12) 3922-1100, and district and city are in
		// capitals.
		var s = new Site().Get(Page).Search(db.M + " São José");
		Assert.Equal(new[] {
			new[] { a.ToString(), "Oficina A", "Auto", "12.345.678/0001-95", "IE1", "IM1", "JARDIM SÃO DIMAS", db.M + " SÃO JOSÉ DOS CAMPOS", "(12) 3922-1100" },
			new[] { b.ToString(), "Oficina B", "Auto", "98.765.432/0001-10", "IE1", "IM1", "VILA EMA", db.M + " SÃO JOSÉ DOS CAMPOS", "(12) 3333-4444" } }, Lists.Rows(s));
	}

	[Fact]
	public void Pager_WalksTheWorkshopsOfASearch()
	{
		var ids = Enumerable.Range(0, 31).Select(i => Shop("Oficina " + i, "Cidade " + db.M)).ToList();
		// 31 rows at 15 a page span three pages.
		Lists.Walk(new Site().Get(Page).Search(db.M), 15, () => ids);
	}

	[Fact]
	public void RowButton_GoesToTheRegistrationOfThatRow()
	{
		var ids = Enumerable.Range(0, 4).Select(i => Shop("Oficina " + i, "Cidade " + db.M)).ToArray();
		// Item ctl03 is expected to be ids[2], one past its zero-based index.
		var s = new Site().Get(Page).Search(db.M).PostBack("Repeater1$ctl03$Button2");
		Assert.Equal(System.Net.HttpStatusCode.Found, s.Status);
		Assert.EndsWith("/Cadastro_de_Oficinas.aspx?ParamOficinas=" + ids[2], s.Location);
	}
}
