/*
 * A record holding one ability entry: its id, name and detail, two sets of condition fields, and
 * its affect rate, time, exp and params.
 */
using System;
namespace Simulation { public class SimJsonAbilityBaseData {
	public int id = 0;
	public string name = System.String.Empty;
	public string detail = System.String.Empty;
	public int condId1 = 0;
	public int weapon1 = 0;
	public int classis1 = 0;
	public int familia1 = 0;
	public int affectId1 = 0;
	public int condId2 = 0;
	public int weapon2 = 0;
	public int classis2 = 0;
	public int familia2 = 0;
	public int affectId2 = 0;
	public int affectRate = 0;
	public float affectTime = 0;
	public int affectExp = 0;
	public int param1 = 0;
	public int param2 = 0;
}; }
