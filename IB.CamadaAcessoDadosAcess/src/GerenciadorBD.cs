/*
 * Builds OLE DB connections from the provider and database path held by the XmlIBConfig singleton,
 * and closes them for the repositories. Each read of Conexao returns a new connection that is not
 * yet open. Callers either open it themselves or let a data adapter open and close it during Fill
 * or Update. They then pass it to FecharConexao, which does nothing when given null.
 */
using IB.Util;
using System.Data.OleDb;
using System.Data.SqlClient;
using IB.CamadaAcessoDados;
using System.Data.Odbc;

namespace IB.CamadaAcessoDadosAcess
{
    public class GerenciadorBD
    {
        public static void FecharConexao(OleDbConnection conexao)
        {
            if (conexao != null)
                conexao.Close();
            
        }

        public static OleDbConnection Conexao
        {
            get
            {
                string caminhoBase = XmlIBConfig.GetInstance().URLBancoDados;

                string stringConexao = "Provider=" + XmlIBConfig.GetInstance().ProviderBancoDados +";" +
                                         "Password=\"\";User ID=Admin;" +
                                         "Data Source="+ caminhoBase;

                OleDbConnection conexao = new OleDbConnection(stringConexao);
                
                return conexao;
                
            }
        }
    }
}
