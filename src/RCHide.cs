using UnityEngine;

public class RCHide : RenCommand
{
    RenDefines renDefines;
    public RCHide(string[] splitString, RenDefines defines)
    {
        isBlocking = false; // set blocking
        isOverriding = false; // set overriding
        renDefines = defines;
        // Start to parse string into command
        charNameToHide = splitString[1];
    }

    string charNameToHide;

    /// <summary>
    /// Check the left, right and center speaker holders for the charName.
    /// Delete if found.
    /// </summary>
    public override void execute(RenPlayer renPlayer)
    {
        // Only the first child of each holder is compared, and left is checked before right and
        // center, so just the first matching holder is cleared.
        if (renDefines.leftSpeakerHolder.transform.GetChild(0).name == charNameToHide)
        {
            GameObject.Destroy(renDefines.leftSpeakerHolder.transform.GetChild(0));
        }
        else if (renDefines.rightSpeakerHolder.transform.GetChild(0).name == charNameToHide)
        {
            GameObject.Destroy(renDefines.rightSpeakerHolder.transform.GetChild(0));
        }
        else if (renDefines.centerSpeakerHolder.transform.GetChild(0).name == charNameToHide)
        {
            GameObject.Destroy(renDefines.centerSpeakerHolder.transform.GetChild(0));
        }

        // Unlike the other commands, this one reports completion through callBackFromCommand
        // rather than forward.
        renPlayer.callBackFromCommand(); // notify the renPlayer this command is done
    }
}
