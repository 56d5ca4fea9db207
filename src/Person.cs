using UnityEngine;
using System.Collections;

/// <summary>
/// The opponent: says a PersonTalk line for each moment of the game and shows the speech bubble.
/// single is set in Awake, since InitGame.Start reads it before this Start runs.
/// </summary>
public class Person : MonoBehaviour
{
    public static Person single;
    public bool newGame;
    public PersonTalk talk;
    public GameObject message;
    public UILabel message_label;

    void Awake()
    {
        single = this;
    }

    /// <summary>
    /// Runs once the game is dealt or restored; a restored game is already prompted by Save.nLoad.
    /// </summary>
    public void Start2()
    {
        if (newGame)
        {
            Say(talk.Say1);
        }
    }

    void Say(System.Action line)
    {
        line();
        message.SetActive(true);
    }

    void SayResult(System.Action line, string text)
    {
        message_label.text = text;
        Say(line);
    }

    public void Say_yourMove()
    {
        Say(talk.Say2);
    }

    public void say_youMove(float sec)
    {
        StartCoroutine(say_later(talk.Say2, sec));
    }

    public void say_beatOff(float sec)
    {
        StartCoroutine(say_later(talk.Say3, sec));
    }

    IEnumerator say_later(System.Action line, float sec)
    {
        yield return new WaitForSeconds(sec);
        Say(line);
    }

    public void Say_youWin()
    {
        SayResult(talk.Say4, Words.you_win);
    }

    /// <summary>
    /// The computer won.
    /// </summary>
    public void Say_lalala()
    {
        SayResult(talk.Say5, Words.game_over);
    }

    /// <summary>
    /// A draw.
    /// </summary>
    public void Say_nanana()
    {
        SayResult(talk.Say6, Words.dead_heat);
    }

    public void Say_onceMore()
    {
        Say(talk.Say7);
    }

    public void HideMessage()
    {
        message.SetActive(false);
    }
}
