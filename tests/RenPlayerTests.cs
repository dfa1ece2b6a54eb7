using System.Collections;
using System.Diagnostics;
using UnityEngine;
using Xunit;

// RCShow.lastCharPos, SoundManager and the stand-in's coroutines are static
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays a script through RenPlayer in the example's scene, as the example does.
/// </summary>
public class RenPlayerTests
{
	/// <summary>
	/// Put before every script, so each show in the tests resolves against these costumes; the
	/// assertions expect a letter after the name to pick the costume and a digit its number, with
	/// casual1 when none is given.
	/// </summary>
	const string costumes = "costume Xiao xiao A casual B formal\ncostume Yu yu A casual\n";
	StringWriter output = new StringWriter();
	RenPlayer renPlayer;
	RenDefines defines;

	void build(string script)
	{
		// RenPlayer.Start reads its script with File.ReadAllLines, so the script goes to a real
		// file.
		string path = Path.GetTempFileName();
		File.WriteAllText(path, costumes + script);
		// Positions remembered by earlier tests would otherwise carry into this one.
		RCShow.lastCharPos.Clear();
		renPlayer = Program.buildScene(path);
		defines = renPlayer.renDefines;
		// Set after building, so output holds only what the script prints once run calls Start.
		Console.SetOut(output);
	}

	void play(string script)
	{
		build(script);
		// Returns once nothing is left to start and no coroutine waits, which is where play stops
		// without any key press.
		MonoBehaviour.run();
	}

	static string sprite(GameObject holder)
	{
		// Null when the holder has no sprite or its sprite was cleared.
		return holder.GetComponent<SpriteRenderer>().sprite?.name;
	}

	[Fact]
	public void playsTheScenesInOrderSkippingOtherLines()
	{
		play("label one:\n# a comment\n\n\tshow Xiao happy at lr\n\tXiao \"Hello\"\n\tmenu:\nlabel two:\n\tshow Yu happy at rt\n");
		Assert.Equal("casual1", sprite(defines.leftSpeakerHolder));
		Assert.Equal("happy", sprite(defines.rightSpeakerExpressionHolder));
		Assert.Equal(1, renPlayer.sceneIndex);
	}

	[Fact]
	public void sceneClearsTheScreenAndPutsADefinedOrAResourceBackground()
	{
		play("label one:\n\tshow Xiao happy at lr\n\tscene night\n\tshow Yu happy\n\tscene bg park with fade\n");
		Assert.Contains("night(Clone) placed under backgroundHolder", output.ToString());
		Assert.Null(sprite(defines.leftSpeakerHolder));
		Assert.Null(sprite(defines.centerSpeakerExpressionHolder));
		Assert.Equal("", defines.speakerTextHolder.text);
		Assert.Equal(1, defines.backgroundHolder.transform.childCount);
		GameObject background = defines.backgroundHolder.transform.GetChild(0).gameObject;
		Assert.Equal("defaultBg(Clone)", background.name);
		// The clone's renderer shares the prefab's material object, and the scene sets the texture
		// on that material.
		Assert.Equal("park", background.renderer.sharedMaterial.mainTexture.name);
	}

	[Fact]
	public void showPutsCostumeAndExpressionAtThePositionAndRemembersIt()
	{
		play("label one:\n\tshow Xiao B2 sad at rt\n\tshow Yu happy\n\tshow Xiao happy\n\tshow Xiao B2 sad at lr\n\tshow Xiao A1 happy\n");
		Assert.Contains("Xiao sprite = formal2", output.ToString());
		Assert.Equal("casual1", sprite(defines.rightSpeakerHolder));
		Assert.Equal("happy", sprite(defines.rightSpeakerExpressionHolder));
		Assert.Equal("Yu", defines.centerSpeakerHolder.name);
		// a position given with a costume replaces the remembered one
		Assert.Equal("casual1", sprite(defines.leftSpeakerHolder));
	}

	[Fact]
	public void hideClearsOnlyTheHolderWhereTheCharacterWasLastShown()
	{
		play("label one:\n\tshow Xiao happy at lr\n\tshow Yu happy at rt\n\thide Xiao\n\thide Nobody\n"
			+ "\tshow Xiao sad at ct\n\thide Xiao\n\tplay sound \"door\"\n");
		Assert.Null(sprite(defines.leftSpeakerHolder));
		Assert.Null(sprite(defines.leftSpeakerExpressionHolder));
		Assert.Null(sprite(defines.centerSpeakerHolder));
		Assert.Null(sprite(defines.centerSpeakerExpressionHolder));
		Assert.Equal("casual1", sprite(defines.rightSpeakerHolder));
		Assert.Equal("happy", sprite(defines.rightSpeakerExpressionHolder));
		// EndsWith shows that the lines after hiding an unknown name still play.
		Assert.EndsWith("sound plays: door" + Environment.NewLine, output.ToString());
	}

