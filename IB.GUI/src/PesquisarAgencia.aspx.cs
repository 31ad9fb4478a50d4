/*
 * Fills the grid with every agency from the facade on each request, postbacks included;
 * InitializeComponent, called from OnInit, wires Page_Load to the Load event.
 */
namespace IB.GUI {
    using System;
    using System.Web;
    using System.Web.UI.WebControls;

	/// <summary>
	/// Popup of PopUpAgenciaIncondicional: lists every agency; picking one fills the opener's field.
	/// </summary>
	public class PesquisarAgencia : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid dgAgencias;

		private void Page_Load(object sender, System.EventArgs e)
		{
			dgAgencias.DataSource	= IB.Servicos.Fachada.GetInstancia().ObterTodasAgencias().Agencia;
			dgAgencias.DataBind();
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
