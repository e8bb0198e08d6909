using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example as a new player would, with empty saves in a file of its own, and
/// plays it through the example's commands.
/// </summary>
public class GameTests : IDisposable
{
    /// <summary>
    /// A fresh name per test keeps saves apart. The file may never be written, and File.Delete does
    /// not throw for a missing file.
    /// </summary>
    readonly string prefsFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");

    public GameTests() => Restart();

    public void Dispose() => File.Delete(prefsFile);

    void Restart()
    {
        // Clears every public static field named instance in the game's assembly, so no script
        // from the previous engine is left for the new scene's scripts to find.
        foreach (var field in typeof(Item).Assembly.GetTypes().Select(t => t.GetField("instance")).Where(f => f != null))
        {
            field.SetValue(null, null);
        }
        Program.Start(prefsFile);
    }

    static void Do(params string[] commands)
    {
        foreach (var command in commands) Program.Command(command);
    }

    static GameObject Find(string name) => GameObject.Find(name);

    /// <summary>
    /// FindObjectsOfType lists active objects in the order they were made, so beam arrays come out
    /// in spawn order.
    /// </summary>
    static T[] Beams<T>() => UnityEngine.Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray();

    static string Sprite(string name) => Find(name).GetComponent<Image>().sprite.name;

    [Fact]
    public void SoundButtonTurnsTheSoundOffAndOnAndTheSettingIsKept()
    {
        // The first frame runs the HomeScreen scripts' Starts, which load the saved sound setting.
        Do("frames 1");
        SoundIs(1, "VolumeOn");
        Do("tap Sound");
        SoundIs(0, "VolumeOff");
        // Restart keeps this test's save file, so the setting comes back from it.
        Restart();
        Do("frames 1");
        SoundIs(0, "VolumeOff");
        Do("tap Sound");
        SoundIs(1, "VolumeOn");
    }

    static void SoundIs(int state, string sprite)
    {
        Assert.Equal(state, AudioListener.volume);
        Assert.Equal(state, PlayerPrefs.GetInt(BGSound.SoundState));
        Assert.Equal(sprite, Sprite("Sound"));
    }

    [Fact]
    public void BuyingALockedCharacterCosts200AndNeedsThem()
    {
        // 250 coins less the price of 200 leaves the 50 checked below.
        CoinController.instance.SetCoinToDevice(250);
        Do("scene Store", "tap CR2");
        Assert.Equal(50, CoinController.instance.GetCoinFromDevice());
        Assert.Equal(1, CharacterSave.instance.GetCR_Lock(2));
        Assert.Equal(2, CharacterSave.instance.GetCR());
        Assert.Equal("Character2", Sprite("CR2"));
        Assert.Equal(0.6f, Find("CR2").transform.localScale.x);
        Assert.Equal(Find("CR2").transform.position, Find("Cover").transform.position);
        Assert.NotNull(Find("Store"));

        // With 100 coins, below the 200 price, nothing changes and the cover stays on CR2.
        CoinController.instance.SetCoinToDevice(100);
        Do("tap CR3");
        Assert.Equal(100, CoinController.instance.GetCoinFromDevice());
        Assert.Equal(0, CharacterSave.instance.GetCR_Lock(3));
        Assert.Equal(2, CharacterSave.instance.GetCR());
        Assert.Equal("Locked", Sprite("CR3"));
        Assert.Equal(Find("CR2").transform.position, Find("Cover").transform.position);
    }

    [Fact]
    public void PickingAnOwnedCharacterPlaysAndBackAndTheAKeyGoHome()
    {
        CharacterSave.instance.SetCR_Lock(3);
        Do("scene Store", "tap CR3", "frames 1");
        Assert.Equal(3, CharacterSave.instance.GetCR());
        Assert.NotNull(GamePlayController.instance);
        Assert.NotNull(Find("Ball"));

        Do("scene Store", "tap Back", "frames 1");
        Assert.NotNull(Find("PlayButton"));
        // The key counts only for the frame the command runs in, since the engine clears keys at
        // the end of each frame.
        Do("scene Store", "key A", "frames 1");
        Assert.NotNull(Find("PlayButton"));
        Assert.Null(Find("Store"));
    }

    [Fact]
    public void TheAdAndTheYKeyAddCoinsAndTheCounterShowsThem()
    {
        // The stub ad reports every video as watched, so the 1000 coins come within the tap's
        // frame.
        Do("scene Store", "tap Ad");
        Assert.Equal(1000, CoinController.instance.GetCoinFromDevice());
        Do("key Y", "frames 1");
        Assert.Equal(2000, CoinController.instance._coin);
        Assert.Equal("2000", Find("Coins").GetComponent<Text>().text);
    }

