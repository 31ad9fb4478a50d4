using System.Data;

namespace IB.Dados
{
    /// <summary>
    /// DataSet of the account statement: table Extrato, whose columns are those of the statement
    /// query in RelatoriosAcess.
    /// </summary>
    public class DSRelatorioExtrato : DataSet
    {
        public DSRelatorioExtrato()
        {
            DataSetName = "DSRelatorioExtrato";
            Tables.Add("Extrato");
        }
    }
}
