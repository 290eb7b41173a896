/*
 * Each test starts from a freshly loaded scene, because xUnit builds a new instance per test and
 * the constructor reloads it. The tests press buttons through GameManager, move the simulated
 * clock and check which objects are active or what was printed. Console output is captured in a
 * StringWriter so the tests can read the engine's log lines.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that no two tests use the engine's shared state at once.
public class GameTests
{
    readonly StringWriter output = new StringWriter();
    readonly GameManager game;

    /// <summary>
    /// Console is redirected before loading, so everything logged afterwards lands in output; the
    /// load also resets the clock and any steps left pending by earlier tests.
    /// </summary>
    public GameTests()
    {
        Console.SetOut(output);
        PrisonScene.Load();
        game = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    /// <summary>
    /// With the default infinite span, Advance runs every pending step and leaves the game waiting
    /// for the next press; a finite span stops partway through, at that time.
    /// </summary>
    void Press(string word, float seconds = float.PositiveInfinity)
    {
        game.ButtonPress(word);
        Time.Advance(seconds);
    }

    static int[] ShownIndexes(GameObject[] objects) =>
        Enumerable.Range(0, objects.Length).Where(i => objects[i].activeSelf).ToArray();

    /// <summary>
    /// Each logged line starts with the clock padded to seven characters, then "s" and two spaces,
    /// ten characters in all ("  12.00s  "), which Substring(10) cuts off.
    /// </summary>
    string[] Printed() =>
        output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(line => line.Substring(10).TrimEnd()).ToArray();

    [Fact]
    public void EnglishPlaysTheIntroThenShowsTheChoices()
    {
        Press("eng", 12f);
        Assert.Equal(new[] { 3 }, ShownIndexes(game.mainPrisonScene));
        Time.Advance();
        Assert.False(game.languages.activeSelf);
        Assert.Equal(new[] { 9 }, ShownIndexes(game.mainPrisonScene));
        Assert.All(game.selections, button => Assert.True(button.activeSelf));
    }

    [Fact]
    public void RussianTurnsTheTranslatedSpritesRussian()
    {
        Press("rus", 2f);
        Assert.Equal(Translator.instance.ruSprites, Translator.instance.ruSpriteRend.Select(renderer => renderer.sprite));
        Assert.Equal(new[] { 1 }, ShownIndexes(game.mainPrisonScene));
    }

    [Fact]
    public void AStoryPathEndsBackAtTheChoicesWithOneAd()
    {
        Press("eng");
        Press("frame");
        Press("left", 6f);
        Assert.Equal(new[] { 3 }, ShownIndexes(game.frameScene));
        Time.Advance();
        var story = new[] { game.mainPrisonScene, game.starvation, game.guardScene, game.gangScene,
            game.turtleScene, game.powersSccene, game.frameScene, game.moonScene }.SelectMany(scenes => scenes);
        Assert.Equal(new[] { game.mainPrisonScene[9] }, story.Where(scene => scene.activeSelf));
        Assert.All(game.selections, button => Assert.True(button.activeSelf));
        // Lines carry no clock here, so exactly one of them must be the ad message.
        Assert.Single(Printed(), "interstitial ad shown");
    }

    [Fact]
    public void ATwoStepPathReachesItsOwnScenes()
    {
        Press("eng");
        Press("gang");
        Press("bald");
        Assert.Equal(new[] { 3 }, ShownIndexes(game.gangScene));
        Press("spit", 8f);
        Assert.Equal(new[] { 10 }, ShownIndexes(game.gangScene));
    }

    [Fact]
    public void EachSoundPlaysItsOwnClip()
    {
        var sound = GameObject.Find("Sound").GetComponent<Playsound>();
        sound.PlaySoundFx();
        sound.PlaySoundFx2();
        sound.PlaySoundFx3();
        // Loading logs nothing, as SetActive is silent while the scene builds, so these three
        // plays are the whole output.
        Assert.Equal(new[] { "played sfx", "played sfxnr2", "played sfxnr3" }, Printed());
    }

    [Fact]
    public void GamesStopsWhatIsPlaying()
    {
        Press("eng", 5f);
        Press("games");
        Assert.Equal(new[] { 1 }, ShownIndexes(game.mainPrisonScene));
        Assert.All(game.selections, button => Assert.False(button.activeSelf));
    }

    [Fact]
    public void AChoicePressedWhileTheChoicesAppearStopsTheRest()
    {
        Press("eng", 25.3f);
        Assert.True(game.selections[0].activeSelf);
        Press("frame");
        Assert.All(game.selections, button => Assert.False(button.activeSelf));
        Assert.All(game.frameSelect, button => Assert.True(button.activeSelf));
    }

    [Fact]
    public void AWordNoButtonSendsChangesNothing()
    {
        Press("eng");
        // Everything the intro logged is dropped, so any line left afterwards comes from pressing
        // lunch.
        output.GetStringBuilder().Clear();
        Press("lunch");
        Assert.Empty(output.ToString());
    }
}
