/*
 * Base exception for IB.Util.Excecoes; passes the given message straight to Exception.
 */
using System;

namespace IB.Util.Excecoes
{
	public class IBException : Exception
	{
         public IBException(string msg) : base(msg){}
	}
}
