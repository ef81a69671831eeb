/*
 * Disposable connector contract: an ID, a count, SPS_RECV_LOGIN_DIST_RES records, Initialize and
 * Execute.
 */
using System;
using Dorbetor.BranetoDef;

namespace DalreNor
{
	public interface IConnector : IDisposable
	{
		uint UserSPID { get; }
		int DistCount { get; }
		SPS_RECV_LOGIN_DIST_RES[] DistInfos { get; }

		bool Initialize();
		int Execute();
	}
}
