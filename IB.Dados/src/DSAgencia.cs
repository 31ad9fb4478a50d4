using System.Data;

namespace IB.Dados
{
    /// <summary>
    /// Typed DataSet of branches: table Agencia (NumeroAgencia).
    /// </summary>
    public class DSAgencia : DataSet
    {
        public DSAgencia()
        {
            DataSetName = "DSAgencia";
            Tables.Add(new AgenciaDataTable());
        }

        public AgenciaDataTable Agencia
        {
            get { return (AgenciaDataTable)Tables["Agencia"]; }
        }

        public class AgenciaDataTable : TabelaTipada<AgenciaRow>
        {
            public AgenciaDataTable() : base("Agencia")
            {
                Columns.Add("NumeroAgencia", typeof(short));
            }
        }

        public class AgenciaRow : DataRow
        {
            public AgenciaRow(DataRowBuilder builder) : base(builder) { }

            public short NumeroAgencia
            {
                get { return (short)this["NumeroAgencia"]; }
            }
        }
    }

    /// <summary>
    /// The branch DataSet under the name its callers use.
    /// </summary>
    public class Agencia : DSAgencia { }
}
