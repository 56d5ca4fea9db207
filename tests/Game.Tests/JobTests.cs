/*
 * Drives the whole game through Player as a user would. Each test starts a fresh run, or continues
 * a saved game written into the prefs file. It then feeds host commands such as waits, scene
 * changes, clicks, drags, keys and ads. Finally it checks scene names, GameLogic statics,
 * components found by object name and the sound lines printed to captured output. Tests run one at
 * a time, since all of them share static game state. Where a test needs Host.Run's result, or
 * expects an error line that Player.Do would reject, it calls Host.Run itself.
 */
using System.Linq;
using Durak;
using UnityEngine;
using Xunit;

/// <summary>One test a job, run as a player runs it.</summary>
public class JobTests
{
    [Fact]
    public void StartUpChoosesTheDeviceLanguageAndOpensTheMenuAfterOneSecond()
    {
        Player.NewRun("ru_RU.UTF-8");
        // Under ru_RU at the default 1280x720, the start camera size is 3.84, the same as at
        // 1024x768 below. At 0.9 s the Start scene still shows, with the loading dots turned to
        // -405 degrees or further. By 1.1 s the Menu scene has loaded.
        Assert.Equal(3.84f, Camera.main.orthographicSize, 3);
        Player.Do("wait 0.9");
        Assert.Equal("Start", Engine.sceneName);
        Assert.True(Words.IsLocalRU());
        Assert.True(GameObject.Find("LoadingDots").transform.eulerAngles.z <= -45 * 9);
        Player.Do("wait 0.2");
        Assert.Equal("Menu", Engine.sceneName);
    }

    [Fact]
    public void LabelsAndButtonsShowTheChosenLanguage()
    {
        // This continues a game with ch14 under a deck of two, k6 on pole1 and walk -1. The game
        // scene's labels, including the Take button's child label, must then read in German.
        Player.Continue("k10", "p7", "ch14 k2", -1, "pole1:k6", "de_DE.UTF-8");
        Assert.Equal("Pause", Player.Get<UILabel>("PauseLabel").text);
        Assert.Equal("Neu spielen", Player.Get<UILabel>("OnceMoreLabel").text);
        Assert.Equal("nehmen", GameObject.Find("ButtonTake").transform.GetChild(0).GetComponent<UILabel>().text);
        Player.Do("scene Settings", "wait 0.1");
        Assert.Equal("Einstellungen", Player.Get<UILabel>("SettingsLabel").text);
    }

    [Fact]
    public void SettingsSwitchAndSlideMusicAndSoundAndKeepThem()
    {
        Player.NewRun();
        Player.Do("wait 1.1", "scene Settings", "slide SliderMusic 0.3", "click ButtonSwitchMusic");
        // The click line shows that sound is still on when the music switch mutes the music.
        Assert.Contains("[sound] SoundClick: click", Player.Output);
        Assert.True(Player.Get<AudioSource>("MusicFonMy").mute);
        Player.Do("click ButtonSwitchSound", "wait 0.1");
        Assert.Equal("sound_off", Player.Get<UISprite>("ButtonSwitchSound").spriteName);

        // The second run keeps the prefs file. Pressing the music switch again prints no sound,
        // because sound stayed off. It unmutes the music and finds both the music volume and its
        // slider restored to 0.3.
        Player.NewRun(keepPrefs: true);
        Player.Do("wait 1.1", "scene Settings", "click ButtonSwitchMusic");
        Assert.DoesNotContain("[sound]", Player.Output);
        Assert.Equal(0.3f, Player.Get<AudioSource>("MusicFonMy").volume, 3);
        Assert.Equal(0.3f, Player.Get<UISlider>("SliderMusic").value, 3);
        Assert.False(Player.Get<AudioSource>("MusicFonMy").mute);
        Assert.True(Player.Get<AudioSource>("SoundClick").mute);
    }

