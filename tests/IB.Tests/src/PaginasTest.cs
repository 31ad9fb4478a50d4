/*
 * Drives the web pages over HTTP with Navegador, which opens a page or posts form fields given as
 * name and value pairs and keeps the last page reached in Pagina and its markup in Html. xUnit
 * gives each test a new instance and so a new Navegador. The database is not rebuilt here, so
 * every inserted client gets a fresh random CPF, while transfers and popups rely on the seeded
 * accounts 100 and 101 of agency 1, account 200 of agency 2 and clients 52998224725 and
 * 11144477735.
 */
using System;
using IB.Util;
using Xunit;

namespace IB.Tests
{
    /// <summary>
    /// The pages' jobs through the site that start.sh serves, posting what a browser posts.
    /// </summary>
    public class PaginasTest
    {
        private static readonly Random aleatorio = new Random();
        private readonly Navegador navegador = new Navegador();

        private static string NovoCpf()
        {
            // Next's upper bound is exclusive, so this gives nine digits from 100000000 to
            // 999999998.
            string cpf = aleatorio.Next(100000000, 999999999).ToString();
            // n = 10 computes the tenth digit with weights 10 down to 2 over nine digits, n = 11
            // the eleventh with weights 11 down to 2 over ten, the same rule ChecaCPF checks; from
            // 529982247 it appends 2, then 5.
            for (int n = 10; n <= 11; n++)
            {
                int soma = 0;
                for (int i = 0; i < n - 1; i++)
                    soma += (cpf[i] - '0') * (n - i);
                int digito = 11 - soma % 11;
                // A result of 10 or 11 becomes digit 0.
                cpf += digito >= 10 ? 0 : digito;
            }
            return cpf;
        }

        [Fact]
        public void PaginasAbrem()
        {
            // Each page is opened once with no query or form data.
            foreach (string pagina in new[] { "ManterCliente", "EfetuarTransferencia", "SolicitarExtrato",
                "VisualizarRelatorioExtrato", "ApresentarMensagemErro", "PesquisarAgencia", "PesquisarCliente", "PesquisarConta" })
                navegador.Abrir(pagina + ".aspx");

            // The site root serves Default.aspx, whose links to the three main pages are checked.
            string html = navegador.Abrir("");

            Assert.Equal("Default.aspx", navegador.Pagina);
            foreach (string pagina in new[] { "ManterCliente", "EfetuarTransferencia", "SolicitarExtrato" })
                Assert.Contains("href=\"" + pagina + ".aspx\"", html);
        }

        private string Inserir(string cpf, string nome)
        {
            navegador.Abrir("ManterCliente.aspx");
            // Inserting takes two posts: the CPF with the Inserir button, then the name with
            // Confirmar.
            navegador.Enviar("txtCpf", cpf, "btnInserir", "Inserir");
            return navegador.Enviar("txtNome", nome, "btnConfirmar", "Confirmar");
        }

        // As the search image does with a CPF typed: PopUpClienteCondicional puts it in hiddenCpf.
        private string Pesquisar(string cpf)
        {
            navegador.Abrir("ManterCliente.aspx");
            // An image button click is posted as its name with .x and .y coordinates, which is how
            // the page tells which control was used.
            return navegador.Enviar("txtCpf", cpf, "hiddenCpf", cpf, "imgBtnPesquisarCliente.x", "3", "imgBtnPesquisarCliente.y", "3");
        }

        [Fact]
        public void InserirEPesquisarCliente()
        {
            string cpf = NovoCpf();

            Assert.Contains(ManipuladorMensagens.ClienteInseridoComSucesso, Inserir(cpf, "Paula Ramos"));

            Assert.Contains("value=\"Paula Ramos\"", Pesquisar(cpf));
            // A found client comes back with the Atualizar button offered.
            Assert.Contains("value=\"Atualizar\"", navegador.Html);
            Assert.Contains(ManipuladorMensagens.ClienteNaoExistente, Pesquisar(NovoCpf()));
        }

        [Fact]
        public void InserirClienteRecusaCpfRepetidoVazioOuInvalidoENomeVazio()
        {
            navegador.Abrir("ManterCliente.aspx");
            // The seeded CPF is refused as already inserted, the empty one as missing.
            Assert.Contains(ManipuladorMensagens.ClienteJaInserido, navegador.Enviar("txtCpf", "52998224725", "btnInserir", "Inserir"));
            navegador.Abrir("ManterCliente.aspx");
            Assert.Contains(ManipuladorMensagens.CPFObrigatorio, navegador.Enviar("txtCpf", "", "btnInserir", "Inserir"));
            navegador.Abrir("ManterCliente.aspx");
            // The last check digit of this CPF should be 5, so it is refused as invalid.
            Assert.Contains(ManipuladorMensagens.CPFInvalido, navegador.Enviar("txtCpf", "52998224726", "btnInserir", "Inserir"));
            // After an invalid CPF the name confirmation step is not offered.
            Assert.DoesNotContain("name=\"btnConfirmar\"", navegador.Html);
            navegador.Abrir("ManterCliente.aspx");
            navegador.Enviar("txtCpf", NovoCpf(), "btnInserir", "Inserir");
            Assert.Contains(ManipuladorMensagens.NomeObrigatorio, navegador.Enviar("txtNome", "", "btnConfirmar", "Confirmar"));
        }

