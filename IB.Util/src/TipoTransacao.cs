/*
 * Transaction kinds; TRANSFERENCIA is the only member, fixed at zero.
 */
namespace IB.Util
{
	public enum TipoTransacao
	{
		TRANSFERENCIA = 0
	}
}
