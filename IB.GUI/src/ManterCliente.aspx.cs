/*
 * Maintains clients keyed by CPF: insert, look up, rename and delete. The page switches between
 * three modes by toggling visibility. The initial mode has an editable CPF with Inserir and
 * Limpar. The new-client mode locks the CPF and adds a name box with Confirmar, Cancelar and
 * Limpar. The existing-client mode offers Atualizar, Excluir and Cancelar. Lookup results arrive
 * in hiddenCpf, filled from a popup, and a delete confirmation arrives in hiddenConfirmaExclusao.
 * The client found is kept in session under "ClienteProcurado" and reused for update and delete.
 * All writes go through Fachada.AtualizarCliente.
 */
namespace IB.GUI {
    using System;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

	public class ManterCliente : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblCpf;
		protected System.Web.UI.WebControls.TextBox txtCpf;
		protected System.Web.UI.WebControls.Label lblNome;
		protected System.Web.UI.WebControls.TextBox txtNome;
		protected System.Web.UI.WebControls.Button btnInserir;
		protected System.Web.UI.WebControls.Button btnAtualizar;
		protected System.Web.UI.WebControls.Button btnConfirmar;
		protected System.Web.UI.WebControls.Button btnCancelar;
		protected System.Web.UI.WebControls.Label lbMensagemSucesso;
		protected System.Web.UI.WebControls.Button btnLimpar;
		protected System.Web.UI.WebControls.RequiredFieldValidator txtCpfValidator;
		protected System.Web.UI.WebControls.RequiredFieldValidator txtNomeValidator;
		protected System.Web.UI.WebControls.Label lblException;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.ValidationSummary sumarioValidacao;
		protected System.Web.UI.WebControls.CustomValidator txtCpfCValidator;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hiddenCpf;
		protected System.Web.UI.WebControls.Button btnExcluir;
		protected System.Web.UI.WebControls.ImageButton imgBtnPesquisarCliente;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hiddenConfirmaExclusao;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The popup gets the CPF box's value, its disabled state and the path of hiddenCpf in
			// the opener; a non-empty hiddenCpf on the next postback triggers the lookup below.
			imgBtnPesquisarCliente.Attributes.Add("onclick","javascript:PopUpClienteCondicional(txtCpf.value,txtCpf.disabled,true,'window.opener.document.forms[0].hiddenCpf');");
			// btnExcluir has no server Click handler; deletion runs only when
			// hiddenConfirmaExclusao arrives non-empty.
			btnExcluir.Attributes.Add("onclick", "javascript:ConfirmarExclusao();");

			txtCpfValidator.ErrorMessage  		= IB.Util.ManipuladorMensagens.CPFObrigatorio;
			txtCpfCValidator.ErrorMessage		= IB.Util.ManipuladorMensagens.CPFInvalido;
			
			// Messages are hidden on every load, so a success or error message lasts for one
			// response only.
			this.apagarMensagens();

			// The field is emptied before deleting, so the deletion runs once. It uses the client
			// stored in session by apresentarCliente.
			if(hiddenConfirmaExclusao.Value.Equals("") == false)
			{
				hiddenConfirmaExclusao.Value = "";
				btnExcluir_Click();
			}

			if(!Page.IsPostBack)
			{
				this.recuperarEstadoInicial();
			}

