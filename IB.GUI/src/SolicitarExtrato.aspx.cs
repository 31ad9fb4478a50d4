/*
 * Collects an agency, account and starting day, validates them, and obtains an account statement
 * through the Fachada singleton. Page_Load runs on every request: it sets up the client-side
 * lookup popups and the validator error messages. The button handler stops if validation failed,
 * converts the fields, and requests the statement. It then puts the resulting dataset in
 * Session["RelatorioExtrato"] and redirects to the report viewer. If the account does not exist,
 * the exception message is shown in lblMensagemErro instead.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


using IB.Servicos;
using IB.Dados;
using IB.Util;

namespace IB.GUI
{
	/// <summary>
	/// Descrição resumida de SolicitarExtrato.
	/// </summary>
	public class SolicitarExtrato : System.Web.UI.Page
	{

		#region Declaração de Componentes
		protected System.Web.UI.WebControls.Button btnVerExtrato;
		protected System.Web.UI.WebControls.Label lblAgencia;
		protected System.Web.UI.WebControls.Label lblConta;

		protected System.Web.UI.WebControls.TextBox txtConta;
		protected System.Web.UI.WebControls.TextBox txtAgencia;
		protected System.Web.UI.WebControls.TextBox txtDiaInicial;
		protected System.Web.UI.WebControls.Label lblDiaInicial;
		protected System.Web.UI.WebControls.RequiredFieldValidator txtAgenciaRFValidator;
		protected System.Web.UI.WebControls.RequiredFieldValidator txtContaRFValidator;
		protected System.Web.UI.WebControls.RequiredFieldValidator txtDiaInicialRFValidator;
		protected System.Web.UI.WebControls.RangeValidator txtDiaInicialRangeValidator;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;

		#endregion	
	
		#region Eventos de Formulário

		private void Page_Load(object sender, System.EventArgs e)
		{
			//javascript
			imgBtnPesquisarAgencia.Attributes.Add("onclick","javascript:PopUpAgenciaIncondicional('" +
				"window.opener.document.forms[0].txtAgencia');");
			// The account popup is passed the agency box's value at click time, so it sees
			// whatever agency was typed or picked beforehand.
			imgBtnPesquisarConta.Attributes.Add("onclick","javascript:PopUpContaIncondicional(document.forms[0].txtAgencia.value,'false','"+
				"window.opener.document.forms[0].txtConta');");      
			// Mensagens de erro para os validadores
			txtAgenciaRFValidator.ErrorMessage = ManipuladorMensagens.CampoObrigatorio("número da agência");
			txtContaRFValidator.ErrorMessage = ManipuladorMensagens.CampoObrigatorio("número da conta");
			txtDiaInicialRFValidator.ErrorMessage = ManipuladorMensagens.CampoObrigatorio("dia inicial do extrato");
			txtDiaInicialRangeValidator.ErrorMessage = ManipuladorMensagens.DiaInicialEntre1e31;
			txtAgenciaREValidator.ErrorMessage = ManipuladorMensagens.ValorDeveSerNumerico("Número da agência");
			txtContaREValidator.ErrorMessage = ManipuladorMensagens.ValorDeveSerNumerico("Número da conta");
		}

		#endregion

		#region Eventos dos Componentes
		
		private void btnVerExtrato_Click(object sender, System.EventArgs e)
		{	
			// Repeats the required, range and numeric-pattern checks on the server, since
			// client-side validation can be skipped.
			if (!Page.IsValid)
				return;

			try
			{
				int agencia = Convert.ToInt32(this.txtAgencia.Text);
				int conta = Convert.ToInt32(this.txtConta.Text);
				// The range validator limits this value to 1 through 31, so it fits in a byte.
				byte diaInicial = Convert.ToByte(this.txtDiaInicial.Text);

				Fachada fachada = Fachada.GetInstancia();
				DSRelatorioExtrato ds = fachada.RetornarExtrato(agencia,conta,diaInicial);

				// This session entry is the only way the dataset reaches the redirected page.
				Session["RelatorioExtrato"] = ds;
				// Redirect ends the response with a ThreadAbortException, which the catch below
				// does not intercept because it handles only ContaInexistenteException.
				Response.Redirect("VisualizarRelatorioExtrato.aspx");
			}
			catch(ContaInexistenteException conta_exp)
			{
				this.lblMensagemErro.Text = conta_exp.Message;
			}
		}

		#endregion

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: Esta chamada é requerida pelo Web Form Designer do ASP.NET.
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit so the Load and Click handlers are
			// attached before those events fire.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Método necessário para suporte do designer - não modifique 
		/// o conteúdo deste método com o editor de código.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnVerExtrato.Click += new System.EventHandler(this.btnVerExtrato_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		protected System.Web.UI.WebControls.Label lblMensagemErro;
		protected System.Web.UI.WebControls.Label lblTitulo;
		protected System.Web.UI.WebControls.ImageButton imgBtnPesquisarConta;
		protected System.Web.UI.WebControls.ImageButton imgBtnPesquisarAgencia;
		protected System.Web.UI.WebControls.RegularExpressionValidator txtAgenciaREValidator;
		protected System.Web.UI.WebControls.RegularExpressionValidator txtContaREValidator;
	}
}
