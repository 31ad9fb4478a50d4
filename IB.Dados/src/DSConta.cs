/*
 * Typed DataSet for accounts holding two tables, Conta and Cliente, so an account can travel with
 * its holder's client row; each row getter casts the stored object back to its column's type and
 * has no setter.
 */
using System.Data;

namespace IB.Dados
{
    /// <summary>
    /// Typed DataSet of accounts: table Conta (CPFCGC, NumeroAgencia, NumeroConta, Saldo) and the
    /// account holder's table Cliente.
    /// </summary>
    public class DSConta : DataSet
    {
        public DSConta()
        {
            DataSetName = "DSConta";
            Tables.Add(new ContaDataTable());
            // A DataTable can belong to only one DataSet, so a fresh client table is built here
            // instead of sharing one with a DSCliente.
            Tables.Add(new DSCliente.ClienteDataTable());
        }

        public ContaDataTable Conta
        {
            get { return (ContaDataTable)Tables["Conta"]; }
        }

        public DSCliente.ClienteDataTable Cliente
        {
            get { return (DSCliente.ClienteDataTable)Tables["Cliente"]; }
        }

        public class ContaDataTable : TabelaTipada<ContaRow>
        {
            public ContaDataTable() : base("Conta")
            {
                Columns.Add("CPFCGC", typeof(string));
                // Values passed to Rows.Add are converted to the column type, so an int agency
                // number such as 2 is stored as a short and the (short) cast in NumeroAgencia
                // holds.
                Columns.Add("NumeroAgencia", typeof(short));
                Columns.Add("NumeroConta", typeof(int));
                Columns.Add("Saldo", typeof(double));
            }
        }

        public class ContaRow : DataRow
        {
            public ContaRow(DataRowBuilder builder) : base(builder) { }

            public string CPFCGC
            {
                get { return (string)this["CPFCGC"]; }
            }

            public short NumeroAgencia
            {
                get { return (short)this["NumeroAgencia"]; }
            }

            public int NumeroConta
            {
                get { return (int)this["NumeroConta"]; }
            }

            public double Saldo
            {
                get { return (double)this["Saldo"]; }
            }
        }
    }

    /// <summary>
    /// The account DataSet under the name its callers use.
    /// </summary>
    public class Conta : DSConta { }
}