    [Fact]
    public void NewGameDealsSixEachAndMovesAfterFourSeconds()
    {
        Player.NewRun();
        Player.Do("wait 1.1", "scene Game", "wait 3.9");
        // Fifty-two distinct suit and number pairs mean a full deck without repeats. More than 8
        // suit changes between neighbours in allCards mark it as shuffled rather than grouped by
        // suit.
        Assert.Equal(52, GameLogic.allCards.Select(c => c.suit + c.number).Distinct().Count());
        Assert.True(GameLogic.allCards.Zip(GameLogic.allCards.Skip(1), (a, b) => a.suit != b.suit).Count(x => x) > 8);
        // The trump is both allCards[0] and the face-up bottom card at koloda index 0. Dealing two
        // hands of six leaves 52 - 12 = 40 in the deck.
        TheCard trump = GameLogic.koloda.Cards[0];
        Assert.Same(GameLogic.allCards[0], trump);
        Assert.Equal(TheCard.Trump, trump.suit);
        Assert.True(trump.isFace);
        Assert.Equal(40, GameLogic.koloda.Count);
        Assert.Equal(6, GameLogic.myHand.Count);
        Assert.Equal(6, GameLogic.compHand.Count);
        Assert.All(GameLogic.myHand.Cards, c => Assert.True(c.isFace));
        Assert.All(GameLogic.compHand.Cards, c => Assert.False(c.isFace));
        Assert.Equal("", Player.Table());
        Assert.DoesNotContain("eng2", Player.Output);
        // By 5.0 s nobody has moved. By 5.2 s, either the computer has said eng2 (when walk is 1)
        // or a card lies on the table.
        Player.Do("wait 0.2");
        Assert.True(GameLogic.walk == 1 ? Player.Output.Contains("[sound] Person: eng2") : Player.Table() != "");
    }

    [Fact]
    public void PlayerAttacksComputerBeatsPlayerSkipsAndTheAttackerDrawsFirst()
    {
        Player.Continue("k6 b6 p13", "k9 b2 p14", "ch14 p2 p3 p4 p5", 1);
        // With walk 1 the player leads k6 on pole1. Within 0.6 s the computer beats it with k9,
        // its only k card.
        Player.Do("drag card-k-6 pole1", "wait 0.6");
        Assert.Equal("pole1:k6/k9", Player.Table());
        Assert.True(Player.Shown("ButtonSkip"));
        Player.Do("click ButtonSkip");
        Assert.Equal("", Player.Table());
        // Skip puts both cards into sbros and sets walk to -1.
        Assert.Equal(2, GameLogic.sbros.Count);
        Assert.Equal(-1, GameLogic.walk);
        Assert.False(Player.Shown("ButtonSkip"));
        Player.Do("wait 1.7");
        // Drawing from the end of the deck, the computer fills its two cards up to six with p5 p4
        // p3 p2 first. That leaves only the bottom card ch14 for the player, who ends with three.
        Assert.Equal("b2 p14 p5 p4 p3 p2", Player.Names(GameLogic.compHand));
        Assert.Equal("b6 p13 ch14", Player.Names(GameLogic.myHand));
    }

    [Fact]
    public void ComputerAttacksWithItsLowestCardAddsAndPlayerTakes()
    {
        Player.Continue("k6 p10 b10", "k9 p7 b7", "ch14 b11 b12 k11 k12 k13 k14 b14 p14 ch13 ch12", 1);
        // After k6 is beaten, the computer's hand must hold ch12 ch13 p14 b14 from the end of the
        // deck. It must then have led p7, one of its two lowest cards, on pole1.
        Player.Do("drag card-k-6 pole1", "wait 7.6");
        // Except keeps order, so the computer's hand must read exactly b7 ch12 ch13 p14 b14.
        Assert.Equal("p7 b7 ch12 ch13 p14 b14".Split(' ').Except(new[] { "p7" }), Player.Names(GameLogic.compHand).Split(' '));
        Assert.Equal("pole1:p7", Player.Table());
        Assert.True(Player.Shown("ButtonTake"));
        Player.Do("drag card-p-10 pole1", "wait 1");
        // The player's p10 covers p7, and the computer adds b7 on pole6.
        Assert.Equal("pole1:p7/p10 pole6:b7", Player.Table());
        Player.Do("click ButtonTake", "wait 1.5");
        Assert.Equal("", Player.Table());
        Assert.False(Player.Shown("ButtonTake"));
        // Once the k cards are filtered out, the player holds b10 from the start, then p7, p10 and
        // b7 taken from the table, in that order.
        Assert.Equal(new[] { "b10", "p7", "p10", "b7" }, Player.Names(GameLogic.myHand).Split(' ').Where(c => !c.StartsWith("k")));
    }

