/*
 * Base component for receivers of network results: subclasses must handle both an error message
 * and returned data.
 */
using UnityEngine;

namespace SelteMex
{
	public abstract class PELDERIXNetworkHandlerDelegate : MonoBehaviour
	{
		public abstract void NetworkCallFailure (string errorMsg);

		public abstract void NetworkCallSuccess (string data);
		
	}
}
