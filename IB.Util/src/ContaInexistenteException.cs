/*
 * Exception thrown with the fixed message that no account has that number.
 */
using System;

namespace IB.Util
{
	public class ContaInexistenteException : Exception
	{
        public ContaInexistenteException(): base(ManipuladorMensagens.ContaNaoExistente) { }
	}
}
