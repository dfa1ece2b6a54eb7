using UnityEngine;

/// <summary>
/// RCVoice.
/// This is the voice command.
/// It plays voice for dialogue.
/// We need custom logic to load assets here.
/// </summary>
public class RCVoice : RenCommand
{
    public RCVoice(string[] splitString)
	{
		// Quotes and everything from the first dot are dropped. For example, "voice/line1.ogg"
		// becomes voice/line1.
		voicePath = removeQuotes(splitString[1]).Split('.')[0];
	}
	
	string voicePath;
	
	string removeQuotes(string in_text)
	{
		return in_text.Replace("\"", string.Empty);
	}
	
	/// <summary>
	/// Executes the RenCommand.
	/// </summary>
	public override void execute(RenPlayer renPlayer)
	{
		bool ignoreSound = renPlayer.inRewindMode;
		if(!ignoreSound)
		{
			AudioClip clip;
			
			if(voicePath.Contains("Ahri"))
			{
				// Only the path segment after the first slash is used inside this fixed folder.
				clip = Resources.Load("audio/voice/ahri/" + voicePath.Split('/')[1]) as AudioClip;
			}
			else
			{
				clip = Resources.Load("audio/" + voicePath) as AudioClip;
			}
			SoundManager.Get().playSfx(clip, SoundManager.Get().sfxVolume, SoundInterruptType.StopAllPlayMe, new string[] { string.Empty });
		}
		// Runs whether or not sound was skipped, so rewinding never stalls on a voice line.
		renPlayer.forward(); // Notify renPlayer this command is done.
	}
}
