// Stand-in for the client's server proxy and start-up helpers: the start sets the server here.
using PELDEBEX.ServerCluster.Client;

namespace PELDEBEX.Client.Access.Proxy
{
	public static class ServerProvider
	{
		public static IClientImpl Server { get; set; }
	}

	public static class Initialization
	{
		// The shell's start-up splash is not stood in (the start shows none), so there is nothing
		// to set up here.
		public static void InitSplash()
		{
		}
	}
}
