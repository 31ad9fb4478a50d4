/*
 * Exercises the facade end to end against the configured data layer. xUnit builds a new instance
 * per test, so the constructor recreates the database before each one and every test starts from
 * the same seed data: clients 52998224725 and 11144477735, agencies 1 and 2, accounts 100 and 101
 * in agency 1. Accounts created inside a test use numbers the seed lacks, and transfers are
 * checked through balances and, where the facade offers no query, through SQL on the database.
 */
using System;
using System.Data;
using IB.Dados;
using IB.Servicos;
using IB.Util;
using IB.Util.Excecoes;
using Xunit;

namespace IB.Tests
{
    /// <summary>
    /// The facade's jobs through the data layer that IB/IBConfig.xml names, on a fresh database.
    /// </summary>
    public class FachadaTest
    {
        private readonly Fachada fachada;

        public FachadaTest()
        {
            BaseDados.Criar();
            fachada = Fachada.GetInstancia();
        }

        /// <summary>
        /// Creating a client goes through AtualizarCliente with a row in Added state; the same call
        /// later updates a modified row and removes a deleted one, as AtualizarEExcluirCliente
        /// shows.
        /// </summary>
        private void InserirCliente(string cpf, string nome)
        {
            Cliente cliente = new Cliente();
            cliente.Cliente.AddClienteRow(cpf, nome);
            fachada.AtualizarCliente(cliente);
        }

        [Fact]
        public void InserirEPesquisarClientePorCpf()
        {
            InserirCliente("12345678909", "Ana Pereira");

            Cliente cliente = fachada.PesquisarClientePorCpf("12345678909");

            Assert.Equal(1, cliente.Cliente.Count);
            Assert.Equal("Ana Pereira", cliente.Cliente[0].Nome);
            // An unknown CPF gives an empty client table, not null.
            Assert.Equal(0, fachada.PesquisarClientePorCpf("98765432100").Cliente.Count);
        }

        [Fact]
        public void PesquisarClientePorNomeAchaQuemContemOTexto()
        {
            InserirCliente("39053344705", "Carlos Andrade");

            // Name search matches a fragment regardless of case: "andra" finds the client inserted
            // above.
            Cliente cliente = fachada.PesquisarClientePorNome("andra");

            Assert.Equal(1, cliente.Cliente.Count);
            Assert.Equal("39053344705", cliente.Cliente[0].CPFCGC);
        }

        [Fact]
        public void AtualizarEExcluirCliente()
        {
            InserirCliente("71460238001", "Beatriz Lima");
            Cliente cliente = fachada.PesquisarClientePorCpf("71460238001");

            cliente.Cliente[0].Nome = "Beatriz Lima Santos";
            fachada.AtualizarCliente(cliente);
            Assert.Equal("Beatriz Lima Santos", fachada.PesquisarClientePorCpf("71460238001").Cliente[0].Nome);

            // Delete only marks the row; the deletion reaches the database when the DataSet is
            // passed back to AtualizarCliente.
            cliente.Cliente[0].Delete();
            fachada.AtualizarCliente(cliente);
            Assert.Equal(0, fachada.PesquisarClientePorCpf("71460238001").Cliente.Count);
        }

        [Fact]
        public void InserirClienteJaExistenteFalha()
        {
            // This CPF is in the seed data, so the insert is a duplicate.
            Assert.Throws<IBException>(() => InserirCliente("52998224725", "Outra Maria"));
        }

        private static Conta NovaConta(string cpf, int agencia, int numero, double saldo)
        {
            Conta conta = new Conta();
            // Positional values follow the Conta column order CPF, agency, account, balance; the
            // int agency is converted to the short column type.
            conta.Conta.Rows.Add(cpf, agencia, numero, saldo);
            return conta;
        }

        [Fact]
        public void InserirContaParaClienteCadastrado()
        {
            fachada.InserirConta(NovaConta("11144477735", 2, 201, 50));

            Conta conta = fachada.PesquisarConta(2, 201);

            Assert.Equal(50, conta.Conta[0].Saldo);
            // PesquisarConta also fills the Cliente table with the account holder, seeded under
            // CPF 11144477735.
            Assert.Equal("João Souza", conta.Cliente[0].Nome);
        }

