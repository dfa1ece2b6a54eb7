using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// RCScene.
/// This is a scene command.
/// It enables the renser to change scenes, with various transitions (fade, instant, etc).
/// 
/// A scene is represented by a background texture, with no characters on screen.
/// The renPlayer should currently destroy all characters on screen to reinitialize the scene.
/// </summary>
public class RCScene : RenCommand
{
	public RCScene(string[] splitString, RenDefines in_defines)
	{
		isBlocking = false; // set blocking
		isOverriding = true; // set overriding
		renDefines = in_defines;
		// can be "scene bg <bgname>" OR "scene <bgname>"
		if(splitString[1] == "bg") // first option
		{
			// then, <bgname> is at index 2
			bgName = splitString[2];
			// and, <transitionType> is at index 4
			if(splitString.Length > 4) // if a transition type is defined...
			{
				// In the bg form the token at index 3 is skipped. For example, "scene bg park with
				// fade" gives bgName park and transition fade.
				transitionType = splitString[4];
			}
			else
			{
				transitionType = "instant"; // default to instant transition, no transition effect.
			}
		}
		else // second option
		{
			// <bgname> is at index 1
			bgName = splitString[1];
			// <transitionType> is at index 3
			if(splitString.Length > 3) // if a transition type is defined...
			{
				// For example, "scene park with fade" gives bgName park and transition fade.
				transitionType = splitString[3];
			}
			else
			{
				transitionType = "instant"; // default to instant transition, no transition effect.
			}
		}
		
		// This runs when the command is built, not when it runs. Positions recorded by show
		// commands parsed before this scene are lost, and later shows fall back to center.
		RCShow.lastCharPos = new Dictionary<string, string>();
	}
	
	string bgName;
	string transitionType;
	RenDefines renDefines;

	/// <summary>
	/// Executes the RenCommand.
	/// </summary>
	public override void execute(RenPlayer renPlayer)
	{
		// 1. Destroy children of scene
		destroyChildren(renDefines.speakerTitleHolder);
		renDefines.speakerTextHolder.text = string.Empty;
		// Only the sprites are cleared; the holders stay so that RCShow can fill them again.
		renDefines.leftSpeakerHolder.GetComponent<SpriteRenderer>().sprite = null;
		renDefines.leftSpeakerExpressionHolder.GetComponent<SpriteRenderer>().sprite = null;
		renDefines.rightSpeakerHolder.GetComponent<SpriteRenderer>().sprite = null;
		renDefines.rightSpeakerExpressionHolder.GetComponent<SpriteRenderer>().sprite = null;
		renDefines.centerSpeakerHolder.GetComponent<SpriteRenderer>().sprite = null;
		renDefines.centerSpeakerExpressionHolder.GetComponent<SpriteRenderer>().sprite = null;
		destroyChildren(renDefines.speakingBoxBg);
		// 2. Load the new bg
		
		// Decides which bg to use - a defined bg, or a found resource
		int definedBgIndex = System.Array.IndexOf(renDefines.definedStringList,bgName);
		if(definedBgIndex > -1) // found a defined bg in renDefines
		{
			destroyChildren(renDefines.backgroundHolder);
			GameObject bgObject = GameObject.Instantiate(renDefines.definedObjectList[definedBgIndex]) as GameObject;
			bgObject.transform.parent = renDefines.backgroundHolder.transform;
			bgObject.transform.localPosition = Vector3.zero;
		}
		else // didnt find the bg in renDefines, meaning it is in asset resources
		{
			// The fallback needs a "defaultBg" entry in definedStringList. That prefab is given
			// the texture at Resources/images/bg/<bgName>.
			int bgIndex = System.Array.IndexOf(renDefines.definedStringList,"defaultBg");
			destroyChildren(renDefines.backgroundHolder);
			Texture2D newSceneBg = Resources.Load("images/bg/" + bgName) as Texture2D;
			GameObject bgObject = GameObject.Instantiate(renDefines.definedObjectList[bgIndex]) as GameObject;
			bgObject.transform.parent = renDefines.backgroundHolder.transform;
			bgObject.transform.localPosition = Vector3.zero;
			// Setting sharedMaterial changes the material asset, which affects every object that
			// uses it.
			bgObject.renderer.sharedMaterial.mainTexture = newSceneBg;
		}
		
		renPlayer.forward(); // Notify the renPlayer this command is done.
	}
	
	void destroyChildren(GameObject target)
	{
		// Counts down from the last child. Destroy is deferred to the end of the frame, so
		// childCount stays the same during the loop.
		for(int i = target.transform.childCount - 1; i > -1; i--)
		{
			GameObject.Destroy(target.transform.GetChild(i).gameObject);
		}
	}
}
