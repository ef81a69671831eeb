/*
 * Keeps the list of live HTTP request sequences and answers their questions about whether they may
 * send, whether they are secure, and whether a dummy server applies. Requests add themselves when
 * constructed and remove themselves when they finish or are destroyed, so list order is creation
 * order. The static client_wait is shared by all requests as the delay before their next send.
 */
using UnityEngine;
using System.Collections.Generic;

using DRAROTEC;

namespace Simulation
{
	/// <summary>
	/// HTTPリクエストを管理する.
	/// </summary>
	public class SimSeqHttpRequestManager : SysSingletonBase<SimSeqHttpRequestManager>
	{
		public static bool		isSessionTimeout;
		private bool			isLogin_;

		private List<string> secureRequestNames_ = new List<string>();

		/// <summary>
		/// 現在実行中のリクエスト.
		/// </summary>
		private List<SimSeqHttpRequestBase> requests_ = new List<SimSeqHttpRequestBase>();

		/// <summary>
		/// [STATIC VALUE] サーバ側で推奨される次回の通信間隔.
		/// </summary>
		public static int client_wait
		{ get; set; }

		// 設定データを初期化する
		private  void Start ()
		{
			SetupDummyServer();
			SetupSecureRequest();

			SysJsonUtil.AddIgnoreParameter( "transaction_id" );

			// 状態保持部分のプロパティ・引数に生えてくるものを意図的に避けたい場合該当する値を入力する
			SysJsonUtil.AddIgnoreParameter( "client_wait" );

			SysJsonUtil.AddIgnoreParameter( "botcmd" );

			// サーバーの種別
			SysJsonUtil.AddIgnoreParameter( "target_server_type" );

			isLogin = false;
		}


		/// <summary>
		/// ダミーサーバを使うリクエストを登録する.
		/// </summary>
		public void SetupDummyServer() {}

		/// <summary>
		/// 認証されたリクエストを登録する.
		/// </summary>
		public void SetupSecureRequest()
		{
			UseSecureRequest( "SimSeqHttpRequestLogin" );
			UseSecureRequest( "SimSeqHttpRequestCreate" );
			UseSecureRequest( "SimSeqHttpRequestRestore" );
			UseSecureRequest( "SimSeqHttpRequestPassword" );
			UseSecureRequest( "SimSeqHttpRequestRegistAccount" );
		}

		/// <summary>
		/// リクエストを管理リストへ追加.
		/// </summary>
		public void AddRequest( SimSeqHttpRequestBase request )
		{
			requests_.Add( request );
		}

		/// <summary>
		/// リクエストを管理リストから削除.
		/// </summary>
		public void RemoveRequest( SimSeqHttpRequestBase request )
		{
			requests_.Remove( request );
		}

		/// <summary>
		/// 通信が出来る状況であるかを返す.
		/// </summary>
		public bool isEnableNetAccess( SimSeqHttpRequestBase request )
		{
			// Parallel requests bypass the queue. For all others the list is scanned in order,
			// skipping parallel entries, and the request may send only if it comes before every
			// other non-parallel one. For example, with [P, A, B] and only P parallel, A proceeds
			// and B waits until A leaves the list; a request not in the list gets false.
			if ( request.isAccessParallel )
			{
				return true;
			}

			foreach ( SimSeqHttpRequestBase other in requests_ )
			{
				if ( other == request )
				{
					return true;
				}
				if ( other.isAccessParallel )
				{
					continue;
				}
				return false;
			}

			return false;
		}

		/// <summary>
		/// 認証されたリクエストであるかを返す.
		/// </summary>
		public bool IsSecureRequest( SimSeqHttpRequestBase request )
		{
			// Matches on the unqualified runtime type name, so a subclass of a listed type is not
			// treated as secure.
			string requestName = request.GetType().Name;
			return secureRequestNames_.Contains( requestName );
		}

		/// <summary>
		/// 認証リクエストの登録.
		/// </summary>
		public void UseSecureRequest( string requestName )
		{
			secureRequestNames_.Add( requestName );
		}

		/// <summary>
		/// ダミーサーバを使用するかを返す.
		/// </summary>
		public bool IsDummyServer( SimSeqHttpRequestBase request )
		{
			// Returns false for every request, so cmdEntry takes the network path.
			return false;
		}

		/// <summary>
		/// ダミーサーバを使用するリクエストとして登録する.
		/// </summary>
		public void UseDummyServer( string requestName )
		{
		}

		/// <summary>
		/// Simサーバとは別に加算的にダミーサーバ処理を使用するかを返す.
		/// 加算的に使用する場合、通信失敗時の処理をスキップする.
		/// </summary>
		public bool IsAdditiveDummyServer( SimSeqHttpRequestBase request )
		{
			return false;
		}
		
		/// <summary>
		/// ダミーサーバを使用するリクエストとして登録する.
		/// </summary>
		public void UseAdditiveDummyServer( string requestName )
		{
		}

		public bool isLogin
		{
			get{ return isLogin_; }
			set{ isLogin_ = value; }
		}
	}
}
