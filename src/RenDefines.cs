using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// RenDefines.
/// This class is used to define an object within the context of the Ren Player runtime.
/// 
/// In short, this lets us use simple variable names in .rens and refer to objects defined via the Define command.
/// </summary>
public class RenDefines : MonoBehaviour
{
    /// <summary>
    /// This and definedObjectList are parallel arrays: the name at an index refers to the object at
    /// the same index.
    /// </summary>
    public string[] definedStringList; // object name to map e.g. "say"
	public GameObject[] definedObjectList; // the "say" box as a game object
	public float[] variableList; // used to store floats.
	
	// Define holders are holders (gameobjects) that have a renderer and a textmesh component.
	// These definedHolders can be used to render certain types of data.
	public GameObject speakerTitleHolder;
    public TextMesh speakerTextHolder;
	
	public GameObject leftSpeakerHolder;
	public GameObject leftSpeakerExpressionHolder;
	public GameObject rightSpeakerHolder;
	public GameObject rightSpeakerExpressionHolder;
	public GameObject centerSpeakerHolder;
	public GameObject centerSpeakerExpressionHolder;
	
	public GameObject backgroundHolder;
	public GameObject speakingBoxBg;
	
	/// <summary>
	/// Indexed first by the player's sceneIndex, then by character name, as RCShow reads it.
	/// </summary>
	[HideInInspector]
	public List<Dictionary<string,RenCostumeDictionary>> sceneCostumes; // used to change costumes mid game
	
	public RenDefines()
	{
		// Starts empty, so it needs one entry per scene index before any show runs.
		sceneCostumes = new List<Dictionary<string, RenCostumeDictionary>>();
	}
}
