/*
 * Gives a page a provider for its own table plus a repeater provider reading tb_oficina.
 */
namespace zentatro.DataProviders
{
	public class Listagem_Geral_de_OficinaPageProvider : GeneralPageProvider
	{
		public GeneralProvider Repeater1RepeaterProvider;

		public Listagem_Geral_de_OficinaPageProvider(GeneralDataPage Page) : base(Page)
		{
			Repeater1RepeaterProvider = new GeneralProvider("tb_oficina", Page.DatabaseName);
		}
	}
}
