using UnityEngine;

/// <summary>
/// The stop command.
/// This is used to stop a playing music.
/// Fades out quality is given by the fadeoutTime.
/// </summary>
public class RCStop : RenCommand {

	public RCStop(string[] splitString)
	{
		isBlocking = false; // set blocking
		isOverriding = false; // set overriding
		// When no fade time is given, fadeoutTime stays 0.
		if(splitString.Length > 3)
		{
			fadeoutTime = float.Parse(splitString[3]);
		}
	}

	float fadeoutTime;
	
	/// <summary>
	/// Executes the RenCommand.
	/// </summary>
	public override void execute (RenPlayer renPlayer)
	{
		// This must be set before fadeOutMusic so that the fade uses this command's time.
		SoundManager.Get().fadeTime = fadeoutTime;
		SoundManager.Get().fadeOutMusic();
		renPlayer.forward(); // this command is done executing
	}
}
