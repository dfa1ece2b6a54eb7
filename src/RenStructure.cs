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
}
