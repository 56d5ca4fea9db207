using System;
using System.IO;
using System.Linq;
using Durak;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the host's own scenes as a player does, with the settings file of the tests.
/// </summary>
static class Player
{
    static StringWriter output;

    static Player()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(Path.GetTempPath(), "game-tests-prefs.json"));
        Host.Register();
    }

    /// <summary>A new run of the program: settings and saved game are kept only if asked.</summary>
    public static void NewRun(string lang = "en_US.UTF-8", bool keepPrefs = false, int width = 1280, int height = 720)
    {
        Environment.SetEnvironmentVariable("LANG", lang);
        if (!keepPrefs) PlayerPrefs.DeleteAll();
        Screen.width = width;
        Screen.height = height;
        output = new StringWriter();
        Console.SetOut(output);
        UnityEngine.Random.InitState(22);
        // The game's statics start a new process cleared.
        GameLogic.flag_withoutScoringAPoint = false;
        GameLogic.touchOn = false;
        Engine.Restart(0);
    }

    public static void Do(params string[] commands)
    {
        int from = Output.Length;
        foreach (string c in commands) Host.Run(c);
        Assert.DoesNotContain("rror", Output.Substring(from));
    }

    public static string Output { get { return output.ToString(); } }

    /// <summary>
    /// A saved game, in Save's format, continued in a new run. Cards are written "k6", "ch14";
    /// the deck's first card lies under it; table slots as "pole1:k6/k9".
    /// </summary>
    public static void Continue(string my, string comp, string deck, int walk, string table = "", string lang = "en_US.UTF-8")
    {
        NewRun(lang);
        PlayerPrefs.SetString("myhand", Cards(my));
        PlayerPrefs.SetString("comphand", Cards(comp));
        PlayerPrefs.SetString("koloda", Cards(deck));
        string poles = string.Empty;
        foreach (string slot in table.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            string[] p = slot.Split(':');
            poles += p[0] + "*" + Cards(p[1].Replace('/', ' ')) + ";";
        }
        PlayerPrefs.SetString("pole_str", poles);
        PlayerPrefs.SetInt("whomove", 1);
        PlayerPrefs.SetInt("walk", walk);
        PlayerPrefs.SetInt("beat", -walk);
        Do("wait 1.1", "scene Game", "wait 0.2");
    }

    static string Cards(string cards)
    {
        string s = string.Empty;
        foreach (string c in cards.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            string suit = c.TrimEnd("0123456789".ToCharArray());
            s += "Cards/" + c + "+" + suit + "+" + c.Substring(suit.Length) + "+True-";
        }
        return s;
    }

    public static string Names(Hand hand) { return string.Join(" ", hand.Cards.Select(c => c.suit + c.number)); }

    public static string Table()
    {
        return string.Join(" ", GameObject.FindGameObjectsWithTag("pole").Select(o => o.GetComponent<Pole>())
            .Where(p => p.HasBelow).Select(p => p.name + ":" + p.belowCard.suit + p.belowCard.number + (p.HasAbove ? "/" + p.aboveCard.suit + p.aboveCard.number : "")));
    }

    public static bool Shown(string name) { return GameObject.Find(name) != null; }

    public static T Get<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }
}
