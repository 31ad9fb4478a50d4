/*
 * Exception thrown with the fixed message that no client has this cpf.
 */
using System;

namespace IB.Util
{
	public class ClienteNaoExistenteException : Exception
	{
        public ClienteNaoExistenteException(): base(ManipuladorMensagens.ClienteNaoExistente) { }
	}
}