    [Fact]
    public void GameEndsWhenDeckAndAHandAreEmpty()
    {
        // The player's only card, k6, is played with an empty deck. That ends the game with a win
        // message, deletes the saved game and turns touch off.
        Player.Continue("k6", "k9 k10", "", 1);
        Player.Do("drag card-k-6 pole1", "wait 7.6");
        Assert.Equal(Words.you_win, Player.Get<UILabel>("MessageLabel").text);
        Assert.False(Save.nHasSave());
        Assert.False(GameLogic.touchOn);
        Player.Do("wait 3.1");
        // Comparing as strings hides float differences under 0.005 while the end-game menu settles
        // at its parent's origin.
        Assert.Equal(Vector3.zero.ToString(), GameObject.Find("MenuEndGame").transform.localPosition.ToString());
        Assert.Contains("[sound] Person: eng7", Player.Output);
        Player.Do("key Escape");
        Assert.Equal("Start", Engine.sceneName);
    }

    [Fact]
    public void EscapeButtonsAndAdsPauseAndResume()
    {
        Player.NewRun();
        Player.Do("wait 1.1", "scene Game", "wait 1", "key Escape");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, GameObject.Find("MenuPause").transform.localPosition.x);
        Assert.False(Player.Get<UIButton>("ButtonPause").isEnabled);
        Player.Do("wait 5");
        // Five paused seconds leave the table empty and touch off, so the game has not moved.
        Assert.False(GameLogic.touchOn || Player.Table() != "");
        Player.Do("key Escape");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(-1300f, GameObject.Find("MenuPause").transform.localPosition.x);
        Player.Do("click ButtonPause");
        Assert.Equal(0f, Time.timeScale);
        // Resuming and then showing a banner, or later an interstitial, leaves time stopped, and
        // Alpha1 gives no rus1_1. Only a resume with no ad after it restores time scale 1,
        // listener volume 1 and the rus1_1 line.
        Player.Do("click ButtonReturnToGame", "banner", "key Alpha1");
        Assert.Equal(0f, Time.timeScale);
        Assert.DoesNotContain("rus1_1", Player.Output);
        Player.Do("click ButtonReturnToGame", "interstitial");
        Assert.Equal(0f, Time.timeScale);
        Player.Do("click ButtonReturnToGame", "key Alpha1");
        Assert.Equal(1f, AudioListener.volume);
        Assert.Contains("[sound] Person: rus1_1", Player.Output);
    }

    [Fact]
    public void GameIsSavedEachTurnAndContinuesInANewRun()
    {
        Player.NewRun();
        Player.Do("wait 1.1", "scene Game", "wait 4.2");
        // The state at 5.3 s, past the first move checked above, must come back card for card,
        // with the same walk, in a run that keeps the prefs.
        string my = Player.Names(GameLogic.myHand), comp = Player.Names(GameLogic.compHand), deck = Player.Names(GameLogic.koloda), table = Player.Table();
        int walk = GameLogic.walk;
        Player.NewRun(keepPrefs: true);
        Player.Do("wait 1.1", "scene Game", "wait 0.1");
        Assert.Equal(my, Player.Names(GameLogic.myHand));
        Assert.Equal(comp, Player.Names(GameLogic.compHand));
        Assert.Equal(deck, Player.Names(GameLogic.koloda));
        Assert.Equal(table, Player.Table());
        Assert.Equal(walk, GameLogic.walk);
    }

    [Fact]
    public void OpponentSpeaksInTheLanguageMovesHisMouthAndFollowsTheSoundVolume()
    {
        Player.NewRun("ru_RU.UTF-8");
        Player.Do("wait 1.1", "scene Game", "wait 0.1");
        // In Russian the opening line is rus1_1, with the mouth's say and smile bools set. Say has
        // cleared within a second.
        Assert.Contains("[sound] Person: rus1_1", Player.Output);
        Animator mouth = Player.Get<Animator>("Mouth");
        Assert.True(mouth.GetBool("say") && mouth.GetBool("smile"));
        Player.Do("wait 1");
        Assert.False(mouth.GetBool("say"));

        Player.NewRun();
        Player.Do("wait 1.1", "scene Settings", "slide SliderSound 0.4", "scene Game", "wait 0.1", "key Alpha1");
        // In English the opening line is eng1, and Alpha1 still plays rus1_1. The 0.4 from the
        // sound slider reaches the Person source's volume.
        Assert.Contains("[sound] Person: eng1", Player.Output);
        Assert.Contains("[sound] Person: rus1_1", Player.Output);
        Assert.Equal(0.4f, Player.Get<AudioSource>("Person").volume, 3);
    }

    [Fact]
    public void EscapeInTheMenuQuits()
    {
        Player.NewRun();
        Player.Do("wait 1.1");
        // Host.Run is called directly because its false result is checked. Escape in the menu also
        // sets Engine.hasQuit and prints Application.Quit.
        Assert.False(Host.Run("key Escape"));
        Assert.True(Engine.hasQuit);
        Assert.Contains("Application.Quit", Player.Output);
    }

    [Fact]
    public void CameraAndBackgroundFitTheScreen()
    {
        Player.NewRun(width: 720, height: 1280);
        // A portrait 720x1280 screen gives 5.12 / 0.5625 ≈ 9.10. A 1024x768 screen keeps 3.84
        // before the game scene. In the game scene it gives 5 × 4/3 ≈ 6.67, with the background
        // widened by 4/3.
        Assert.Equal(5.12f / (720f / 1280f), Camera.main.orthographicSize, 3);
        Player.NewRun(width: 1024, height: 768);
        Assert.Equal(3.84f, Camera.main.orthographicSize, 3);
        Player.Do("wait 1.1", "scene Game");
        Assert.Equal(5f * 4f / 3f, Camera.main.orthographicSize, 3);
        Assert.Equal(4f / 3f, GameObject.Find("Background").transform.localScale.x, 3);
    }

    [Fact]
    public void EffectsPlayTheirClipsUnlessSoundIsMuted()
    {
        Player.NewRun();
        Player.Do("wait 1.1", "scene Game");
        SoundsOfGame.Play1(); SoundsOfGame.Play2(); SoundsOfGame.Play3_long(); SoundsOfGame.PlayHint();
        SoundsOfGame.PlayErr(); SoundsOfGame.PlayWin(); SoundsOfGame.PlayWin2();
        // Sound lines print only at the end of a frame, so a short wait is needed before checking
        // them.
        Player.Do("wait 0.02");
        foreach (string clip in new[] { "fx1", "fx2", "fx3_long", "hint_snd", "err", "win", "win2" })
        {
            // The trailing newline makes each match exact, so the win2 line cannot satisfy win.
            Assert.Contains("[sound] SoundsOfGame: " + clip + "\n", Player.Output);
        }
        Player.Do("scene Settings", "click ButtonSwitchSound", "scene Game", "wait 0.1");
        SoundsOfGame.Play1();
        Player.Do("wait 0.02");
        // After sound is switched off, another Play1 prints nothing, so fx1 appears once, from the
        // first round.
        Assert.Single(Player.Output.Split('\n'), l => l.Contains("fx1"));
    }

    [Fact]
    public void TimedCommandsRunAfterTheirDelayInGameTime()
    {
        Player.Continue("k6", "k9", "ch14", 1);
        // Player.Do would reject the expected error line, so Host.Run is used here.
        SetTimeout.Set("Nope", 0);
        Host.Run("wait 0.1");
        Assert.Contains("Error: Unknow command : Nope", Player.Output);
        SetTimeout.Set("AppLoadMenu", 1f);
        // The timer counts only unpaused time. Running 0.5 s, pausing 2 s and running 0.4 s makes
        // 0.9 s, so the scene is still Game. The next 0.2 s passes the 1 s mark and loads Menu.
        Player.Do("wait 0.5", "key Escape", "wait 2", "key Escape", "wait 0.4");
        Assert.Equal("Game", Engine.sceneName);
        Player.Do("wait 0.2");
        Assert.Equal("Menu", Engine.sceneName);
    }
}
