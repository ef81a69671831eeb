/*
 * Holds the guild state received from the server: the player's guild, their member entry, owned
 * building ids, the member list, shop categories and the chat list. Each SetRecv method replaces
 * its stored field with the given value, and the getters return those fields as stored; a field
 * stays null until its setter has been called. Other code, such as the guild camp window and
 * views, reads and writes this state through SimParamManager.guildManager.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using DRAROTEC;

namespace Simulation
{
	public class SimGuildManager
	{
		/// <summary>
		/// Starts with an empty shop item array instead of null; this object is separate from the
		/// server guild data in _mGuildData.
		/// </summary>
		public GuildData mGuildData = new GuildData { mGuildShopEquipmentItemList = new GuildEquipmentItem[0] };
		
		private SimJsonGuildData _mGuildData;
		
		private SimJsonGuildMemberData mPlayerGuildData;

		private SimJsonGuildRankingData mGuildRankingData;

		private SimJsonGuildMemberData[] mGuildMemberList;

		private SimJsonGuildEffectData mGuildEffectData;
		
		private int[] mGuildHaveBuildingIdList;
		
		private SimJsonGuildShopCatalog[] mGuildShopCategoryList;

		private SimJsonGuildChat[] mGuildChatList;

		/// <summary>
		/// Set to false by the chat commands while a chat request runs, and to true after a new
		/// list has been stored.
		/// </summary>
		private bool mIsGuildChatUpdate;
		
		public bool isGuild{
			// The home data's isGuild value is converted through Convert.ToBoolean, so how it is
			// read depends on that value's type.
			get{ return System.Convert.ToBoolean( SimParamManager.jsonHome.isGuild );}
		}
		
		public SimJsonGuildData guildData{
			get{ return _mGuildData;}
		}
		
		public SimJsonGuildMemberData playerGuildData{
			get{ return mPlayerGuildData;}
		}

		public SimJsonGuildRankingData guildRankingData{
			get{ return mGuildRankingData;}
		}

		public SimJsonGuildMemberData[] guildMemberList{
			get{ return mGuildMemberList;}
		}

		public SimJsonGuildEffectData guildEffectData{
			get{ return mGuildEffectData;}
		}

		public int[] guildHaveBuildingIdList{
			get{ return mGuildHaveBuildingIdList;}
		}

		public SimJsonGuildShopCatalog[] guildShopCategoryList{
			get{ return mGuildShopCategoryList;}
		}

		public SimJsonGuildChat[] guildChatList{
			get{ return mGuildChatList;}
		}

		public bool isGuildChatUpdate
		{
			get{ return mIsGuildChatUpdate;}
			set{ mIsGuildChatUpdate = value;}
		}
		
		
		/// <summary>
		/// Stores the guild, the player's member entry and the owned building ids from one guild
		/// data response; guildMemberList is set separately.
		/// </summary>
		public void SetRecvGuildData( SimJsonGetGuildData data )
		{
			_mGuildData = data.guildData;
			mPlayerGuildData = data.guildMemberData;
			mGuildHaveBuildingIdList = data.guildBuildings;
		}

		public void RemoveMemberList( int userId )
		{
			// Finds the member by user id and replaces the list with the result of RemoveAt.
			var index = mGuildMemberList.FindIndex( p => p.userId == userId );
			mGuildMemberList = mGuildMemberList.RemoveAt( index );
		}

		public void SetRecvGuildMemberList( SimJsonGuildMemberData[] data )
		{
			mGuildMemberList = data;
		}

		SimJsonGuildBuildingBaseData GetGuildBuildingBaseData( int id )
		{
			return SimBaseDataUtil.GetGuildBuildingBaseData( id );
		}

		/// <summary>
		/// Returns one base data entry per id, in the same order as the ids, looked up through
		/// SimBaseDataUtil.
		/// </summary>
		SimJsonGuildBuildingBaseData[] GetGuildBuildingBaseDataList( int[] ids )
		{
			List<SimJsonGuildBuildingBaseData> list = new List<SimJsonGuildBuildingBaseData>();
			for( int i = 0; i < ids.Length; ++i )
			{
				list.Add( GetGuildBuildingBaseData( ids[i] ) );
			}
			return list.ToArray();
		}
		
		/// <summary>
		/// SetRecvGuildData must have stored the building ids first; a null id array throws when
		/// its Length is read.
		/// </summary>
		public SimJsonGuildBuildingBaseData[] GetHaveBuildingList()
		{
			return GetGuildBuildingBaseDataList( mGuildHaveBuildingIdList );
		}

		public void SetRecvGuildShopCategoryList( SimJsonGuildShopCatalog[] data )
		{
			mGuildShopCategoryList = data;
		}

		public void SetRecvGuildChatList( SimJsonGuildChat[] data )
		{
			mGuildChatList = data;
		}
	}
}
