<%@ Page Language="C#" AutoEventWireup="false" Inherits="IB.GUI.ConfirmarTransferencia" %>
<html>
<head><title>IB - Confirmar transferência</title></head>
<body>
  <form id="Form1" method="post" runat="server">
    <h3><asp:Label id="lblTitulo" runat="server">Confirme os dados da transferência</asp:Label></h3>
    <table>
      <tr><td colspan="2"><asp:Label id="lblDeTitulo" runat="server" Font-Bold="true">De</asp:Label></td></tr>
      <tr><td>Nome:</td><td><asp:Label id="lblNomeOrigem" runat="server" /></td></tr>
      <tr><td><asp:Label id="lblCPFOrigemTitulo" runat="server">CPF:</asp:Label></td><td><asp:Label id="lblCPFOrigem" runat="server" /></td></tr>
      <tr><td><asp:Label id="lblAgenciaOrigemTitulo" runat="server">Agência:</asp:Label></td><td><asp:Label id="lblAgenciaOrigem" runat="server" /></td></tr>
      <tr><td><asp:Label id="lblContaOrigemTitulo" runat="server">Conta:</asp:Label></td><td><asp:Label id="lblContaOrigem" runat="server" /></td></tr>
      <tr><td colspan="2"><asp:Label id="lblParaTitulo" runat="server" Font-Bold="true">Para</asp:Label></td></tr>
      <tr><td>Nome:</td><td><asp:Label id="lblNomeDestino" runat="server" /></td></tr>
      <tr><td><asp:Label id="lblCPFDestinoTitulo" runat="server">CPF:</asp:Label></td><td><asp:Label id="lblCPFDestino" runat="server" /></td></tr>
      <tr><td><asp:Label id="lblAgenciaDestinoTitulo" runat="server">Agência:</asp:Label></td><td><asp:Label id="lblAgenciaDestino" runat="server" /></td></tr>
      <tr><td><asp:Label id="lblContaDestinoTitulo" runat="server">Conta:</asp:Label></td><td><asp:Label id="lblContaDestino" runat="server" /></td></tr>
      <tr><td><asp:Label id="lblValorTitulo" runat="server">Valor:</asp:Label></td><td><asp:Label id="lblValor" runat="server" /></td></tr>
      <tr><td><asp:Label id="lblDataTitulo" runat="server">Data:</asp:Label></td><td><asp:Label id="lblData" runat="server" /></td></tr>
    </table>
    <p>
      <asp:Button id="btnConfirmar" runat="server" Text="Confirmar" />
      <asp:Button id="btnCancelar" runat="server" Text="Cancelar" />
    </p>
    <p><a href="Default.aspx">Início</a></p>
  </form>
</body>
</html>
