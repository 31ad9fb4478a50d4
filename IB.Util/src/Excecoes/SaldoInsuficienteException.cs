/*
 * IBException subclass carrying the fixed message that the origin balance is insufficient.
 */
namespace IB.Util.Excecoes
{
	public class SaldoInsuficienteException : IBException
	{
         public SaldoInsuficienteException(): base(ManipuladorMensagens.SaldoInsuficiente) {}
	}
}
