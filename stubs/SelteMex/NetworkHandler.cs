// Stand-in for the SelteMex ad SDK's network call (its ad server is not on this machine): the
// server's reply is read from the environment variable SELTEMEX_SERVER_REPLY; when that is unset
// the call fails, as it does offline.
using System;

namespace SelteMex
{
	public class NetworkHandler
	{
		PELDERIXNetworkHandlerDelegate receiver;

		public NetworkHandler (PELDERIXNetworkHandlerDelegate receiver)
		{
			this.receiver = receiver;
		}

		internal void Request ()
		{
			string reply = Environment.GetEnvironmentVariable ("SELTEMEX_SERVER_REPLY");
			if (reply == null)
				receiver.NetworkCallFailure ("The ad server can't be reached");
			else
				receiver.NetworkCallSuccess (reply);
		}
	}

	public class UtilsPelderixSdk
	{
		public static void Log (string message)
		{
			UnityEngine.Debug.Log (message);
		}
	}
}
