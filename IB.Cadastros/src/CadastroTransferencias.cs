/*
 * Records a transfer by handing it unchanged to the transfer repository that the shared factory
 * supplies when this object is created.
 */
namespace IB.Cadastros
{
    public class CadastroTransferencias
    {
        CamadaAcessoDados.IRepositorioTransferencias transferencias;
        public CadastroTransferencias()
        {
            transferencias =  FabricaAbstrata.GetInstancia().RepositorioTransferencia;
        }
        public void Inserir(Dados.Transferencia transferencia)
        {
            transferencias.Inserir(transferencia);
        }
    }
}
