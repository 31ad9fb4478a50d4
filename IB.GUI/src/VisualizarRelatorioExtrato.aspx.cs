using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using CrystalDecisions.CrystalReports.Engine;



using IB.Servicos;
using IB.Dados;
using IB.Util;

#region Usings for Crystal Reports
using CrystalDecisions.Web;
#endregion

namespace IB.GUI
{
	/// <summary>
	/// Descrição resumida de VisualizarRelatorioExtrato.
	/// </summary>
	public class VisualizarRelatorioExtrato : System.Web.UI.Page
	{
		#region Declaração de Componentes
		protected CrystalDecisions.Web.CrystalReportViewer crystalReportViewer1;
		protected RelatorioExtrato rptRelatorioExtrato;
		#endregion


		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				this.rptRelatorioExtrato = new RelatorioExtrato();

				DSRelatorioExtrato ds =(DSRelatorioExtrato)Session["RelatorioExtrato"];
				if (ds == null)
					Response.Redirect("SolicitarExtrato.aspx");

				this.rptRelatorioExtrato.SetDataSource(ds);
				this.crystalReportViewer1.ReportSource = rptRelatorioExtrato;
				this.crystalReportViewer1.DataBind();

			}
		}

		#region Código gerado pelo Web Form Designer
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: Esta chamada é necessária para o Web Form Designer do ASP.NET.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Método necessário para suporte do Designer - não modifique 
		///		o conteúdo deste método com o editor de código.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
