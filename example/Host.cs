// The host: does what Unity does for a player. It builds the game's four scenes from its own
// classes, with the fields a scene would set, starts at scene 0, steps frames and turns typed
// commands into key presses, clicks, drags and slider moves.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Host
{
    public static void Main(string[] args)
    {
        if (args.Length == 2 && args[0] == "--screen")
        {
            string[] size = args[1].Split('x');
            Screen.width = int.Parse(size[0]);
            Screen.height = int.Parse(size[1]);
        }
        Register();
        Engine.Restart(0);
        string line;
        while (!Engine.hasQuit && (line = Console.ReadLine()) != null && Run(line))
        {
        }
    }

    public static void Register()
    {
        Engine.RegisterScene("Start", 0, BuildStart);
        Engine.RegisterScene("Menu", 1, BuildMenu);
        Engine.RegisterScene("Game", 2, BuildGame);
        Engine.RegisterScene("Settings", 3, BuildSettings);
    }

    /// <summary>Runs one typed command; false on quit.</summary>
    public static bool Run(string line)
    {
        string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return true;
        try
        {
            switch (w[0])
            {
                case "key":
                    Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
                    break;
                case "click":
                    Click(Find(w[1]));
                    break;
                case "drag":
                    Drag(Find(w[1]), Find(w[2]));
                    break;
                case "slide":
                    Find(w[1]).GetComponent<UISlider>().value = float.Parse(w[2], CultureInfo.InvariantCulture);
                    break;
                case "wait":
                    for (int i = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / Engine.frameLength); i > 1; i--) Engine.Step();
                    break;
                case "scene":
                    int index;
                    if (int.TryParse(w[1], out index)) Application.LoadLevel(index);
                    else Application.LoadLevel(w[1]);
                    break;
                case "banner":
                    AMEvents.Ad.Banner.RaiseClick();
                    break;
                case "interstitial":
                    AMEvents.Ad.Interstitial.RaiseImpression();
                    break;
                case "show":
                    Console.WriteLine("scene " + Engine.sceneName);
                    foreach (GameObject o in Engine.Roots()) Show(o.transform, "  ");
                    return true;
                case "quit":
                    return false;
                default:
                    Console.WriteLine("commands: key NAME, click OBJECT, drag CARD OBJECT, slide OBJECT VALUE, wait SECONDS, scene NAME, banner, interstitial, show, quit");
                    return true;
            }
            Engine.Step();
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + e.Message);
        }
        return !Engine.hasQuit;
    }

    static GameObject Find(string name)
    {
        GameObject o = GameObject.Find(name);
        if (o == null) throw new ArgumentException("no active object " + name);
        return o;
    }

    /// <summary>NGUI's press and click, to an object whose button, if any, is enabled.</summary>
    static void Click(GameObject o)
    {
        UIButton button = o.GetComponent<UIButton>();
        if (button != null && !button.isEnabled) throw new ArgumentException(o.name + " is disabled");
        o.SendMessage("OnPress", true);
        o.SendMessage("OnClick");
        o.SendMessage("OnPress", false);
    }

    static void Drag(GameObject card, GameObject target)
    {
        Input.mousePosition = Camera.main.WorldToScreenPoint(card.transform.position);
        card.SendMessage("OnMouseDown");
        Input.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
        card.SendMessage("OnMouseDrag");
        card.SendMessage("OnMouseUp");
    }

    static void Show(Transform t, string indent)
    {
        GameObject o = t.gameObject;
        if (!o.activeSelf) return;
        string s = indent + o.name + " " + t.position;
        UILabel label = o.GetComponent<UILabel>();
        if (label != null) s += " label \"" + label.text + "\"";
        SpriteRenderer sr = o.GetComponent<SpriteRenderer>();
        if (sr != null && sr.sprite != null) s += " sprite " + sr.sprite.name;
        UISprite sprite = o.GetComponent<UISprite>();
        if (sprite != null) s += " sprite " + sprite.spriteName;
        Animator animator = o.GetComponent<Animator>();
        if (animator != null) s += " [" + string.Join(", ", animator.TrueBools()) + "]";
        AudioSource audio = o.GetComponent<AudioSource>();
        if (audio != null) s += audio.mute ? " muted" : " volume " + audio.volume.ToString("0.##", CultureInfo.InvariantCulture);
        UIButton button = o.GetComponent<UIButton>();
        if (button != null && !button.isEnabled) s += " disabled";
        UISlider slider = o.GetComponent<UISlider>();
        if (slider != null) s += " value " + slider.value.ToString("0.##", CultureInfo.InvariantCulture);
        Camera camera = o.GetComponent<Camera>();
        if (camera != null) s += " size " + camera.orthographicSize.ToString("0.##", CultureInfo.InvariantCulture);
        Vector3 scale = t.localScale;
        if (scale.x != 1 || scale.y != 1 || scale.z != 1) s += " scale " + scale;
        if (t.eulerAngles.z != 0) s += " rotation " + t.eulerAngles;
        Console.WriteLine(s);
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
    }

    static GameObject Obj(string name, Transform parent, float x, float y)
    {
        GameObject o = new GameObject(name);
        o.transform.parent = parent;
        o.transform.localPosition = new Vector3(x, y, 0);
        return o;
    }

    static UILabel Label(string name, Transform parent, float x, float y)
    {
        return Obj(name, parent, x, y).AddComponent<UILabel>();
    }

    static T Button<T>(string name, Transform parent, float x, float y) where T : Component, new()
    {
        GameObject o = Obj(name, parent, x, y);
        o.AddComponent<UIButton>();
        o.AddComponent<SoundClickButton>();
        return o.AddComponent<T>();
    }

    static AudioSource Audio(GameObject o, string clip)
    {
        AudioSource source = o.AddComponent<AudioSource>();
        if (clip != null) source.clip = new AudioClip(clip);
        return source;
    }

    /// <summary>Every AudioClip field gets a clip named after it, without "snd_".</summary>
    static void Clips(Component c)
    {
        foreach (FieldInfo f in c.GetType().GetFields())
        {
            if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip(f.Name.Replace("snd_", "")));
        }
    }

    static Camera MainCamera()
    {
        GameObject o = Obj("Main Camera", null, 0, 0);
        o.tag = "MainCamera";
        o.transform.localPosition = new Vector3(0, 0, -10);
        return o.AddComponent<Camera>();
    }

    static Sprite Art()
    {
        return (Sprite)Resources.Load("Splash", typeof(Sprite));
    }

    static void BuildStart()
    {
        StartSceneArt art = MainCamera().gameObject.AddComponent<StartSceneArt>();
        art.background = Obj("Background", null, 0, 0).AddComponent<SpriteRenderer>();
        art.background.sprite = Art();
        StartParser parser = Obj("StartParser", null, 0, 0).AddComponent<StartParser>();
        parser.label = Label("Label", parser.transform, 0, -2);
        parser.loading_gameObject = Obj("LoadingDots", parser.transform, 0, -3);
        parser.loading_gameObject.AddComponent<LoadingDotsRotate>();
        Obj("WordsSelectLanguage", null, 0, 0).AddComponent<WordsSelectLanguage>();
        GameObject music = Obj("MusicFonMy", null, 0, 0);
        Audio(music, "music");
        music.AddComponent<MusicFonMy>();
        GameObject click = Obj("SoundClick", null, 0, 0);
        Audio(click, "click");
        click.AddComponent<SoundClick>();
    }

    static void BuildMenu()
    {
        Obj("ExitWithPopup", null, 0, 0).AddComponent<ExitWithPopup>();
        Obj("newxtSceneScript", null, 0, 0).AddComponent<newxtSceneScript>();
    }

    static T NewHand<T>(string name, float x, float y, bool face) where T : Hand, new()
    {
        T hand = Obj(name, null, x, y).AddComponent<T>();
        hand.Cards = new List<TheCard>();
        hand.sdvig = new Vector3(0.75f, 0.6f, -0.01f);
        hand.showCardInHand = face;
        return hand;
    }

    /// <summary>
    /// Slots are 2.25 apart, further than GizmosController's reach (about 1.41), so a drop finds
    /// one slot.
    /// </summary>
    static void BuildGame()
    {
        MainCamera().gameObject.AddComponent<ScaleCameraForWidth>();
        GameObject background = Obj("Background", null, 0, 0);
        background.AddComponent<SpriteRenderer>().sprite = Art();
        background.AddComponent<ScaleBackgroundForCamera>();

        GameObject card = Engine.Prefab("card");
        card.AddComponent<SpriteRenderer>();
        card.AddComponent<TheCard>();
        Animator flip = card.AddComponent<Animator>();
        flip.events.Add(new AnimatorEvent { parameter = "isFace", value = true, message = "SetFaceOn" });
        flip.events.Add(new AnimatorEvent { parameter = "isFace", value = false, message = "SetFaceOff" });
        card.AddComponent<GizmosController>();

        InitGame init = Obj("InitGame", null, 0, 0).AddComponent<InitGame>();
        init.prefabCard = card;
        init.myHand = NewHand<Hand>("myHand", -4.5f, -4.3f, true);
        init.compHand = NewHand<Hand>("compHand", -4.5f, 2.7f, false);
        init.koloda = NewHand<Koloda>("koloda", 7.6f, 0.2f, false);
        init.koloda.sdvig = new Vector3(0.01f, 0.01f, -0.01f);
        init.koloda.sdvig_down_card = new Vector3(-0.6f, 0, 0.1f);
        init.sbros = NewHand<Sbros>("sbros", 7.6f, 3.5f, false);
        init.sbros.sdvig = new Vector3(0.01f, 0.01f, -0.01f);
        for (int i = 0; i < 6; i++)
        {
            GameObject pole = Obj("pole" + (i + 1), null, -6 + 2.25f * i, 0.2f);
            pole.tag = "pole";
            pole.AddComponent<Pole>().upCardPosition = new Vector3(0.3f, -0.3f, -0.1f);
        }
        Obj("SetTimeout", null, 0, 0).AddComponent<SetTimeout>();

        GameObject personObject = Obj("Person", null, -7.5f, 3.8f);
        Audio(personObject, null);
        PersonTalk talk = personObject.AddComponent<PersonTalk>();
        Clips(talk);
        talk.mouthAnimator = Obj("Mouth", personObject.transform, 0, -0.3f).AddComponent<Animator>();
        Person person = personObject.AddComponent<Person>();
        person.talk = talk;
        person.message = Obj("Message", personObject.transform, 1.5f, 0.5f);
        person.message_label = Label("MessageLabel", person.message.transform, 0, 0);
        person.message.SetActive(false);

        GameObject sounds = Obj("SoundsOfGame", null, 0, 0);
        Audio(sounds, null);
        Clips(sounds.AddComponent<SoundsOfGame>());

        Transform ui = Obj("UI Root", null, 0, 0).transform;
        init.menu_go = Obj("MenuPause", ui, -1300, 0);
        Button<ButtonReturnToGame>("ButtonReturnToGame", init.menu_go.transform, 0, -50);
        init.menu_end_game = Obj("MenuEndGame", ui, -1300, 0);
        SetWordsMainScene words = Obj("SetWordsMainScene", ui, 0, 0).AddComponent<SetWordsMainScene>();
        words.pause_label = Label("PauseLabel", init.menu_go.transform, 0, 100);
        words.once_more_label = Label("OnceMoreLabel", init.menu_end_game.transform, 0, 100);
        words.menu_label = Label("MenuLabel", init.menu_end_game.transform, 0, -50);
        Button<ButtonPause>("ButtonPause", ui, 600, 320);
        ButtonTake take = Button<ButtonTake>("ButtonTake", ui, 450, -250);
        take.label = Label("Label", take.transform, 0, 0);
        ButtonSkip skip = Button<ButtonSkip>("ButtonSkip", ui, 450, -330);
        skip.label = Label("Label", skip.transform, 0, 0);
        Obj("Widget", ui, 0, 0).AddComponent<UIWidget>().gameObject.AddComponent<AdaptedToTheDifferentDevices>();
    }

    static void BuildSettings()
    {
        SettingsSceneScript settings = Obj("SettingsSceneScript", null, 0, 0).AddComponent<SettingsSceneScript>();
        settings.settings_label = Label("SettingsLabel", settings.transform, 0, 300);
        Switch<ButtonSwitchMusic>("ButtonSwitchMusic", "music", 100);
        Switch<ButtonSwitchSound>("ButtonSwitchSound", "sound", -100);
    }

    static void Switch<T>(string name, string sprite, float y) where T : ButtonSwitch, new()
    {
        T button = Button<T>(name, null, -200, y);
        button.gameObject.AddComponent<UISprite>();
        button.spriteOn = sprite + "_on";
        button.spriteOff = sprite + "_off";
        button.slider_Con = Obj(name.Replace("ButtonSwitch", "Slider"), null, 100, y).AddComponent<UISlider>();
    }
}
