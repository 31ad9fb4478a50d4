/*
 * Hands out OLE DB implementations of the data-access interfaces. Each property getter builds a
 * new repository or report object on every read, so two reads never return the same instance.
 */
using IB.CamadaAcessoDados;

namespace IB.CamadaAcessoDadosAcess
{
    public class FabricaAcess : IFabrica
    {
        public IRepositorioClientes RepositorioCliente
        {
            get { return new RepositorioClientesAcess(); }
        }

        public IRepositorioContas RepositorioConta
        {
            get { return new RepositorioContasAcess(); }
        }

        public IRepositorioTransferencias RepositorioTransferencia
        {
            get { return new RepositorioTransferenciasAcess(); }
        }

        public IRelatorios Relatorios
        {
            get { return new RelatoriosAcess(); }
        }
    }
}