    [Fact]
    public void CharacterSavesStartWithCharacterOneAndOneCopyOfEachSingletonSurvivesAReload()
    {
        Do("frames 1");
        Assert.Equal(1, CharacterSave.instance.GetCR());
        // Fourteen flags, of which only character one starts unlocked.
        Assert.Equal(new[] { true }.Concat(Enumerable.Repeat(false, 13)), CharacterSave.instance.IsUnlockCR);
        Assert.True(PlayerPrefs.HasKey(CharacterSave.CR14));

        var kept = CharacterSave.instance;
        CharacterSave.instance.SetCR_Lock(5);
        // Two scene loads rebuild the HomeScreen singletons twice; Assert.Single below shows only
        // one copy of each stays active.
        Do("scene Store", "scene HomeScreen", "frames 1");
        Assert.Same(kept, CharacterSave.instance);
        Assert.True(CharacterSave.instance.IsUnlockCR[4]);
        foreach (var type in new[] { typeof(BGSound), typeof(CoinController), typeof(CharacterSave), typeof(HighScoreController), typeof(Tutorial_FirstTime) })
        {
            Assert.Single(UnityEngine.Object.FindObjectsOfType(type));
        }
    }

    [Fact]
    public void HighScoreAndTutorialFlagStartUnsetAndKeepWhatIsSet()
    {
        Do("frames 1");
        Assert.Equal(0, HighScoreController.instance.GetHSFromDevice());
        Assert.False(Tutorial_FirstTime.instance.Already_Tutorial_FirstTime());

        HighScoreController.instance.SetHSToDevice(42);
        Tutorial_FirstTime.instance.Show_Tutorial_FirstTime();
        Restart();
        Do("frames 1");
        Assert.Equal(42, HighScoreController.instance._hs);
        Assert.True(Tutorial_FirstTime.instance.Already_Tutorial_FirstTime());
    }

    [Fact]
    public void EachItemReactsToTheBallAndLasersAndBounceGoNextTurn()
    {
        // Twenty-six frames let the items settle on their row before the ball touches them.
        Do("scene GamePlay", "frames 26", "touch Ball IncreaseBall", "touch Ball Coin");
        Assert.Equal(1, Player.instance.temp_numberclone);
        Assert.Equal(1, CoinController.instance.GetCoinFromDevice());
        Assert.Null(Find("IncreaseBall"));
        Assert.Null(Find("Coin"));

        var bomb = Find("BoomItem").transform.position;
        Do("touch Ball BoomItem");
        var explosion = Find("Explosion(Clone)").transform;
        Assert.Same(IBAC.instance.item_group, explosion.parent);
        Assert.Equal(bomb, explosion.position);
        Assert.Null(Find("BoomItem"));

        Do("touch Ball LaserItem_Horizontal");
        // Horizontal beams start at x ±1000 on the item's row (y 270); vertical ones at the
        // vertical item's x 225 and y ±1200.
        Assert.Equal(new[] { (1000f, 270f, 1), (-1000f, 270f, -1) },
            Beams<LaserBeam_Horizontal>().Select(b => (b.transform.localPosition.x, b.transform.localPosition.y, b.direction)));
        Do("touch Ball LaserItem_Vertical");
        Assert.Equal(new[] { (225f, 1200f, 1), (225f, -1200f, -1) },
            Beams<LaserBeam_Vertical>().Select(b => (b.transform.localPosition.x, b.transform.localPosition.y, b.direction)));
        Do("touch Ball BounceItem");
        Assert.True(Find("BounceItem").GetComponent<Item>().isDestroyNextTurn);
        Assert.NotNull(Find("LaserItem_Horizontal"));

        // The turn count rising ends the turn, and the three items hit this turn go only then.
        Do("score");
        Assert.Null(Find("LaserItem_Horizontal"));
        Assert.Null(Find("LaserItem_Vertical"));
        Assert.Null(Find("BounceItem"));
    }

    [Fact]
    public void AnItemAtTheDeadLineGoesWithNoReward()
    {
        Do("scene GamePlay", "touch Coin DeadLine");
        Assert.Null(Find("Coin"));
        Assert.Equal(0, CoinController.instance.GetCoinFromDevice());
    }

