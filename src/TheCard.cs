/*
 * A card object holding its suit, number, sprite path and face flag, while the trump suit and the
 * card back sprite are shared statically. Create instantiates InitGame's prefab, fills the fields
 * and loads the face sprite from Resources, then SetFace drives the Animator's isFace flag;
 * SetFaceOn and SetFaceOff swap the sprite directly instead. Static helpers compare cards for
 * beating, matching and hand order.
 */
using UnityEngine;

public class TheCard : MonoBehaviour {
    public const string Hearts = "ch";
    public const string Diamonds = "b";
    public const string Clubs = "k";
    public const string Spades = "p";
    public static string Trump;

    public string suit;
    public int number;
    public string spriteFile;
    public bool isFace;
    public Sprite sprite;
    private static Sprite spriteRub;

    private Animator mAnimator;
    private SpriteRenderer mSpriteRenderer;

    void Awake() {
        // Awake runs during Instantiate, so the renderer is cached before Create calls Params.
        if (mSpriteRenderer == null) {
            mSpriteRenderer = GetComponent<SpriteRenderer>();
        }
    }
    void Start() {
        mAnimator = GetComponent<Animator>();
    }
    public void SetFace(bool tof) {
        // Create calls this right after Instantiate, before Start has run, so a missing Animator
        // is fetched here.
        if (mAnimator == null) {
            mAnimator = GetComponent<Animator>();
        }
        mAnimator.SetBool("isFace", tof);
    }

    public static void SetSpriteRub(string spriteFile) {
        spriteRub = Resources.Load(spriteFile, typeof(Sprite)) as Sprite;
    }
    private void Params(string spriteFile, string suit, int number, bool isFace) {
        this.spriteFile = spriteFile;
        this.suit = suit;
        this.number = number;
        this.isFace = isFace;
        sprite = Resources.Load(spriteFile, typeof(Sprite)) as Sprite;
        if (mSpriteRenderer == null) {
            mSpriteRenderer = GetComponent<SpriteRenderer>();
        }
        // A face-down card shows the shared back sprite, so SetSpriteRub must have been called
        // first.
        mSpriteRenderer.sprite = isFace ? sprite : spriteRub;
    }
    public static TheCard Create(string file, string suit, int number, bool isFace) {
        GameObject prefab = InitGame.one.prefabCard;
        GameObject gom = (GameObject)Instantiate(prefab);

        // An ace of clubs, for example, is named "card-k-14".
        gom.name = "card-" + suit + "-" + number;
        TheCard tc = gom.GetComponent<TheCard>();
        tc.Params(file, suit, number, isFace);

        tc.SetFace(isFace);
        return tc;
    }

    public static bool AtakaYes(TheCard cardA, TheCard cardB) {
        /* Проверка, какая карта бьет 
         * A побеждает b , если A-козырная, а b - нет
         * либо если ses = ses и val(a) > val(b)
         * */
        if (cardA.suit == Trump && cardB.suit != Trump)
            return true;
        // With Trump "p": p6 beats ch14, ch12 beats ch10, k14 does not beat ch6, and p6 does not
        // beat p10.
        if (cardA.suit == cardB.suit && cardA.number > cardB.number)
            return true;
        return false;
    }
    public static bool PodkinutYes(TheCard cardA, TheCard cardB) {
        // Only numbers are compared, so any suit matches.
        return cardA.number == cardB.number;
    }

    public void SetFaceOn() {
        isFace=true;
        mSpriteRenderer.sprite = sprite;
    }
    public void SetFaceOff() {
        isFace=false;
        mSpriteRenderer.sprite = spriteRub;
    }

    /// <summary>
    /// Comparison for List.Sort: a negative result puts A first, so the order is descending by suit
    /// rank, then by number; with Trump "b", b6 comes before p14, and p14 before p9.
    /// </summary>
    public static int sortInHand(TheCard A, TheCard B) {
        // Возвращает 1, если 
        // Trump.suit > A.suit > B.suit > C.suit, то есть возвращает 1, когда A.suit < B.suit
        if(numFromSuit(A) < numFromSuit(B))    {
            return 1;
        }    // или A.suit>b.suit, то возвращаем -1
        if(numFromSuit(A) > numFromSuit(B))    {
            return -1;
        }
        if (A.number < B.number)    {
            return 1;
        }
        if (A.number > B.number)    {
            return -1;
        }
        return 0;
    }
    private static int numFromSuit(TheCard A) {
        // Trump is checked first, so the trump suit ranks 5 whichever it is, and any suit not
        // matched below ranks 4.
        if(A.suit == Trump)        {
            return 5;
        }    // Trump - карты старшие всех
        if(A.suit == Diamonds)        {
            return 1;
        }    // Diamonds - младшие масти
        if(A.suit == Clubs)        {
            return 2;
        }    // Clubs - второй по старшинству масти
        if(A.suit == Hearts)        {
            return 3;
        }    // Hearts - третий по старшинству масти
        return 4;                               // Остальное - Spades
    }
}
