/*
 * Declares panel ids and login states; Error is -1, None 0.
 */
namespace Rpg {

public enum RpgUIPanelId {
	Main,
	Above,

	Num
}

public enum RpgSpLoginState {
	Error = -1,
	None,
	Connecting,
	SelectLobby,
	SelectRoom,
	InRoom,
	Logout,
}
} // namespace Rpg