    [Fact]
    public void ItemsSlideOneRowPerScoreRise()
    {
        Do("scene GamePlay", "frames 26");
        Assert.Equal(270f, Find("Coin").transform.localPosition.y);
        // Set directly, as the "score" command adds only one.
        GamePlayController.instance.score_int += 3;
        Do("frames 60");
        Assert.Equal(140f, Find("Coin").transform.localPosition.y);
    }

    [Fact]
    public void BeamsCrossTheBoardAndGoPastTheirEdge()
    {
        Do("scene GamePlay", "frames 26", "touch Ball LaserItem_Horizontal", "frames 1");
        // New beams miss the frame they are made in and first move in the next, at 2000 × 0.02 =
        // 40 a frame: 1000 becomes 960. After 61 more, 960 − 2440 = −1480.
        Assert.Equal(new[] { 960f, -960f }, Beams<LaserBeam_Horizontal>().Select(b => b.transform.localPosition.x));
        Do("frames 61");
        Assert.Equal(new[] { -1480f, 1480f }, Beams<LaserBeam_Horizontal>().Select(b => b.transform.localPosition.x));
        Do("frames 1");
        Assert.Empty(Beams<LaserBeam_Horizontal>());

        Do("touch Ball LaserItem_Vertical", "frames 79");
        // The touch frame adds no movement, so 79 frames take 1200 to 1200 − 79 × 40 = −1960.
        Assert.Equal(new[] { -1960f, 1960f }, Beams<LaserBeam_Vertical>().Select(b => b.transform.localPosition.y));
        Do("frames 1");
        Assert.Empty(Beams<LaserBeam_Vertical>());
    }

    [Fact]
    public void TheSeventhSkillBeamCallsThePlayerBack()
    {
        Do("scene GamePlay", "skill");
        for (var i = 1; i <= 6; i++) Do($"touch SkillBeam{i} Brick");
        Assert.Equal(6, Skill.instance.count);
        Assert.False(Player.instance.image.enabled);
        Assert.False(ShotArea.instance.IsReadyCatch);

        Do("frames 60");
        Assert.Equal(7, Skill.instance.count);
        Assert.True(Player.instance.image.enabled);
        Assert.True(Player.instance.isCallBack);
        Assert.True(ShotArea.instance.IsReadyCatch);

        // A beam that hits an enemy in the frame it passes the top counts once.
        Do("skill", "frames 49", "touch SkillBeam1 Brick");
        Assert.Equal(7, Skill.instance.count);
    }

    [Fact]
    public void BackgroundsFitTheScreen()
    {
        Do("frames 1");
        Assert.True(Find("BG916").activeSelf);
        // GameObject.Find sees only active objects, so null means BG34 is inactive or gone.
        Assert.Null(Find("BG34"));
        var shown = new SortedSet<string>();
        // Each reload draws the background anew, giving all three many chances to show.
        for (var i = 0; i < 60; i++)
        {
            Do("scene HomeScreen");
            shown.Add(Sprite("Background"));
        }
        Assert.Equal(new[] { "Background1", "Background2", "Background3" }, shown);

        // 768 × 1024 is a 3:4 screen, so BG34 takes the place of BG916.
        Do("screen 768 1024", "frames 1");
        Assert.True(Find("BG34").activeSelf);
        Assert.Null(Find("BG916"));
    }

    [Fact]
    public void PlayButtonLinesFollowTheCornersAndTheExplosionPlaysWhilePaused()
    {
        Do("frames 1");
        var play = Find("PlayButton").GetComponent<PlayButton>();
        play.TopLeft.localPosition = new Vector3(-250, 100, 0);
        // The lines follow the moved corner only after a frame has run.
        Do("frames 1");
        Assert.Equal(play.TopLeft.position, play.Line_Left.GetPosition(0));
        Assert.Equal(play.BotLeft.position, play.Line_Left.GetPosition(1));
        Assert.Equal(play.TopRight.position, play.Line_Right.GetPosition(0));
        Assert.Equal(play.BotRight.position, play.Line_Right.GetPosition(1));

        Do("scene GamePlay", "frames 26", "touch Ball BoomItem", "frames 5");
        var explosion = Find("Explosion(Clone)").GetComponent<ParticleSystem>();
        Assert.Equal(0f, explosion.time);
        // The "pause" frame and four more make five frames of unscaled time: 5 × 0.02 = 0.1
        // seconds.
        Do("pause", "frames 4");
        Assert.Equal(5 * Time.frameStep, explosion.time, 5);
    }
}
