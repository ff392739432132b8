using UnityEngine;

/// <summary>
/// The tutorial on the level selection screen: it shows its text and plays its spoken hint.
/// </summary>
public class tutorialScript : MonoBehaviour
{
	public GameObject levelText;

	public void levelTextAndSound ()
	{
		levelText.SetActive (true);
		audio.Play ();
	}
}
