<%@ Page Language="C#" AutoEventWireup="false" Inherits="IB.GUI.PesquisarCliente" %>
<html>
<head><title>IB - Pesquisar cliente</title><script type="text/javascript" src="IB.js"></script></head>
<body>
  <form id="Form1" method="post" runat="server">
    <p>Nome: <asp:TextBox id="txtNome" runat="server" /> <asp:Button id="btnPesquisar" runat="server" Text="Pesquisar" /></p>
    <asp:DataGrid id="dgClientes" runat="server" AutoGenerateColumns="false">
      <Columns>
        <asp:HyperLinkColumn HeaderText="CPF" DataTextField="CPFCGC" DataNavigateUrlField="CPFCGC" DataNavigateUrlFormatString="javascript:Selecionar('{0}')" />
        <asp:BoundColumn HeaderText="Nome" DataField="Nome" />
      </Columns>
    </asp:DataGrid>
  </form>
</body>
</html>
