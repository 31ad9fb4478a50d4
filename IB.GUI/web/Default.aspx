<%@ Page Language="C#" AutoEventWireup="false" Inherits="IB.GUI.Default" %>
<html>
<head><title>IB</title></head>
<body>
  <form id="Form1" method="post" runat="server">
    <h2><asp:Label id="Label1" runat="server">Internet Banking</asp:Label></h2>
    <ul>
      <li><a href="ManterCliente.aspx">Manter cliente</a></li>
      <li><a href="EfetuarTransferencia.aspx">Efetuar transferência</a></li>
      <li><a href="SolicitarExtrato.aspx">Solicitar extrato</a></li>
    </ul>
  </form>
</body>
</html>
