<%@ Page Language="C#" AutoEventWireup="false" Inherits="IB.GUI.ApresentarMensagemErro" %>
<html>
<head><title>IB - Erro</title></head>
<body>
  <form id="Form1" method="post" runat="server">
    <p><asp:Label id="lblErro" runat="server" ForeColor="Red" /></p>
    <p><a href="Default.aspx">Início</a></p>
  </form>
</body>
</html>
