using UnityEngine;

/// <summary>
/// Plays the sound that sits on the object handed in: the race music, a button click, the gun or
/// the timer.
/// </summary>
public class Music
{
	public static void playBackgroundMusic (GameObject music)
	{
		playSound (music);
	}

	public static void playButtonSound (GameObject button)
	{
		playSound (button);
	}

	public static void playSound (GameObject sound)
	{
		sound.audio.Play ();
	}
}