        [Fact]
        public void InserirContaSemClienteLancaClienteNaoExistente()
        {
            Assert.Throws<ClienteNaoExistenteException>(() => fachada.InserirConta(NovaConta("24681357928", 2, 202, 10)));
            Assert.Equal(0, fachada.PesquisarConta(2, 202).Conta.Count);
        }

        [Fact]
        public void AtualizarEPesquisarConta()
        {
            fachada.InserirConta(NovaConta("52998224725", 2, 203, 10));
            Conta conta = fachada.PesquisarConta(2, 203);

            // ContaRow has no setter for Saldo, so the column is written through the row indexer.
            conta.Conta[0]["Saldo"] = 75.5;
            fachada.AtualizarConta(conta);

            Assert.Equal(75.5, fachada.PesquisarConta(2, 203).Conta[0].Saldo);
        }

        [Fact]
        public void PesquisarAgencias()
        {
            Assert.Equal(2, fachada.PesquisarAgencia(2).Agencia[0].NumeroAgencia);
            Assert.Equal(0, fachada.PesquisarAgencia(99).Agencia.Count);
            // The seed has exactly two agencies; an unknown number gives an empty table.
            Assert.Equal(2, fachada.ObterTodasAgencias().Agencia.Count);
        }

        [Fact]
        public void ObterTodasContasDaAgencia()
        {
            Conta contas = fachada.ObterTodasContas(1);

            // Accounts inserted by other tests are gone because the database is rebuilt per test,
            // so agency 1 holds only the seeded 100 and 101, expected in that order.
            Assert.Equal(new[] { 100, 101 }, new[] { contas.Conta[0].NumeroConta, contas.Conta[1].NumeroConta });
            Assert.Equal(0, fachada.ObterTodasContas(99).Conta.Count);
        }

        private static Transferencia NovaTransferencia(short agenciaOrigem, int contaOrigem, short agenciaDestino, int contaDestino, double valor)
        {
            Transferencia transferencia = new Transferencia();
            // The string produced for TRANSFERENCIA is what the SQL check in
            // TransferenciaMoveSaldosERegistraTransacao matches as Tipo '1'.
            transferencia.Transacao.AddTransacaoRow(DateTime.Now, Transformacoes.TipoTransacaoToString(TipoTransacao.TRANSFERENCIA));
            // Destination goes first in AddTransferenciaRow, so the helper reorders its own
            // arguments; the transaction number is given as 0.
            transferencia.Transferencia.AddTransferenciaRow(agenciaDestino, agenciaOrigem, contaDestino, contaOrigem, 0, valor);
            return transferencia;
        }

        private double Saldo(int agencia, int conta)
        {
            return fachada.PesquisarConta(agencia, conta).Conta[0].Saldo;
        }

        [Fact]
        public void TransferenciaMoveSaldosERegistraTransacao()
        {
            fachada.InserirConta(NovaConta("52998224725", 1, 110, 300));
            fachada.InserirConta(NovaConta("11144477735", 1, 111, 20));

            fachada.EfetuarTransferencia(NovaTransferencia(1, 110, 1, 111, 120.5));

            // 300 - 120.5 = 179.5 left in the origin and 20 + 120.5 = 140.5 in the destination.
            Assert.Equal(179.5, Saldo(1, 110));
            Assert.Equal(140.5, Saldo(1, 111));
            // The join checks that a Transferencia row was stored together with its own Transacao
            // row of the transfer type.
            Assert.Equal(120.5, BaseDados.Consultar(
                "SELECT Valor FROM Transferencia t JOIN Transacao x ON x.NumeroTransacao = t.NumeroTransacao " +
                "WHERE NumeroAgenciaOrigem = 1 AND NumeroContaOrigem = 110 AND NumeroContaDestino = 111 AND Tipo = '1'"));
        }

        [Fact]
        public void TransferenciaSemSaldoNaoMoveSaldos()
        {
            fachada.InserirConta(NovaConta("52998224725", 1, 120, 30));
            fachada.InserirConta(NovaConta("11144477735", 1, 121, 5));

            // Asking for 30.01 against a balance of 30 fails, and neither balance moves.
            Assert.Throws<SaldoInsuficienteException>(() => fachada.EfetuarTransferencia(NovaTransferencia(1, 120, 1, 121, 30.01)));

            Assert.Equal(30, Saldo(1, 120));
            Assert.Equal(5, Saldo(1, 121));
        }

