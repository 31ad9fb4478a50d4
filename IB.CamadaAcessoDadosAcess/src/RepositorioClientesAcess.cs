/*
 * Reads and saves client rows in the typed Cliente dataset through connections from GerenciadorBD.
 * Both searches go through pesquisar, which binds one value to a positional ? parameter, fills the
 * Cliente table and closes the connection. Atualizar writes the dataset's pending changes back,
 * using commands that an OleDbCommandBuilder derives from a SELECT over the whole table.
 */
using IB.Dados;
using System.Data.OleDb;
using IB.CamadaAcessoDados;

namespace IB.CamadaAcessoDadosAcess
{
    public class RepositorioClientesAcess : IRepositorioClientes
    {
        public void Atualizar(Cliente cliente)
        {
            OleDbConnection conexao = GerenciadorBD.Conexao;

            string sql = "SELECT * FROM Cliente";      

            OleDbDataAdapter dapCliente = new OleDbDataAdapter(sql, conexao);
            // The builder is never read afterwards, but it must exist: it attaches to the adapter
            // and supplies the INSERT, UPDATE and DELETE commands that Update needs.
            OleDbCommandBuilder cmdCliente = new OleDbCommandBuilder(dapCliente);

            MapeadorAccess.MapearTabelasCliente(dapCliente);

            dapCliente.Update(cliente.Cliente);

            GerenciadorBD.FecharConexao(conexao);
        }

        public Cliente PesquisarPorCpf(string cpf)
        {
            string comandoSql = "Select * from Cliente where CPFCGC=?";
            // A null cpf is sent as an empty string.
            return pesquisar(comandoSql, cpf ?? "");
        }

        public Cliente PesquisarPorNome(string nome)
        {
            string comandoSql = "select * from cliente where nome like ?";
            // Wraps the name in % wildcards, so "abc" becomes "%abc%" and matches the name
            // anywhere in the column.
            return pesquisar(comandoSql, "%" + nome + "%");
        }

        private Cliente pesquisar(string comandoSql, string valor) 
        {
            Cliente cliente = new Cliente();

            OleDbConnection conexao = GerenciadorBD.Conexao;

            OleDbDataAdapter dapCliente = new OleDbDataAdapter(comandoSql, conexao);
            // OLE DB parameters bind by position to the single ?, so the name "valor" plays no
            // part in matching.
            dapCliente.SelectCommand.Parameters.AddWithValue("valor", valor);
            OleDbCommandBuilder cmdCliente = new OleDbCommandBuilder(dapCliente);

            MapeadorAccess.MapearTabelasCliente(dapCliente);

            dapCliente.Fill(cliente, "Cliente");

            GerenciadorBD.FecharConexao(conexao);

            return cliente;
        }

      
    }
}
