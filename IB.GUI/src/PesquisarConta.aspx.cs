/*
 * Lists the accounts of the agency named in the query string, or shows the invalid account or
 * agency message when that agency has none.
 */
namespace IB.GUI {
    using System;
    using System.Web;
    using System.Web.UI.WebControls;

	/// <summary>
	/// Popup of PopUpContaIncondicional: lists the accounts of the agency given; picking one fills
	/// the opener's field.
	/// </summary>
	public class PesquisarConta : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid dgContas;
		protected System.Web.UI.WebControls.Label lblMensagem;

		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				// A missing agencia parameter converts to 0; a non-numeric one raises
				// FormatException, which this handler does not catch.
				int agencia				= Convert.ToInt32(Request.QueryString["agencia"]);
				IB.Dados.Conta contas	= IB.Servicos.Fachada.GetInstancia().ObterTodasContas(agencia);

				// An empty list is turned into an exception so the catch below shows the message
				// instead of an empty grid.
				if(contas.Conta.Count == 0)
					throw new AgenciaSemContasException();

				dgContas.DataSource		= contas.Conta;
				dgContas.DataBind();
			}
			catch(AgenciaSemContasException)
			{
				lblMensagem.Text		= IB.Util.ManipuladorMensagens.ContaOuAgenciaInvalidos;
			}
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
