// Stand-in for the game's server (not rebuilt): the start's command, `dotnet run --project stubs/GameServer [nextTutorialId] [stateFile]`.
using System;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		public const int Port = 8400;

		public static int Main(string[] args)
		{
			int nextTutorialId = 1;
			if (args.Length > 0 && !int.TryParse(args[0], out nextTutorialId))
			{
				Console.Error.WriteLine("usage: GameServer [nextTutorialId] [stateFile]");
				return 2;
			}
			using (var server = new Server(Port, nextTutorialId, args.Length > 1 ? args[1] : null))
			{
				server.Log = Console.WriteLine;
				Console.WriteLine("GameServer: listening on " + server.Url);
				Thread.Sleep(Timeout.Infinite);
			}
			return 0;
		}
	}
}
