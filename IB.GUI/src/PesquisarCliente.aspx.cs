namespace IB.GUI {
    using System;
    using System.Web;
    using System.Web.UI.WebControls;

	/// <summary>
	/// Popup of PopUpClienteCondicional: lists the clients whose name contains the text typed;
	/// picking one puts the CPF in the opener's field.
	/// </summary>
	public class PesquisarCliente : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtNome;
		protected System.Web.UI.WebControls.Button btnPesquisar;
		protected System.Web.UI.WebControls.DataGrid dgClientes;

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{    
			this.btnPesquisar.Click += new System.EventHandler(this.btnPesquisar_Click);
		}
		#endregion

		private void btnPesquisar_Click(object sender, System.EventArgs e)
		{
			dgClientes.DataSource	= IB.Servicos.Fachada.GetInstancia().PesquisarClientePorNome(txtNome.Text.Trim()).Cliente;
			dgClientes.DataBind();
		}
	}
}
