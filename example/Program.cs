// The start: a console program doing Unity's part and no more. It builds the objects a Unity
// scene would hold for the player, adds RenPlayer and runs the stand-in's frame loop.
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Builds the scene's objects for RenDefines and adds a RenPlayer for the script.
	/// </summary>
	public static RenPlayer buildScene(string scriptPath)
	{
		Resources.folder = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources");
		GameObject root = new GameObject("ren");
		RenDefines defines = root.AddComponent<RenDefines>();
		defines.speakerTitleHolder = new GameObject("speakerTitleHolder");
		defines.speakerTextHolder = new GameObject("speakerTextHolder").AddComponent<TextMesh>();
		defines.leftSpeakerHolder = spriteHolder("leftSpeakerHolder");
		defines.leftSpeakerExpressionHolder = spriteHolder("leftSpeakerExpressionHolder");
		defines.rightSpeakerHolder = spriteHolder("rightSpeakerHolder");
		defines.rightSpeakerExpressionHolder = spriteHolder("rightSpeakerExpressionHolder");
		defines.centerSpeakerHolder = spriteHolder("centerSpeakerHolder");
		defines.centerSpeakerExpressionHolder = spriteHolder("centerSpeakerExpressionHolder");
		defines.backgroundHolder = new GameObject("backgroundHolder");
		defines.speakingBoxBg = new GameObject("speakingBoxBg");
		// the prefab for backgrounds from Resources/images/bg, and one defined background
		GameObject defaultBg = new GameObject("defaultBg");
		defaultBg.AddComponent<Renderer>().sharedMaterial = new Material { name = "defaultBgMaterial" };
		defines.definedStringList = new string[] { "defaultBg", "night" };
		defines.definedObjectList = new GameObject[] { defaultBg, new GameObject("night") };
		RenPlayer renPlayer = root.AddComponent<RenPlayer>();
		renPlayer.renDefines = defines;
		renPlayer.scriptPath = scriptPath;
		return renPlayer;
	}

	static GameObject spriteHolder(string name)
	{
		GameObject holder = new GameObject(name);
		holder.AddComponent<SpriteRenderer>();
		return holder;
	}

	/// <summary>
	/// Plays the script named by the first argument, the sample when none. Once it has played to
	/// its end, each line read is a key press: b rewinds, any other goes forward.
	/// </summary>
	static void Main(string[] args)
	{
		RenPlayer renPlayer = buildScene(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "script.ren"));
		MonoBehaviour.run();
		for(string key = Console.ReadLine(); key != null; key = Console.ReadLine())
		{
			if(key == "b")
			{
				renPlayer.rewind();
			}
			else
			{
				renPlayer.forward();
			}
			MonoBehaviour.run();
		}
	}
}
