/*
 * Feeds a reports grid over tb_rel_motomec and the combo boxes of its editors. The grid's select
 * joins tb_viaturas three times, so each report row carries display text for the vehicles named in
 * RELMOT_VIATURA, RELMOT_PLACA and RELMOT_PREFIXO. The column 3 combo reads a fixed list of four
 * states held in memory. The combos of columns 6 to 8 read pages of vehicles from the database,
 * each showing a different vehicle column but storing VIA_ID as the value. Each Fill adds one page
 * and reports whether the list is exhausted.
 */
using System.Data;
using Telerik.Web.UI;

namespace zentatro.DataProviders
{
	public class Consultas_de_Relatorios_MOTOMECPageProvider : GeneralPageProvider
	{
		/// <summary>
		/// Rows per database page of vehicles; a fill that gets fewer rows than this tells the
		/// combo that no rows are left.
		/// </summary>
		const int ComboPageSize = 20;
		static readonly DataTable Situacoes = FixedList("1", "Aberto", "2", "Em andamento", "3", "Concluído", "4", "Cancelado");
		public Consultas_de_Relatorios_MOTOMEC_Grid1Provider Consultas_de_Relatorios_MOTOMEC_Grid1Provider;

		public Consultas_de_Relatorios_MOTOMECPageProvider(GeneralDataPage Page) : base(Page)
		{
			Consultas_de_Relatorios_MOTOMEC_Grid1Provider = new Consultas_de_Relatorios_MOTOMEC_Grid1Provider(Page.DatabaseName);
		}

		public bool FillGrid1_GridColumn3_ComboBox(RadComboBox Combo, int NumberOfItems, string Text, bool AllowFilter)
		{
			// The fixed list is filtered and skipped in memory and passed with page size
			// int.MaxValue, so one fill adds every remaining match and reports the end.
			return FillCombo(Combo, Matching(Situacoes, NumberOfItems, Text), "Value", int.MaxValue);
		}

		public DataRow Grid1_GridColumn3_ComboBox_GetComboItem(string Value)
		{
			return Find(Situacoes, Value);
		}

		/// <summary>A page of vehicles (VIA_ID, DISPLAY_FIELD = Column) whose Column contains Text, from row Offset on.</summary>
		DataTable Viaturas(string Column, int Offset, string Text)
		{
			// ORDER BY 2 sorts by DISPLAY_FIELD, and LIMIT/OFFSET take ComboPageSize rows from row
			// Offset on; for example, NumberOfItems 20 with Text "AB" gives matches 21 to 40.
			return MainProvider.DataProvider.Dao.Select("SELECT `VIA_ID`, " + Dao.PoeColAspas(Column) + " AS `DISPLAY_FIELD` FROM `tb_viaturas` WHERE " + Dao.PoeColAspas(Column) + " LIKE @p0 ORDER BY 2 LIMIT @p1 OFFSET @p2", "%" + Text + "%", ComboPageSize, Offset);
		}

		DataRow Viatura(string Column, string Value)
		{
			DataTable rows = MainProvider.DataProvider.Dao.Select("SELECT `VIA_ID`, " + Dao.PoeColAspas(Column) + " AS `DISPLAY_FIELD` FROM `tb_viaturas` WHERE `VIA_ID` = @p0", Value);
			return rows.Rows.Count > 0 ? rows.Rows[0] : null;
		}

		public bool FillGrid1_GridColumn6_ComboBox(RadComboBox Combo, int NumberOfItems, string Text, bool AllowFilter)
		{
			return FillCombo(Combo, Viaturas("VIA_VIATURA", NumberOfItems, Text), "VIA_ID", ComboPageSize);
		}

		public DataRow Grid1_GridColumn6_ComboBox_GetComboItem(string Value)
		{
			return Viatura("VIA_VIATURA", Value);
		}

		public bool FillGrid1_GridColumn7_ComboBox(RadComboBox Combo, int NumberOfItems, string Text, bool AllowFilter)
		{
			return FillCombo(Combo, Viaturas("VIA_PLACA", NumberOfItems, Text), "VIA_ID", ComboPageSize);
		}

		public DataRow Grid1_GridColumn7_ComboBox_GetComboItem(string Value)
		{
			return Viatura("VIA_PLACA", Value);
		}

		public bool FillGrid1_GridColumn8_ComboBox(RadComboBox Combo, int NumberOfItems, string Text, bool AllowFilter)
		{
			return FillCombo(Combo, Viaturas("VIA_PREFIXO", NumberOfItems, Text), "VIA_ID", ComboPageSize);
		}

		public DataRow Grid1_GridColumn8_ComboBox_GetComboItem(string Value)
		{
			return Viatura("VIA_PREFIXO", Value);
		}
	}

	/// <summary>The reports, each with the name, plate and prefix of the vehicles it names (VIATURA_DISPLAY, PLACA_DISPLAY, PREFIXO_DISPLAY).</summary>
	public class Consultas_de_Relatorios_MOTOMEC_Grid1Provider : GeneralGridProvider
	{
		public Consultas_de_Relatorios_MOTOMEC_Grid1Provider(string DatabaseName) : base("tb_rel_motomec", DatabaseName)
		{
			DataProvider.SelectCommand = "SELECT r.*, v1.`VIA_VIATURA` AS `VIATURA_DISPLAY`, v2.`VIA_PLACA` AS `PLACA_DISPLAY`, v3.`VIA_PREFIXO` AS `PREFIXO_DISPLAY` FROM `tb_rel_motomec` r"
				+ " LEFT JOIN `tb_viaturas` v1 ON v1.`VIA_ID` = r.`RELMOT_VIATURA` LEFT JOIN `tb_viaturas` v2 ON v2.`VIA_ID` = r.`RELMOT_PLACA` LEFT JOIN `tb_viaturas` v3 ON v3.`VIA_ID` = r.`RELMOT_PREFIXO`";
		}
	}
}