        [Fact]
        public void PesquisarClientePorNomeNoPopUp()
        {
            string cpf = NovoCpf();
            Inserir(cpf, "Cliente " + cpf);

            // The query names the opener's field to fill and asks for its form to be submitted;
            // the name is searched in lower case and still matches the stored capital letter.
            navegador.Abrir("PesquisarCliente.aspx?campo=window.opener.document.forms[0].hiddenCpf&submit=true");
            Assert.Contains("Selecionar('" + cpf + "')", navegador.Enviar("txtNome", "cliente " + cpf, "btnPesquisar", "Pesquisar"));

            // Selecionar puts the CPF in the opener's hiddenCpf and submits its form.
            navegador.Abrir("ManterCliente.aspx");
            // Posting just the CPF in hiddenCpf loads the client's name into the form.
            Assert.Contains("value=\"Cliente " + cpf + "\"", navegador.Enviar("hiddenCpf", cpf));
        }

        [Fact]
        public void AtualizarCliente()
        {
            string cpf = NovoCpf();
            Inserir(cpf, "Rui Costa");
            Pesquisar(cpf);

            // The update posts the new name into the form that Pesquisar loaded.
            Assert.Contains(ManipuladorMensagens.ClienteAtualizadoSucesso, navegador.Enviar("txtNome", "Rui Costa Neto", "btnAtualizar", "Atualizar"));
            Assert.Contains("value=\"Rui Costa Neto\"", Pesquisar(cpf));
        }

        [Fact]
        public void ExcluirCliente()
        {
            string cpf = NovoCpf();
            Inserir(cpf, "Lia Prado");
            Pesquisar(cpf);

            // ConfirmarExclusao sets hiddenConfirmaExclusao when the user says yes.
            Assert.Contains(ManipuladorMensagens.ClienteExcluidoSucesso,
                navegador.Enviar("txtNome", "Lia Prado", "hiddenConfirmaExclusao", "sim", "btnExcluir", "Excluir"));
            Assert.Contains(ManipuladorMensagens.ClienteNaoExistente, Pesquisar(cpf));
        }

        private string Transferir(string agenciaOrigem, string contaOrigem, string contaDestino, string valor, string data)
        {
            navegador.Abrir("EfetuarTransferencia.aspx");
            // Destination agency is always 1; amounts use a comma as decimal separator and dates
            // the dd/MM/yyyy form.
            return navegador.Enviar("txtAgenciaOrigem", agenciaOrigem, "txtContaOrigem", contaOrigem, "txtAgenciaDestino", "1",
                "txtContaDestino", contaDestino, "txtValor", valor, "txtData", data, "btnTransferencia", "Transferir");
        }

        private static readonly string hoje = DateTime.Today.ToString("dd/MM/yyyy");

        [Fact]
        public void TransferirEConfirmar()
        {
            // Transferring lands on a confirmation page listing both holders, their CPFs, the
            // accounts, the amount and the date; the transfer is carried out only on Confirmar.
            string html = Transferir("1", "100", "101", "1,5", hoje);

            Assert.Equal("ConfirmarTransferencia.aspx", navegador.Pagina);
            foreach (string dado in new[] { "Maria da Silva", "52998224725", "João Souza", "11144477735", "100", "101", "1,5", hoje })
                Assert.Contains(dado, html);
            Assert.Contains(ManipuladorMensagens.TransferenciaRealizadaSucesso, navegador.Enviar("btnConfirmar", "Confirmar"));
            // Reloaded once the session no longer holds the transfer.
            Assert.Contains(ManipuladorMensagens.TransferenciaRealizadaSucesso, navegador.Abrir("ConfirmarTransferencia.aspx?TransferenciaEfetuada=sim"));

            Transferir("1", "100", "101", "1", hoje);
            // Cancelling returns to the transfer form.
            navegador.Enviar("btnCancelar", "Cancelar");
            Assert.Equal("EfetuarTransferencia.aspx", navegador.Pagina);
        }

