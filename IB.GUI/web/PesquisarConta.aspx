<%@ Page Language="C#" AutoEventWireup="false" Inherits="IB.GUI.PesquisarConta" %>
<html>
<head><title>IB - Pesquisar conta</title><script type="text/javascript" src="IB.js"></script></head>
<body>
  <form id="Form1" method="post" runat="server">
    <asp:DataGrid id="dgContas" runat="server" AutoGenerateColumns="false">
      <Columns>
        <asp:HyperLinkColumn HeaderText="Conta" DataTextField="NumeroConta" DataNavigateUrlField="NumeroConta" DataNavigateUrlFormatString="javascript:Selecionar('{0}')" />
      </Columns>
    </asp:DataGrid>
    <p><asp:Label id="lblMensagem" runat="server" ForeColor="Red" /></p>
  </form>
</body>
</html>
