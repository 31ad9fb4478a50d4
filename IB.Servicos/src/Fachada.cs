/*
 * Offers client, account, transfer and statement operations through one lazily created instance.
 * Each call is forwarded to CadastroClientes, ControladorBancario or Relatorios. Most methods
 * catch any exception and throw a new IBException that carries only the original message, so the
 * original type and stack trace are lost. ClienteNaoExistenteException, SaldoInsuficienteException
 * and ContaInexistenteException pass through unchanged where they are caught, so callers can tell
 * those cases apart. PesquisarAgencia has no handler, so its exceptions reach the caller as they
 * are.
 */
using System;
using IB.Cadastros;
using IB.Util;
using IB.Util.Excecoes;
using IB.Dados;

namespace IB.Servicos
{
    public class Fachada
    {
        private static Fachada unique = null;
        private CadastroClientes clientes;
        private Relatorios relatorios;

        private ControladorBancario controladorBancario;

        private Fachada()
        {
            clientes = new CadastroClientes();
            relatorios = new Relatorios();
            controladorBancario = new ControladorBancario();
        }

        /// <summary>
        /// The first call creates the instance and its three collaborators. Later calls return that
        /// same object, so every caller shares one ControladorBancario and its stores.
        /// </summary>
        public static Fachada GetInstancia()
        {
            if (unique == null)
                unique = new Fachada();
            return unique;
        }

        public void AtualizarCliente(Cliente cliente)
        {
            try
            {
                clientes.Atualizar(cliente);
            }
            catch (Exception ex)
            {
                // The new exception keeps the message but not the inner exception, so the cause
                // cannot be inspected afterwards.
                throw new IBException(ex.Message);
            }
        }

        public Cliente PesquisarClientePorCpf(String cpf)
        {
            Cliente ds = null;
            try
            {
                ds = clientes.PesquisarPorCpf(cpf);
                return ds;
            }
            catch (Exception ex)
            {
                throw new IBException(ex.Message);
            }
        }

        public Cliente PesquisarClientePorNome(String nome)
        {
            Cliente ds = null;
            try
            {
                ds = clientes.PesquisarPorNome(nome);
            }
            catch (Exception ex)
            {
                throw new IBException(ex.Message);
            }
            return ds;
        }

        public void InserirConta(Conta ds)
        {
            try
            {
                // This reads the CPFCGC column of the first row only. An empty table makes Rows[0]
                // throw, and the general catch below turns that into an IBException.
                String cpf = ds.Conta.Rows[0]["CPFCGC"].ToString();

                // This reuses PesquisarClientePorCpf, whose failures already arrive as
                // IBException. The outer catch then wraps them again with the same message.
                if (PesquisarClientePorCpf(cpf).Cliente.Rows.Count == 0 )
                    throw new ClienteNaoExistenteException();

                // The account is saved only after the client check passes, so no account is stored
                // for an unknown CPF.
                controladorBancario.AtualizarConta(ds);
            }
            catch (ClienteNaoExistenteException ex)
            {
                // This specific catch must stay above the general one. If it did not, this
                // exception would be turned into an IBException like everything else.
                throw ex;
            }
            catch (Exception ex)
            {
                throw new IBException(ex.Message);
            }
            
        }

        public void AtualizarConta(Conta ds)
        {
            try
            {
                controladorBancario.AtualizarConta(ds);
            }
            catch (Exception ex)
            {
                throw new IBException(ex.Message);
            }
        }

        public Agencia PesquisarAgencia(int agencia)
        {
            return controladorBancario.PesquisarAgencia(agencia);
        }

        public Conta PesquisarConta(int agencia, int conta)
        {
            Conta ds = null;
            try
            {
                ds = controladorBancario.PesquisarConta(agencia, conta);
            }
            catch (Exception ex)
            {
                throw new IBException(ex.Message);
            }
            

            return ds;
        }

        public Conta ObterTodasContas(int agencia)
        {
            Conta ds = null;
            try
            {   
                ds = controladorBancario.ObterTodasContas(agencia);
            }
            catch (Exception ex)
            {
                throw new IBException(ex.Message);
            }
            return ds;
        }

        public Agencia ObterTodasAgencias()
        {
            Agencia ds = null;
            try
            {
                ds = controladorBancario.ObterTodasAgencias();
            }
            catch (Exception ex)
            {
                throw new IBException(ex.Message);
            }
            return ds;
        }

        public void EfetuarTransferencia(Transferencia transferencia)
        {
            try
            {
                // Failures from the undo step inside ControladorBancario also arrive here. Apart
                // from an insufficient balance, they become IBException.
                controladorBancario.EfetuarTransferencia(transferencia);
            }
            catch (SaldoInsuficienteException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw new IBException(ex.Message);
            }
        }

        /// <summary>
        /// A missing account surfaces as ContaInexistenteException. Any other failure while
        /// building the statement becomes an IBException.
        /// </summary>
        public DSRelatorioExtrato RetornarExtrato(int agencia, int conta, int dia)
        {
            DSRelatorioExtrato ds = null;
            try
            {
                ds = relatorios.RetornarExtrato(agencia, conta, dia);
            }
            catch (ContaInexistenteException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw new IBException(ex.Message);
            }
            return ds;
        }

    }
}
