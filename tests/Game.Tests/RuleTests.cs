/*
 * Tests the card rules and the game's scripted behaviour. Card rules are checked directly on
 * TheCard objects built from short codes. Each game test seeds a position with Player.Continue,
 * drives input and timed waits with Player.Do, and then asserts the table, the hands and the
 * buttons. TheCard.Trump and the GameLogic collections are static, so each test sets its own trump
 * or position rather than relying on an earlier test.
 */
using System.Collections.Generic;
using System.Reflection;
using Durak;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths the jobs rest on.</summary>
public class RuleTests
{
    /// <summary>
    /// Builds a card from a code made of letters followed by digits. For example, "ch10" trims its
    /// digits to give suit "ch", and the remaining "10" becomes number 10. A code with no digits
    /// makes int.Parse throw.
    /// </summary>
    static TheCard Card(string code)
    {
        TheCard card = new GameObject(code).AddComponent<TheCard>();
        card.suit = code.TrimEnd("0123456789".ToCharArray());
        card.number = int.Parse(code.Substring(card.suit.Length));
        return card;
    }

    [Theory]
    [InlineData("ch6", "k14", true)]
    [InlineData("k9", "k6", true)]
    [InlineData("k6", "k9", false)]
    [InlineData("p14", "k6", false)]
    [InlineData("k14", "ch6", false)]
    public void TrumpBeatsOtherSuitsAndOtherwiseOnlyAHigherCardOfTheSameSuit(string a, string b, bool beats)
    {
        // Trump is static shared state, so every case sets it before comparing the two cards.
        TheCard.Trump = "ch";
        Assert.Equal(beats, TheCard.AtakaYes(Card(a), Card(b)));
    }

    [Fact]
    public void HandSortsTrumpsFirstThenSpadesHeartsClubsDiamondsHighToLow()
    {
        TheCard.Trump = "b";
        List<TheCard> hand = new List<TheCard>();
        foreach (string c in "k6 b2 p14 ch10 b9 k14".Split(' ')) hand.Add(Card(c));
        // With trump "b", the trump cards come first (b9 before b2). Each other suit is then
        // listed high to low in the fixed order the expected string shows.
        hand.Sort(TheCard.sortInHand);
        Assert.Equal("b9 b2 p14 ch10 k14 k6", string.Join(" ", hand.ConvertAll(c => c.suit + c.number)));
    }

    [Fact]
    public void DropsAreTakenOnlyWhereTheRulesAllow()
    {
        Player.Continue("k6 b7 p6", "k9 b2 p14", "ch14 p2", 1);
        // The drop of b7 onto pole2 and the drop of p6 onto the occupied pole1 are both refused.
        // The same p6 is then accepted on pole2.
        Player.Do("drag card-k-6 pole1", "drag card-b-7 pole2", "drag card-p-6 pole1", "wait 0.5");
        Assert.Equal("pole1:k6/k9", Player.Table());
        Assert.Equal("b7 p6", Player.Names(GameLogic.myHand));
        Player.Do("drag card-p-6 pole2");
        Assert.Equal("pole1:k6/k9 pole2:p6/p14", Player.Table());

        Player.Continue("k6 k10 p12 ch2", "p7", "ch14 k2", -1, "pole1:k8");
        // Neither k6 nor p12 is allowed to cover k8, so the table stays unchanged.
        Player.Do("drag card-k-6 pole1", "drag card-p-12 pole1", "wait 0.5");
        Assert.Equal("pole1:k8", Player.Table());
        Player.Do("drag card-ch-2 pole1");
        // Only ch2 is accepted as a cover. After that, the hand shrinks to three cards and sbros
        // holds two cards.
        Assert.Equal("k6 k10 p12", Player.Names(GameLogic.myHand));
        Assert.Equal(2, GameLogic.sbros.Count);
    }

    [Fact]
    public void ComputerBeatsWithItsLowestNonTrump()
    {
        Player.Continue("k6 p13", "k9 ch12 k7", "ch14 p2 p3", 1);
        Player.Do("drag card-k-6 pole1");
        Assert.Equal("pole1:k6/k7", Player.Table());
    }

    [Fact]
    public void ComputerHoldingOnlyTrumpsAttacksWithTheLowestAndAPlayerUnableToBeatTakes()
    {
        Player.Continue("k6 p10", "k9 ch12 ch10", "ch14", 1);
        // The waits split at the timing boundary. The table is unchanged 11.0 seconds after the
        // drag, and it clears by 11.2 seconds, when the taken card joins the hand.
        Player.Do("drag card-k-6 pole1", "wait 7.6");
        Assert.Equal("pole1:ch10", Player.Table());
        Assert.False(Player.Shown("ButtonTake"));
        Player.Do("wait 3.4");
        Assert.Equal("pole1:ch10", Player.Table());
        Player.Do("wait 0.2");
        Assert.Equal("", Player.Table());
        Assert.Equal("p10 ch10", Player.Names(GameLogic.myHand));
    }

