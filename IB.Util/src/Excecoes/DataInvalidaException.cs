/*
 * IBException subclass carrying the fixed message that the 'Data' field is invalid.
 */
namespace IB.Util.Excecoes
{
	public class DataInvalidaException : IBException
	{
        public DataInvalidaException(): base(ManipuladorMensagens.DataInvalida) { }
	}
}
