/*
 * Gives a page a provider for its own table plus a repeater provider reading tb_viaturas.
 */
namespace zentatro.DataProviders
{
	public class Consulta_de_ViaturaPageProvider : GeneralPageProvider
	{
		public GeneralProvider Repeater1RepeaterProvider;

		public Consulta_de_ViaturaPageProvider(GeneralDataPage Page) : base(Page)
		{
			Repeater1RepeaterProvider = new GeneralProvider("tb_viaturas", Page.DatabaseName);
		}
	}
}
