/*
 * Lets the player drag their own cards onto the table while GameLogic.touchOn is set. Press
 * records where the card was and its offset from the cursor, drag moves it with the cursor, and
 * release picks the nearest pole and either plays the card as an attack or addition, plays it as a
 * cover, or tweens it back. A played attack hands over to GameLogic.CompBeating, a played cover to
 * GameLogic.CompPodkidivaet.
 */
using UnityEngine;
using System.Collections.Generic;
using Durak;

public class GizmosController : MonoBehaviour
{

	private Vector3 screenPoint;
	private Vector3 offset;

	Vector3 startPosition = new Vector3();

    TheCard mTheCard;

	// Use this for initialization
	void Start () {
        mTheCard = GetComponent<TheCard>();
	}

	public void OnMouseDown()
	{
		screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		// The offset keeps the grab point under the cursor instead of snapping the card's centre
		// to it; screenPoint.z keeps the card's depth for the screen-to-world conversion.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        startPosition = gameObject.transform.position;

        if (GameLogic.touchOn)
        {
            if (GameLogic.myHand.Contains(mTheCard))
            {
            }
        }
	}

	public void OnMouseDrag()
	{
        if (GameLogic.touchOn)
        {
            if (GameLogic.myHand.Contains(mTheCard))
            {
                var curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
                var curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint);
                transform.position = new Vector3(curPosition.x, curPosition.y, -5) + offset;
            }
        }
	}

	public void OnMouseUp()
    {
        if (GameLogic.touchOn)
        {
            if (GameLogic.myHand.Contains(mTheCard))
            {
                GameObject pole_go = nearPole();

                if (pole_go != null)
                {
                    Pole pole = pole_go.GetComponent<Pole>();

                    bool itis = false;

                    // While the player attacks, a card is legal if the table is empty or it
                    // matches some table card by PodkinutYes.
                    if (GameLogic.walk == 1)
                    {
                        Pole freepole = null;

                        GameObject[] Poles = GameObject.FindGameObjectsWithTag("pole");

                        List<TheCard> podcards = new List<TheCard>();

                        foreach (GameObject P in Poles)
                        {
                            Pole p = P.GetComponent<Pole>();

                            if (p.Pusto())
                            {
                                freepole = p;
                                continue;
                            }

                            if (p.HasBelow)
                            {
                                podcards.Add(p.belowCard);

                                if (p.HasAbove)
                                {
                                    podcards.Add(p.aboveCard);
                                }
                            }
                        }

                        if (podcards.Count == 0)
                        {
                            itis = true;
                        }
                        else
                        {
                            foreach (TheCard M in podcards)
                            {
                                if (TheCard.PodkinutYes(mTheCard, M))
                                {
                                    itis = true;
                                    break;
                                }
                            }
                        }

                    }

                    // Attack or addition: only onto an empty pole, and only while the player
                    // attacks.
                    if (GameLogic.walk == 1 && pole != null && pole.Pusto() && itis)
                    {
                        GameLogic.myHand.Detach(mTheCard);
                        pole.AddCard(mTheCard, 0.2f);
                        // When the computer has given up defending, the added card is left
                        // unanswered and no CompBeating runs.
                        if (!GameLogic.flag_withoutScoringAPoint)
                        {
                            GameLogic.CompBeating(pole);
                            Person.single.HideMessage();
                        }
                    }
                    else if (GameLogic.beat == 1 && pole.HasBelow && !pole.HasAbove && TheCard.AtakaYes(mTheCard, pole.belowCard))
                    {
                        GameLogic.myHand.Detach(mTheCard);
                        pole.AddStat(mTheCard);
                        Person.single.HideMessage();
                        GameLogic.CompPodkidivaet();
                    }
                    else
                    {
                        // Illegal drop: the card slides back to where it was picked up over 0.3.
                        LeanTween.move(gameObject, startPosition, 0.3f).setEase(LeanTweenType.easeInSine);
                    }
                }
                else
                {
                    LeanTween.move(gameObject, startPosition, 0.3f).setEase(LeanTweenType.easeInSine);
                }
            }
        }
	}

	/// <summary>
	/// Returns the closest pole by x-y distance under the squared limit 2 (about 1.41 units), or
	/// null. Example: poles at squared distances 3, 1.5 and 0.4 give the last one; 3 is never in
	/// range.
	/// </summary>
	GameObject nearPole()
	{
		GameObject nearest = null;
		GameObject[] allPoles = GameObject.FindGameObjectsWithTag("pole");
		float dist_square = 2f;
        
		foreach (GameObject c in allPoles)
		{
            Vector3 d = (this.transform.position - c.transform.position);
            // Depth is ignored, so only the x-y gap counts.
            float dist_p_square = d.x * d.x + d.y * d.y;

			if (dist_p_square < dist_square)
			{
				dist_square 	= dist_p_square;
                nearest = c;
			}
		}
        
        return nearest;
	}
}
