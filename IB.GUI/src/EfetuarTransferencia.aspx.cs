/*
 * Entry form for a transfer between two agency/account pairs, with value and date. Each load wires
 * the client-side lookup and reset buttons. The first load also fills the date with today and sets
 * every validator message. A message passed in the query string (from the confirmation page) is
 * shown. On submit, the fields are parsed and the date checked by recuperarData. Both accounts are
 * looked up through the Fachada singleton. Only when both exist is a Transferencia dataset built
 * and stored, with the two account datasets, in session for ConfirmarTransferencia, followed by a
 * redirect there.
 */
namespace IB.GUI {
    using System;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

	public class EfetuarTransferencia : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtValor;
		protected System.Web.UI.WebControls.TextBox txtData;
		protected System.Web.UI.WebControls.Label lblAgenciaOrigem;
		protected System.Web.UI.WebControls.Label lblAgenciaDestino;
		protected System.Web.UI.WebControls.Label lblContaDestino;
		protected System.Web.UI.WebControls.Label lblContaOrigem;
		protected System.Web.UI.WebControls.TextBox txtContaDestino;
		protected System.Web.UI.WebControls.TextBox txtAgenciaDestino;
		protected System.Web.UI.WebControls.Label lblOrigem;
		protected System.Web.UI.WebControls.Label lblSeparador;
		protected System.Web.UI.WebControls.Button btnTransferencia;
		protected System.Web.UI.WebControls.Label lblData;
		protected System.Web.UI.WebControls.Label lblValor;
		protected System.Web.UI.WebControls.Label lblDestino;
		protected System.Web.UI.WebControls.TextBox txtAgenciaOrigem;
		protected System.Web.UI.WebControls.TextBox txtContaOrigem;
		protected System.Web.UI.WebControls.Label lblMensagemErro;
		protected System.Web.UI.WebControls.Button btnLimpar;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.RequiredFieldValidator txtNumeroAgenciaOrigemRQValidator;
		protected System.Web.UI.WebControls.RegularExpressionValidator txtNumeroAgenciaOrigemREValidator;
		protected System.Web.UI.WebControls.RegularExpressionValidator txtNumeroAgenciaDestinoREValidator;
		protected System.Web.UI.WebControls.RegularExpressionValidator txtNumeroContaDestinoREValidator;
		protected System.Web.UI.WebControls.RegularExpressionValidator txtNumeroContaOrigemREValidator;
		protected System.Web.UI.WebControls.RegularExpressionValidator txtValorREValidator;
		protected System.Web.UI.WebControls.RequiredFieldValidator txtDataRQValidator;
		protected System.Web.UI.WebControls.RequiredFieldValidator txtValorRQValidator;
		protected System.Web.UI.WebControls.RequiredFieldValidator txtNumeroContaDestinoRQValidator;
		protected System.Web.UI.WebControls.RequiredFieldValidator txtNumeroAgenciaDestinoRQValidator;
		protected System.Web.UI.WebControls.RequiredFieldValidator txtNumeroContaOrigemRQValidator;
		protected System.Web.UI.WebControls.ImageButton imBtnPesquisarContaDestino;
		protected System.Web.UI.WebControls.ImageButton imBtnPesquisarAgenciaDestino;
		protected System.Web.UI.WebControls.ImageButton imBtnPesquisarAgenciaOrigem;
		protected System.Web.UI.WebControls.ImageButton imBtnPesquisarContaOrigem;
		protected System.Web.UI.WebControls.RegularExpressionValidator txtDataREValidator;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Each lookup button passes, as a string, the path of the field in the opener window.
			// Account lookups also pass the agency box's value as read in the browser at click
			// time, so the matching agency should be filled first.
			imBtnPesquisarAgenciaOrigem.Attributes.Add("onclick","javascript:PopUpAgenciaIncondicional('window.opener.document.forms[0].txtAgenciaOrigem')");
			imBtnPesquisarAgenciaDestino.Attributes.Add("onclick","javascript:PopUpAgenciaIncondicional('window.opener.document.forms[0].txtAgenciaDestino')");
			imBtnPesquisarContaOrigem.Attributes.Add("onclick","javascript:PopUpContaIncondicional(document.forms[0].txtAgenciaOrigem.value,'false','window.opener.document.forms[0].txtContaOrigem')");
			imBtnPesquisarContaDestino.Attributes.Add("onclick","javascript:PopUpContaIncondicional(document.forms[0].txtAgenciaDestino.value,'false','window.opener.document.forms[0].txtContaDestino')");

