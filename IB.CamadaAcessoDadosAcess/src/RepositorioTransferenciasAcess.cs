/*
 * Saves a transfer as two linked rows: a Transacao row, whose number the database assigns, and a
 * Transferencia row that must carry that same number. Inserir runs both inserts, and the read-back
 * of the new number between them, inside one OLE DB transaction. It derives each INSERT from a
 * command builder over a SELECT of that table and commits only when every step succeeds. The
 * private helpers build explicit INSERT commands and table mappings for the same two tables.
 */
using System;
using System.Data.OleDb;
using System.Data.Common;
using IB.Dados;
using IB.CamadaAcessoDados;


namespace IB.CamadaAcessoDadosAcess
{
	/// <summary>
	/// Represents the connection and commands used to retrieve and save data.
	/// </summary>
	public class RepositorioTransferenciasAcess : IRepositorioTransferencias
	{

	#region Adapter

        public void Inserir(Transferencia transferencia) 
        {
            OleDbConnection conexao = GerenciadorBD.Conexao;
            // The two inserts and the read of the new number share one open connection and one
            // transaction; closing the connection without Commit rolls both inserts back.
            conexao.Open();
            OleDbTransaction transacao = conexao.BeginTransaction();

            try
            {
                string sql = "SELECT * FROM Transacao";
                OleDbDataAdapter dapTransacao = new OleDbDataAdapter(sql, conexao);
                // While a transaction is pending on the connection, OLE DB refuses to execute a
                // command that is not enlisted in it, so each SELECT gets the transaction.
                dapTransacao.SelectCommand.Transaction = transacao;
                OleDbCommandBuilder cmdTransferencia = new OleDbCommandBuilder(dapTransacao);

                // Inserts the pending rows of the dataset's Transacao table, using the commands of
                // the builder created just above.
                dapTransacao.Update(transferencia, "Transacao");

                Transferencia transferenciaAux = new Transferencia();

                transferenciaAux.EnforceConstraints = false;
                transferencia.EnforceConstraints = false;


                // Takes the highest NumeroTransacao as the one just inserted; another client's insert
                // waits for this transaction's Commit, so it cannot come between the two statements.
                sql = "SELECT * FROM Transacao order by NumeroTransacao desc";

                dapTransacao = new OleDbDataAdapter(sql, conexao);
                dapTransacao.SelectCommand.Transaction = transacao;

                dapTransacao.Fill(transferenciaAux, "Transacao");

                // Copies the number into the first Transferencia row before that row is inserted.
                // If the highest number read is 42, that row's NumeroTransacao becomes 42.
                transferencia.Transferencia[0].NumeroTransacao = transferenciaAux.Transacao[0].NumeroTransacao;


                dapTransacao = new OleDbDataAdapter("SELECT * FROM Transferencia", conexao);
                dapTransacao.SelectCommand.Transaction = transacao;
                // A fresh builder is needed because a builder derives its commands from its own
                // adapter's SELECT, which here reads Transferencia.
                cmdTransferencia = new OleDbCommandBuilder(dapTransacao);

                dapTransacao.Update(transferencia, "Transferencia");

                // Reached only if both inserts and the read-back succeed.
                transacao.Commit();
            }
            finally
            {
                GerenciadorBD.FecharConexao(conexao);
            }
        }

        public void EfetuarTransacao(Transferencia trans) 
        { 
        
        }

        /// <summary>
        /// Sets an INSERT for Transacao with two positional parameters, filled from the row's
        /// DataTransacao and Tipo columns; Tipo is sized to one character.
        /// </summary>
        private void SetSqlInsertCommandTransacao(OleDbCommand sqlInsertCommandTransacao)
        {
            {
                sqlInsertCommandTransacao.CommandText = "INSERT INTO Transacao(DataTransacao, Tipo) VALUES (?, ?)";
                sqlInsertCommandTransacao.Parameters.Add(new OleDbParameter("DataTransacao", OleDbType.DBDate, 0, "DataTransacao"));
                sqlInsertCommandTransacao.Parameters.Add(new OleDbParameter("Tipo", OleDbType.VarWChar, 1, "Tipo"));
            }
        }

        /// <summary>
        /// Six positional parameters, added in the same order as the column list in the INSERT,
        /// because OLE DB matches ? markers by position. Each one takes its value from the row
        /// column of the same name.
        /// </summary>
        private void SetSqlInsertCommandTransferencia(OleDbCommand sqlInsertCommandTransferencia)
        {
            {
                sqlInsertCommandTransferencia.CommandText = "INSERT INTO Transferencia(NumeroAgenciaDestino, NumeroAgenciaOrigem, NumeroContaDestino, NumeroContaOrigem, NumeroTransacao, Valor) VALUES (?, ?, ?, ?, ?, ?)";
                sqlInsertCommandTransferencia.Parameters.Add(new OleDbParameter("NumeroAgenciaDestino", OleDbType.SmallInt, 0, "NumeroAgenciaDestino"));
                sqlInsertCommandTransferencia.Parameters.Add(new OleDbParameter("NumeroAgenciaOrigem", OleDbType.SmallInt, 0, "NumeroAgenciaOrigem"));
                sqlInsertCommandTransferencia.Parameters.Add(new OleDbParameter("NumeroContaDestino", OleDbType.Integer, 0, "NumeroContaDestino"));
                sqlInsertCommandTransferencia.Parameters.Add(new OleDbParameter("NumeroContaOrigem", OleDbType.Integer, 0, "NumeroContaOrigem"));
                sqlInsertCommandTransferencia.Parameters.Add(new OleDbParameter("NumeroTransacao", OleDbType.Integer, 0, "NumeroTransacao"));
                sqlInsertCommandTransferencia.Parameters.Add(new OleDbParameter("Valor", OleDbType.Double, 0, "Valor"));
            }
        }

		/// <summary>
		/// Maps the default source table name "Table", which an adapter uses when Fill or Update
		/// gets no table name, to the dataset's Transacao table, keeping its three column names.
		/// </summary>
		private DataTableMapping[] MapDataTableTransacao
		{
			get
			{
				return new DataTableMapping[] {
					new DataTableMapping("Table", "Transacao", new DataColumnMapping[] {
						new DataColumnMapping("DataTransacao", "DataTransacao"),
						new DataColumnMapping("NumeroTransacao", "NumeroTransacao"),
                        new DataColumnMapping("Tipo", "Tipo")})
				};
			}
		}

        /// <summary>
        /// Does the same for Transferencia, mapping "Table" to it and keeping all six column names.
        /// </summary>
        private DataTableMapping[] MapDataTableTransferencia
        {
            get
            {
                return new DataTableMapping[] {
					new DataTableMapping("Table", "Transferencia", new DataColumnMapping[] {
						new DataColumnMapping("NumeroAgenciaDestino", "NumeroAgenciaDestino"),
						new DataColumnMapping("NumeroAgenciaOrigem", "NumeroAgenciaOrigem"),
						new DataColumnMapping("NumeroContaDestino", "NumeroContaDestino"),
						new DataColumnMapping("NumeroContaOrigem", "NumeroContaOrigem"),
						new DataColumnMapping("NumeroTransacao", "NumeroTransacao"),
						new DataColumnMapping("Valor", "Valor")})
				};
            }
        }
        
    #endregion

	}
}