			else
				if(hiddenCpf.Value.Equals("") == false)
				{
					// Cleared so later postbacks do not repeat the lookup.
					string cpf = hiddenCpf.Value.Trim();
					hiddenCpf.Value = "";

					IB.Dados.Cliente clienteProcurado			= IB.Servicos.Fachada.GetInstancia().PesquisarClientePorCpf(cpf);

					// A match moves the page to existing-client mode; no match shows an error and
					// keeps the current mode.
					if(clienteProcurado.Cliente.Count > 0)
						this.apresentarCliente(clienteProcurado);
					else
					{
						lblException.Text						= IB.Util.ManipuladorMensagens.ClienteNaoExistente;
						lblException.Visible					= true;
					}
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
			this.imgBtnPesquisarCliente.Click += new System.Web.UI.ImageClickEventHandler(this.imgBtnPesquisarCliente_Click);
			this.txtCpfCValidator.ServerValidate +=new ServerValidateEventHandler(this.txtCpfCValidator_ServerValidate);
			this.btnInserir.Click += new System.EventHandler(this.btnInserir_Click);
			this.btnAtualizar.Click += new System.EventHandler(this.btnAtualizar_Click);
			this.btnConfirmar.Click += new System.EventHandler(this.btnConfirmar_Click);		
			this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
			this.btnLimpar.Click += new System.EventHandler(this.btnLimpar_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		private void apagarMensagens()
		{
			this.lbMensagemSucesso.Visible			= false;
			this.lblException.Visible				= false;
		}

		/// <summary>
		/// Hides all six buttons; each caller then shows only the buttons its mode needs.
		/// </summary>
		private void apagarBotoes()
		{
			this.btnInserir.Visible					= false;
			this.btnAtualizar.Visible				= false;
			this.btnExcluir.Visible					= false;
			this.btnConfirmar.Visible				= false;
			this.btnCancelar.Visible				= false;
			this.btnLimpar.Visible					= false;
		}

		/// <summary>
		/// Returns to the initial mode. The name validator is switched off here, so validation in
		/// this mode requires only the CPF.
		/// </summary>
		private void recuperarEstadoInicial()
		{
			this.lblCpf.Enabled						= true;
			this.txtCpf.Text						= "";
			this.txtCpf.Enabled						= true;
			this.imgBtnPesquisarCliente.Visible		= true;

			this.lblNome.Visible					= false;
			this.txtNome.Visible					= false;
			this.txtNome.Text						= "";
			this.txtNomeValidator.Enabled			= false;
			this.txtNomeValidator.Visible			= false;
			
			this.apagarBotoes();
			this.btnInserir.Visible					= true;
			this.btnLimpar.Visible					= true;
		}

		/// <summary>
		/// Enters new-client mode only if no client has this CPF; the CPF is then locked so the
		/// name is saved under the CPF that was checked.
		/// </summary>
		private void btnInserir_Click(object sender, System.EventArgs e)
		{
			if(!Page.IsValid)
				return;

			IB.Dados.Cliente clienteProcurado			= IB.Servicos.Fachada.GetInstancia().PesquisarClientePorCpf(this.txtCpf.Text.Trim());

			if(clienteProcurado.Cliente.Rows.Count == 0)
			{
				this.lblCpf.Enabled						= false;
				this.txtCpf.Enabled						= false;
				this.imgBtnPesquisarCliente.Visible		= false;
				
				this.txtNomeValidator.Enabled			= true;
				this.txtNomeValidator.Visible			= true;
				this.txtNomeValidator.ErrorMessage		= IB.Util.ManipuladorMensagens.NomeObrigatorio;
				
				this.lblNome.Visible					= true;
				this.txtNome.Visible					= true;
				this.txtNome.Enabled					= true;
				
				this.apagarBotoes();
				this.btnConfirmar.Visible				= true;
				this.btnCancelar.Visible				= true;
				this.btnLimpar.Visible					= true;
			}
			else
			{
				this.lblException.Text					= IB.Util.ManipuladorMensagens.ClienteJaInserido;
				this.lblException.Visible				= true;
			}
		}

		private void btnConfirmar_Click(object sender, System.EventArgs e)
		{
			if(!Page.IsValid)
				return;

			// The three writes differ only in the row's DataSet state: Added here, Modified in
			// btnAtualizar_Click, Deleted in btnExcluir_Click.
			IB.Dados.Cliente novoCliente			= new IB.Dados.Cliente();
			novoCliente.Cliente.AddClienteRow(this.txtCpf.Text.Trim(),this.txtNome.Text.Trim());

			IB.Servicos.Fachada.GetInstancia().AtualizarCliente(novoCliente);

			this.lbMensagemSucesso.Text				= IB.Util.ManipuladorMensagens.ClienteInseridoComSucesso;
			this.lbMensagemSucesso.Visible			= true;

			recuperarEstadoInicial();
		}

		/// <summary>
		/// The dataset stored in session is the same object that update and delete later change and
		/// save.
		/// </summary>
		private void apresentarCliente(IB.Dados.Cliente clienteProcurado)
		{
			this.lblCpf.Enabled						= false;
			this.txtCpf.Enabled						= false;

			this.txtCpf.Text						= clienteProcurado.Cliente[0].CPFCGC.Trim();
			this.lblNome.Visible					= true;
			this.txtNome.Visible					= true;
			this.txtNome.Text						= clienteProcurado.Cliente[0].Nome.Trim();
			
			this.txtNomeValidator.Enabled 			= true;
			this.txtNomeValidator.Visible			= true;
			this.txtNomeValidator.ErrorMessage		= IB.Util.ManipuladorMensagens.NomeObrigatorio;

			this.apagarBotoes();
			this.btnCancelar.Visible				= true;
			this.btnExcluir.Visible					= true;
			this.btnAtualizar.Visible				= true;

			Session["ClienteProcurado"]				= clienteProcurado;
		}

		/// <summary>
		/// The CPF is cleared only while editable, so in new-client mode the checked CPF stays.
		/// </summary>
		private void btnLimpar_Click(object sender, System.EventArgs e)
		{
			if(this.txtCpf.Enabled == true)
				this.txtCpf.Text	=	"";

			this.txtNome.Text		=	"";
		}

		private void btnAtualizar_Click(object sender, System.EventArgs e)
		{
			IB.Dados.Cliente clienteAtualizado						= (IB.Dados.Cliente)Session["ClienteProcurado"];
			// Changing the name marks the session row as Modified before it is saved.
			clienteAtualizado.Cliente[0].Nome						= this.txtNome.Text.Trim();

			IB.Servicos.Fachada.GetInstancia().AtualizarCliente(clienteAtualizado);

			this.lbMensagemSucesso.Text								= IB.Util.ManipuladorMensagens.ClienteAtualizadoSucesso;
			this.lbMensagemSucesso.Visible							= true;

			recuperarEstadoInicial();
		}

		private void btnExcluir_Click()
		{
			IB.Dados.Cliente clienteAtualizado						= (IB.Dados.Cliente)Session["ClienteProcurado"];
			// Delete marks the loaded row as Deleted, and saving the dataset carries that state to
			// the facade.
			clienteAtualizado.Cliente[0].Delete();
			IB.Servicos.Fachada.GetInstancia().AtualizarCliente(clienteAtualizado);

			this.lbMensagemSucesso.Text								= IB.Util.ManipuladorMensagens.ClienteExcluidoSucesso;
			this.lbMensagemSucesso.Visible							= true;

			recuperarEstadoInicial();
		}

		private void btnCancelar_Click(object sender, System.EventArgs e)
		{
			recuperarEstadoInicial();
		}

		private void txtCpfCValidator_ServerValidate(object source, ServerValidateEventArgs args)
		{
			// CPF format checking is delegated to Validadores.ChecaCPF, which sets args.IsValid.
			IB.GUI.Validadores.ChecaCPF(source, args);
		}
		
		#endregion

		/// <summary>
		/// The server click does nothing; the lookup result is handled in Page_Load through
		/// hiddenCpf.
		/// </summary>
		private void imgBtnPesquisarCliente_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
		
		}
	}
}
