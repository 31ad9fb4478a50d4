/*
 * Produces an account statement. It first confirms that the account exists, then loads into a
 * DSRelatorioExtrato each transfer in which the account is origin or destination and whose
 * transaction is dated on or after a given day of the current month. The connection is closed in
 * the finally block whether the queries succeed or throw.
 */
using System;
using IB.CamadaAcessoDados;
using IB.Dados;
using System.Data.OleDb;
using IB.Util;

namespace IB.CamadaAcessoDadosAcess
{
    public class RelatoriosAcess : IRelatorios
    {
        public DSRelatorioExtrato RetornarExtrato(int agencia, int conta, int dia)
        {
            OleDbConnection conexao = GerenciadorBD.Conexao;

            DSRelatorioExtrato ds = new DSRelatorioExtrato();
            try
            { 
                // Builds the lower bound in month/day/year order from the current month and year.
                // With current month 3 and dia 5, the string starts "3/5/" followed by the year.
                // The # delimiters below make Access read it as a date literal.
                string data = DateTime.Now.Month + "/" + dia + "/" + DateTime.Now.Year;

                string sqlConta = "SELECT * FROM Conta WHERE NumeroAgencia = " + agencia +
                                                      " AND NumeroConta = " + conta;

                OleDbDataAdapter dapConta;
                dapConta = new OleDbDataAdapter(sqlConta, conexao);

                Conta dsConta = new Conta();

                MapeadorAccess.MapearTabelasConta(dapConta);

                // The adapter opens the closed connection for this Fill and closes it again
                // afterwards.
                dapConta.Fill(dsConta, "Conta");

                // When no row matches, this throws before the transfer query runs, and the finally
                // block still closes the connection.
                if (dsConta.Conta.Rows.Count == 0)
                    throw new ContaInexistenteException();

                // Joins each transfer to its Transacao row to get the date. The OR selects the
                // account on either side of a transfer.
                string sqlTransferencia =
                       @"SELECT Transferencia.NumeroAgenciaOrigem, Transferencia.NumeroContaOrigem, Transferencia.NumeroContaOrigem AS Expr1, 
                         Transferencia.NumeroAgenciaDestino, Transferencia.NumeroContaDestino, Transferencia.Valor, Transacao.DataTransacao 
                         FROM (Transacao INNER JOIN Transferencia ON Transacao.NumeroTransacao = Transferencia.NumeroTransacao) 
                         WHERE ((Transferencia.NumeroAgenciaOrigem = "
                         + agencia + " AND Transferencia.NumeroContaOrigem = " + conta + ") OR (Transferencia.NumeroAgenciaDestino = "
                         + agencia + " AND Transferencia.NumeroContaDestino = " + conta + ") " +
                         ") AND Transacao.DataTransacao >= #" + data + "#";

           

                OleDbDataAdapter dapRelatorio = new OleDbDataAdapter(sqlTransferencia, conexao);
                // The rows land in the dataset's Extrato table, which the caller reads as the
                // statement.
                dapRelatorio.Fill(ds, "Extrato");
            }
            
            finally
            {
                GerenciadorBD.FecharConexao(conexao);  
            }

            return ds;
        }

    }
}
