/*
 * Loads and saves accounts and agencies by filling typed Conta and Agencia datasets through new
 * connections from GerenciadorBD. Searches put the numbers straight into the SQL text. They let
 * the adapter open and close the connection during Fill, then call FecharConexao. AtualizarConta
 * writes a dataset's pending row changes back through builder-generated commands, while
 * AtualizarSaldo changes one balance directly in the table with a single UPDATE.
 */
using System;
using IB.Dados;
using System.Data.OleDb;
using IB.Util;
using IB.CamadaAcessoDados;

namespace IB.CamadaAcessoDadosAcess
{
    public class RepositorioContasAcess : IRepositorioContas
    {

        public void AtualizarConta(Conta conta)
        {
            string comandoSql = "select * from Conta";

            OleDbConnection conexao = GerenciadorBD.Conexao;

            OleDbDataAdapter dapConta = new OleDbDataAdapter(comandoSql, conexao);
            // Update takes its INSERT, UPDATE and DELETE commands from this builder, derived from
            // the SELECT above.
            OleDbCommandBuilder cmdConta = new OleDbCommandBuilder(dapConta);

            MapeadorAccess.MapearTabelasConta(dapConta);

            dapConta.Update(conta.Conta);

            GerenciadorBD.FecharConexao(conexao);
        }

        public void AtualizarSaldo(int numeroAgencia, int numeroConta, double valor)
        {
            // Adds valor to the stored balance inside the database instead of reading it and
            // writing it back, so a negative valor debits: saldo 100 with valor -30 ends at 70. If
            // no row matches, nothing changes and no error is raised.
            string stringSql = " update Conta set saldo = saldo+?" + 
                             " where numeroAgencia = " + numeroAgencia +
                             " and numeroConta = " + numeroConta;

            OleDbConnection conexao = GerenciadorBD.Conexao;
            // Unlike an adapter's Fill, an OleDbCommand does not open its connection, so it is
            // opened here.
            conexao.Open();

            try
            {
                OleDbCommand cmdConta = new OleDbCommand(stringSql, conexao);
                cmdConta.Parameters.AddWithValue("valor", valor);
                cmdConta.ExecuteNonQuery();
            }
            finally
            {
                GerenciadorBD.FecharConexao(conexao);
            }
        }

        public Conta ObterTodasContas(int agencia)
        {
            // Returns every account of one agency, with constraints off as Pesquisar sets them.
            return Pesquisar("SELECT * FROM Conta WHERE NumeroAgencia=" + agencia);
        }

        public Conta Pesquisar(string sql)
        {
            Conta conta = new Conta();
            // Only Conta rows are loaded, without their clients.
            conta.EnforceConstraints = false;

            OleDbConnection conexao = GerenciadorBD.Conexao;

            OleDbDataAdapter dapConta = new OleDbDataAdapter(sql, conexao);

            MapeadorAccess.MapearTabelasConta(dapConta);

            dapConta.Fill(conta, "Conta");

            GerenciadorBD.FecharConexao(conexao);
            return conta; 
        }

        public Conta PesquisarConta(int numeroAgencia, int numeroConta)
        {
            Conta conta = new Conta();

            // Left off, as in Pesquisar, because the Conta rows are filled before the Cliente row
            // is added.
            conta.EnforceConstraints = false;

            string comandoSql = "SELECT * FROM Conta where NumeroAgencia =" + numeroAgencia +
                              " and NumeroConta =" + numeroConta;

            OleDbConnection conexao = GerenciadorBD.Conexao;

            OleDbDataAdapter dapConta = new OleDbDataAdapter(comandoSql, conexao);

            MapeadorAccess.MapearTabelasConta(dapConta);

            dapConta.Fill(conta, "Conta");

            // The client lookup runs only when the account exists; otherwise the Conta table comes
            // back with no rows.
            if (conta.Conta.Rows.Count > 0)
            {
                // Only the first Conta row's client is loaded, looked up by its CPFCGC with
                // surrounding spaces removed.
                string cpfCliente = conta.Conta[0].CPFCGC.Trim();

                comandoSql = "SELECT * FROM Cliente where CPFCGC=?";

                OleDbDataAdapter dapCliente = new OleDbDataAdapter(comandoSql, conexao);
                dapCliente.SelectCommand.Parameters.AddWithValue("CPFCGC", cpfCliente);

                MapeadorAccess.MapearTabelasCliente(dapCliente);

                // Reuses the same closed connection, which this Fill opens and closes again,
                // before the final FecharConexao.
                dapCliente.Fill(conta, "Cliente");
            }

            GerenciadorBD.FecharConexao(conexao);

            return conta;
        }

        /// <summary>
        /// Returns an Agencia dataset holding the agency with that number, or an empty Agencia
        /// table when none matches.
        /// </summary>
        public Agencia PesquisarAgencia(int numeroAgencia)
        { 
            Agencia agencia = new Agencia();
            OleDbConnection conexao = GerenciadorBD.Conexao;

            OleDbDataAdapter dapAgencia = new OleDbDataAdapter
                ("select * from Agencia where NumeroAgencia =" + numeroAgencia, conexao);

            MapeadorAccess.MapearTabelasConta(dapAgencia);

                dapAgencia.Fill(agencia, "Agencia");

                GerenciadorBD.FecharConexao(conexao);

                return agencia;
        }

        /// <summary>
        /// Loads every agency into one Agencia dataset.
        /// </summary>
        public Agencia ObterTodasAgencias()
        {
            Agencia agencia = new Agencia();
            OleDbConnection conexao = GerenciadorBD.Conexao;

            OleDbDataAdapter dapAgencia = new OleDbDataAdapter
                ("select * from Agencia", conexao);

            MapeadorAccess.MapearTabelasConta(dapAgencia);

            dapAgencia.Fill(agencia, "Agencia");

            GerenciadorBD.FecharConexao(conexao);

            return agencia;
        }
    }
}
