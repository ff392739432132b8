using UnityEngine;

/// <summary>
/// Sits on the loading overlay. When the overlay is shown, it loads the scene saved under "Scene".
/// </summary>
public class SceneLoader : MonoBehaviour
{
	void OnEnable ()
	{
		Application.LoadLevel (PlayerPrefs.GetString ("Scene"));
	}
}
