<%@ Page Language="C#" AutoEventWireup="false" Inherits="zentatro.DataPages.Consultas_de_Relatorios_MOTOMEC" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
	<meta charset="utf-8" />
	<title>Consultas de Relatórios MOTOMEC</title>
	<link rel="stylesheet" href="css/zentatro.css" />
</head>
<body>
<form id="Form1" runat="server">
	<asp:ScriptManager ID="MainScriptManager" runat="server" />
	<telerik:RadAjaxLoadingPanel ID="___Form1_AjaxLoading" runat="server" />
	<telerik:RadAjaxPanel ID="MainAjaxPanel" runat="server">
		<h1><asp:Label ID="labModuleTitle" runat="server" Text="Consultas de Relatórios MOTOMEC" /></h1>
		<div id="Div1" runat="server">
			<telerik:RadGrid ID="Grid1" runat="server" CssClass="RadGrid" AllowPaging="true" AllowCustomPaging="true" PageSize="10" AllowSorting="true"
				OnInit="Grid_Init" OnNeedDataSource="Grid_NeedDataSource" OnItemCreated="Grid1_ItemCreated" OnItemDataBound="Grid1_ItemDataBound" OnItemCommand="Grid1_ItemCommand"
				OnInsertCommand="Grid_InsertCommand" OnUpdateCommand="Grid_UpdateCommand" OnDeleteCommand="Grid_DeleteCommand">
				<MasterTableView DataKeyNames="RELMOT_ID" CommandItemDisplay="Top">
					<Columns>
						<telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
						<telerik:GridBoundColumn UniqueName="GridColumn1" DataField="RELMOT_ID" HeaderText="Código" DataType="System.Int64" />
						<telerik:GridDateTimeColumn UniqueName="GridColumn2" DataField="RELMOT_DATA" HeaderText="Data" DataFormatString="{0:dd/MM/yyyy}" />
						<telerik:GridTemplateColumn UniqueName="GridColumn3" DataField="RELMOT_STATUS" HeaderText="Situação">
							<ItemTemplate><asp:Label ID="GridColumn3_Label" runat="server" Text='<%# HttpUtility.HtmlEncode(PageProvider.Grid1_GridColumn3_ComboBox_GetComboItem(Eval("RELMOT_STATUS").ToString())?["DISPLAY_FIELD"]) %>' /></ItemTemplate>
							<EditItemTemplate><telerik:RadComboBox ID="GridColumn3_ComboBox" runat="server" OnItemsRequested="___Grid1_GridColumn3_ComboBox_OnItemsRequested" /></EditItemTemplate>
						</telerik:GridTemplateColumn>
						<telerik:GridBoundColumn UniqueName="GridColumn4" DataField="RELMOT_N_PROTOCOLO" HeaderText="Nº Protocolo" DataType="System.Int64" />
						<telerik:GridBoundColumn UniqueName="GridColumn5" DataField="RELMOT_RESUMO" HeaderText="Resumo" />
						<telerik:GridTemplateColumn UniqueName="GridColumn6" DataField="RELMOT_VIATURA" HeaderText="Viatura">
							<ItemTemplate><asp:Label ID="GridColumn6_Label" runat="server" Value='<%# Eval("RELMOT_VIATURA") %>' Text='<%# HttpUtility.HtmlEncode(Eval("VIATURA_DISPLAY")) %>' /></ItemTemplate>
							<EditItemTemplate><telerik:RadComboBox ID="GridColumn6_ComboBox" runat="server" OnItemsRequested="___Grid1_GridColumn6_ComboBox_OnItemsRequested" /></EditItemTemplate>
						</telerik:GridTemplateColumn>
						<telerik:GridTemplateColumn UniqueName="GridColumn7" DataField="RELMOT_PLACA" HeaderText="Placa">
							<ItemTemplate><asp:Label ID="GridColumn7_Label" runat="server" Value='<%# Eval("RELMOT_PLACA") %>' Text='<%# HttpUtility.HtmlEncode(Eval("PLACA_DISPLAY")) %>' /></ItemTemplate>
							<EditItemTemplate><telerik:RadComboBox ID="GridColumn7_ComboBox" runat="server" OnItemsRequested="___Grid1_GridColumn7_ComboBox_OnItemsRequested" /></EditItemTemplate>
						</telerik:GridTemplateColumn>
						<telerik:GridTemplateColumn UniqueName="GridColumn8" DataField="RELMOT_PREFIXO" HeaderText="Prefixo">
							<ItemTemplate><asp:Label ID="GridColumn8_Label" runat="server" Value='<%# Eval("RELMOT_PREFIXO") %>' Text='<%# HttpUtility.HtmlEncode(Eval("PREFIXO_DISPLAY")) %>' /></ItemTemplate>
							<EditItemTemplate><telerik:RadComboBox ID="GridColumn8_ComboBox" runat="server" OnItemsRequested="___Grid1_GridColumn8_ComboBox_OnItemsRequested" /></EditItemTemplate>
						</telerik:GridTemplateColumn>
						<telerik:GridBoundColumn UniqueName="GridColumn9" DataField="RELMOT_DESCRICAO" HeaderText="Descrição" />
						<telerik:GridButtonColumn UniqueName="GridColumn10" CommandName="GridColumn10" Text="Relatório" />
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
