<%@ Page Language="C#" AutoEventWireup="false" Inherits="IB.GUI.VisualizarRelatorioExtrato" %>
<%@ Register TagPrefix="cr" Namespace="CrystalDecisions.Web" Assembly="IB.GUI" %>
<html>
<head><title>IB - Extrato</title></head>
<body>
  <form id="Form1" method="post" runat="server">
    <h3>Extrato</h3>
    <cr:CrystalReportViewer id="crystalReportViewer1" runat="server" />
    <p><a href="SolicitarExtrato.aspx">Voltar</a> <a href="Default.aspx">Início</a></p>
  </form>
</body>
</html>
