/*
 * Stores and restores a game in PlayerPrefs as text. Each card is written as sprite path, suit,
 * number and face flag, joined by '+' and ended by '-'. Hands and deck are runs of such entries.
 * Each pole is written as its name, '*', then its lower and upper card (or a bare '-' for an empty
 * place), ended by ';'. nLoad rebuilds cards with TheCard.Create into GameLogic's containers, so
 * GameLogic.Init must run first, and nClear removes every key nSave writes.
 */
using UnityEngine;
using Durak;

public class Save : MonoBehaviour{
	
    // Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	  
	}

    public static void nSave(){
        // Nothing is written once GameLogic.gameover is 1.
        if(GameLogic.gameover==1){
            return;
        }
        string handcards = string.Empty, komcards = string.Empty, kol = string.Empty, pol = string.Empty;
        foreach(TheCard file in GameLogic.myHand.Cards) {
                // The player's cards are always saved as face up, whatever their flag; bool
                // formats as "True" or "False", and nLoad compares against "True".
                handcards+=file.spriteFile + "+" + file.suit + "+" + file.number + "+" + true + "-";
        }
        foreach(TheCard file in GameLogic.compHand.Cards) {
                komcards += file.spriteFile + "+" + file.suit + "+" + file.number + "+" + file.isFace + "-";
        }
        foreach(TheCard file in GameLogic.koloda.Cards) {
            kol += file.spriteFile + "+" + file.suit + "+" + file.number + "+" + file.isFace + "-";
        }
        // Сохраняем карты
        GameObject[] Poles = GameObject.FindGameObjectsWithTag("pole");
        foreach(GameObject gom in Poles) {
            Pole p = gom.GetComponent<Pole>();
            pol += gom.name + '*';
            if(p.HasBelow) {
                TheCard cb = p.belowCard;
                pol += cb.spriteFile + "+" + cb.suit + "+" + cb.number + "+" + cb.isFace + "-";
            } else {
                // A pole with only a lower card writes name, '*', the card, then '-' and ';';
                // splitting on '-' on load yields the card and two empty strings, which are
                // skipped.
                pol += '-';
            }
            if(p.HasAbove) {
                TheCard cb = p.aboveCard;
                pol += cb.spriteFile + "+" + cb.suit + "+" + cb.number + "+" + cb.isFace + "-";
            } else {
                pol += '-';
            }
            pol += ';';
        }
        
        PlayerPrefs.SetString("myhand", handcards);
        PlayerPrefs.SetString("comphand", komcards);
        PlayerPrefs.SetString("koloda", kol);
        PlayerPrefs.SetString("pole_str", pol);
        PlayerPrefs.SetInt("whomove", GameLogic.whomove);
        PlayerPrefs.SetInt("beat", GameLogic.beat);
        PlayerPrefs.SetInt("walk",GameLogic.walk);
        int tt;
        if(GameLogic.touchOn){
            tt=1;
        }else{
            tt=0;
        }
        PlayerPrefs.SetInt("touch_on",tt);

    }
    
    /// <summary>
    /// beat and touch_on are not checked; nLoad falls back to -1 and 1 for them.
    /// </summary>
    public static bool nHasSave(){
        if(PlayerPrefs.HasKey("myhand")
           && PlayerPrefs.HasKey("comphand")
           && PlayerPrefs.HasKey("koloda")
           && PlayerPrefs.HasKey("pole_str")
           && PlayerPrefs.HasKey("whomove")
           && PlayerPrefs.HasKey("walk")){
            return true;
        }else{
            return false;
        }
    }

    public static bool nLoad(){
        string handcards = PlayerPrefs.GetString("myhand", string.Empty);
        string komcards = PlayerPrefs.GetString("comphand", string.Empty);
        string kol = PlayerPrefs.GetString("koloda", string.Empty);
        string pol = PlayerPrefs.GetString("pole_str", string.Empty);
        GameLogic.whomove = PlayerPrefs.GetInt("whomove", 1);
        GameLogic.beat = PlayerPrefs.GetInt("beat", -1);
        GameLogic.walk = PlayerPrefs.GetInt("walk", 1);
        int tt = PlayerPrefs.GetInt("touch_on", 1);
        GameLogic.touchOn = (tt==1);

        string[] myhands = handcards.Split('-');
        foreach(string file in myhands) {
            if(file != string.Empty) {
                string[] fil = file.Split('+');
                string sp = fil[0];
                string suit = fil[1];
                // A malformed entry makes int.Parse or the index into fil throw, which stops the
                // load part way.
                int num = int.Parse(fil[2]);
                bool isf = fil[3] == "True";
                GameLogic.myHand.AddStat(TheCard.Create(sp, suit, num, isf));
            }
        }
        string[] komhands = komcards.Split('-');
        foreach(string file in komhands) {
            if(file != string.Empty) {
                string[] fil = file.Split('+');
                string sp = fil[0];
                string suit = fil[1];
                int num = int.Parse(fil[2]);
                bool isf = fil[3] == "True";
                GameLogic.compHand.AddStat(TheCard.Create(sp, suit, num, isf));
            }
        }
        string[] koloda = kol.Split('-');
        // The first deck entry is laid apart with AddDownCard, which also sets TheCard.Trump;
        // nSave writes Koloda.Cards in list order.
        if(koloda[0] != string.Empty){
            string file=koloda[0];
            if(file != string.Empty) {
                string[] fil = file.Split('+');
                string sp = fil[0];
                string suit = fil[1];
                int num = int.Parse(fil[2]);
                bool isf = fil[3] == "True";
                GameLogic.koloda.AddDownCard(TheCard.Create(sp, suit, num, isf));
            }
        }
        // The remaining deck entries are stacked with AddStat.
        for(int i=1; i<koloda.Length; i++){
            string file=koloda[i];
            if(file != string.Empty) {
                string[] fil = file.Split('+');
                string sp = fil[0];
                string suit = fil[1];
                int num = int.Parse(fil[2]);
                bool isf = fil[3] == "True";
                GameLogic.koloda.AddStat(TheCard.Create(sp, suit, num, isf));
            }
        }
        //Format:
        //Pole_name*TheCard1-TheCard2;
        bool yes=false;
        string[] polya = pol.Split(';');
        foreach(string file in polya) {
            if(file != string.Empty) {
                // [0] - name of pole
                // [1] - carty pole
                string[] polecarta = file.Split('*');

                string polename=polecarta[0];

                // Добавляем карты поля
                string[] carta = polecarta[1].Split('-');
                foreach(string file1 in carta) {
                    if(file1 != string.Empty) {
                        string[] fil = file1.Split('+');
                        string sp = fil[0];
                        string suit = fil[1];
                        int num = int.Parse(fil[2]);
                        bool isf = fil[3] == "True";

                        // AddCard fills the lower place first, so replaying the saved order
                        // (lower, then upper) restores both places.
                        Pole pm = GameObject.Find(polename).GetComponent<Pole>();
                        pm.AddCard(TheCard.Create(sp, suit, num, isf),0.1f);
                        // Set when at least one pole card was loaded; it decides below whether the
                        // skip button appears.
                        yes=true;
                    }
                }
            }
        }
        // AddStat placed hand cards by count alone; NormalStat arranges them into rows.
        GameLogic.myHand.NormalStat();
        GameLogic.compHand.NormalStat();
        // beat takes precedence over walk when choosing the prompt.
        if (GameLogic.beat == 1){
            Person.single.say_beatOff(1F);
            ButtonTake.Show();
        } else if (GameLogic.walk == 1){
            Person.single.say_youMove(1F);
            if(yes){
                ButtonSkip.Show();
            }
        }
        // Always returns true; bad data ends in an exception instead.
        return true;
    }

    public static void nClear(){
        PlayerPrefs.DeleteKey("myhand");
        PlayerPrefs.DeleteKey("comphand");
        PlayerPrefs.DeleteKey("koloda");
        PlayerPrefs.DeleteKey("pole_str");
        PlayerPrefs.DeleteKey("whomove");
        PlayerPrefs.DeleteKey("beat");
        PlayerPrefs.DeleteKey("walk");
        PlayerPrefs.DeleteKey("touch_on");
    }
}
