/*
 * Stands in for the Unity editor and player: it builds the game's objects in code and drives them
 * from text commands. Begin resets the statics of the stubs and game classes, builds the engine
 * object that survives scene loads, registers a builder for each prefab path, then loads
 * MainScene. LoadScene rebuilds a scene's controllers after the old roots are destroyed. Run
 * parses one command and calls into the game, printing the result and, for the notification
 * commands, the pending list. Time moves only through Wait, which plays whole frames of Step
 * seconds, so StationEngine.Start, and with it the ads, first runs in the first wait.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The host's part, which Unity plays in the game: the engine object and what the scenes and prefabs
/// hold, the frames at a fixed step, and the user's commands.
/// </summary>
public static class Host
{
    /// <summary>
    /// Seconds per frame: each second asked of Wait becomes 50 frames.
    /// </summary>
    public const float Step = 0.02f;
    /// <summary>
    /// Set by Begin; Run, Ad and State read it, so Begin must run before any command.
    /// </summary>
    public static StationEngine Engine;

    /// <summary>
    /// A fresh run: the engine object kept across scenes, the prefabs, and MainScene.
    /// </summary>
    public static void Begin()
    {
        // Reset clears PlayerPrefs, prefabs, tweens and every object, so the objects and
        // registrations below must come after it.
        EngineLoop.Reset();
        AppLovin.Reset();
        // A fresh manager drops any notifications left pending by an earlier run.
        UTNotifications.Manager.Instance = new UTNotifications.Manager();
        UIStoreMenu.IsSubWindowOpen = false;
        VictoriesUI.IsRequiredIdleScreen = false;

        GameObject engineObject = new GameObject("StationEngine");
        Object.DontDestroyOnLoad(engineObject);
        // Nothing starts here: StationEngine.Start runs only in the first frame that Wait plays.
        Engine = engineObject.AddComponent<StationEngine>();
        Engine.stationEngineConfiguration = engineObject.AddComponent<StationEngineConfiguration>();
        Engine.stationEngineConfiguration.enableDebug = true;
        // StationEngineAds.Initialize creates its AppLovinProvider only when AppLovin is in this
        // list; without it the ad command can never get past its null check.
        Engine.stationEngineConfiguration.videoRewardsProviders.Add(AdsVideoRewardProvider.AppLovin);
        Engine.stationEngineAds = engineObject.AddComponent<StationEngineAds>();
        Engine.stationEngineLocalNotifications = engineObject.AddComponent<StationEngineLocalNotifications>();
        Engine.googleAnalytics = engineObject.AddComponent<GoogleAnalyticsV4>();
        Engine.stationEngineAds.appLovinListener = Child(engineObject, "AppLovinListener").AddComponent<AppLovinListener>();
        Engine.stationEngineAds.appLovinListener.stationEngine = Engine;

        // Each entry is a builder, so every Resources.Load of a path makes a new object.
        Resources.prefabs["Canvas/VictoriesUI"] = Victories;
        Resources.prefabs["Canvas/CanvasCrystalReward"] = Reward;
        Resources.prefabs["Canvas/Chest/BronzeChest"] = BronzeChest;
        LoadScene("MainScene");
    }

    /// <summary>
    /// MainScene: the GameController with its gems Text, and the CardsController; MapScene: the
    /// CardsController. Each card prefab stands at the path that CardsController gives.
    /// </summary>
    public static void LoadScene(string sceneName)
    {
        // Any other name throws before the current scene is torn down.
        if (sceneName != "MainScene" && sceneName != "MapScene")
            throw new ArgumentException("no scene " + sceneName);
        // Destroys every root not kept by DontDestroyOnLoad, so both controllers are rebuilt on
        // each load while StationEngine stays.
        SceneManager.LoadScene(sceneName);
        if (sceneName == "MainScene")
        {
            GameObject gameController = new GameObject("GameController") { tag = "GameController" };
            gameController.AddComponent<UIController>().textGems = Child(gameController, "TextGems").AddComponent<Text>();
        }
        GameObject cardsObject = new GameObject("CardsController") { tag = "CardsController" };
        CardsController cardsController = cardsObject.AddComponent<CardsController>();
        // One prefab per effect and grade pair: three effects and one grade give three paths, such
        // as Cards/Bronze/Damage.
        foreach (CardEffect cardEffect in Enum.GetValues<CardEffect>())
            foreach (CardGrade cardGrade in Enum.GetValues<CardGrade>())
            {
                string path = cardsController.GetCardPath(cardEffect, cardGrade);
                // path is declared inside the loop, so each lambda captures its own value; a later
                // scene load only overwrites the same keys.
                Resources.prefabs[path] = () => Card(path);
            }
    }

    public static void Wait(float seconds)
    {
        // Rounds to whole frames, so 0.5 seconds plays 25 frames; zero or negative time plays
        // none.
        for (int frame = 0; frame < Math.Round(seconds / Step); frame++)
            EngineLoop.Frame(Step);
    }

    public static void Run(string line)
    {
        // Empty entries are dropped, so extra spaces are harmless here, and a blank line has no
        // first word and returns at once.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        StationEngineLocalNotifications notifications = Engine.stationEngineLocalNotifications;
        // Commands that return print their own result; those that break go on to print the pending
        // notifications.
        switch (words.FirstOrDefault())
        {
            case null:
                return;
            case "scene":
                // A missing word throws IndexOutOfRangeException, which Program prints as an
                // error; the same holds wherever words are read.
                LoadScene(words[1]);
                Console.WriteLine("scene " + words[1]);
                return;
            case "set":
                PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
                Console.WriteLine(words[1] + " = " + PlayerPrefs.GetInt(words[1]));
                return;
            case "victories":
                // Resources.Load builds a new panel each call, and Instantiate hands it back
                // unchanged.
                VictoriesUI victoriesUI = ((GameObject)Object.Instantiate(Resources.Load("Canvas/VictoriesUI"))).GetComponent<VictoriesUI>();
                // Any second word other than add passes false.
                victoriesUI.Initialize(words[1] == "add");
                victoriesUI.Show();
                Console.WriteLine("slots " + string.Join(" ", victoriesUI.imageSlot.Select(image => image.sprite.name)));
                return;
            case "tap":
                // FindObjectOfType skips inactive objects, so only an active chest screen is
                // found.
                ChestUI chestUI = Object.FindObjectOfType<ChestUI>() ?? throw new InvalidOperationException("no chest is open");
                chestUI.PressCardFlip(int.Parse(words[1]));
                // Prints the stored effects string, which stays empty until SaveCards writes it.
                Console.WriteLine("cards " + PlayerPrefs.GetString("cardEffectArray"));
                return;
            case "wait":
                // Invariant culture reads a dot as the decimal point whatever the machine's
                // locale.
                Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                return;
            case "ad":
                Ad(words[1]);
                return;
            case "notify":
                // The count of 4 keeps everything after the third space, spaces included, as the
                // message, then splits it at the bar. Unlike words, this split keeps empty
                // entries, so a doubled space shifts the fields. Example: notify 1 60 Title|Some
                // text passes 1, Title, Some text and 60; without a bar the second part is missing
                // and throws.
                string[] message = line.Split(' ', 4)[3].Split('|');
                notifications.SetNotification(int.Parse(words[1]), message[0], message[1], int.Parse(words[2]));
                break;
            case "repeat":
                // As for notify, but with a count of 5: three numbers come before the message.
                string[] repeated = line.Split(' ', 5)[4].Split('|');
                notifications.SetRepeatNotification(int.Parse(words[1]), int.Parse(words[2]), repeated[0], repeated[1], int.Parse(words[3]));
                break;
            case "cancel":
                notifications.CancelNotification(int.Parse(words[1]));
                break;
            case "cancelall":
                notifications.CancelAllNotifications();
                break;
            case "state":
                State();
                break;
            default:
                throw new ArgumentException("no command " + words[0]);
        }
        PrintNotifications();
    }

    static void Ad(string action)
    {
        // appLovinProvider stays null until StationEngine.Start has run in a frame, hence the hint
        // to wait.
        AppLovinProvider provider = Engine.stationEngineAds.appLovinProvider
            ?? throw new InvalidOperationException("the ads have not started: wait first");
        if (action == "show")
            provider.ShowVideoReward(AnalyticsAdsPosition.Store);
        else if (action == "watch" || action == "skip")
            AppLovin.FinishVideo(action == "watch");
        else if (action == "check")
            provider.CheckRoutineVideoReward();
        else
            throw new ArgumentException("no ad command " + action);
        Console.WriteLine("StatusVideo " + Engine.stationEngineAds.StatusVideo);
    }

    static void State()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name + ", Time.timeScale " + Time.timeScale
            + ", StatusVideo " + Engine.stationEngineAds.StatusVideo);
        // values is sorted, so prefs print in key order.
        foreach (var pref in PlayerPrefs.values)
            Console.WriteLine("PlayerPrefs " + pref.Key + " = " + pref.Value);
        // Every GameObject, child or not, is in EngineLoop.objects, so only roots start here;
        // Print reaches the children.
        foreach (GameObject o in EngineLoop.objects.Where(o => o.transform.parent is null))
            Print(o.transform, "");
    }

    static void Print(Transform transform, string indent)
    {
        GameObject o = transform.gameObject;
        Text text = o.GetComponent<Text>();
        Image image = o.GetComponent<Image>();
        // A disabled Image prints hidden; an enabled one with no sprite prints empty brackets.
        Console.WriteLine(indent + o.name + (o.activeSelf ? "" : " (inactive)") + (text != null ? " \"" + text.text + "\"" : "")
            + (image != null ? " [" + (image.enabled ? image.sprite?.name : "hidden") + "]" : ""));
        // A destroyed child stays in the list but compares equal to null, so the filter skips it.
        foreach (Transform child in transform.children.Where(child => child != null))
            Print(child, indent + "  ");
    }

    static void PrintNotifications()
    {
        if (UTNotifications.Manager.Instance.pending.Count == 0)
            Console.WriteLine("no notification pending");
        foreach (var notification in UTNotifications.Manager.Instance.pending)
            Console.WriteLine("pending " + notification.Key + ": " + notification.Value);
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    /// <summary>
    /// Every GameObject here has a RectTransform as its transform, so this does not give null.
    /// </summary>
    static RectTransform Rect(GameObject o) => o.GetComponent<RectTransform>();

    /// <summary>
    /// The victories panel: its window, ten slots, the SlotOn and SlotOff sprites and the victory icon.
    /// </summary>
    static Object Victories()
    {
        GameObject panel = new GameObject("VictoriesUI");
        VictoriesUI victoriesUI = panel.AddComponent<VictoriesUI>();
        GameObject window = Child(panel, "Window");
        victoriesUI.transformWindow = Rect(window);
        victoriesUI.spriteSlotOn = new Sprite { name = "SlotOn" };
        victoriesUI.spriteSlotOff = new Sprite { name = "SlotOff" };
        victoriesUI.transformSlot = new RectTransform[10];
        victoriesUI.imageSlot = new Image[10];
        for (int i = 0; i < 10; i++)
        {
            GameObject slot = Child(window, "Slot" + i);
            victoriesUI.transformSlot[i] = Rect(slot);
            // Ten slots 30 apart, centred on zero: slot 0 at -135, slot 9 at 135.
            victoriesUI.transformSlot[i].anchoredPosition = new Vector2(-135 + 30 * i, 0);
            victoriesUI.imageSlot[i] = slot.AddComponent<Image>();
            victoriesUI.imageSlot[i].sprite = victoriesUI.spriteSlotOff;
        }
        GameObject victory = Child(window, "Victory");
        victoriesUI.transformVictory = Rect(victory);
        victoriesUI.imageVictory = victory.AddComponent<Image>();
        victoriesUI.imageVictory.sprite = new Sprite { name = "Victory" };
        return panel;
    }

    static Object Reward()
    {
        GameObject canvas = new GameObject("CanvasCrystalReward");
        canvas.AddComponent<RewardAnimation>().textReward = Child(canvas, "TextReward").AddComponent<Text>();
        return canvas;
    }

    /// <summary>
    /// The bronze chest and its ChestUI: the background, and two cards with their back and glow.
    /// </summary>
    static Object BronzeChest()
    {
        GameObject chest = new GameObject("BronzeChest");
        ChestController chestController = chest.AddComponent<ChestController>();
        chestController.chestGrade = ChestGrade.Bronze;
        GameObject screen = Child(chest, "ChestUI");
        screen.AddComponent<AudioSource>();
        ChestUI chestUI = chestController.chestUI = screen.AddComponent<ChestUI>();
        chestUI.imageBackground = Child(screen, "Background").AddComponent<Image>();
        chestUI.imageBackground.color = new Color(0, 0, 0, 0.75f);
        chestUI.imageBackgroundCardLeft = CardBack(screen, "CardLeft", -150);
        chestUI.imageBackgroundCardRight = CardBack(screen, "CardRight", 150);
        chestUI.transformCardLeft = chestUI.imageBackgroundCardLeft.rectTransform;
        chestUI.transformCardRight = chestUI.imageBackgroundCardRight.rectTransform;
        // children[0] is the Glow only because CardBack creates it before any other child of the
        // card.
        chestUI.imageGlowCardLeft = chestUI.transformCardLeft.children[0].GetComponent<Image>();
        chestUI.imageGlowCardRight = chestUI.transformCardRight.children[0].GetComponent<Image>();
        return chest;
    }

    static Image CardBack(GameObject screen, string name, float x)
    {
        GameObject card = Child(screen, name);
        Rect(card).anchoredPosition = new Vector2(x, 0);
        GameObject glow = Child(card, "Glow");
        glow.AddComponent<Image>().sprite = new Sprite { name = "Glow" };
        glow.AddComponent<Animator>();
        // The back Image sits on the card object itself, so its rectTransform is the card's own
        // transform.
        Image back = card.AddComponent<Image>();
        back.sprite = new Sprite { name = "CardBack" };
        return back;
    }

    static Object Card(string path)
    {
        GameObject card = new GameObject(path);
        CardUI cardUI = card.AddComponent<CardUI>();
        cardUI.textEffect = Child(card, "TextEffect").AddComponent<Text>();
        cardUI.textGrade = Child(card, "TextGrade").AddComponent<Text>();
        return card;
    }
}
