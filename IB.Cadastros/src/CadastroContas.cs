/*
 * Runs account and agency operations on the account repository from the shared factory. Lookups
 * and updates pass straight through. Debitar, Creditar and Transferir first check the amount with
 * ValidarValor, then change the balance through AtualizarSaldo with a signed amount. Debitar
 * refuses an amount above the stored balance, Creditar refuses an account the repository returns
 * no row for, and Transferir joins the two.
 */
using System;
using IB.Util.Excecoes;

namespace IB.Cadastros
{
    public class CadastroContas
    {
        CamadaAcessoDados.IRepositorioContas contas;
        public CadastroContas()
        {
            contas = FabricaAbstrata.GetInstancia().RepositorioConta;
        }
        public void Atualizar(Dados.Conta conta)
        {
            contas.AtualizarConta(conta);
        }
        public Dados.Conta PesquisarConta(int agencia, int conta)
        {
            return contas.PesquisarConta(agencia, conta);
        }
        public Dados.Conta ObterTodasContas(int agencia)
        {
            return contas.ObterTodasContas(agencia);
        }
        public Dados.Agencia PesquisarAgencia(int numeroAgencia)
        {
            return contas.PesquisarAgencia(numeroAgencia);
        }
        public Dados.Agencia ObterTodasAgencias()
        {
            return contas.ObterTodasAgencias();
        }
        public void Transferir(int numeroAgenciaOrigem, int numeroContaOrigem, int numeroAgenciaDestino, int numeroContaDestino, double valor)
        {
            // The debit runs first so a short balance throws before the destination is credited;
            // if the credit then fails, the debit is given back to the origin.
            this.Debitar(numeroAgenciaOrigem, numeroContaOrigem, valor);
            try
            {
                this.Creditar(numeroAgenciaDestino, numeroContaDestino, valor);
            }
            catch
            {
                // Adds the amount straight back, bypassing Creditar's checks, so the origin's
                // balance returns to its value before the debit.
                contas.AtualizarSaldo(numeroAgenciaOrigem, numeroContaOrigem, valor);
                // Rethrows the original exception, so the caller sees why the credit failed.
                throw;
            }
        }
        public void Debitar(int numeroAgencia, int numeroConta, double valor)
        {
            ValidarValor(valor);
            Dados.Conta conta = contas.PesquisarConta(numeroAgencia, numeroConta);
            // The balance is read from the first row of the returned set, and an equal balance is
            // enough: with a balance of 100, a debit of 100 leaves 0.
            if (conta.Conta[0].Saldo >= valor)
            {
                // Debits pass the amount negated; credits and the refund in Transferir pass it
                // positive.
                contas.AtualizarSaldo(numeroAgencia, numeroConta, -valor);
            }
            else
            {
                throw new SaldoInsuficienteException();
            }
        }
        public void Creditar(int numeroAgencia, int numeroConta, double valor)
        {
            ValidarValor(valor);
            // An unknown account would take the credit without a trace.
            if (contas.PesquisarConta(numeroAgencia, numeroConta).Conta.Count == 0)
            {
                throw new IB.Util.ContaInexistenteException();
            }
            contas.AtualizarSaldo(numeroAgencia, numeroConta, valor);
        }
        private static void ValidarValor(double valor)
        {
            // Writing !(valor >= 0) also rejects NaN, because any comparison with NaN is false.
            // Zero passes, while -5 and both infinities throw.
            if (!(valor >= 0) || double.IsInfinity(valor))
            {
                throw new ArgumentOutOfRangeException("valor");
            }
        }
    }
}
