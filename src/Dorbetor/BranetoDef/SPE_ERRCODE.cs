/*
 * Defines the integer codes of a networking layer: errors, return codes, a boolean, abort reasons,
 * multicast modes and ping server states. Their only contract is their numeric values, which must
 * stay fixed wherever they are compared with raw integers.
 */
namespace Dorbetor.BranetoDef
{
	/// <summary>
	/// The 22 error codes fill -399 through -378 with no gaps.
	/// </summary>
	public enum SPE_ERRCODE{
		SPE_ERR_NOT_INITIALIZED			= -399,
		SPE_ERR_MALLOC					= -398,
		SPE_ERR_CHANNEL_SETTING			= -397,
		SPE_ERR_NULL_POINTER			= -396,
		SPE_ERR_INVALID_VALUE			= -395,
		SPE_ERR_INVALID_SPID			= -394,
		SPE_ERR_ALREADY_INITIALIZED 	= -393,
		SPE_ERR_USER_STATUS				= -392,
		SPE_ERR_ILLEGAL_HANDLE			= -391,
		SPE_ERR_TICKET_FULL				= -390,
		SPE_ERR_TCB_FULL				= -389,
		SPE_ERR_LOGIN_CRYPTO			= -388,
		SPE_ERR_OBJECT_IS_NULL			= -387,
		SPE_ERR_PERMISSION_DENIED		= -386,
		SPE_ERR_ILLEGAL_PACKET			= -385,
		SPE_ERR_INTERNAL				= -384,
		SPE_ERR_INSUFFICIENT_PORT_RANGE	= -383,
		SPE_ERR_BIND					= -382,
		SPE_ERR_STRING_TOO_LONG			= -381,
		SPE_ERR_IN_LOWER_LAYER			= -380,
		SPE_ERR_USE_OLD_IF				= -379,
		SPE_ERR_CHANNEL_FULL			= -378
	}

	public enum SPE_SBUF_WORKTYPE{
		SPE_SBUF_WORKTYPE_OTHER = 1,
		SPE_SBUF_WORKTYPE_REL	= 2
	}

	public enum SPE_RETCODE{
		/// <summary>
		/// SPE_DATA_NOT_RECEIVED and SPE_ERR both equal -1, so a switch cannot list both, and
		/// ToString on -1 yields only one of the names.
		/// </summary>
		SPE_DATA_NOT_RECEIVED =  (-1),
		SPE_ERR=                 (-1),
		SPE_OK=                  0,
		SPE_AGAIN=               1
	}

	public enum SPE_BOOL{
		SPE_FALSE= 0,
		/// <summary>
		/// True is -1, not 1, so checking a raw value against 1 never matches SPE_TRUE.
		/// </summary>
		SPE_TRUE=  -1
	}

	public enum SPE_ABORT_REASON {
		SPE_ABORT_LOGIN_TIMEOUT = -200,
		SPE_ABORT_JOINDIST_TIMEOUT = -199,
		SPE_ABORT_CREATE_ASSOC = -198,
		SPE_ABORT_COMMUNICATION_LOST = -197,
		SPE_ABORT_INSUFFICIENT_PORT_RANGE = -196,
		SPE_ABORT_PASSIVE = -195,
		SPE_ABORT_ACTIVE = -194
	}

	public enum SPE_MULTICAST_MODE {
		SPE_MULTICAST_OTHERS = 0,
		SPE_MULTICAST_ALL = 1,
		SPE_MULTICAST_OTHERS_GS = 2,
		SPE_MULTICAST_ALL_GS = 3
	}

	public enum SPE_PING_SVSTAT {
		SPE_PING_SVSTAT_UNKNOWN = 0,
		SPE_PING_SVSTAT_ACCEPTING = 1,
		SPE_PING_SVSTAT_REFUSING = 2,
		SPE_PING_SVSTAT_DOWN = 3
	}
}
