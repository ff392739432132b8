/*
 * Declares an empty class with only a parameterless constructor and no state.
 */
using UnityEngine;

namespace SelteMex
{
	public class DataPrefs
	{
		public DataPrefs ()
		{
		}
	}
}
