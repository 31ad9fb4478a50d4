/*
 * Defines an exception type that carries no message or data of its own.
 */
namespace IB.GUI {
    using System;

	public class AgenciaSemContasException : System.Exception
	{
		public AgenciaSemContasException()
		{
		}
	}
}
