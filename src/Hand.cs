/*
 * Keeps an ordered list of card objects parented under this object and lays them out in rows of
 * twelve: x steps by sdvig.x within a row, y is a fixed multiple of sdvig.y per row, and z grows
 * with the card's overall index. Cards come in either instantly or through LeanTween moves.
 * NormalStat and NormalAnim re-place the whole list by current index.
 */
using UnityEngine;
using System.Collections.Generic;

public class Hand : MonoBehaviour {

    public List<TheCard> Cards; // Все карты в руке
    public Vector3 sdvig;       // На сколько сдвигаются карты
    public bool showCardInHand; // показывать ли карты
    public float m_scale = 0.7F;

    // Use this for initialization
    void  Start() {

    }

    public int Count {
		get {
			return Cards.Count;
		}
	}

    /* Добавление карты в руку в анимации */
    public void AddAnim(TheCard card, float time, float mdelay) {
        // A card already in the list is ignored, so a second call neither re-adds nor re-animates
        // it.
        if(!Cards.Contains(card)) {
            Cards.Add(card);
            card.transform.parent = gameObject.transform;
            // NextPosition runs after the Add, so it sees the card's 1-based slot: with 12 cards
            // already held, the new one gets i = 13, the first slot of the second row, at x =
            // sdvig.x and y = 0.3 * sdvig.y.
            LeanTween.moveLocal(card.gameObject, NextPosition(), time).setEase(LeanTweenType.easeInOutSine).setDelay(mdelay);
            LeanTween.scale(card.gameObject, new Vector3(m_scale, m_scale, 1), time).setEase(LeanTweenType.easeInOutSine).setDelay(mdelay);
            // The face state changes at once; only the move and the scale wait for mdelay.
            card.SetFace(showCardInHand);
        }
    }
    public void AddAnim(TheCard card, float time) {
        AddAnim(card, time, 0F);
    }
    public void AddStat(TheCard card) {
        if(!Cards.Contains(card)) {
            Cards.Add(card);
            card.transform.parent = gameObject.transform;
            // Count already includes this card, so the first card lands at sdvig, not at zero, and
            // no rows are applied; Save.nLoad calls NormalStat afterwards to arrange them.
            card.transform.localPosition = sdvig * Count;
            card.transform.localScale = new Vector3(m_scale, m_scale, 1);
        }
    }

    public bool Detach(TheCard card) {
        // The parent is cleared even when the card was not in the list; the return value tells
        // whether it was.
        bool remove = Cards.Remove(card);
        card.transform.parent = null;
        return remove;
    }

    public bool Contains(TheCard card) {
         return Cards.Contains(card);
    }

    public void NormalStat() {
        int mcount = Count;
        // Uses the 0-based index: cards 0–11 sit at y = 1.8 * sdvig.y, 12–23 at 0.3, 24–35 at -0.9
        // and the rest at -1.8, with x restarting at 0 each row; e.g. card 25 goes to (sdvig.x,
        // -0.9 * sdvig.y, 25 * sdvig.z).
        for(int i = 0; i < mcount && i < 12; i++) {
            Cards[i].transform.localPosition = new Vector3(sdvig.x * i, sdvig.y * 1.8F, sdvig.z * i);
        }
        for(int i = 12; i < mcount && i < 24; i++) {
            Cards[i].transform.localPosition = new Vector3(sdvig.x * (i - 12), sdvig.y * 0.3F, sdvig.z * i);
        }
        for(int i = 24; i < mcount && i < 36; i++) {
            Cards[i].transform.localPosition = new Vector3(sdvig.x * (i - 24), sdvig.y * (-0.9F), sdvig.z * i);
        }
        for(int i = 36; i < mcount; i++)
        {
            Cards[i].transform.localPosition = new Vector3(sdvig.x * (i - 36), sdvig.y * (-1.8F), sdvig.z * i);
        }
    }
    public void NormalAnim(float mtime) {
        // Only a shown hand is sorted, and the sort reorders Cards itself, so the index-based
        // positions below follow the new order.
        if(showCardInHand) {
            Cards.Sort(TheCard.sortInHand);
        }
        int mcount = Count;
        for(int i = 0; i < mcount && i < 12; i++) {
            LeanTween.moveLocal(Cards[i].gameObject, new Vector3(sdvig.x * i, sdvig.y * 1.8F, sdvig.z * i), mtime);
        }
        for(int i = 12; i < mcount && i < 24; i++) {
            LeanTween.moveLocal(Cards[i].gameObject, new Vector3(sdvig.x * (i - 12), sdvig.y * 0.3F, sdvig.z * i), mtime);
        }
        for(int i = 24; i < mcount && i < 36; i++) {
            LeanTween.moveLocal(Cards[i].gameObject, new Vector3(sdvig.x * (i - 24), sdvig.y * (-0.9F), sdvig.z * i), mtime);
        }
        for(int i = 36; i < mcount; i++){
            LeanTween.moveLocal(Cards[i].gameObject, new Vector3(sdvig.x * (i - 36), sdvig.y * (-1.8F), sdvig.z * i), mtime);
        }
    }
    /// <summary>
    /// Takes a 1-based slot; an i of 0 or below returns the origin.
    /// </summary>
    private Vector3 NextPosition(int i) {
        if(0 < i && i <= 12) {
            return (new Vector3(sdvig.x * i, sdvig.y * 1.8F, sdvig.z * i));
        }
        if(12 < i && i <= 24) {
            return (new Vector3(sdvig.x * (i - 12), sdvig.y * 0.3F, sdvig.z * i));
        }
        if(24 < i && i <= 36) {
            return (new Vector3(sdvig.x * (i - 24), sdvig.y * (-0.9F), sdvig.z * i));
        }
        if(36 < i) {
            return (new Vector3(sdvig.x * (i - 36), sdvig.y * (-1.8F), sdvig.z * i));
        }
        return Vector3.zero;
    }
    private Vector3 NextPosition() {
		return NextPosition(Count);
    }
}
