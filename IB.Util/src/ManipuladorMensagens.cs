/*
 * Central catalogue of the user-facing Portuguese messages. Static methods splice a field name
 * into a quoted template, and static read-only properties return fixed text. Every member builds
 * its string on each call, so there is no shared state and no required call order. The exception
 * types elsewhere in the document pass these values to their base constructors, so editing a text
 * here changes what those exceptions report.
 */
namespace IB.Util
{
	public class ManipuladorMensagens
	{
		/// <summary>
		/// The field name is wrapped in single quotes, so CampoObrigatorio("Nome") gives "O
		/// preenchimento do campo 'Nome' é obrigatório."; a null name concatenates as empty, giving
		/// ''.
		/// </summary>
		public static string CampoObrigatorio(string nomeCampo)
		{
			return "O preenchimento do campo '" + nomeCampo + "' é obrigatório.";
		}

		/// <summary>
		/// Uses the same quoting pattern as CampoObrigatorio; ValorDeveSerNumerico is the variant
		/// that also asks for a positive value.
		/// </summary>
		public static string CampoNumerico(string nomeCampo)
		{
			return "O campo '" + nomeCampo + "' deve ser preenchido com valor numerico.";
		}

        /// <summary>
        /// Text for a balance below zero, distinct from SaldoInvalido, which asks the user to type
        /// a valid Saldo.
        /// </summary>
        public static string ValorSaldoInvalido
        {
            get{ return "O saldo da conta não pode ser menor que zero."; }
        }

        /// <summary>
        /// This text and ClasseNaoEncontrada cover the two failures with the data-access dll: the
        /// file is missing, or it lacks the required classes. XmlIBConfig reads the dll location
        /// and factory class name.
        /// </summary>
        public static string DLLNaoEncontrada
        {
            get { return "O arquivo dll que contém as classes de acesso ao repositorio de dados não foi encontrada."; }
        }

        public static string ClasseNaoEncontrada
        {
            get { return "O arquivo dll especificado para as classes de acesso ao repositorio de dados não contém as classes necessárias."; }
        }

        /// <summary>
        /// Passed as the message of DataInvalidaException.
        /// </summary>
        public static string DataInvalida
        {
            get { return "O campo 'Data' contém valor inválido."; }
        }

        public static string ContaOrigemIgualDestino
        {
            get { return "Não é permitido realizar a transferência de uma conta para ela mesma."; }
        }

        /// <summary>
        /// Passed as the message of SaldoInsuficienteException.
        /// </summary>
        public static string SaldoInsuficiente
        {
            get { return "O saldo da conta de origem é insuficiente para realizar a transferência."; }
        }

        /// <summary>
        /// The origin and destination texts differ only in wording, so a caller can report which
        /// side of a transfer failed lookup.
        /// </summary>
        public static string AgenciaContaOrigemNaoExiste
        {
            get { return "A agência ou a conta indicada na origem não existe."; }
        }

        public static string AgenciaContaDestinoNaoExiste
        {
            get { return "A agência ou a conta indicadas para destino não existe."; }
        }

        /// <summary>
        /// Success texts like this one are plain strings and are not tied to any exception type.
        /// </summary>
        public static string TransferenciaRealizadaSucesso
        {
            get { return "Transferência realizada com sucesso."; }
        }

        public static string ErroProcessamento
        {
            get { return "Ocorreu um erro no processamento da operação."; }
        }

        public static string PesquisaNaoRetornouResultados
        {
            get { return "A pesquisa não retornou resultados válidos."; }
        }

        public static string ClienteJaInserido
        {
            get { return "Já existe um cliente com este cpf."; }
        }

        public static string ClienteInseridoComSucesso
        {
            get { return "Cliente inserido com sucesso!"; }
        }

        /// <summary>
        /// Passed as the message of ClienteNaoExistenteException.
        /// </summary>
        public static string ClienteNaoExistente
        {
            get { return "Não existe cliente com este cpf."; }
        }

        public static string ClienteAtualizadoSucesso
        {
            get { return "Cliente atualizado com sucesso!"; }
        }

        public static string ClienteExcluidoSucesso
        {
            get { return "Cliente excluído com sucesso!"; }
        }

        public static string CPFInvalido
        {
            get { return "O cpf digitado é inválido!"; }
        }

        public static string CPFObrigatorio
        {
            get { return "O preenchimento do cpf é obrigatório!"; }
        }

        public static string NomeObrigatorio
        {
            get { return "O preenchimento do nome é obrigatório!"; }
        }

        public static string AgenciaNaoExistente
        {
            get { return "Não existe agência com esse número!"; }
        }

        /// <summary>
        /// Passed as the message of ContaInexistenteException.
        /// </summary>
        public static string ContaNaoExistente
        {
            get { return "Não existe conta com esse número!"; }
        }

        public static string ContaJaExistente
        {
            get { return "Já existe uma conta com esse número!"; }
        }

        public static string ContaInseridaComSucesso
        {
            get { return "Conta inserida com sucesso!"; }
        }

        public static string ContaAtualizadaComSucesso
        {
            get { return "Conta atualizada com sucesso!"; }
        }

        public static string ContaExcluidaComSucesso
        {
            get { return "Conta excluida com sucesso!"; }
        }

        public static string ContaOuAgenciaInvalidos
        {
            get { return "Nenhuma conta foi encontrada! Verifique se os números da agencia e conta estão corretos."; }
        }

        public static string SaldoInvalido
        {
            get { return "Digite um valor válido para o campo Saldo!"; }
        }

        public static string AgenciaEContaInvalida
        {
            get { return "Digite valores válidos para os campos Agencia e Conta!"; }
        }

        /// <summary>
        /// ValorDeveSerNumerico("Saldo") gives "O campo 'Saldo' deve ser preenchido com um valor
        /// numérico positivo!".
        /// </summary>
        public static string ValorDeveSerNumerico(string campo)
        {
            return "O campo '" + campo + "' deve ser preenchido com um valor numérico positivo!";
        }

        /// <summary>
        /// Only states the 1 to 31 range for the statement's starting day; no range check happens
        /// here.
        /// </summary>
        public static string DiaInicialEntre1e31
        {
            get { return "O dia inicial do extrato deve estar entre 1 e 31!"; }
        }
    }
}
