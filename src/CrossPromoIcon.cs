/*
 * Shows one randomly picked cross-promotion icon and opens that package's store page on click.
 * Start launches GetPackages, which polls once a second until MelrovikAds.CrossPromoPackages is
 * set. It then picks a package from that '*'-separated list, appends the name plus ".png" to the
 * base url, and starts GetIcon to download the texture into the RawImage. CrossPromoClick reads
 * the same packageName field, so a click before a pick passes no package id.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class CrossPromoIcon : MonoBehaviour
{
	private string url = "http://www.promo-host.example/sdk/unity/pelderix3D/icon/";
	public RawImage crossPromoIconImage;

	private string packageName;
	// Use this for initialization
	void Start ()
	{
		StartCoroutine (GetPackages ());

	}

	IEnumerator GetPackages ()
	{
		yield return new WaitForSeconds (1);
		if (SelteMex.MelrovikAds.CrossPromoPackages != null) {
			SplitUrl (SelteMex.MelrovikAds.CrossPromoPackages);
			url = url + packageName + ".png";

			
			print ("FINAL URL " + url);
			
			StartCoroutine (GetIcon ());
			
		} else {
			StartCoroutine (GetPackages ());
		}
		
		
	}

	IEnumerator GetIcon ()
	{ 
		WWW www = new  WWW (url);
		print ("IMAGE GET BeFORE");
		yield return www;
		print ("IMAGE GET");
		print (www.texture.name);
		// The downloaded texture is shown only when a DNS lookup of a fixed host succeeds.
		// Otherwise a message is logged and the image stays as it was.
		if (HasConnection ()) {
			crossPromoIconImage.texture = www.texture;
			crossPromoIconImage.enabled = true;
		} else {
			SelteMex.UtilsPelderixSdk.Log ("Internet Not Available");
		}

	}

	public static bool HasConnection ()
	{
		try {
			System.Net.Dns.GetHostEntry ("www.google.com");
			return true;
		} catch {
			return false;
		}
	}

	void SplitUrl (string fullUrl)
	{
		string[] packages = fullUrl.Split ('*');
		// Random.Range with int arguments excludes the upper bound, so for "a*b*c" the index is 0,
		// 1 or 2.
		packageName = packages [UnityEngine.Random.Range (0, packages.Length)];
		print (packageName);
	}
	public void CrossPromoClick ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" + packageName);
	}
}
