using UnityEngine;

/// <summary>
/// RCPause.
/// This is the pause command.
/// It pauses the ren player from execution until the 
/// specified time has elapsed.
/// </summary>
public class RCPause : RenCommand {

	public RCPause(string[] splitString)
	{
		isBlocking = true;
		isOverriding = false;
		// Start parsing the string.
		if(splitString.Length > 1) // if this pause has an expected pause time.
		{
			// A non-numeric second token makes float.Parse throw.
			pauseTime = float.Parse(splitString[1]);
		}
		else
		{
			pauseTime = 0; // If there's no pause time specified, don't pause.
		}
	}
	
	float pauseTime;

	public delegate void TimerCallback();
	
	public override void execute (RenPlayer renPlayer)
	{
		// While rewinding, skip the pause.
		if(renPlayer.inRewindMode)
		{
			// While rewinding, the player advances at once without waiting.
			renPlayer.forward();
		}
		else
		{
			// forward runs only after pauseTime seconds of scaled game time have passed.
			renPlayer.StartCoroutine(waitTimeCommand(renPlayer.forward));
		}
	}

	System.Collections.IEnumerator waitTimeCommand(TimerCallback callback)
	{
		yield return new WaitForSeconds(pauseTime);
		callback();
	}
}
