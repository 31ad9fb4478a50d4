/*
 * Passes client updates and lookups by CPF or by name straight to the client repository from the
 * shared factory, with no checks of its own.
 */
namespace IB.Cadastros
{
    public class CadastroClientes
    {
        CamadaAcessoDados.IRepositorioClientes clientes;
        public CadastroClientes()
        {
            // The factory is resolved here, so a missing data-access library or class fails when
            // the object is built.
            clientes = FabricaAbstrata.GetInstancia().RepositorioCliente;
        }
        public void Atualizar(Dados.Cliente cliente)
        {
            clientes.Atualizar(cliente);
        }
        public Dados.Cliente PesquisarPorCpf(string cpf)
        {
            return clientes.PesquisarPorCpf(cpf);
        }
        public Dados.Cliente PesquisarPorNome(string nome)
        {
            return clientes.PesquisarPorNome(nome);
        }
    }
}