	[Fact]
	public void jumpPlaysTheNamedScene()
	{
		play("label one:\n\tjump three\nlabel two:\n\tshow Yu happy at rt\nlabel three:\n\tshow Xiao happy at lr\n");
		Assert.Null(sprite(defines.rightSpeakerHolder));
		Assert.Equal("casual1", sprite(defines.leftSpeakerHolder));
	}

	[Fact]
	public void pauseWaitsThenPlayGoesOn()
	{
		Stopwatch stopwatch = Stopwatch.StartNew();
		play("label one:\n\tpause 0.3\n\tshow Xiao happy at lr\n");
		// run sleeps until the pause's coroutine is due, so the show after it can't come sooner.
		Assert.True(stopwatch.ElapsedMilliseconds >= 300);
		Assert.Equal("casual1", sprite(defines.leftSpeakerHolder));
	}

	[Fact]
	public void playPlaysMusicAndSound()
	{
		play("label one:\n\tplay music \"theme\"\n\tplay sound door\n");
		Assert.Equal("theme", SoundManager.Get().music);
		Assert.Contains("sound plays: door", output.ToString());
	}

	[Fact]
	public void stopFadesTheMusicOut()
	{
		play("label one:\n\tplay music \"theme\"\n\tstop music fadeout 2.0\n\tplay music \"theme\"\n\tstop music fadeout\n");
		Assert.Null(SoundManager.Get().music);
		Assert.Contains("music fades out over 2s: theme", output.ToString());
		Assert.Contains("music fades out over 0s: theme", output.ToString());
	}

	[Fact]
	public void voicePlaysAClipFromResources()
	{
		play("label one:\n\tvoice \"Ahri/line1.ogg\"\n\tvoice \"voice/ahri/line1.wav\"\n");
		// Splitting on the text yields one piece more than it has matches, so 2 means both voice
		// lines played a clip named line1.
		Assert.Equal(2, output.ToString().Split("sound plays: line1 ").Length - 1);
	}

	[Fact]
	public void variableLetsPlayGoOn()
	{
		play("label one:\n\t$ met = 1\n\tshow Xiao happy at lr\n");
		Assert.Equal("casual1", sprite(defines.leftSpeakerHolder));
	}

	[Fact]
	public void costumesCarryOnFromSceneToSceneUntilChanged()
	{
		play("label one:\n\tshow Xiao happy at lr\nlabel two:\n\tcostume Xiao xiao A pajamas\n\tshow Xiao happy at rt\n"
			+ "label three:\n\tshow Xiao happy at ct\n");
		Assert.Equal("casual1", sprite(defines.leftSpeakerHolder));
		Assert.Equal("pajamas1", sprite(defines.rightSpeakerHolder));
		Assert.Equal("pajamas1", sprite(defines.centerSpeakerHolder));
	}

	[Fact]
	public void rewindReplaysTheSceneWithoutSoundThenPlaysOn()
	{
		play("label one:\n\tshow Yu happy at rt\n\tscene night\n\tshow Xiao happy at lr\n\tplay music \"theme\"\n\tshow Yu happy at rt\n");
		// Leaves only what rewind prints, for the checks below.
		output.GetStringBuilder().Clear();
		// From the last command the target is the one before it; the test expects the replay to
		// start at scene night, so the Yu shown before it stays cleared.
		renPlayer.rewind();
		Assert.DoesNotContain("music", output.ToString());
		Assert.DoesNotContain("Yu sprite = casual1", output.ToString());
		Assert.Equal("casual1", sprite(defines.leftSpeakerHolder));
		Assert.Null(sprite(defines.rightSpeakerHolder));
		renPlayer.forward();
		Assert.Equal("casual1", sprite(defines.rightSpeakerHolder));
	}

	[Fact]
	public void rewindStopsAWaitingPauseAndDoesNothingAtTheFirstCommand()
	{
		build("label one:\n\tshow Xiao happy at lr\n\tpause 0.3\n\tshow Yu happy at rt\n");
		// Queued before run, so run calls Start first and this coroutine then waits behind it.
		renPlayer.StartCoroutine(pressBackTwice());
		MonoBehaviour.run();
		Assert.Equal(0, renPlayer.commandIndex);
		Assert.Equal("casual1", sprite(defines.leftSpeakerHolder));
		Assert.Null(sprite(defines.rightSpeakerHolder));
	}

	IEnumerator pressBackTwice()
	{
		// Due before the 0.3 s pause, so both presses come while the pause is waiting.
		yield return new WaitForSeconds(0.1f);
		renPlayer.rewind();
		// The first rewind removes the pause's coroutine and replays the first command; this one
		// finds commandIndex 0 and returns.
		renPlayer.rewind();
	}
}
