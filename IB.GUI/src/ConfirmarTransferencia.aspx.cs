/*
 * Confirmation step of a transfer. It reads the pending transfer and both account datasets that
 * EfetuarTransferencia stored in session under "Transferencia", "ContaOrigem" and "ContaDestino",
 * and shows them. Confirm runs the transfer through the Fachada singleton, then redirects to this
 * page with TransferenciaEfetuada in the query string. That load hides both buttons, shows the
 * success title and clears the three session entries. An insufficient balance sends the user back
 * to the entry page with the exception message in the query string.
 */
namespace IB.GUI {
    using System;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

	public class ConfirmarTransferencia : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblTitulo;
		protected System.Web.UI.WebControls.Label lblDeTitulo;
		protected System.Web.UI.WebControls.Label lblParaTitulo;
		protected System.Web.UI.WebControls.Button btnCancelar;
		protected System.Web.UI.WebControls.Label lblContaDestino;
		protected System.Web.UI.WebControls.Label lblAgenciaDestinoTitulo;
		protected System.Web.UI.WebControls.Label lblAgenciaDestino;
		protected System.Web.UI.WebControls.Label lblContaDestinoTitulo;
		protected System.Web.UI.WebControls.Label lblCPFDestino;
		protected System.Web.UI.WebControls.Label lblCPFDestinoTitulo;
		protected System.Web.UI.WebControls.Label lblNomeDestino;
		protected System.Web.UI.WebControls.Label lblAgenciaOrigem;
		protected System.Web.UI.WebControls.Label lblAgenciaOrigemTitulo;
		protected System.Web.UI.WebControls.Label lblContaOrigem;
		protected System.Web.UI.WebControls.Label lblContaOrigemTitulo;
		protected System.Web.UI.WebControls.Label lblCPFOrigem;
		protected System.Web.UI.WebControls.Label lblCPFOrigemTitulo;
		protected System.Web.UI.WebControls.Label lblNomeOrigem;
		protected System.Web.UI.WebControls.Label lblValorTitulo;
		protected System.Web.UI.WebControls.Label lblValor;
		protected System.Web.UI.WebControls.Label lblDataTitulo;
		protected System.Web.UI.WebControls.Label lblData;
		protected System.Web.UI.WebControls.Button btnConfirmar;


		private void Page_Load(object sender, System.EventArgs e)
		{
			// Once the transfer is done the session no longer holds it, so a reload shows no details.
			if(!Page.IsPostBack && Session["Transferencia"] != null)
			{
				// Only row 0 of each table is read; the entry page builds exactly one Transacao
				// row and one Transferencia row.
				IB.Dados.Transferencia transf   = (IB.Dados.Transferencia) Session["Transferencia"];
				int agenciaOrigem				= transf.Transferencia[0].NumeroAgenciaOrigem;
				int contaOrigem					= transf.Transferencia[0].NumeroContaOrigem;
				int agenciaDestino				= transf.Transferencia[0].NumeroAgenciaDestino;
				int contaDestino				= transf.Transferencia[0].NumeroContaDestino;
				double valor					= transf.Transferencia[0].Valor;
				DateTime data					= transf.Transacao[0].DataTransacao;

				IB.Dados.Conta contaOrig		= (IB.Dados.Conta) Session["ContaOrigem"];
				IB.Dados.Conta contaDest		= (IB.Dados.Conta) Session["ContaDestino"];

				// Names are cut to at most 20 characters: a 25-character name shows its first 20,
				// and a 12-character name shows whole, because tam is min(length, 20) and
				// Substring never runs past the end.
				int tam							= contaOrig.Cliente[0].Nome.Length;
				if(tam>20)
					tam = 20;
				
				this.lblNomeOrigem.Text			= contaOrig.Cliente[0].Nome.Substring(0,tam);
				this.lblCPFOrigem.Text			= contaOrig.Cliente[0].CPFCGC;
				this.lblAgenciaOrigem.Text		= contaOrig.Conta[0].NumeroAgencia.ToString();
				this.lblContaOrigem.Text		= contaOrig.Conta[0].NumeroConta.ToString();
				
				tam								= contaDest.Cliente[0].Nome.Length;
				if(tam>20)
					tam = 20;
				
				this.lblNomeDestino.Text		= contaDest.Cliente[0].Nome.Substring(0,tam);
				this.lblCPFDestino.Text			= contaDest.Cliente[0].CPFCGC;
				this.lblAgenciaDestino.Text		= contaDest.Conta[0].NumeroAgencia.ToString();
				this.lblContaDestino.Text		= contaDest.Conta[0].NumeroConta.ToString();

				// Both the value and the date are formatted with the server's current culture.
				this.lblValor.Text				= valor.ToString();
				this.lblData.Text				= data.ToShortDateString();
			}

			// Checked on every load. After the success redirect (a GET, not a postback) the
			// session still holds the transfer, so the block above fills the details first, and
			// only then are the entries cleared.
			if(Request.QueryString["TransferenciaEfetuada"] != null)
				
			{
				btnCancelar.Visible				=	false;
				btnConfirmar.Visible			=	false;
				lblTitulo.Text					=	IB.Util.ManipuladorMensagens.TransferenciaRealizadaSucesso;

				Session["ContaOrigem"]			=	null;
				Session["ContaDestino"]			=	null;
				Session["Transferencia"]		=	null;
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnConfirmar.Click += new System.EventHandler(this.btnConfirmar_Click);
			this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		private void btnConfirmar_Click(object sender, System.EventArgs e)
		{
			// The transfer comes from session exactly as the entry page built it; nothing shown on
			// this page is read back.
			IB.Dados.Transferencia transferencia = (IB.Dados.Transferencia) Session["Transferencia"];

			try
			{
				IB.Servicos.Fachada.GetInstancia().EfetuarTransferencia(transferencia);
			}

			catch(IB.Util.Excecoes.SaldoInsuficienteException ex)
			{
				Response.Redirect("EfetuarTransferencia.aspx?MensagemErro=" + ex.Message);
			}
			
			// Reached only when the transfer raised no exception. Exceptions other than
			// SaldoInsuficienteException propagate out of the handler.
			Response.Redirect("ConfirmarTransferencia.aspx?TransferenciaEfetuada=sim");
        }

		private void btnCancelar_Click(object sender, System.EventArgs e)
		{
			// Cancelling leaves the session entries in place; the next submit on the entry page
			// overwrites them.
			Response.Redirect("EfetuarTransferencia.aspx");
		}
		#endregion
	}
}
