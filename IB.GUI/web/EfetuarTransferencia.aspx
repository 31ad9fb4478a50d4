<%@ Page Language="C#" AutoEventWireup="false" Inherits="IB.GUI.EfetuarTransferencia" %>
<html>
<head><title>IB - Efetuar transferência</title><script type="text/javascript" src="IB.js"></script></head>
<body>
  <form id="Form1" method="post" runat="server">
    <h3>Efetuar transferência</h3>
    <p><asp:Label id="lblOrigem" runat="server" Font-Bold="true">Origem</asp:Label></p>
    <p>
      <asp:Label id="lblAgenciaOrigem" runat="server">Agência:</asp:Label>
      <asp:TextBox id="txtAgenciaOrigem" runat="server" MaxLength="4" />
      <asp:ImageButton id="imBtnPesquisarAgenciaOrigem" runat="server" ImageUrl="lupa.png" AlternateText="Pesquisar" />
      <asp:Label id="lblContaOrigem" runat="server">Conta:</asp:Label>
      <asp:TextBox id="txtContaOrigem" runat="server" MaxLength="9" />
      <asp:ImageButton id="imBtnPesquisarContaOrigem" runat="server" ImageUrl="lupa.png" AlternateText="Pesquisar" />
    </p>
    <p><asp:Label id="lblSeparador" runat="server">&nbsp;</asp:Label></p>
    <p><asp:Label id="lblDestino" runat="server" Font-Bold="true">Destino</asp:Label></p>
    <p>
      <asp:Label id="lblAgenciaDestino" runat="server">Agência:</asp:Label>
      <asp:TextBox id="txtAgenciaDestino" runat="server" MaxLength="4" />
      <asp:ImageButton id="imBtnPesquisarAgenciaDestino" runat="server" ImageUrl="lupa.png" AlternateText="Pesquisar" />
      <asp:Label id="lblContaDestino" runat="server">Conta:</asp:Label>
      <asp:TextBox id="txtContaDestino" runat="server" MaxLength="9" />
      <asp:ImageButton id="imBtnPesquisarContaDestino" runat="server" ImageUrl="lupa.png" AlternateText="Pesquisar" />
    </p>
    <p>
      <asp:Label id="lblValor" runat="server">Valor:</asp:Label>
      <asp:TextBox id="txtValor" runat="server" />
      <asp:Label id="lblData" runat="server">Data:</asp:Label>
      <asp:TextBox id="txtData" runat="server" MaxLength="10" />
    </p>
    <asp:RequiredFieldValidator id="txtNumeroAgenciaOrigemRQValidator" runat="server" ControlToValidate="txtAgenciaOrigem" Display="None" />
    <asp:RegularExpressionValidator id="txtNumeroAgenciaOrigemREValidator" runat="server" ControlToValidate="txtAgenciaOrigem" ValidationExpression="\d+" Display="None" />
    <asp:RequiredFieldValidator id="txtNumeroContaOrigemRQValidator" runat="server" ControlToValidate="txtContaOrigem" Display="None" />
    <asp:RegularExpressionValidator id="txtNumeroContaOrigemREValidator" runat="server" ControlToValidate="txtContaOrigem" ValidationExpression="\d+" Display="None" />
    <asp:RequiredFieldValidator id="txtNumeroAgenciaDestinoRQValidator" runat="server" ControlToValidate="txtAgenciaDestino" Display="None" />
    <asp:RegularExpressionValidator id="txtNumeroAgenciaDestinoREValidator" runat="server" ControlToValidate="txtAgenciaDestino" ValidationExpression="\d+" Display="None" />
    <asp:RequiredFieldValidator id="txtNumeroContaDestinoRQValidator" runat="server" ControlToValidate="txtContaDestino" Display="None" />
    <asp:RegularExpressionValidator id="txtNumeroContaDestinoREValidator" runat="server" ControlToValidate="txtContaDestino" ValidationExpression="\d+" Display="None" />
    <asp:RequiredFieldValidator id="txtValorRQValidator" runat="server" ControlToValidate="txtValor" Display="None" />
    <asp:RegularExpressionValidator id="txtValorREValidator" runat="server" ControlToValidate="txtValor" ValidationExpression="\d+(,\d+)?" Display="None" />
    <asp:RequiredFieldValidator id="txtDataRQValidator" runat="server" ControlToValidate="txtData" Display="None" />
    <asp:RegularExpressionValidator id="txtDataREValidator" runat="server" ControlToValidate="txtData" ValidationExpression="\d{2}/\d{2}/\d{4}" Display="None" />
    <p>
      <asp:Button id="btnTransferencia" runat="server" Text="Transferir" />
      <asp:Button id="btnLimpar" runat="server" Text="Limpar" CausesValidation="false" />
    </p>
    <asp:ValidationSummary id="ValidationSummary1" runat="server" ForeColor="Red" />
    <p><asp:Label id="lblMensagemErro" runat="server" ForeColor="Red" /></p>
    <p><a href="Default.aspx">Início</a></p>
  </form>
</body>
</html>
