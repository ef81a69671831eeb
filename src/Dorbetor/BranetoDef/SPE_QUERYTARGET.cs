namespace Dorbetor.BranetoDef
{
	/// <summary>
	/// Query target passed as objtype to spQuery: the kind of object searched for, under the
	/// object whose SPID is given as depSPID.
	/// </summary>
	public enum SPE_QUERYTARGET{
		DISTRIBUTOR_LOBBY	= NativeConstants.SPD_OBJ_LOBBY,
		LOBBY_USER			= NativeConstants.SPD_OBJ_USER
	}
}
