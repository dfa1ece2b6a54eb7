// Stand-in for the SoundManager audio asset that the player calls and doesn't hold, and for the
// speakers: it keeps what music is playing and prints each thing it plays or fades.
using UnityEngine;

public enum SoundInterruptType
{
	StopAllPlayMe
}

public class SoundManager
{
	static SoundManager instance = new SoundManager();

	public float fadeTime;
	public float sfxVolume = 1;
	public string music; // the music playing, null when none

	public static SoundManager Get()
	{
		return instance;
	}

	public void playMusic(string name)
	{
		music = name;
		Console.WriteLine("music plays: " + name);
	}

	public void playSfx(string name)
	{
		Console.WriteLine("sound plays: " + name);
	}

	public void playSfx(AudioClip clip, float volume, SoundInterruptType interruptType, string[] tags)
	{
		Console.WriteLine("sound plays: " + (clip?.name ?? "none") + " at volume " + volume + ", " + interruptType);
	}

	public void fadeOutMusic()
	{
		Console.WriteLine("music fades out over " + fadeTime + "s: " + music);
		music = null;
	}
}