			// Runs a client-side form reset, which returns fields to their rendered values rather
			// than blanking them; the date box goes back to the rendered date.
			btnLimpar.Attributes.Add("onclick", "javascript:document.forms[0].reset()");

			// Messages are set only on the first request, because validator ErrorMessage values
			// are kept in view state across postbacks.
			if(!Page.IsPostBack)
			{
				// The default date uses the server's short date format, but recuperarData reads
				// fixed positions for dd/mm/yyyy; other culture layouts will not parse as
				// intended.
				txtData.Text									= DateTime.Now.ToShortDateString();
				txtNumeroAgenciaOrigemREValidator.ErrorMessage	= IB.Util.ManipuladorMensagens.CampoNumerico("Número da agencia de origem");
				txtNumeroAgenciaDestinoREValidator.ErrorMessage = IB.Util.ManipuladorMensagens.CampoNumerico("Número da agencia de destino");
				txtNumeroContaOrigemREValidator.ErrorMessage	= IB.Util.ManipuladorMensagens.CampoNumerico("Número da conta de origem");
				txtNumeroContaDestinoREValidator.ErrorMessage	= IB.Util.ManipuladorMensagens.CampoNumerico("Número da conta de destino");
				txtValorREValidator.ErrorMessage				= IB.Util.ManipuladorMensagens.CampoNumerico("Valor");
				txtDataREValidator.ErrorMessage					= IB.Util.ManipuladorMensagens.DataInvalida;

				
				txtNumeroAgenciaOrigemRQValidator.ErrorMessage  = IB.Util.ManipuladorMensagens.CampoObrigatorio("Número da agencia de origem");
				txtNumeroAgenciaDestinoRQValidator.ErrorMessage	= IB.Util.ManipuladorMensagens.CampoObrigatorio("Número da agencia de destino");
				txtNumeroContaOrigemRQValidator.ErrorMessage	= IB.Util.ManipuladorMensagens.CampoObrigatorio("Número da conta de origem");
				txtNumeroContaDestinoRQValidator.ErrorMessage	= IB.Util.ManipuladorMensagens.CampoObrigatorio("Número da conta de destino");
				txtValorRQValidator.ErrorMessage				= IB.Util.ManipuladorMensagens.CampoObrigatorio("Valor");
				txtDataRQValidator.ErrorMessage					= IB.Util.ManipuladorMensagens.CampoObrigatorio("Data");
			}

