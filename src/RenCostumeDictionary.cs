using UnityEngine;
using System.Collections.Generic;

public class RenCostumeDictionary
{
	public RenCostumeDictionary(string in_CharName, string in_FolderName, string[] splitString)
	{
		charName = in_CharName;
		folderName = in_FolderName;
		
		letterToFilename = new Dictionary<string, string>();
		// Letter and filename pairs start at token 3. For example, tokens A casual B formal map A
		// to casual and B to formal. A repeated letter or an unpaired last token throws.
		for(int i = 3; i < splitString.Length; i+=2)
		{
			letterToFilename.Add(splitString[i], splitString[i+1]);
		}
	}
	
	public string charName; // the name of the character
	public string folderName; // the name of the folder 
	public Dictionary<string, string> letterToFilename; // the dictionary of a costume letter to the filename of the file

}
