/*
 * Backs a vehicle grid over tb_viaturas. Its fuel and vehicle-type combos read fixed lists held in
 * memory, where each entry's value equals its text, so the stored value is the word shown.
 * Validate adds an error for each of four fields left blank, and the grid provider's save writes
 * nothing for a record with errors.
 */
using System.Data;
using Telerik.Web.UI;

namespace zentatro.DataProviders
{
	public class Listagem_Geral_de_ViaturaPageProvider : GeneralPageProvider
	{
		static readonly DataTable Combustiveis = FixedList("Gasolina", "Gasolina", "Etanol", "Etanol", "Flex", "Flex", "Diesel", "Diesel", "GNV", "GNV", "Elétrico", "Elétrico");
		static readonly DataTable Tipos = FixedList("Automóvel", "Automóvel", "Caminhonete", "Caminhonete", "Caminhão", "Caminhão", "Ônibus", "Ônibus", "Micro-ônibus", "Micro-ônibus", "Van", "Van", "Motocicleta", "Motocicleta", "Ambulância", "Ambulância");
		public Listagem_Geral_de_Veiculos_GridProvider Listagem_Geral_de_Veiculos_GridProvider;

		public Listagem_Geral_de_ViaturaPageProvider(GeneralDataPage Page) : base(Page)
		{
			Listagem_Geral_de_Veiculos_GridProvider = new Listagem_Geral_de_Veiculos_GridProvider(Page.DatabaseName);
		}

		public bool FillGrid1_GridColumn8_ComboBox(RadComboBox Combo, int NumberOfItems, string Text, bool AllowFilter)
		{
			// Page size int.MaxValue makes every fill report the list finished, since Matching has
			// already returned all matches from the offset on.
			return FillCombo(Combo, Matching(Combustiveis, NumberOfItems, Text), "Value", int.MaxValue);
		}

		public DataRow Grid1_GridColumn8_ComboBox_GetComboItem(string Value)
		{
			return Find(Combustiveis, Value);
		}

		public bool FillGrid1_GridColumn13_ComboBox(RadComboBox Combo, int NumberOfItems, string Text, bool AllowFilter)
		{
			return FillCombo(Combo, Matching(Tipos, NumberOfItems, Text), "Value", int.MaxValue);
		}

		public DataRow Grid1_GridColumn13_ComboBox_GetComboItem(string Value)
		{
			return Find(Tipos, Value);
		}
	}

	public class Listagem_Geral_de_Veiculos_GridProvider : GeneralGridProvider
	{
		public Listagem_Geral_de_Veiculos_GridProvider(string DatabaseName) : base("tb_viaturas", DatabaseName)
		{
		}

		/// <summary>The fields the grid's editors ask for (see Grid1_ItemCreated) may not be empty.</summary>
		public override void Validate(GeneralDataProviderItem Item)
		{
			// Required trims the formatted value, so a field holding only spaces fails too. The
			// label becomes the message, for example "VEICULO não pode ser vazio!".
			Required(Item, "VIA_N_PATRIMONIO", "N_PATRIMONIO");
			Required(Item, "VIA_VIATURA", "VEICULO");
			Required(Item, "VIA_DATA_AQUISICAO", "DATA_AQUISICAO");
			Required(Item, "VIA_VALOR", "VALOR");
		}
	}
}