        [Fact]
        public void TransferenciaRecusaContaInexistenteDataInvalidaESaldoInsuficiente()
        {
            Assert.Contains(ManipuladorMensagens.AgenciaContaOrigemNaoExiste, Transferir("1", "999", "101", "1", hoje));
            Assert.Contains(ManipuladorMensagens.AgenciaContaDestinoNaoExiste, Transferir("1", "100", "999", "1", hoje));
            // Yesterday, and 31 February of next year, which is not a date, are both refused as
            // invalid.
            Assert.Contains(ManipuladorMensagens.DataInvalida, Transferir("1", "100", "101", "1", DateTime.Today.AddDays(-1).ToString("dd/MM/yyyy")));
            Assert.Contains(ManipuladorMensagens.DataInvalida, Transferir("1", "100", "101", "1", "31/02/" + (DateTime.Today.Year + 1)));
            // A non-numeric amount gets the numeric field message naming Valor.
            Assert.Contains(ManipuladorMensagens.CampoNumerico("Valor"), Transferir("1", "100", "101", "1x", hoje));

            // An amount beyond the balance passes the form and is refused only at confirmation,
            // which sends the user back to the transfer form.
            Transferir("1", "100", "101", "99999999", hoje);
            // The message travels in the redirect's query, whose accents this client misreads: its
            // first words are checked.
            Assert.Contains(ManipuladorMensagens.SaldoInsuficiente.Substring(0, 26), navegador.Enviar("btnConfirmar", "Confirmar"));
            Assert.Equal("EfetuarTransferencia.aspx", navegador.Pagina);
        }

        [Fact]
        public void PopUpDeAgencias()
        {
            string html = navegador.Abrir("PesquisarAgencia.aspx?campo=window.opener.document.forms[0].txtAgencia&submit=false");

            Assert.Contains("Selecionar('1')", html);
            Assert.Contains("Selecionar('2')", html);
        }

        [Fact]
        public void PopUpDeContas()
        {
            // Agency 2 lists account 200; agency 9 has no accounts and gets the invalid account or
            // agency message.
            Assert.Contains("Selecionar('200')", navegador.Abrir("PesquisarConta.aspx?agencia=2&campo=window.opener.document.forms[0].txtConta&submit=false"));
            Assert.Contains(ManipuladorMensagens.ContaOuAgenciaInvalidos, navegador.Abrir("PesquisarConta.aspx?agencia=9"));
        }

        [Fact]
        public void VerExtrato()
        {
            // Never ends in 0, which the report would not show.
            string valor = "0," + aleatorio.Next(100, 1000) + "1";
            // A draw of 456 gives "0,4561"; the money goes from 101 to 100, so this run's row
            // appears in account 100's statement from day 1.
            Transferir("1", "101", "100", valor, hoje);
            navegador.Enviar("btnConfirmar", "Confirmar");

            navegador.Abrir("SolicitarExtrato.aspx");
            string html = navegador.Enviar("txtAgencia", "1", "txtConta", "100", "txtDiaInicial", "1", "btnVerExtrato", "Ver extrato");

            Assert.Equal("VisualizarRelatorioExtrato.aspx", navegador.Pagina);
            // The whole row must match, ending in the amount exactly as typed.
            Assert.Contains("<td>1</td><td>101</td><td>101</td><td>1</td><td>100</td><td>" + valor + "</td>", html);
            navegador.Abrir("SolicitarExtrato.aspx");
            // Account 999 of agency 2 does not exist, and a starting day of 300 is outside 1 to
            // 31.
            Assert.Contains(ManipuladorMensagens.ContaNaoExistente,
                navegador.Enviar("txtAgencia", "2", "txtConta", "999", "txtDiaInicial", "1", "btnVerExtrato", "Ver extrato"));
            navegador.Abrir("SolicitarExtrato.aspx");
            Assert.Contains(ManipuladorMensagens.DiaInicialEntre1e31,
                navegador.Enviar("txtAgencia", "1", "txtConta", "100", "txtDiaInicial", "300", "btnVerExtrato", "Ver extrato"));
        }

        [Fact]
        public void ErroNaoTratadoLevaAPaginaDeErro()
        {
            // With no transfer in the session, confirming one fails.
            navegador.Abrir("ConfirmarTransferencia.aspx");
            // Landing on the error page makes Enviar throw, with the page address and the error
            // text in the exception message.
            Exception erro = Assert.Throws<Exception>(() => navegador.Enviar("btnConfirmar", "Confirmar"));

            Assert.Contains("ApresentarMensagemErro.aspx", erro.Message);
            Assert.Contains(ManipuladorMensagens.ErroProcessamento, erro.Message);
        }
    }
}
