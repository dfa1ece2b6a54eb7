/// <summary>
/// RenCommand.
/// The base of every command of a .ren script.
/// The renPlayer executes it, and it tells the renPlayer when it is done.
/// </summary>
public abstract class RenCommand
{
	public bool isBlocking; // the player waits on this command before going on
	public bool isOverriding; // this command sets the screen anew, so a rewind replays from it

	/// <summary>
	/// Executes the RenCommand.
	/// </summary>
	public abstract void execute(RenPlayer renPlayer);
}
