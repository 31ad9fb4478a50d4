/*
 * Loads the data-access library and factory class named in the XML configuration on first use and
 * keeps that factory in a static field. Every Cadastro class and Relatorios then share it. Any
 * failure to load or build it becomes an IBException.
 */
using System.Reflection;

using CamadaAcessoDados = IB.CamadaAcessoDados;
using IB.Util;
using IB.Util.Excecoes;

namespace IB.Cadastros
{
    public abstract class FabricaAbstrata : CamadaAcessoDados.IFabrica
    {
        /// <summary>
        /// Stays null until a GetInstancia call succeeds, so after a failure the next call tries
        /// again.
        /// </summary>
        private static CamadaAcessoDados.IFabrica unique = null;

        public abstract CamadaAcessoDados.IRepositorioClientes RepositorioCliente { get; }

        public abstract CamadaAcessoDados.IRepositorioContas RepositorioConta { get; }

        public abstract CamadaAcessoDados.IRepositorioTransferencias RepositorioTransferencia { get; }

        public abstract CamadaAcessoDados.IRelatorios Relatorios { get; }

        public static CamadaAcessoDados.IFabrica GetInstancia()
        {
            if(unique == null)
            {
                Assembly assembly;
                try
                {
                    assembly = Assembly.LoadFrom(XmlIBConfig.GetInstance().URLCamadaAcessoDados);
                    
                }
                catch
                {
                    throw new IBException(ManipuladorMensagens.DLLNaoEncontrada);
                }

                try
                {
                    // The class is named in the configuration; a class that is not in the
                    // library yields null, which is reported as not found too.
                    unique = (CamadaAcessoDados.IFabrica)assembly.CreateInstance(XmlIBConfig.GetInstance().ClasseFabricaCamadaAcessoDados);
                    if(unique == null)
                        throw new IBException(ManipuladorMensagens.ClasseNaoEncontrada);
                }
                catch
                {
                    // Also catches the IBException thrown just above, and the cast failure when
                    // the object does not implement IFabrica. Both end as ClasseNaoEncontrada.
                    throw new IBException(ManipuladorMensagens.ClasseNaoEncontrada);
                }
                
            }

            return unique;
        }
    }
}
