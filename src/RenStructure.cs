using System.Collections.Generic;
/// <summary>
/// RenStructure.
/// This class is used to define a structure for the script.ren & parse the script.ren in the renpy.
/// It parses the structure into an object.
/// The object can then be passed around to do things, like traverse the structure.
/// </summary>
public class RenStructure
{
	/// <summary>
	/// Gets or sets the scenes ordered by execution.
	/// </summary>
	/// <value>The scenes.</value>
	public List<RenScene> scenes = new List<RenScene>();

	/// <summary>
	/// Parses the lines of a .ren script into its scenes, and each scene's costumes into renDefines.
	/// </summary>
	public RenStructure(string[] scriptLines, RenDefines renDefines)
	{
		// costume lines before the first label go to the first scene's costumes
		Dictionary<string, RenCostumeDictionary> costumes = new Dictionary<string, RenCostumeDictionary>();
		foreach(string line in scriptLines)
		{
			string[] splitString = line.Trim().Split(' ');
			switch(splitString[0])
			{
				case "label":
					scenes.Add(new RenScene(splitString[1].TrimEnd(':')));
					// a scene starts with the costumes of the scene before it
					costumes = new Dictionary<string, RenCostumeDictionary>(costumes);
					renDefines.sceneCostumes.Add(costumes);
					break;
				case "costume":
					costumes[splitString[1]] = new RenCostumeDictionary(splitString[1], splitString[2], splitString);
					break;
				case "scene": add(new RCScene(splitString, renDefines)); break;
				case "show": add(new RCShow(splitString, renDefines)); break;
				case "hide": add(new RCHide(splitString, renDefines)); break;
				case "jump": add(new RCJump(splitString)); break;
				case "pause": add(new RCPause(splitString)); break;
				case "play": add(new RCPlay(splitString)); break;
				case "stop": add(new RCStop(splitString)); break;
				case "voice": add(new RCVoice(splitString)); break;
				case "$": add(new RCVariable(splitString, renDefines)); break;
				// blank lines, comments, dialogue and menus are skipped
			}
		}
	}

	void add(RenCommand command)
	{
		scenes[scenes.Count - 1].commands.Add(command);
	}
}
