/*
 * Maps TipoTransacao to a code string: TRANSFERENCIA gives "1", anything else null.
 */
using System;

namespace IB.Util
{
	public class Transformacoes
	{
		
		public static String TipoTransacaoToString(TipoTransacao tt)
		{
			String cod = null;
			if(tt == TipoTransacao.TRANSFERENCIA)
				cod = "1";
			return cod;
		}

	}
}
