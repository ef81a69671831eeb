namespace Simulation
{
	/// <summary>
	/// NONE is 0. The other names are kept as they stand and match list screen names.
	/// </summary>
	public enum SimEmptyMessageType
	{
		NONE,
		room_select,
		friend_list,
		friend_request,
		friend_require,
		helper_list,
		present_box,
		gear_quest,
		gear_list,
		orb_create,
		orb_list,
		soul_list,
		mission_list,
		filter_quest_genre_list,
		filter_quest_list,
		friend_offered_cancel,
		friend_offered_response
	}
}
