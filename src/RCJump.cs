/// <summary>
/// This is a jump command.
/// It tells the renPlayer to load a different scene and start executing that.
/// </summary>
public class RCJump : RenCommand
{
    /// <summary>
    /// execute never calls forward; handing the scene name to jumpToScene is its only step.
    /// </summary>
    public RCJump(string[] splitString)
    {
        isBlocking = false; // set blocking
        isOverriding = true; // set overriding
        // Start to parse string into command
        sceneName = splitString[1];
    }

    string sceneName;
    /// <summary>
    /// Jump to the defined scene.
    /// </summary>
    public override void execute(RenPlayer renPlayer)
    {
        renPlayer.jumpToScene(sceneName);
    }
}
