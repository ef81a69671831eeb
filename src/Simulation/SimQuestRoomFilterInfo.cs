/*
 * Plain data holders for the quest room filter: a set of filter texts, a quest paired with its
 * display title, and the parameters of a room list request. RequestQuestRoomListInfo.mRequestInfo
 * is one static instance that the filter dialog writes and the filter window reads when it builds
 * a request.
 */
namespace Simulation
{
	public class SimQuestRoomFilterInfo
	{
		public string	mKeyword;

		public string	mPlayStyleName;

		public int		mPlayStyleIndex = 0;

		public string	mMinLevel;

		public string	mMinTotal;

		public string	mQuestGenreName;

		public string	mQuestName;
	}

	public class FilterQuestInfo
	{
		public SimJsonFilterQuestData	mFilterQuestData;
		
		public string					mQuestName;
		
		public FilterQuestInfo(SimJsonFilterQuestData data,string questName)
		{
			this.mFilterQuestData = data;
			this.mQuestName = questName;
		}
	}

	public class RequestQuestRoomListInfo
	{
		public float	mPosX				= 0f;

		public float	mPosY				= 0f;

		public int		mPlayStyle			= 0;

		public int		mMinTotalPower		= 0;

		public int		mMinLevel			= 0;

		public int		mQuestGenre			= 0;

		public int		mQuestID			= 0;

		public string	mRoomPassword;

		public int		mInstantlyFlag		= 0;

		public int		mGuestTotalPower	= 0;

		public int		mGuestLevel			= 0;

		public static RequestQuestRoomListInfo mRequestInfo;

		/// <summary>
		/// Returns early when mRequestInfo is null; otherwise resets every field, setting the
		/// password to an empty string rather than null.
		/// </summary>
		public static void ClearRequestInfo()
		{
			if(mRequestInfo == null)
			{
				return;
			}

			mRequestInfo.mPosX = 0f;
			mRequestInfo.mPosY = 0f;
			mRequestInfo.mPlayStyle = 0;
			mRequestInfo.mMinTotalPower = 0;
			mRequestInfo.mMinLevel = 0;
			mRequestInfo.mQuestGenre = 0;
			mRequestInfo.mQuestID = 0;
			mRequestInfo.mRoomPassword = string.Empty;
			mRequestInfo.mInstantlyFlag = 0;
			mRequestInfo.mGuestTotalPower = 0;
			mRequestInfo.mGuestLevel = 0;
		}
	}
}
