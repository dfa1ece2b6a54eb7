using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// RCShow.
/// This is a show command.
/// It causes a character to show up in the scene.
/// </summary>
public class RCShow : RenCommand
{
	// display Xiao 1 lr
	// character Xiao, costume 1, position lr
	public RCShow(string[] splitString, RenDefines in_defines)
	{
		// Start to parse string into command
		renDefines = in_defines;
		character = splitString[1];
		// Three or five tokens means no costume token: "show Xiao happy" or "show Xiao happy at
		// lr". Costume then defaults to A1.
		if(splitString.Length == 5 || splitString.Length == 3)
		{
			costume = "A";
			num = "1";
			
			expression = splitString[2];
			// Position defaults to center.
			if(splitString.Length == 5)
			{
				position = splitString[4];
				
				// Set the new position for the character
				if(lastCharPos.ContainsKey(character))
				{
					// Here only the five-token form records a position, and it replaces any
					// remembered one.
					lastCharPos[character] = position;
				}
				else
				{
					lastCharPos.Add(character, position);
				}
			}
			else if(lastCharPos.ContainsKey(character))
			{
				position = lastCharPos[character];
			}
			
		}
		else
		{
			if(splitString.Length > 2)
			{
				// The costume token must have at least two characters. For example, "B2" gives
				// costume B and num 2, and any further characters are ignored.
				costume = splitString[2][0].ToString(); // costume letter
				num = splitString[2][1].ToString(); // costume num
			}
			if(splitString.Length > 3)
			{
				expression = splitString[3]; // expression
			}
			if(splitString.Length > 4)
			{
				position = splitString[splitString.Length-1]; // position
			}
			
			// Without a position token a remembered position is used; else the position is stored.
			if(splitString.Length < 5 && lastCharPos.ContainsKey(character))
			{
				position = lastCharPos[character];
			}
			else
			{
				// Add or replace the character's position in the dictionary map
				lastCharPos[character] = position;
			}
		}
	}
	
	/// <summary>
	/// Static, so it is shared by every RCShow and filled as commands are built. The RCScene
	/// constructor replaces it.
	/// </summary>
	public static Dictionary<string,string> lastCharPos = new Dictionary<string, string>();
	
	string character;
	string costume = "A"; // costume A1 unless a costume token is given
	string num = "1";
	/// <summary>
	/// ct is not matched by name; it lands in the center because it is neither lr nor rt.
	/// </summary>
	string position = "ct";
	string expression;
	RenDefines renDefines;
	
	/// <summary>
	/// Executes the RenCommand.
	/// </summary>
	public override void execute(RenPlayer renPlayer)
	{
		// This loads the body sprites of the costume
		Sprite[] characterBodySprites =
				Resources.LoadAll<Sprite>("images/sprites/"
			                          	+ renDefines.sceneCostumes[renPlayer.sceneIndex][character].folderName 
			                          	+"/base/"
			                          	+ renDefines.sceneCostumes[renPlayer.sceneIndex][character].letterToFilename[costume] + num);
		
		// This loads the expressions of these sprites
		Sprite[] characterExpressions =
				Resources.LoadAll<Sprite>("images/sprites/"
			                          	+ renDefines.sceneCostumes[renPlayer.sceneIndex][character].folderName 
			                          	+"/exp/"
			                          	+ expression);
		// Only the first sprite loaded from each folder is used. Any position other than lr and rt
		// goes to the center holder.
		if(position != "lr" && position != "rt")
		{
			renDefines.centerSpeakerHolder.name = character; // so that hide finds the character
			((SpriteRenderer)renDefines.centerSpeakerHolder.renderer).sprite = characterBodySprites[0];
			((SpriteRenderer)renDefines.centerSpeakerExpressionHolder.renderer).sprite = characterExpressions[0];
			
		}
		else if(position == "lr")
		{
			renDefines.leftSpeakerHolder.name = character; // so that hide finds the character
			((SpriteRenderer)renDefines.leftSpeakerHolder.renderer).sprite = characterBodySprites[0];
			((SpriteRenderer)renDefines.leftSpeakerExpressionHolder.renderer).sprite = characterExpressions[0];
		}
		else if(position == "rt")
		{
			renDefines.rightSpeakerHolder.name = character; // so that hide finds the character
			((SpriteRenderer)renDefines.rightSpeakerHolder.renderer).sprite = characterBodySprites[0];
			((SpriteRenderer)renDefines.rightSpeakerExpressionHolder.renderer).sprite = characterExpressions[0];
		}
		
		renPlayer.forward(); // this command is done executing
	}
}
