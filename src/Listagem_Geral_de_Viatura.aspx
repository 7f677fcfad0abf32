<%@ Page Language="C#" AutoEventWireup="false" Inherits="zentatro.DataPages.Listagem_Geral_de_Viatura" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
	<meta charset="utf-8" />
	<title>Listagem Geral de Viatura</title>
	<link rel="stylesheet" href="css/zentatro.css" />
	<script src="/javascript/jquery/jquery.min.js"></script>
	<script src="/validationEngine/jquery.validationEngine.js"></script>
	<script>
		function RequiredField(field) { if (field.val().trim() == "") return field.attr("data-validation-message"); }
		function GridColumn18_Validation(field, rules, i, options) { return RequiredField(field); }
		function GridColumn2_Validation(field, rules, i, options) { return RequiredField(field); }
		function GridColumn16_Validation(field, rules, i, options) { return RequiredField(field); }
		function GridColumn17_Validation(field, rules, i, options) { return RequiredField(field); }
	</script>
</head>
<body>
<form id="Form1" runat="server">
	<asp:ScriptManager ID="MainScriptManager" runat="server" />
	<telerik:RadAjaxLoadingPanel ID="___Form1_AjaxLoading" runat="server" />
	<telerik:RadAjaxPanel ID="MainAjaxPanel" runat="server">
		<h1><asp:Label ID="labModuleTitle" runat="server" Text="Listagem Geral de Viatura" /></h1>
		<div id="Div1" runat="server">
			<telerik:RadGrid ID="Grid1" runat="server" CssClass="RadGrid" AllowPaging="true" AllowCustomPaging="true" PageSize="10" AllowSorting="true" AllowFilteringByColumn="true"
				OnInit="Grid_Init" OnNeedDataSource="Grid_NeedDataSource" OnItemCreated="Grid1_ItemCreated" OnItemDataBound="Grid1_ItemDataBound" OnItemCommand="Grid1_ItemCommand"
				OnInsertCommand="Grid_InsertCommand" OnUpdateCommand="Grid_UpdateCommand" OnDeleteCommand="Grid_DeleteCommand">
				<MasterTableView DataKeyNames="VIA_ID" CommandItemDisplay="Top">
					<Columns>
						<telerik:GridEditCommandColumn UniqueName="EditCommandColumn" HeaderStyle-Width="20px" />
						<telerik:GridBoundColumn UniqueName="GridColumn1" DataField="VIA_ID" HeaderText="Código" DataType="System.Int64" />
						<telerik:GridBoundColumn UniqueName="GridColumn18" DataField="VIA_N_PATRIMONIO" HeaderText="Nº Patrimônio" DataType="System.Int64" />
						<telerik:GridBoundColumn UniqueName="GridColumn2" DataField="VIA_VIATURA" HeaderText="Veículo" />
						<telerik:GridBoundColumn UniqueName="GridColumn3" DataField="VIA_MARCA" HeaderText="Marca" />
						<telerik:GridBoundColumn UniqueName="GridColumn4" DataField="VIA_MODELO" HeaderText="Modelo" />
						<telerik:GridBoundColumn UniqueName="GridColumn5" DataField="VIA_VERSAO" HeaderText="Versão" />
						<telerik:GridBoundColumn UniqueName="GridColumn6" DataField="VIA_PLACA" HeaderText="Placa" />
						<telerik:GridBoundColumn UniqueName="GridColumn7" DataField="VIA_PREFIXO" HeaderText="Prefixo" />
						<telerik:GridTemplateColumn UniqueName="GridColumn8" DataField="VIA_COMBUSTIVEL" HeaderText="Combustível">
							<ItemTemplate><%# HttpUtility.HtmlEncode(Eval("VIA_COMBUSTIVEL")) %></ItemTemplate>
							<EditItemTemplate><telerik:RadComboBox ID="GridColumn8_ComboBox" runat="server" OnItemsRequested="___Grid1_GridColumn8_ComboBox_OnItemsRequested" /></EditItemTemplate>
							<FilterTemplate><telerik:RadComboBox ID="GridColumn8_ComboBox_Filter" runat="server" OnItemsRequested="___Grid1_GridColumn8_ComboBox_OnItemsRequested" /></FilterTemplate>
						</telerik:GridTemplateColumn>
						<telerik:GridBoundColumn UniqueName="GridColumn9" DataField="VIA_RENAVAN" HeaderText="RENAVAM" />
						<telerik:GridBoundColumn UniqueName="GridColumn10" DataField="VIA_CHASSI" HeaderText="Chassi" />
						<telerik:GridBoundColumn UniqueName="GridColumn11" DataField="VIA_KM" HeaderText="KM" DataType="System.Int64" />
						<telerik:GridBoundColumn UniqueName="GridColumn12" DataField="VIA_COR" HeaderText="Cor" />
						<telerik:GridTemplateColumn UniqueName="GridColumn13" DataField="VIA_TIPO" HeaderText="Tipo">
							<ItemTemplate><%# HttpUtility.HtmlEncode(Eval("VIA_TIPO")) %></ItemTemplate>
							<EditItemTemplate><telerik:RadComboBox ID="GridColumn13_ComboBox" runat="server" OnItemsRequested="___Grid1_GridColumn13_ComboBox_OnItemsRequested" /></EditItemTemplate>
							<FilterTemplate><telerik:RadComboBox ID="GridColumn13_ComboBox_Filter" runat="server" OnItemsRequested="___Grid1_GridColumn13_ComboBox_OnItemsRequested" /></FilterTemplate>
						</telerik:GridTemplateColumn>
						<telerik:GridBoundColumn UniqueName="GridColumn14" DataField="VIA_ANO" HeaderText="Ano" DataType="System.Int64" />
						<telerik:GridBoundColumn UniqueName="GridColumn15" DataField="VIA_ANO_MODELO" HeaderText="Ano Modelo" DataType="System.Int64" />
						<telerik:GridDateTimeColumn UniqueName="GridColumn16" DataField="VIA_DATA_AQUISICAO" HeaderText="Data Aquisição" DataFormatString="{0:dd/MM/yyyy}" />
						<telerik:GridNumericColumn UniqueName="GridColumn17" DataField="VIA_VALOR" HeaderText="Valor" DataType="System.Decimal" DataFormatString="{0:N2}" />
						<telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" Text="Excluir" />
					</Columns>
				</MasterTableView>
			</telerik:RadGrid>
			<asp:Label ID="labError" runat="server" CssClass="error" />
		</div>
	</telerik:RadAjaxPanel>
</form>
</body>
</html>
