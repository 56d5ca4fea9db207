/*
 * Scene controller for the card game. Awake publishes the instance in the static one and sizes
 * LeanTween. Start either restores a saved game through Save or builds a shuffled deck and deals.
 * Update maps Escape to the pause toggle, or after game over to loading scene 0. Static GameOver
 * and menuPause reach the scene objects through one, so they need Awake to have run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Durak;

public class InitGame : MonoBehaviour {
    /// <summary>
    /// TheCard.Create instantiates this prefab through InitGame.one, so no card can be made before
    /// Awake.
    /// </summary>
    public GameObject prefabCard;
    public Hand myHand, compHand;
    public Koloda koloda;
    public Sbros sbros;
    public GameObject menu_go, menu_end_game;
    /// <summary>
    /// When true, CreateCards yields 52 cards with numbers 2 to 14; otherwise it yields 36 cards
    /// with numbers 6 to 14.
    /// </summary>
    public bool _52_cards = true;
    private bool first = true;

    public static InitGame one=null;
    public static void GameOver(){
        // Does nothing when GameLogic.gameover is 1.
        if(GameLogic.gameover!=1){
            // The saved game is erased, so the next Start deals anew instead of loading.
            Save.nClear();
            // The pause menu and the pause button move to x = -1300, the spot menuPause uses to
            // hide the menu, while the end-game menu slides to the centre over 1 second after a 2
            // second delay.
            one.menu_go.transform.localPosition = new Vector3(-1300, 0, 0);
            ButtonPause.one.transform.localPosition = new Vector3(-1300, 0, 0);
            LeanTween.moveLocal(one.menu_end_game, Vector3.zero, 1).setEase(LeanTweenType.easeInOutSine).setDelay(2F);
            // говорит еще партию
            one.say_onceMore(3);
        }
    }
    private void say_onceMore(float sec){
        // WaitForSeconds follows Time.timeScale, so while menuPause has the game paused this line
        // is held back.
        StartCoroutine(say_onceMore_cor(sec));
    }
    private IEnumerator say_onceMore_cor(float sec){
        yield return new WaitForSeconds(sec);
        Person.single.Say_onceMore();
    }

    public static bool isMenu=false;
    private static bool bufffortakebtn = false;
    /// <summary>
    /// Each call flips the state. Pausing shows the menu at the origin and sets timeScale to 0;
    /// resuming restores timeScale 1 and full AudioListener volume.
    /// </summary>
    public static void  menuPause(){
        isMenu = !isMenu;
        ButtonPause.isEnabled = !isMenu;
        if(isMenu){
            one.menu_go.transform.localPosition = new Vector3(0f, 0f, 0f);
            Time.timeScale = 0f;
        }else{
            Time.timeScale = 1f;
            AudioListener.volume = 1f;
            one.menu_go.transform.localPosition = new Vector3(-1300, 0, 0);
        }
    }

	void Awake(){
        // Room for up to 1200 tweens is set up before any card animation can start.
        LeanTween.init(1200);
        one = this;
	}

	// Use this for initialization
	void Start () {
        // Static isMenu and the time scale outlive a scene reload, so both are reset here.
        Time.timeScale=1f;
        isMenu = false;
        // The card back must be loaded before any TheCard.Create, because Create shows it on
        // face-down cards.
        TheCard.SetSpriteRub("Cards/shirt1");

        // GameLogic gets the hands, deck and pile first, since both the load and the deal below
        // use GameLogic's static references.
        GameLogic.Init(myHand, compHand, koloda, sbros, this);

        // A save counts as present only when all six keys checked by Save.nHasSave exist.
        bool hassave = Save.nHasSave();
        if(hassave){
            Person.single.newGame = false;
            Save.nLoad();
        }else{
            Person.single.newGame = true;
            GameLogic.CreateKoloda();
            GameLogic.RazdaemStart();
        }
        Person.single.Start2();
	}
	
	// Update is called once per frame
	void Update () {
        if(Input.GetKeyDown(KeyCode.Escape)){
            if(GameLogic.gameover==1){
                Application.LoadLevel(0);
            }else{
                menuPause();
            }
        }
    }
    /// <summary>
    /// The ace is created with number 14, so it outranks the king (13) in TheCard's number
    /// comparisons; every card starts face down.
    /// </summary>
    public List<TheCard> CreateCards(){
        List<TheCard> res = new List<TheCard>();
        res.Add(TheCard.Create("Cards/c1", "k", 14, false));
        if(_52_cards){
            res.Add(TheCard.Create("Cards/c12", "k", 2, false));
            res.Add(TheCard.Create("Cards/c13", "k", 3, false));
            res.Add(TheCard.Create("Cards/c14", "k", 4, false));
            res.Add(TheCard.Create("Cards/c15", "k", 5, false));
        }
        res.Add(TheCard.Create("Cards/c16", "k", 6, false));
        res.Add(TheCard.Create("Cards/c17", "k", 7, false));
        res.Add(TheCard.Create("Cards/c18", "k", 8, false));
        res.Add(TheCard.Create("Cards/c19", "k", 9, false));
        res.Add(TheCard.Create("Cards/c110", "k", 10, false));
        res.Add(TheCard.Create("Cards/valet_cresti", "k", 11, false));
        res.Add(TheCard.Create("Cards/dama_cresti", "k", 12, false));
        res.Add(TheCard.Create("Cards/corol_cresti", "k", 13, false));
        res.Add(TheCard.Create("Cards/c2", "ch", 14, false));
        if(_52_cards){
            res.Add(TheCard.Create("Cards/c22", "ch", 2, false));
            res.Add(TheCard.Create("Cards/c23", "ch", 3, false));
            res.Add(TheCard.Create("Cards/c24", "ch", 4, false));
            res.Add(TheCard.Create("Cards/c25", "ch", 5, false));
        }
        res.Add(TheCard.Create("Cards/c26", "ch", 6, false));
        res.Add(TheCard.Create("Cards/c27", "ch", 7, false));
        res.Add(TheCard.Create("Cards/c28", "ch", 8, false));
        res.Add(TheCard.Create("Cards/c29", "ch", 9, false));
        res.Add(TheCard.Create("Cards/c210", "ch", 10, false));
        res.Add(TheCard.Create("Cards/valet_chervi", "ch", 11, false));
        res.Add(TheCard.Create("Cards/dama_chervi", "ch", 12, false));
        res.Add(TheCard.Create("Cards/corol_chervi", "ch", 13, false));
        res.Add(TheCard.Create("Cards/c3", "b", 14, false));
        if(_52_cards){
            res.Add(TheCard.Create("Cards/c31", "b", 2, false));
            res.Add(TheCard.Create("Cards/c33", "b", 3, false));
            res.Add(TheCard.Create("Cards/c34", "b", 4, false));
            res.Add(TheCard.Create("Cards/c35", "b", 5, false));
        }
        res.Add(TheCard.Create("Cards/c36", "b", 6, false));
        res.Add(TheCard.Create("Cards/c37", "b", 7, false));
        res.Add(TheCard.Create("Cards/c38", "b", 8, false));
        res.Add(TheCard.Create("Cards/c39", "b", 9, false));
        res.Add(TheCard.Create("Cards/c310", "b", 10, false));
        res.Add(TheCard.Create("Cards/valet_bubi", "b", 11, false));
        res.Add(TheCard.Create("Cards/dama_bubi", "b", 12, false));
        res.Add(TheCard.Create("Cards/corol_bubi", "b", 13, false));
        res.Add(TheCard.Create("Cards/c4", "p", 14, false));
        if(_52_cards){
            res.Add(TheCard.Create("Cards/c41", "p", 2, false));
            res.Add(TheCard.Create("Cards/c43", "p", 3, false));
            res.Add(TheCard.Create("Cards/c44", "p", 4, false));
            res.Add(TheCard.Create("Cards/c45", "p", 5, false));
        }
        res.Add(TheCard.Create("Cards/c46", "p", 6, false));
        res.Add(TheCard.Create("Cards/c47", "p", 7, false));
        res.Add(TheCard.Create("Cards/c48", "p", 8, false));
        res.Add(TheCard.Create("Cards/c49", "p", 9, false));
        res.Add(TheCard.Create("Cards/c410", "p", 10, false));
        res.Add(TheCard.Create("Cards/valet_piki", "p", 11, false));
        res.Add(TheCard.Create("Cards/dama_piki", "p", 12, false));
        res.Add(TheCard.Create("Cards/corol_piki", "p", 13, false));

        // перемешиваем
        System.Random rng = new System.Random();
        // Fisher–Yates shuffle: position i, from the last down, swaps with a random index in 0..i
        // inclusive; for 36 cards the first swap picks from 0..35, and the last pass (i = 0) swaps
        // a card with itself.
        for(int i = res.Count - 1; i >= 0; i--){
            int rand = rng.Next(i + 1);
            TheCard mbuf = res[i];
            res[i] = res[rand];
            res[rand] = mbuf;
        }
        return res;
    }
}
