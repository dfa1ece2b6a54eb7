using System.Collections.Generic;
/// <summary>
/// RenScene.
/// A label of the script: its name, which jumps go to, and its commands in order.
/// </summary>
public class RenScene
{
	public RenScene(string in_name)
	{
		name = in_name;
	}

	public string name;
	public List<RenCommand> commands = new List<RenCommand>();
}
