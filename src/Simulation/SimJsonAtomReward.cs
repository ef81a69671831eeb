/*
 * Result of a reward request: status codes, messages and a prizepack id.
 */
using System;
namespace Simulation { public class SimJsonAtomReward {
	public int res = 0;
	public string msg = System.String.Empty;
	public int stat = 0;
	public int prizepack_id = 0;
	public string info_msg = System.String.Empty;
}; }
