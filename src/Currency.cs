/*
 * Keeps the coin balance in a static field backed by the "Coins" PlayerPrefs key. Reads reload the
 * field from storage, and updates change the in-memory value and then write it back.
 */
using UnityEngine;

public class Currency
{
	static int _Coins = 0;

	public static int GetCoinAmount ()
	{
		ManagePlayerPrefs ();//true
		return _Coins;
	}

	public static void  UpdateCoins (int coins, bool deductCoins)
	{
		if(!deductCoins)
			_Coins += coins;
		else
		{
			_Coins -= coins;
			// Deductions clamp at zero, so 5 coins minus 8 stores 0. Additions are not clamped.
			if(_Coins <=0)
			{
				_Coins = 0;
			}
		}
		ManagePlayerPrefs(false);
	}

	static void  ManagePlayerPrefs(bool getCoins=true)
	{
		if (getCoins) {
			_Coins = PlayerPrefs.GetInt ("Coins",0);
		} else {
			PlayerPrefs.SetInt("Coins",_Coins);
		}
		
	}
}
