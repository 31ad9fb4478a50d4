/*
 * Typed DataSet for clients: the constructor attaches one Cliente table, and the table and row
 * classes expose its columns as typed members; AddClienteRow and the row casts depend on
 * TabelaTipada making the table create ClienteRow objects.
 */
using System.Data;

namespace IB.Dados
{
    /// <summary>
    /// Typed DataSet of clients: table Cliente (CPFCGC, Nome).
    /// </summary>
    public class DSCliente : DataSet
    {
        public DSCliente()
        {
            DataSetName = "DSCliente";
            Tables.Add(new ClienteDataTable());
        }

        public ClienteDataTable Cliente
        {
            get { return (ClienteDataTable)Tables["Cliente"]; }
        }

        public class ClienteDataTable : TabelaTipada<ClienteRow>
        {
            public ClienteDataTable() : base("Cliente")
            {
                Columns.Add("CPFCGC", typeof(string));
                Columns.Add("Nome", typeof(string));
            }

            public ClienteRow AddClienteRow(string cpfcgc, string nome)
            {
                // Rows.Add fills columns in the order the constructor added them, so the arguments
                // must stay CPF first, then name.
                return (ClienteRow)Rows.Add(cpfcgc, nome);
            }
        }

        public class ClienteRow : DataRow
        {
            public ClienteRow(DataRowBuilder builder) : base(builder) { }

            public string CPFCGC
            {
                get { return (string)this["CPFCGC"]; }
            }

            public string Nome
            {
                // A missing value is stored as DBNull, and casting DBNull to string throws.
                get { return (string)this["Nome"]; }
                set { this["Nome"] = value; }
            }
        }
    }

    /// <summary>
    /// The client DataSet under the name its callers use.
    /// </summary>
    public class Cliente : DSCliente { }
}
