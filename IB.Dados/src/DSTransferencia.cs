/*
 * Typed DataSet describing one transfer as two tables: a Transacao row with the date and type, and
 * a Transferencia row with origin and destination agency and account and the amount, both carrying
 * NumeroTransacao. The Add methods build rows positionally, so their argument order must match the
 * column order set in each constructor. Rows are read back through typed getters that cast the
 * stored object, which throws on a column left empty.
 */
using System;
using System.Data;

namespace IB.Dados
{
    /// <summary>
    /// Typed DataSet of a transfer: table Transacao (DataTransacao, NumeroTransacao, Tipo) and table
    /// Transferencia (agencies, accounts, NumeroTransacao, Valor).
    /// </summary>
    public class DSTransferencia : DataSet
    {
        public DSTransferencia()
        {
            DataSetName = "DSTransferencia";
            Tables.Add(new TransacaoDataTable());
            Tables.Add(new TransferenciaDataTable());
        }

        public TransacaoDataTable Transacao
        {
            get { return (TransacaoDataTable)Tables["Transacao"]; }
        }

        public TransferenciaDataTable Transferencia
        {
            get { return (TransferenciaDataTable)Tables["Transferencia"]; }
        }

        public class TransacaoDataTable : TabelaTipada<TransacaoRow>
        {
            public TransacaoDataTable() : base("Transacao")
            {
                Columns.Add("DataTransacao", typeof(DateTime));
                Columns.Add("NumeroTransacao", typeof(int));
                Columns.Add("Tipo", typeof(string));
            }

            public TransacaoRow AddTransacaoRow(DateTime dataTransacao, string tipo)
            {
                // NumeroTransacao is passed as null and stored as DBNull, so reading
                // NumeroTransacao on this row before the column is filled throws an
                // InvalidCastException.
                return (TransacaoRow)Rows.Add(dataTransacao, null, tipo);
            }
        }

        public class TransacaoRow : DataRow
        {
            public TransacaoRow(DataRowBuilder builder) : base(builder) { }

            public DateTime DataTransacao
            {
                get { return (DateTime)this["DataTransacao"]; }
            }

            public int NumeroTransacao
            {
                get { return (int)this["NumeroTransacao"]; }
            }
        }

        public class TransferenciaDataTable : TabelaTipada<TransferenciaRow>
        {
            public TransferenciaDataTable() : base("Transferencia")
            {
                // Destination columns come before origin ones, so AddTransferenciaRow takes
                // destination agency and account ahead of origin; swapping the arguments swaps the
                // roles of the two accounts.
                Columns.Add("NumeroAgenciaDestino", typeof(short));
                Columns.Add("NumeroAgenciaOrigem", typeof(short));
                Columns.Add("NumeroContaDestino", typeof(int));
                Columns.Add("NumeroContaOrigem", typeof(int));
                Columns.Add("NumeroTransacao", typeof(int));
                Columns.Add("Valor", typeof(double));
            }

            public TransferenciaRow AddTransferenciaRow(short numeroAgenciaDestino, short numeroAgenciaOrigem,
                int numeroContaDestino, int numeroContaOrigem, int numeroTransacao, double valor)
            {
                // For a transfer of 120.5 from agency 1 account 110 to agency 1 account 111 the
                // call is AddTransferenciaRow(1, 1, 111, 110, number, 120.5).
                return (TransferenciaRow)Rows.Add(numeroAgenciaDestino, numeroAgenciaOrigem,
                    numeroContaDestino, numeroContaOrigem, numeroTransacao, valor);
            }
        }

        public class TransferenciaRow : DataRow
        {
            public TransferenciaRow(DataRowBuilder builder) : base(builder) { }

            public short NumeroAgenciaDestino
            {
                get { return (short)this["NumeroAgenciaDestino"]; }
            }

            public short NumeroAgenciaOrigem
            {
                get { return (short)this["NumeroAgenciaOrigem"]; }
            }

            public int NumeroContaDestino
            {
                get { return (int)this["NumeroContaDestino"]; }
            }

            public int NumeroContaOrigem
            {
                get { return (int)this["NumeroContaOrigem"]; }
            }

            public int NumeroTransacao
            {
                get { return (int)this["NumeroTransacao"]; }
                // Only this column is writable through the row, so the transaction number can be
                // set on a row added with a placeholder, as the tests add with 0.
                set { this["NumeroTransacao"] = value; }
            }

            public double Valor
            {
                get { return (double)this["Valor"]; }
            }
        }
    }

    /// <summary>
    /// The transfer DataSet under the name its callers use.
    /// </summary>
    public class Transferencia : DSTransferencia { }
}
