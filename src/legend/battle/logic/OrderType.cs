/*
 * Order kinds; ComplexAttack, value 0, is the kind an Order starts with.
 */
namespace legend.battle.logic
{
	public enum OrderType
	{
		ComplexAttack = 0,
		Athena = 1,
		Boom = 2
	}
}
