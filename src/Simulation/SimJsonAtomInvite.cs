/*
 * Result of an invite request: status codes, a message, an invite url and a code.
 */
using System;
namespace Simulation { public class SimJsonAtomInvite {
	public int res = 0;
	public string msg = System.String.Empty;
	public int stat = 0;
	public string invite_url = System.String.Empty;
	public string invite_code = System.String.Empty;
}; }
