/// <summary>
/// The play command.
/// This is used to play music and sfx.
/// </summary>
public class RCPlay : RenCommand
{
    public RCPlay(string[] splitString)
	{
		isBlocking = false; // set blocking
		isOverriding = false; // set overriding
		// Any second token other than "music" is played as a sound effect.
		isMusic = splitString[1] == "music";
		// Quotes are removed anywhere in the token, so "theme" and theme load the same clip.
		audioName = removeQuotes(splitString[2]);
	}
	
	bool isMusic;
	string audioName;
	
	string removeQuotes(string in_text)
	{
		return in_text.Replace("\"", string.Empty);
	}
	
	/// <summary>
	/// Executes the RenCommand.
	/// </summary>
	public override void execute (RenPlayer renPlayer)
	{
		// If the ren player is rewinding, don't do sound stuff (its too weird).
		bool ignoreSound = renPlayer.inRewindMode;
		// While rewinding, no sound plays, but the player still advances so the script keeps
		// moving.
		if(ignoreSound)
		{
			renPlayer.forward(); // Notify to the renPlayer that this command is done executing.
		}
		else
		{
			if(isMusic)
			{
				SoundManager.Get().playMusic(audioName);
			}
			else
			{
				SoundManager.Get().playSfx(audioName);
			}
			renPlayer.forward(); // Notify to the renPlayer that this command is done executing.
		}
	}
}
