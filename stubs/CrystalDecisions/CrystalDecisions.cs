// Stand-in for Crystal Reports (CrystalDecisions.CrystalReports.Engine and CrystalDecisions.Web), a
// commercial report renderer that no registry here serves. A report keeps the data it is given and
// the web viewer renders that data as plain HTML tables. Compiled into IB.GUI.
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument
    {
        internal DataSet dados;

        public void SetDataSource(DataSet dataSet)
        {
            dados = dataSet;
        }
    }
}

namespace CrystalDecisions.Web
{
    public class CrystalReportViewer : Control
    {
        private ReportDocument reportSource;

        public object ReportSource
        {
            get { return reportSource; }
            set { reportSource = (ReportDocument)value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (reportSource == null || reportSource.dados == null)
                return;
            foreach (DataTable tabela in reportSource.dados.Tables)
            {
                writer.Write("<table border=\"1\"><tr>");
                foreach (DataColumn coluna in tabela.Columns)
                    writer.Write("<th>" + HttpUtility.HtmlEncode(coluna.ColumnName) + "</th>");
                writer.Write("</tr>");
                foreach (DataRow linha in tabela.Rows)
                {
                    writer.Write("<tr>");
                    foreach (object valor in linha.ItemArray)
                        writer.Write("<td>" + HttpUtility.HtmlEncode(Convert.ToString(valor)) + "</td>");
                    writer.Write("</tr>");
                }
                writer.Write("</table>");
            }
        }
    }
}
