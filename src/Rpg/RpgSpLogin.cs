/*
 * Declares an empty singleton type for the Rpg namespace.
 */
using UnityEngine;
using DRAROTEC;
using Simulation;

namespace Rpg
{
	public class RpgSpLogin : SysSingletonBase<RpgSpLogin>
	{	}
}
