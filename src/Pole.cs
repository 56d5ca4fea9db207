/*
 * Holds one table slot with up to two cards: a lower card and one laid over it. Cards fill the
 * lower place first, then the upper one, and once both are taken any further card is ignored.
 * Pusto, Nepobito and Pobito read the two flags, and the Clear methods reset them.
 */
using UnityEngine;

public class Pole : MonoBehaviour {

    public Vector3 downCardPosition; // На сколько сдвигаются карты
    public Vector3 upCardPosition; // На сколько сдвигаются карты
    public TheCard belowCard;
    public bool HasBelow; // Показывает, есть ли карта в поле на данной позиции
    public TheCard aboveCard;
    public bool HasAbove; // Показывает, есть ли карта в поле на данной позиции
    public float m_scale = 1.5F;

    // Use this for initialization
    void Start () {

    }

    /// <summary>
    /// Places the card instantly, without tweens, using the same fill order as AddCard.
    /// </summary>
    public void AddStat(TheCard card) {
        // Если карт нет - добавляем
        if (Pusto()) {
            belowCard = card;
            HasBelow = true;
            card.SetFace(true);
            card.transform.parent = gameObject.transform;
            card.transform.localPosition = downCardPosition;
            card.transform.localScale = new Vector3(m_scale, m_scale, 1);
        }
        else if(Nepobito())
        {
            aboveCard = card;
            HasAbove = true;
            card.SetFace(true);
            card.transform.parent = gameObject.transform;
            card.transform.localPosition = upCardPosition;
            card.transform.localScale = new Vector3(m_scale, m_scale, 1);
        }
    }
    public void AddCard(TheCard card, float time) {
        AddCard(card, time, 0F);
    }
    public void AddCard(TheCard card, float time, float mdelay) {
        // Если карт нет - добавляем
        if (Pusto()) {
            belowCard = card;
            HasBelow = true;
            card.SetFace(true);
            // Tweens still running on the card are cancelled first, so they cannot pull it away
            // from the new target.
            LeanTween.cancel(card.gameObject);
            card.transform.parent = gameObject.transform;
            // Only the lower card is shifted 2 units along world z before it moves; the upper card
            // keeps its z.
            card.transform.position += new Vector3(0, 0, -2);
            LeanTween.moveLocal(card.gameObject, downCardPosition, time).setEase(LeanTweenType.easeInSine).setDelay(mdelay);
            LeanTween.scale(card.gameObject, new Vector3(m_scale, m_scale, 1), time).setEase(LeanTweenType.easeInOutSine).setDelay(mdelay);

        } else if (Nepobito()) {
            aboveCard = card;
            HasAbove = true;
            card.SetFace(true);
            LeanTween.cancel(card.gameObject);
            card.transform.parent = gameObject.transform;
            LeanTween.moveLocal(card.gameObject, upCardPosition, time).setEase(LeanTweenType.easeInSine).setDelay(mdelay);
            LeanTween.scale(card.gameObject, new Vector3(m_scale, m_scale, 1), time).setEase(LeanTweenType.easeInOutSine).setDelay(mdelay);
        }
    }
    /// <summary>
    /// True only when both places are filled.
    /// </summary>
    public bool Pobito() {
        return HasAbove && HasBelow;
    }

    public bool Pusto() {
        return !HasBelow && !HasAbove;
    }

    public bool Nepobito() {
        return HasBelow && !HasAbove;
    }

    /// <summary>
    /// Only the flag and the reference are cleared; the card object stays parented until ClearAll.
    /// </summary>
    public void ClearBelow() {
        if(HasBelow) {
            belowCard = null;
            HasBelow = false;
        }
    }

    public void ClearAbove() {
        if(HasAbove) {
            aboveCard = null;
            HasAbove = false;
        }
    }

    public void ClearAll() {
        ClearBelow();
        ClearAbove();
        // DetachChildren unparents every child, so the card objects stay in the scene at root
        // level.
        gameObject.transform.DetachChildren();
    }
}
