<%@ Page Language="C#" AutoEventWireup="false" Inherits="IB.GUI.PesquisarAgencia" %>
<html>
<head><title>IB - Pesquisar agência</title><script type="text/javascript" src="IB.js"></script></head>
<body>
  <form id="Form1" method="post" runat="server">
    <asp:DataGrid id="dgAgencias" runat="server" AutoGenerateColumns="false">
      <Columns>
        <asp:HyperLinkColumn HeaderText="Agência" DataTextField="NumeroAgencia" DataNavigateUrlField="NumeroAgencia" DataNavigateUrlFormatString="javascript:Selecionar('{0}')" />
      </Columns>
    </asp:DataGrid>
  </form>
</body>
</html>
