/*
 * Gives a page a provider for its own table plus a repeater provider reading tb_manutencao_frota.
 */
namespace zentatro.DataProviders
{
	public class MANUTENCAO_FROTA_ListagemPageProvider : GeneralPageProvider
	{
		public GeneralProvider Repeater1RepeaterProvider;

		public MANUTENCAO_FROTA_ListagemPageProvider(GeneralDataPage Page) : base(Page)
		{
			Repeater1RepeaterProvider = new GeneralProvider("tb_manutencao_frota", Page.DatabaseName);
		}
	}
}