			// The query text is HTML-encoded so it renders as plain text in the label. With no
			// message, the label is hidden on every load, including after a previous error.
			if(Request.QueryString["MensagemErro"] != null)
			{
				lblMensagemErro.Visible = true;
				lblMensagemErro.Text    = HttpUtility.HtmlEncode(Request.QueryString["MensagemErro"]);
			}
			else
				lblMensagemErro.Visible = false;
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
			this.btnTransferencia.Click += new System.EventHandler(this.btnTransferencia_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
				
		private void btnTransferencia_Click(object sender, System.EventArgs e)
		{
			// If any server-side validator fails, nothing is converted and the validation summary
			// shows the messages.
			if(!Page.IsValid)
				return;

			// These conversions run before the try, so a FormatException or OverflowException here
			// is not handled by this method. For example, agency 40000 exceeds short's maximum of
			// 32767.
			short agenciaOrigem					= Convert.ToInt16(txtAgenciaOrigem.Text.Trim());
			int	  contaOrigem					= Convert.ToInt32(txtContaOrigem.Text.Trim());
			short agenciaDestino				= Convert.ToInt16(txtAgenciaDestino.Text.Trim());
			int	  contaDestino					= Convert.ToInt32(txtContaDestino.Text.Trim());
			double valor						= Convert.ToDouble(txtValor.Text.Trim());
			string data							= txtData.Text.Trim();

			try
			{
				// The date is checked first, so an invalid date stops the submit before any
				// account lookup.
				DateTime dataTransacao				= recuperarData(data);

				IB.Dados.Conta contaOrigemDSConta	= null;
				IB.Dados.Conta contaDestinoDSConta	= null;

				contaOrigemDSConta					= IB.Servicos.Fachada.GetInstancia().PesquisarConta(agenciaOrigem,contaOrigem);

				if(contaOrigemDSConta.Conta.Rows.Count > 0)
				{
					contaDestinoDSConta				= IB.Servicos.Fachada.GetInstancia().PesquisarConta(agenciaDestino,contaDestino);
					if(contaDestinoDSConta.Conta.Rows.Count == 0)
					{
						lblMensagemErro.Text		= IB.Util.ManipuladorMensagens.AgenciaContaDestinoNaoExiste;
						lblMensagemErro.Visible		= true;
					}
				}
				else
				{
					lblMensagemErro.Text			= IB.Util.ManipuladorMensagens.AgenciaContaOrigemNaoExiste;
					lblMensagemErro.Visible			= true;
				}

				if(contaOrigemDSConta.Conta.Rows.Count > 0 && contaDestinoDSConta.Conta.Rows.Count > 0)
				{	
					IB.Dados.Transferencia transferencia = new IB.Dados.Transferencia();
					// Holds one Transacao row with the chosen date and the transfer type as text.
					// ConfirmarTransferencia reads the date from row 0 of this table.
					transferencia.Transacao.AddTransacaoRow(dataTransacao ,(IB.Util.Transformacoes.TipoTransacaoToString(IB.Util.TipoTransacao.TRANSFERENCIA)));
					// Argument order is destination agency, origin agency, destination account,
					// origin account, then a fixed 0, then the value.
					transferencia.Transferencia.AddTransferenciaRow(agenciaDestino,agenciaOrigem,contaDestino,contaOrigem,0 ,valor);

					// These three keys are exactly what ConfirmarTransferencia reads. The redirect
					// ends the response, and its abort exception is not caught by the
					// DataInvalidaException handler below.
					Session["Transferencia"]    = transferencia;
					Session["ContaOrigem"]		= contaOrigemDSConta;
					Session["ContaDestino"]		= contaDestinoDSConta;
					Response.Redirect("ConfirmarTransferencia.aspx");
				}
			}
			
			catch (IB.Util.Excecoes.DataInvalidaException ex)
			{
				// Shows the date error; the user stays on the form with their entries.
				lblMensagemErro.Text		= ex.Message;
				lblMensagemErro.Visible		= true;
			}
		}

		/// <summary>
		/// Parses a date in fixed dd/mm/yyyy positions: day from characters 0–1, month from 3–4,
		/// year from 6–9. Strings shorter than 10 characters or with non-digits there throw from
		/// Substring or Convert. That happens outside the inner try, so such errors are not turned
		/// into DataInvalidaException.
		/// </summary>
		private DateTime recuperarData(string strData)
		{
			int ano						= Convert.ToInt32(strData.Substring(6,4));
			int mes						= Convert.ToInt32(strData.Substring(3,2));
			int dia						= Convert.ToInt32(strData.Substring(0,2));

			DateTime dataAtual			= DateTime.Now;
			DateTime dataTransacao;
			dataTransacao				= new DateTime();

			// A month outside 1–12 or a day outside 1–31 is rejected before a DateTime is built.
			if((mes > 0) && (mes <= 12) && (dia > 0) && (dia <= 31))
			{
				try
				{
					// Keeps the current time of day, so the stamp's time matches the moment of
					// submit. A day past the month's end (31 in a 30-day month, 29 in February of
					// a non-leap year) makes the constructor throw, which the catch below turns
					// into DataInvalidaException.
					dataTransacao = new DateTime(ano,mes,dia,dataAtual.Hour,dataAtual.Minute,dataAtual.Second,dataAtual.Millisecond);
					if((dia != dataTransacao.Day) || (mes != dataTransacao.Month))
						throw new IB.Util.Excecoes.DataInvalidaException();
					else
						if(dataTransacao.Year < dataAtual.Year || 
						  (dataTransacao.Year == dataAtual.Year && dataTransacao.Month < dataAtual.Month) ||
						  (dataTransacao.Year == dataAtual.Year && dataTransacao.Month == dataAtual.Month && dataTransacao.Day < dataAtual.Day) )
							throw new IB.Util.Excecoes.DataInvalidaException();
				}
			
				catch
				{
					// Every failure inside the try, including the DataInvalidaException thrown
					// above, leaves as a new DataInvalidaException.
					throw new IB.Util.Excecoes.DataInvalidaException();
				}
			}
			else
				throw new IB.Util.Excecoes.DataInvalidaException();

			return dataTransacao;
		}
		#endregion
	}
}
