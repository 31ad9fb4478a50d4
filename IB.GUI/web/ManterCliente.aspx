<%@ Page Language="C#" AutoEventWireup="false" Inherits="IB.GUI.ManterCliente" %>
<html>
<head><title>IB - Manter cliente</title><script type="text/javascript" src="IB.js"></script></head>
<body>
  <form id="Form1" method="post" runat="server">
    <h3>Manter cliente</h3>
    <input type="hidden" id="hiddenCpf" runat="server" />
    <input type="hidden" id="hiddenConfirmaExclusao" runat="server" />
    <p>
      <asp:Label id="lblCpf" runat="server" AssociatedControlID="txtCpf">CPF:</asp:Label>
      <asp:TextBox id="txtCpf" runat="server" MaxLength="11" />
      <asp:ImageButton id="imgBtnPesquisarCliente" runat="server" ImageUrl="lupa.png" AlternateText="Pesquisar" />
      <asp:RequiredFieldValidator id="txtCpfValidator" runat="server" ControlToValidate="txtCpf" Display="None" />
      <asp:CustomValidator id="txtCpfCValidator" runat="server" ControlToValidate="txtCpf" Display="None" />
    </p>
    <p>
      <asp:Label id="lblNome" runat="server" AssociatedControlID="txtNome">Nome:</asp:Label>
      <asp:TextBox id="txtNome" runat="server" MaxLength="50" />
      <asp:RequiredFieldValidator id="txtNomeValidator" runat="server" ControlToValidate="txtNome" Display="None" />
    </p>
    <p>
      <asp:Button id="btnInserir" runat="server" Text="Inserir" />
      <asp:Button id="btnConfirmar" runat="server" Text="Confirmar" />
      <asp:Button id="btnAtualizar" runat="server" Text="Atualizar" />
      <asp:Button id="btnExcluir" runat="server" Text="Excluir" />
      <asp:Button id="btnCancelar" runat="server" Text="Cancelar" CausesValidation="false" />
      <asp:Button id="btnLimpar" runat="server" Text="Limpar" CausesValidation="false" />
    </p>
    <asp:ValidationSummary id="ValidationSummary1" runat="server" ForeColor="Red" />
    <asp:ValidationSummary id="sumarioValidacao" runat="server" ShowMessageBox="true" ShowSummary="false" />
    <p><asp:Label id="lbMensagemSucesso" runat="server" ForeColor="Green" /></p>
    <p><asp:Label id="lblException" runat="server" ForeColor="Red" /></p>
    <p><a href="Default.aspx">Início</a></p>
  </form>
</body>
</html>
