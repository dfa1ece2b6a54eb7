using UnityEngine;
/// <summary>
/// RCVariable.
/// This is the variable command.
/// It defines a variable for easy access later.
/// This can be useful for creating vars like bool charActive.
/// You can check if charActive == true, then execute a command.
/// 
/// For the renser, variables can be used to route dialogue lines.
/// Eg. A bool called isDead.
/// If isDead == true, reroute to alt dialogue options for subsequent lines.
/// </summary>
public class RCVariable : RenCommand {
	
	/// <summary>
	/// Arguments are ignored and nothing is stored. The blocking and overriding flags are left at
	/// their defaults.
	/// </summary>
	public RCVariable (string[] splitString, RenDefines in_defines) {
	}
	
	/// <summary>
	/// Executes the RenCommand.
	/// </summary>
	public override void execute(RenPlayer renPlayer)
	{
		renPlayer.forward(); // this command is done executing
	}
}
