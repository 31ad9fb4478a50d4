/*
 * Handles account lookups, account saves and transfers. Every call except a transfer goes straight
 * to a CadastroContas instance. A transfer moves balances through that instance and then records
 * the transfer in a CadastroTransferencias instance. The constructor creates both stores, and the
 * controller keeps them for its whole life.
 */
using IB.Cadastros;
using IB.Dados;
using IB.Util;
using IB.Util.Excecoes;

namespace IB.Servicos
{
    public class ControladorBancario
    {
        private CadastroContas contas;
        private CadastroTransferencias transferencias;
 
        public ControladorBancario()
        {
            transferencias = new CadastroTransferencias();
            contas = new CadastroContas();
        }

        /// <summary>
        /// The facade uses this both to create and to update an account, so the store's Atualizar
        /// has to handle new rows as well as changed ones.
        /// </summary>
        public void AtualizarConta(Conta conta)
        {
            contas.Atualizar(conta);
        }

        public Agencia PesquisarAgencia(int agencia)
        {
            return contas.PesquisarAgencia(agencia);
        }

        public Conta PesquisarConta(int agencia, int conta)
        {
            return contas.PesquisarConta(agencia, conta);            
        }

        public Conta ObterTodasContas(int agencia)
        {
            return contas.ObterTodasContas(agencia);
        }

        public Agencia ObterTodasAgencias()
        {
            return contas.ObterTodasAgencias();
        }

        public void EfetuarTransferencia(Transferencia transferencia)
        {
            // Only the first row of the transfer is read. Balances are moved before the transfer
            // is recorded, so if Transferir throws, no transfer row is inserted; if recording
            // fails, the balances are moved back.
            contas.Transferir(
                transferencia.Transferencia[0].NumeroAgenciaOrigem,
                transferencia.Transferencia[0].NumeroContaOrigem,
                transferencia.Transferencia[0].NumeroAgenciaDestino,
                transferencia.Transferencia[0].NumeroContaDestino,
                transferencia.Transferencia[0].Valor);

            try
            {
                transferencias.Inserir(transferencia);
            }
            catch
            {
                // This undo swaps origin and destination and reuses the same amount. If it throws,
                // its exception replaces the insert failure, and the balances stay moved.
                contas.Transferir(
                    transferencia.Transferencia[0].NumeroAgenciaDestino,
                    transferencia.Transferencia[0].NumeroContaDestino,
                    transferencia.Transferencia[0].NumeroAgenciaOrigem,
                    transferencia.Transferencia[0].NumeroContaOrigem,
                    transferencia.Transferencia[0].Valor);
                // A bare throw rethrows the original insert exception with its stack trace intact.
                throw;
            }
        }
    }
}
