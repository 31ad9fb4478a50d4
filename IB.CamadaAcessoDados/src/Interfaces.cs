/*
 * Contracts the pluggable data layer fulfils: the factory hands out one repository per entity plus
 * the report source, and every call exchanges the typed DataSets of IB.Dados rather than plain
 * objects, so a repository reads and writes whole tables of rows.
 */
using IB.Dados;

namespace IB.CamadaAcessoDados
{
    /// <summary>
    /// Factory of the data access layer, loaded by FabricaAbstrata from the DLL named in IBConfig.xml.
    /// </summary>
    public interface IFabrica
    {
        IRepositorioClientes RepositorioCliente { get; }
        IRepositorioContas RepositorioConta { get; }
        IRepositorioTransferencias RepositorioTransferencia { get; }
        IRelatorios Relatorios { get; }
    }

    public interface IRepositorioClientes
    {
        void Atualizar(Cliente cliente);
        Cliente PesquisarPorCpf(string cpf);
        Cliente PesquisarPorNome(string nome);
    }

    public interface IRepositorioContas
    {
        void AtualizarConta(Conta conta);
        void AtualizarSaldo(int numeroAgencia, int numeroConta, double valor);
        Conta PesquisarConta(int numeroAgencia, int numeroConta);
        /// <summary>
        /// Many accounts come back as rows of one Conta DataSet's Conta table, not as a list;
        /// through the facade, an agency with none gives an empty table.
        /// </summary>
        Conta ObterTodasContas(int agencia);
        Agencia PesquisarAgencia(int numeroAgencia);
        Agencia ObterTodasAgencias();
    }

    public interface IRepositorioTransferencias
    {
        void Inserir(Transferencia transferencia);
    }

    public interface IRelatorios
    {
        DSRelatorioExtrato RetornarExtrato(int agencia, int conta, int dia);
    }
}
