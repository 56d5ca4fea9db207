/*
 * Runs a two-player card game between the player's hand and the computer's hand as shared static
 * state, with a deck, a discard pile and table slots found by the "pole" tag. Init must run before
 * CreateKoloda, which needs initGame; RazdaemStart then deals and picks the first attacker, and
 * Walk opens each turn, either enabling touch for the player or playing the computer's attack.
 * Computer replies and checks on the player's options follow until Beret hands the table to one
 * side or Sbrasivaem discards it; both refill hands through Razdaem, which schedules Walk again.
 * Later steps are scheduled by name strings through SetTimeout with delays.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Durak
{
    public class GameLogic
    {

        /// <summary>
        /// Every deal tops a hand up to this many cards.
        /// </summary>
        const int standartHandCount = 6;
        
        public static Hand myHand;
        public static Hand compHand;

        public static Koloda koloda;
        public static Sbros sbros;


        public static List<TheCard> allCards;

        public static InitGame initGame;

        /// <summary>
        /// walk is 1 while the player attacks and -1 while the computer does; every write in this
        /// class keeps beat at -walk, so beat == 1 marks the player as defender. Both stay 0 until
        /// a deal sets them.
        /// </summary>
        public static int beat;
        public static int walk;

        /// <summary>
        /// Gates the player's card dragging in GizmosController; it is cleared when a game end,
        /// pickup or discard is coming.
        /// </summary>
        public static bool touchOn;
        static List<TheCard> Buffer_comp_biem;
        /// <summary>
        /// Init sets 0; it becomes 1 when the game ends or the computer has nothing to attack with.
        /// </summary>
        public static int gameover;
        public static int whomove = 0;
        /// <summary>
        /// Set when the computer gives up defending; while set, the player may still add cards
        /// without an answer, and running out of additions makes the computer take the table
        /// instead of discarding it. Walk clears it when the player's turn starts.
        /// </summary>
        public static bool flag_withoutScoringAPoint = false;

        public static void Init(Hand myHand, Hand compHand, Koloda koloda, Sbros sbros, InitGame ig)
        {
            GameLogic.myHand = myHand;
            GameLogic.compHand = compHand;
            GameLogic.koloda = koloda;
            GameLogic.sbros = sbros;
            initGame = ig;

            gameover = 0;
        }

        public static void CreateKoloda()
        {
            allCards = initGame.CreateCards();
            // Throws on an empty card list, since the first card is read before the loop; that
            // card goes in through AddDownCard and all others through AddStat.
            TheCard lastCard = allCards[0];
            koloda.AddDownCard(lastCard);
            for (int i = 1; i < allCards.Count; i++)
            {
                koloda.AddStat(allCards[i]);
            }
        }

        /// <summary>
        /// Refills both hands to standartHandCount, attacker first: walk 1 serves the player before
        /// the computer, -1 the reverse, and walk 0 deals nothing. Example: walk 1, player holding
        /// 4 and computer 2 gives two pulls for the player, then four for the computer, at delays 0
        /// to 0.5.
        /// </summary>
        public static void Razdaem()
        {
            int myhand_count = myHand.Count;
            int comphand_count = compHand.Count;

            float counter = walk;
            beat = -walk;

            float delay = 0;

            if (counter > 0) 
            {
                // The count rises even when PullLastCard returns null, so the loop still stops
                // after at most six minus the hand size pulls.
                for( ; myhand_count < GameLogic.standartHandCount; myhand_count++)
                {
                    TheCard NewCard = koloda.PullLastCard();
                    if(NewCard != null)
                    {
                        myHand.AddAnim(NewCard, 1f, delay);
                        delay += 0.1f;
                    }
                }

                for (; comphand_count < GameLogic.standartHandCount; comphand_count++)
                {
                    TheCard NewCard = koloda.PullLastCard();
                    if(NewCard != null)
                    {
                        compHand.AddAnim(NewCard, 1f, delay);
                        delay += 0.1f;
                    }
                }
            }
            if(counter < 0)
            {
                for (; comphand_count < GameLogic.standartHandCount; comphand_count++)
                {
                    TheCard NewCard = koloda.PullLastCard();
                    if (NewCard != null)
                    {
                        compHand.AddAnim(NewCard, 1f, delay);
                        delay += 0.1f;
                    }
                }

                for (; myhand_count < GameLogic.standartHandCount; myhand_count++)
                {
                    TheCard NewCard = koloda.PullLastCard();
                    if (NewCard != null)
                    {
                        myHand.AddAnim(NewCard, 1f, delay);
                        delay += 0.1f;
                    }
                }
            }

            SetTimeout.Set("Walk", 3);
        }

        public static void RazdaemStart()
        {
            int myhand_count = myHand.Count;
            int comphand_count = compHand.Count;

            bool go_on = true;

            // Random.value lies in [0, 1], so the rounding gives 0 or 1 and counter becomes -1 or
            // 1; for example 0.8 rounds to 1, counter = 1, and the player attacks and draws first.
            float counter = 
                (-1 + 2 * Mathf.Round( UnityEngine.Random.value))
                ;

            walk = (int)counter;
            beat = -walk;

            float delay = 0;

            // Each pass deals to the side counter names, then flips counter; the loop ends on the
            // first pass whose side already holds six. From empty hands this deals twelve cards,
            // six each, before stopping.
            do
            {
                if (counter > 0 && myhand_count < GameLogic.standartHandCount)
                {
                    myhand_count++;
                    TheCard NewCard = koloda.PullLastCard();
                    myHand.AddAnim(NewCard, 0.9f, delay);
                }

                else if (counter < 0 && comphand_count < GameLogic.standartHandCount)
                {
                    comphand_count++;
                    TheCard NewCard = koloda.PullLastCard();
                    compHand.AddAnim(NewCard, 0.9f, delay);
                }

                else
                {
                    go_on = false;
                }

                 counter = -counter;
                 delay += 0.1f;
            }
            while (go_on);

            SetTimeout.Set("Walk", 4f);
        }

        /// <summary>
        /// Opens a turn: ends the game if SuperProverka finds an ending, otherwise settles both
        /// hands' animations and either hands control to the player (walk 1) or plays the
        /// computer's attack (walk -1).
        /// </summary>
        public static void Walk()
        {
            if (SuperProverka())
            {
                gameover = 1;
                touchOn = false;
                Save.nClear();
            }
            else
            {
                myHand.NormalAnim(0.7f);
                compHand.NormalAnim(0.7f);

                if (walk == 1)
                {
                    touchOn = true;
                    Person.single.Say_yourMove();
                    flag_withoutScoringAPoint = false;
                Save.nSave();
                }
                else if (walk == -1)
                {
                    List<TheCard> poten_ataka = new List<TheCard>();
                    foreach (TheCard C in compHand.Cards)
                    {
                        poten_ataka.Add(C);
                    }

                    Pole pole0 = GameObject.FindGameObjectWithTag("pole").GetComponent<Pole>();

                    if (poten_ataka.Count > 0)
                    {
                        // Picks the lowest card, preferring any non-trump over a trump. Example:
                        // trump 6, then non-trump 11, then non-trump 8 gives 11 (trump replaced),
                        // then 8 (lower non-trump).
                        TheCard cardForAtack = poten_ataka[0];

                        for (int i = 1; i < poten_ataka.Count; i++)
                        {
                            TheCard cutthis = poten_ataka[i];
                            TheCard scard = cardForAtack;

                            if (cutthis.suit != TheCard.Trump && scard.suit == TheCard.Trump)
                            {
                                cardForAtack = poten_ataka[i];
                            }

                            if (cutthis.number < scard.number && cutthis.suit != TheCard.Trump)
                            {
                                cardForAtack = poten_ataka[i];
                            }

                            if (cutthis.suit == TheCard.Trump && scard.suit == TheCard.Trump && cutthis.number < scard.number)
                            {
                                cardForAtack = poten_ataka[i];
                            }
                        }

                        compHand.Detach(cardForAtack);

                        pole0.AddCard(cardForAtack, 0.5f, 0.8f);

                        touchOn = true;

                        // The player now defends; MoguLiOtbitsa decides whether they can cover or
                        // must take.
                        MoguLiOtbitsa();
                        Save.nSave();
                    }
                    else
                    {
                        // Only gameover is set here; no InitGame.GameOver call or message follows.
                        gameover = 1;
                    }

                }
            }
        }

        /// <summary>
        /// The game can end only once the deck is empty: then an empty hand on either side, or on
        /// both, ends it, each of the three cases with its own Person.single line and an
        /// InitGame.GameOver call; otherwise it returns false.
        /// </summary>
        public static bool SuperProverka()
        {
            if (koloda.Count == 0)
            {
                bool isMyhand = myHand.Count == 0;
                bool isComphand = compHand.Count == 0;

                if (isMyhand && isComphand)
                {
                    Person.single.Say_nanana();
                    InitGame.GameOver();
                    return true;
                }
                else if (isMyhand)
                {
                    Person.single.Say_youWin();
                    InitGame.GameOver();
                    return true;
                }
                else if (isComphand)
                {
                    Person.single.Say_lalala();
                    InitGame.GameOver();
                    return true;
                }
            }
            return false;
        }

        public static void clkTakeCard()
        {
            Beret(myHand);
        }

        /// <summary>
        /// Checks whether the player can beat any uncovered attack card on the table. If not, touch
        /// is turned off, the take button hidden and the step named "Beret myhand" scheduled; if
        /// so, the take button is offered.
        /// </summary>
        public static void MoguLiOtbitsa()
        {
            List<TheCard> cardlist = new List<TheCard>();

            GameObject[] Poles = GameObject.FindGameObjectsWithTag("pole");

            foreach (GameObject P in Poles)
            {
                Pole pole = P.GetComponent<Pole>();

                // Only attack cards with nothing on top still need an answer.
                if (pole.HasBelow && !pole.HasAbove)
                {
                    cardlist.Add(pole.belowCard);
                }
            }

            List<TheCard> altcards = new List<TheCard>();

            foreach (TheCard N in cardlist)
            {
                foreach (TheCard M in GameLogic.myHand.Cards)
                {
                    // A hand card can match several table cards and be added more than once; only
                    // whether the list is empty matters.
                    if (TheCard.AtakaYes(M, N))
                    {
                        altcards.Add(M);

                    }
                }
            }

            if (altcards.Count == 0)
            {
                touchOn = false;
                ButtonTake.Hide();
                SetTimeout.Set("Beret myhand", 3.5f);
            }
            else
            {
                ButtonTake.Show();

                foreach (TheCard A in altcards)
                {
                }
            }

        }
        
        /// <summary>
        /// Checks whether the player can add another card matching any table card by PodkinutYes.
        /// If not, the turn ends: the computer takes the table when it had given up defending,
        /// otherwise the discard is scheduled. If so, the skip button is shown and touchOn is left
        /// as it was.
        /// </summary>
        public static void MoguLiPodkinut()
        { 
            List<TheCard> cardlist = new List<TheCard>();

            GameObject[] Poles = GameObject.FindGameObjectsWithTag("pole");

            foreach (GameObject P in Poles)
            {
                Pole pole = P.GetComponent<Pole>();

                if (pole.HasBelow)
                {
                    cardlist.Add(pole.belowCard);
                }

                if (pole.HasAbove)
                {
                    cardlist.Add(pole.aboveCard );
                }
            }

            List<TheCard> altcards = new List<TheCard>();

            foreach (TheCard N in cardlist)
            {
                foreach (TheCard M in GameLogic.myHand.Cards)
                {
                    if (TheCard.PodkinutYes(M, N))
                    {
                        altcards.Add(M);
                    }
                }
            }

            if (altcards.Count == 0)
            {
                touchOn = false;
                if(flag_withoutScoringAPoint)
                {
                    Beret(GameLogic.compHand);
                }
                else
                {
                    ButtonSkip.Hide();
                    SetTimeout.Set("Sbrasivaem", 2.9f);
                }
            }
            else
            {
                ButtonSkip.Show();

                foreach (TheCard C in altcards)
                {
                }
            }

        }

        /// <summary>
        /// Marks that the computer declined to defend, then runs the usual check.
        /// </summary>
        public static void MoguLiPodkinut_withoutScoringAPoint()
        {
            flag_withoutScoringAPoint = true;
            MoguLiPodkinut();
        }

        /// <summary>
        /// The computer's reply after the player covers a card: it may add a card to a free pole,
        /// after which the player must defend again, or else the table is discarded and the attack
        /// passes to the other side.
        /// </summary>
        public static void CompPodkidivaet()
        {
            Pole freepole = null;

            GameObject[] Poles = GameObject.FindGameObjectsWithTag("pole");

            List<TheCard> podcards = new List<TheCard>();

            foreach (GameObject P in Poles)
            {
                Pole pole = P.GetComponent<Pole>();

                // freepole ends as the last empty pole in tag-lookup order; empty poles add
                // nothing to podcards.
                if (pole.Pusto())
                {
                    freepole = pole;
                    continue;
                }

                if (pole.HasBelow)
                {

                    podcards.Add(pole.belowCard)
                        ;
                    if (pole.HasAbove)
                    {
                        podcards.Add(pole.aboveCard);
                    }
                }
            }

            // Adding stops when no pole is free or the player has no cards left to defend with.
            if (freepole != null && GameLogic.myHand.Count > 0)
            {
                List<TheCard> vozmozhnie = new List<TheCard>();

                foreach (TheCard M in podcards)
                {
                    foreach (TheCard P in compHand.Cards)
                    {
                        if (TheCard.PodkinutYes(P, M))
                        {
                            vozmozhnie.Add(P);
                        }
                    }
                }

                // Even with a legal card, about 18% of the time the computer discards instead.
                if (vozmozhnie.Count > 0 && UnityEngine.Random.value <  0.82)
                {
                    // Example: candidates trump 6, non-trump 9, non-trump 7: 9 replaces the trump,
                    // then 7 replaces 9, so 7 is added.
                    TheCard cardForBeat = vozmozhnie[0];

                    for (int i = 1; i < vozmozhnie.Count; i++)
                    {
                        TheCard dcard = vozmozhnie[i];
                        TheCard fcard = cardForBeat;

                        if (dcard.suit != TheCard.Trump && fcard.suit == TheCard.Trump)
                        {
                            cardForBeat = vozmozhnie[i];
                        }

                        // A lower card replaces the candidate, but a trump never replaces a non-trump.
                        if (dcard.number < fcard.number && (dcard.suit != TheCard.Trump || fcard.suit == TheCard.Trump))
                        {
                            cardForBeat = vozmozhnie[i];
                        }
                    }

                    compHand.Detach(cardForBeat);

                    freepole.AddCard(cardForBeat, 0.5f, 1f);

                    MoguLiOtbitsa();
                }
                else
                {
                    Sbrasivaem();
                }
            }
            else
            {
                Sbrasivaem();
            }
        }

        public static void CompBeating(GameObject pole_go)
        {
            Pole pole = pole_go.GetComponent<Pole>();
            CompBeating(pole);
        }

        /// <summary>
        /// Tries to cover the pole's attack card; does nothing when pole.Nepobito() is false.
        /// </summary>
        public static void CompBeating(Pole pole)
        {
            if (pole.Nepobito())
            {
                TheCard puttingONCard = pole.belowCard;

                List<TheCard> vozmozhnie = new List<TheCard>();

                foreach (TheCard C in compHand.Cards)
                {
                    if (TheCard.AtakaYes(C, puttingONCard))
                    {
                        vozmozhnie.Add(C);
                    }
                }

                // About 4% of the time the computer declines to defend even when it could, and the
                // flag branch below follows.
                if (vozmozhnie.Count > 0 && UnityEngine.Random.value < 0.96)
                {
                    TheCard cardForBeat = vozmozhnie[0];

                    for (int i = 1; i < vozmozhnie.Count; i++)
                    {
                        TheCard cutthis = vozmozhnie[i];
                        TheCard scard = cardForBeat;

                        if (cutthis.suit != TheCard.Trump && scard.suit == TheCard.Trump)
                        {
                            cardForBeat = vozmozhnie[i];
                        }

                        // As in attack, a lower card replaces the candidate, but a trump never
                        // replaces a non-trump.
                        if (cutthis.number < scard.number && (cutthis.suit != TheCard.Trump || scard.suit == TheCard.Trump))
                        {
                            cardForBeat = vozmozhnie[i];
                        }
                    }


                    compHand.Detach(cardForBeat);

                    pole.AddCard(cardForBeat, 0.5f);
                    MoguLiPodkinut();
                }
                else
                {
                    // Giving up: the player may still add cards, then the computer takes them all.
                    flag_withoutScoringAPoint = true;
                    MoguLiPodkinut();
                }
            }
            else
            {

            }
        }
        
        /// <summary>
        /// Moves every table card into the given hand, clears the poles and schedules the refill;
        /// walk is left as is, so the same side attacks again after the pickup.
        /// </summary>
        public static void Beret(Hand hand)
        {
            ButtonTake.Hide();
            ButtonSkip.Hide();

            touchOn = false;

            GameObject[] Poles = GameObject.FindGameObjectsWithTag("pole");

            foreach (GameObject P in Poles)
            {
                Pole pole = P.GetComponent<Pole>();

                if (pole.HasBelow)
                {
                    hand.AddAnim(pole.belowCard, 1.5f);
                }

                if (pole.HasAbove)
                {
                    hand.AddAnim(pole.aboveCard, 1.5f);
                }

                pole.ClearAll();
            }

            SetTimeout.Set("Razdaem", 1.6f);
        }

        public static void Sbrasivaem()
        {
            ButtonTake.Hide();
            ButtonSkip.Hide();

            // Flipped before the refill, so Razdaem deals to the new attacker first and Walk
            // starts the next attack from the other side.
            walk = -walk;
            beat = -beat;
            Debug.Log("walk : " + walk + "   beat : " + beat);

            touchOn = false;

            // Cards from every pole are gathered and sent to the discard pile before any pole is
            // cleared.
            List<TheCard> cardlist = new List<TheCard>();

            GameObject[] Poles = GameObject.FindGameObjectsWithTag("pole");

            foreach (GameObject P in Poles)
            {
                Pole pole = P.GetComponent<Pole>();

                if (pole.HasBelow)
                {
                    cardlist.Add(pole.belowCard);
                }

                if (pole.HasAbove)
                {
                    cardlist.Add(pole.aboveCard);
                }

             }

            foreach (TheCard N in cardlist)
            {
                sbros.AddAnim(N, 2f, 0.8f);
            }

            foreach (GameObject P in Poles)
            {
                Pole pole = P.GetComponent<Pole>();
                pole.ClearAll();
            }
            SetTimeout.Set("Razdaem", 1.6f);
        }

        public static void Pobilis(Hand hand)
        {
        }

        static void ChangeWalk(float mdelay)
        {
        }
    }
}
