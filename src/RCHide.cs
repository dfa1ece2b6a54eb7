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
    /// Clear its body and expression sprites if found.
    /// </summary>
    public override void execute(RenPlayer renPlayer)
    {
        // RCShow names the holder it fills after the character. Left is checked before right and
        // center, so just the first holder that shows the character is cleared.
        if (isShowing(renDefines.leftSpeakerHolder))
        {
            clear(renDefines.leftSpeakerHolder, renDefines.leftSpeakerExpressionHolder);
        }
        else if (isShowing(renDefines.rightSpeakerHolder))
        {
            clear(renDefines.rightSpeakerHolder, renDefines.rightSpeakerExpressionHolder);
        }
        else if (isShowing(renDefines.centerSpeakerHolder))
        {
            clear(renDefines.centerSpeakerHolder, renDefines.centerSpeakerExpressionHolder);
        }

        // Unlike the other commands, this one reports completion through callBackFromCommand
        // rather than forward.
        renPlayer.callBackFromCommand(); // notify the renPlayer this command is done
    }

    bool isShowing(GameObject holder)
    {
        return holder.name == charNameToHide && holder.GetComponent<SpriteRenderer>().sprite != null;
    }

    void clear(GameObject holder, GameObject expressionHolder)
    {
        holder.GetComponent<SpriteRenderer>().sprite = null;
        expressionHolder.GetComponent<SpriteRenderer>().sprite = null;
    }
}