    [Fact]
    public void ComputerThatGivesUpTakesWhenThePlayerSkipsOrHasNothingToAdd()
    {
        Player.Continue("b6 k6 p13", "k9 b2", "ch14 p2 p3", 1);
        Player.Do("drag card-b-6 pole1");
        Assert.True(Player.Shown("ButtonSkip"));
        Player.Do("click ButtonSkip");
        // Skipping makes the computer take b6, and the turn value stays at 1.
        Assert.Equal("k9 b2 b6", Player.Names(GameLogic.compHand));
        Assert.Equal(1, GameLogic.walk);

        Player.Continue("b6 p13", "k9 b2", "ch14 p2 p3", 1);
        Player.Do("drag card-b-6 pole1");
        Assert.Equal("k9 b2 b6", Player.Names(GameLogic.compHand));
    }

    [Fact]
    public void RoundThatClosesByItselfHidesItsButtonAndPassesTheTurnOnce()
    {
        Player.Continue("k6 p9 b13", "k9 p10 b2", "ch14 p2 p3", 1);
        Player.Do("drag card-k-6 pole1", "drag card-p-9 pole2");
        Assert.Equal("pole1:k6/k9 pole2:p9/p10", Player.Table());
        Assert.False(Player.Shown("ButtonSkip"));
        // After this wait, the turn value flips to -1 without any button being pressed.
        Player.Do("wait 3");
        Assert.Equal(-1, GameLogic.walk);

        Player.Continue("k10 b13", "p8 b2", "ch14 p2 p3", -1, "pole1:k8");
        Player.Do("drag card-k-10 pole1", "wait 3");
        Assert.Equal("pole1:k8/k10 pole6:p8", Player.Table());
        Assert.False(Player.Shown("ButtonTake"));
        Player.Do("wait 0.6");
        Assert.Equal("b13 k8 k10 p8", Player.Names(GameLogic.myHand));
    }

    [Theory]
    [InlineData("k6 p7", "k9", "game_over")]
    [InlineData("k6", "k9", "dead_heat")]
    public void LostAndDrawnGamesShowTheirLine(string my, string comp, string words)
    {
        Player.Continue(my, comp, "", 1);
        Player.Do("drag card-k-6 pole1", "wait 7.6");
        // Reflection reads the static Words field named by the data, so the label is compared
        // against whatever text that field holds.
        Assert.Equal(typeof(Words).GetField(words).GetValue(null), Player.Get<UILabel>("MessageLabel").text);
    }

    [Fact]
    public void SavedGameKeepsTableSlotsAndTheTrumpUnderTheDeck()
    {
        Player.Continue("k6 p10", "b7 ch9", "ch14 p2 k3", -1, "pole1:k8/k10 pole3:b12");
        Assert.Equal("pole1:k8/k10 pole3:b12", Player.Table());
        Assert.True(Player.Shown("ButtonTake"));
        // Clearing the trump before saving means the assertion after reloading can only pass if
        // the load restores it.
        TheCard.Trump = null;
        Save.nSave();
        Player.NewRun(keepPrefs: true);
        Player.Do("wait 1.1", "scene Game", "wait 0.2");
        Assert.Equal("pole1:k8/k10 pole3:b12", Player.Table());
        Assert.Equal("ch", TheCard.Trump);
        Assert.True(GameLogic.koloda.Cards[0].isFace);
        Assert.Equal("ch14 p2 k3", Player.Names(GameLogic.koloda));
        Assert.Equal("k6 p10", Player.Names(GameLogic.myHand));
    }

    [Fact]
    public void DeviceLanguageTheConfigDoesNotOfferFallsBackToItsFirst()
    {
        Player.NewRun("pl_PL.UTF-8");
        // Reflection reads the private static _localization field, which must end up as "EN" for a
        // device language the config doesn't offer.
        Assert.Equal("EN", typeof(Words).GetField("_localization", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
    }

    [Fact]
    public void VolumesAreClampedAndKept()
    {
        Player.NewRun();
        // Both slider values lie outside 0 to 1, so the asserts expect them clamped to 1 and 0.
        Player.Do("wait 1.1", "scene Settings", "slide SliderSound 1.4", "slide SliderMusic -0.5");
        Assert.Equal(1f, SoundClick.Volume);
        Assert.Equal(0f, MusicFonMy.Volume);
        Assert.Equal(1f, PlayerPrefs.GetFloat("SoundVolume"));
        // The 0.5 default makes a missing key fail, because the expected value is 0.
        Assert.Equal(0f, PlayerPrefs.GetFloat("MusicFonVolume", 0.5f));
    }
}
