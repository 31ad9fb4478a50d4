<%@ Page Language="C#" AutoEventWireup="false" Inherits="IB.GUI.SolicitarExtrato" %>
<html>
<head><title>IB - Solicitar extrato</title><script type="text/javascript" src="IB.js"></script></head>
<body>
  <form id="Form1" method="post" runat="server">
    <h3><asp:Label id="lblTitulo" runat="server">Solicitar extrato</asp:Label></h3>
    <p>
      <asp:Label id="lblAgencia" runat="server">Agência:</asp:Label>
      <asp:TextBox id="txtAgencia" runat="server" MaxLength="4" />
      <asp:ImageButton id="imgBtnPesquisarAgencia" runat="server" ImageUrl="lupa.png" AlternateText="Pesquisar" />
    </p>
    <p>
      <asp:Label id="lblConta" runat="server">Conta:</asp:Label>
      <asp:TextBox id="txtConta" runat="server" MaxLength="9" />
      <asp:ImageButton id="imgBtnPesquisarConta" runat="server" ImageUrl="lupa.png" AlternateText="Pesquisar" />
    </p>
    <p>
      <asp:Label id="lblDiaInicial" runat="server">Dia inicial:</asp:Label>
      <asp:TextBox id="txtDiaInicial" runat="server" MaxLength="2" />
    </p>
    <asp:RequiredFieldValidator id="txtAgenciaRFValidator" runat="server" ControlToValidate="txtAgencia" Display="None" />
    <asp:RegularExpressionValidator id="txtAgenciaREValidator" runat="server" ControlToValidate="txtAgencia" ValidationExpression="\d+" Display="None" />
    <asp:RequiredFieldValidator id="txtContaRFValidator" runat="server" ControlToValidate="txtConta" Display="None" />
    <asp:RegularExpressionValidator id="txtContaREValidator" runat="server" ControlToValidate="txtConta" ValidationExpression="\d+" Display="None" />
    <asp:RequiredFieldValidator id="txtDiaInicialRFValidator" runat="server" ControlToValidate="txtDiaInicial" Display="None" />
    <asp:RangeValidator id="txtDiaInicialRangeValidator" runat="server" ControlToValidate="txtDiaInicial" Type="Integer" MinimumValue="1" MaximumValue="31" Display="None" />
    <p><asp:Button id="btnVerExtrato" runat="server" Text="Ver extrato" /></p>
    <asp:ValidationSummary id="ValidationSummary1" runat="server" ForeColor="Red" />
    <p><asp:Label id="lblMensagemErro" runat="server" ForeColor="Red" /></p>
    <p><a href="Default.aspx">Início</a></p>
  </form>
</body>
</html>
