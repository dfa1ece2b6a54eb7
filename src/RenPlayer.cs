using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// RenPlayer.
/// This plays a .ren script.
/// It parses the script into a RenStructure and executes its commands in order; each command
/// calls forward when it is done, and a scene that ends goes on into the next.
/// </summary>
public class RenPlayer : MonoBehaviour
{
	public string scriptPath = "script.ren"; // the .ren script to play
	public RenDefines renDefines; // the holders and defined objects the commands use

	[HideInInspector]
	public RenStructure renStructure;
	[HideInInspector]
	public int sceneIndex; // the scene playing
	[HideInInspector]
	public int commandIndex; // the command playing in that scene
	[HideInInspector]
	public bool inRewindMode; // set while rewind replays a scene, without sound or waiting

	void Start()
	{
		renStructure = new RenStructure(File.ReadAllLines(scriptPath), renDefines);
		renStructure.scenes[0].commands[0].execute(this);
	}

	/// <summary>
	/// Executes the next command, going on into the next scene at the end of one.
	/// Play stops at the end of the last scene.
	/// </summary>
	public void forward()
	{
		if(inRewindMode)
		{
			return; // rewind executes the commands itself
		}
		if(commandIndex + 1 < renStructure.scenes[sceneIndex].commands.Count)
		{
			commandIndex++;
		}
		else if(sceneIndex + 1 < renStructure.scenes.Count)
		{
			sceneIndex++;
			commandIndex = 0;
		}
		else
		{
			return;
		}
		renStructure.scenes[sceneIndex].commands[commandIndex].execute(this);
	}

	/// <summary>
	/// Called by a command when it is done; the same as forward.
	/// </summary>
	public void callBackFromCommand()
	{
		forward();
	}

	/// <summary>
	/// Executes the named scene from its first command.
	/// </summary>
	public void jumpToScene(string sceneName)
	{
		sceneIndex = renStructure.scenes.FindIndex(scene => scene.name == sceneName);
		commandIndex = 0;
		renStructure.scenes[sceneIndex].commands[0].execute(this);
	}

	/// <summary>
	/// Steps back one command in the scene: replays the scene without sound or waiting, from its
	/// last overriding command, up to the command before this one. The next forward plays on.
	/// </summary>
	public void rewind()
	{
		if(commandIndex == 0)
		{
			return; // nothing before the first command of a scene
		}
		StopAllCoroutines(); // a waiting pause must not go on by itself
		int target = commandIndex - 1;
		List<RenCommand> commands = renStructure.scenes[sceneIndex].commands;
		int start = commands.FindLastIndex(target, command => command.isOverriding);
		inRewindMode = true;
		for(commandIndex = System.Math.Max(start, 0); commandIndex <= target; commandIndex++)
		{
			commands[commandIndex].execute(this);
		}
		inRewindMode = false;
		commandIndex = target;
	}
}
