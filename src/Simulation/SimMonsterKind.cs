/*
 * Starts at drgn = 131, so the others run 132 to 141.
 */
namespace Simulation
{
	public enum SimMonsterKind
	{
		drgn = 131,
		fleg,
		gdrg,
		grla,
		shmp,
		inct,
		bird,
		trex,
		arma,
		fish,
		boar
	}
}