        [Fact]
        public void TransferenciaDeValorNegativoFalhaSemMoverSaldos()
        {
            fachada.InserirConta(NovaConta("52998224725", 1, 140, 10));
            fachada.InserirConta(NovaConta("11144477735", 1, 141, 10));

            Assert.Throws<IBException>(() => fachada.EfetuarTransferencia(NovaTransferencia(1, 140, 1, 141, -5)));

            Assert.Equal(10, Saldo(1, 140));
            Assert.Equal(10, Saldo(1, 141));
        }

        [Fact]
        public void TransferenciaParaContaInexistenteNaoDebitaAOrigem()
        {
            fachada.InserirConta(NovaConta("52998224725", 1, 150, 40));

            // Destination 999 does not exist; the origin keeps its 40.
            Assert.Throws<IBException>(() => fachada.EfetuarTransferencia(NovaTransferencia(1, 150, 1, 999, 15)));

            Assert.Equal(40, Saldo(1, 150));
        }

        [Fact]
        public void TransferenciaQueNaoSeRegistraDesfazSaldosETransacao()
        {
            fachada.InserirConta(NovaConta("52998224725", 1, 160, 40));
            fachada.InserirConta(NovaConta("11144477735", 1, 161, 0));
            // Counted before the transfer to show that no Transacao row survives the failure.
            object transacoes = BaseDados.Consultar("SELECT COUNT(*) FROM Transacao");

            // A database error while recording this transfer, and no other.
            BaseDados.Consultar("CREATE TRIGGER Falha BEFORE INSERT ON Transferencia WHEN NEW.NumeroContaOrigem = 160 " +
                "BEGIN SELECT RAISE(ABORT, 'falha'); END");
            try
            {
                Assert.Throws<IBException>(() => fachada.EfetuarTransferencia(NovaTransferencia(1, 160, 1, 161, 15)));
            }
            finally
            {
                // Dropped in finally so the trigger is gone even when the assertion fails.
                BaseDados.Consultar("DROP TRIGGER Falha");
            }

            // Balances and the transaction count are back where they were, so the debit, the
            // credit and the transaction record are undone together.
            Assert.Equal(40, Saldo(1, 160));
            Assert.Equal(0, Saldo(1, 161));
            Assert.Equal(transacoes, BaseDados.Consultar("SELECT COUNT(*) FROM Transacao"));
        }

        [Fact]
        public void ExtratoTrazTransferenciasDeEParaAContaDesdeODia()
        {
            fachada.InserirConta(NovaConta("52998224725", 2, 130, 100));
            fachada.InserirConta(NovaConta("11144477735", 2, 131, 100));
            fachada.InserirConta(NovaConta("11144477735", 2, 132, 100));
            // The statement of 130 should show the 10 going out and the 4 coming in, in that
            // order, but not the 1 moved between 131 and 132.
            fachada.EfetuarTransferencia(NovaTransferencia(2, 130, 2, 131, 10));
            fachada.EfetuarTransferencia(NovaTransferencia(2, 131, 2, 130, 4));
            fachada.EfetuarTransferencia(NovaTransferencia(2, 131, 2, 132, 1));

            DataTable extrato = fachada.RetornarExtrato(2, 130, 1).Tables["Extrato"];

            Assert.Equal(2, extrato.Rows.Count);
            Assert.Equal(10.0, extrato.Rows[0]["Valor"]);
            Assert.Equal(4.0, extrato.Rows[1]["Valor"]);
            Assert.Equal(DateTime.Today, ((DateTime)extrato.Rows[1]["DataTransacao"]).Date);
            // Starting the statement tomorrow excludes today's transfers; the check is skipped
            // from day 28 on, where day + 1 might not exist in the month, while up to day 27 it
            // reaches at most 28.
            if (DateTime.Today.Day < 28)
                Assert.Equal(0, fachada.RetornarExtrato(2, 130, DateTime.Today.Day + 1).Tables["Extrato"].Rows.Count);
        }

        [Fact]
        public void ExtratoDeContaInexistente()
        {
            // A missing account throws instead of giving an empty statement.
            Assert.Throws<ContaInexistenteException>(() => fachada.RetornarExtrato(1, 999, 1));
        }
    }
}
