/*
 * A Hand that can also hold one card set apart at sdvig_down_card, face up and 1.2 times larger,
 * which sets the trump suit; cards are drawn from the list's end.
 */
using UnityEngine;

public class Koloda : Hand {
    public Vector3 sdvig_down_card; // На сколько сдвигаются карты колоды

    public void AddDownCard(TheCard card) {
        // добавление карты, выбивающейся колоду по умолчанию из 36 карт
        Cards.Add(card);
        card.transform.parent = gameObject.transform;
        card.transform.localPosition = sdvig_down_card;
        card.transform.localScale = new Vector3(1.2F * m_scale, 1.2F * m_scale, 1);
        card.SetFace(true);
        TheCard.Trump = card.suit;
    }

    public TheCard PullLastCard() {
        if (Count > 0) {
            TheCard card=Cards[Count - 1];
            if(Count==1){
                // The last remaining card drawn has its isFace field cleared.
                card.isFace=false;
            }
            Detach(card);
            return card;
        }
        return null;
    }
}
