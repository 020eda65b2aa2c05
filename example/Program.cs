// The host's part, which Unity and the game's scene files would do (the scenes are not in the project): the menu and
// the town built in code, typed commands as the frame loop's input, and what the player would see.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builders of the menu and the town, registered by index so that Application.LoadLevel can empty
/// the running level and call one of them. Every object they create joins Engine.objects through
/// the GameObject constructor.
/// </summary>
public static class Levels
{
    /// <summary>
    /// Seconds per frame that Program.Run hands to Engine.Frame, so 50 frames make one second
    /// before Time.timeScale scales it.
    /// </summary>
    public const float frame = 0.02f;

    /// <summary>
    /// Must run before any Application.LoadLevel, which looks the index up in Engine.levels;
    /// calling it again only rewrites the same two entries.
    /// </summary>
    public static void Register()
    {
        Engine.levels[0] = Menu;
        Engine.levels[1] = Town;
    }

    /// <summary>
    /// Level 0 is one object with the pressStart script and its "[Start]" label, which the start
    /// command reaches through Find&lt;pressStart&gt;.
    /// </summary>
    static void Menu()
    {
        var menu = new GameObject("menu");
        menu.AddComponent<pressStart>();
        menu.AddComponent<Text>().text = "[Start]";
    }

    /// <summary>
    /// Creates a tagged object at (x, y, 0) and returns it for the caller to add components. The
    /// tags matter because Play's click command and the tests look objects up by tag.
    /// </summary>
    static GameObject Place(string name, string tag, float x, float y)
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = new Vector3(x, y, 0);
        return gameObject;
    }

    /// <summary>
    /// Level 1, the town. Creation order is update order, because Engine.Frame walks Engine.objects
    /// in list order.
    /// </summary>
    static void Town()
    {
        // The manager shows the panel, then the panel fills its texts, then the HUD shows the frame's values.
        var manager = new GameObject("manager").AddComponent<_Manager>();
        // The three Texts share one object, so Hud and Show see them in the order added: name,
        // job, hobby. The panel starts inactive, so Engine.Frame skips its scripts and Show
        // reports it closed.
        var panel = new GameObject("characterPanel");
        var card = panel.AddComponent<characterPanel>();
        card.nameText = panel.AddComponent<Text>();
        card.jobText = panel.AddComponent<Text>();
        card.hobbyText = panel.AddComponent<Text>();
        panel.SetActive(false);
        manager.characterPanelOBJ = panel;

        // The taxi starts at the origin, tagged "Player"; the tests measure reach, drives and
        // timers from here.
        var taxi = Place("taxi", "Player", 0, 0);
        var car = taxi.AddComponent<carMove>();
        car.sprite1 = new Sprite { name = "up" };
        car.sprite2 = new Sprite { name = "down" };
        car.sprite3 = new Sprite { name = "left" };
        car.sprite4 = new Sprite { name = "right" };
        taxi.AddComponent<SpriteRenderer>().sprite = car.sprite1;
        var camera = new GameObject("camera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<moveCameraPlayer>().target = taxi.transform;
        var arrow = new GameObject("arrow");
        // Parented to the taxi, so Transform.position gives the taxi's position plus (0, 1, 0) and
        // the arrow moves with it.
        arrow.transform.parent = taxi.transform;
        arrow.transform.localPosition = new Vector3(0, 1, 0);
        arrow.AddComponent<pointTowards>();

        // Builds an object with one script of type T and takes it out of the running level with
        // Engine.Prefab. It then gets no frames and no tag search finds it; only copies made by
        // Instantiate enter the level.
        GameObject Prefab<T>(string name) where T : Component, new()
        {
            var prefab = Engine.Prefab(new GameObject(name));
            prefab.AddComponent<T>();
            return prefab;
        }
        var quest = Prefab<destroyQuest>("quest");
        var questLarge = Prefab<destroyQuest>("questLarge");
        var marker = Prefab<destroyEndpoint>("Marker");
        var markerLarge = Prefab<destroyEndpoint>("MarkerLarge");
        // Engine.Click ignores objects without an enabled BoxCollider2D, so each passenger needs
        // one; TaxiPed gets the four shared marker prefabs.
        GameObject Passenger(GameObject ped)
        {
            ped.AddComponent<BoxCollider2D>();
            var taxiPed = ped.AddComponent<TaxiPed>();
            taxiPed.quest = quest;
            taxiPed.questLarge = questLarge;
            taxiPed.Marker = marker;
            taxiPed.MarkerLarge = markerLarge;
            return ped;
        }
        // The one passenger present at start, at (1, 0.5); the tests compute the first trip's
        // timer from this point.
        Passenger(Place("ped", "ped", 1, 0.5f));
        var spawner = new GameObject("spawner").AddComponent<listofSpawnPoints>();
        // Two passenger prefabs for the spawner, placed and then removed from the level, so
        // neither counts as a "ped" by tag.
        spawner.peds = new[] { Passenger(Engine.Prefab(Place("ped", "ped", 0, 0))), Passenger(Engine.Prefab(Place("ped", "ped", 0, 0))) };
        // Ten spawn points at y -6 and x = 2i - 9, that is -9, -7, …, 9.
        for (int i = 0; i < 10; i++) Place("spawnPoint", "spawnPoint", 2 * i - 9, -6);
        // Reached from the taxi's start by holding w, d, s or a for 20 frames.
        Place("destination", "destination", -6, 3.2f);
        Place("destination", "destination", 6, 2.8f);
        Place("destination", "destination", 6, -3.2f);
        Place("destination", "destination", -6, -3.2f);
        new GameObject("destinations").AddComponent<listofDestinations>();

        Place("nothing", "nothing", 0, 5);
        Place("farm", "farm", -3, 2);
        Place("food", "food", 0, -2);
        Place("home", "home", 3, 2);
        Place("mine", "mine", 3, -2);
        Place("revoltSpot1", "revoltSpot1", -3, -2);
        for (int i = 0; i < 5; i++)
        {
            // Five farmers in a row from x 2 to 4 at y 3, each clickable and sharing the panel;
            // only the first starts with anger 30.
            var farmer = Place("farmer", "farmer", 2 + 0.5f * i, 3);
            farmer.AddComponent<BoxCollider2D>();
            var farmerScript = farmer.AddComponent<FarmerScript>();
            farmerScript.characterPanelOBJ = panel;
            farmerScript.angry = i == 0 ? 30 : 0;
        }
        for (int i = 0; i < 2; i++)
        {
            var miner = Place("miner", "miner", 2 + 0.5f * i, 1);
            miner.AddComponent<BoxCollider2D>();
            miner.AddComponent<minerScript>().characterPanelOBJ = panel;
        }

        // Every HUD text lives on this one object, so Show prints them in the order they are added
        // here.
        var hud = new GameObject("hud");
        var taxiCode = hud.AddComponent<TaxiCode>();
        taxiCode.ritualText = hud.AddComponent<Text>();
        taxiCode.timerText = hud.AddComponent<Text>();
        var timer = hud.AddComponent<Timer>();
        timer.timerText = hud.AddComponent<Text>();
        timer.secondMinutes = 30;
        var stats = hud.AddComponent<playerStats>();
        stats.loyalityText = hud.AddComponent<Text>();
        stats.moneyText = hud.AddComponent<Text>();
        stats.foodText = hud.AddComponent<Text>();
        stats.coercionText = hud.AddComponent<Text>();
        hud.AddComponent<clickFarm>().farmtext = hud.AddComponent<Text>();
        // Starts at y -300; the tests expect it to rise after a completed ritual and later return
        // to (0, -300, 0).
        Place("ritualPanel", "Untagged", 0, -300).AddComponent<completeRitual>();
    }
}

public static class Program
{
    /// <summary>
    /// Show prints positions only for objects with these names; other active objects appear only
    /// through their texts.
    /// </summary>
    static readonly string[] shown = { "taxi", "camera", "arrow", "ritualPanel", "ped", "quest", "questLarge", "Marker", "MarkerLarge", "farmer", "miner" };

    /// <summary>
    /// Loads the menu and runs one frame so its scripts get Start. After that, each input line is a
    /// command, with the state printed after every accepted one, until input ends.
    /// </summary>
    public static void Main()
    {
        Levels.Register();
        Application.LoadLevel(0);
        Run(1);
        Show();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (Play(line.Split(' ', StringSplitOptions.RemoveEmptyEntries))) Show();
            else Console.WriteLine("usage: start | w N | a N | s N | d N | wait N | click ped|farmer|miner | close | accept");
        }
    }

    /// <summary>
    /// Returns false for an unknown word or a wrong word count, which makes Main print the usage
    /// line. "w 0" and "wait 0" are accepted but run no frame.
    /// </summary>
    static bool Play(string[] words)
    {
        int n = 0;
        // N must be the second of exactly two words and a non-negative integer, so "w -1" or "w 3
        // x" fall through to usage.
        bool counted = words.Length == 2 && int.TryParse(words[1], out n) && n >= 0;
        var manager = Find<_Manager>();
        switch (words.FirstOrDefault())
        {
            case "start" when words.Length == 1:
                Find<pressStart>()?.Startgane();
                Run(1);
                return true;
            // Upper-casing the letter gives the KeyCode name, as "d" gives KeyCode.D.
            case "w" or "a" or "s" or "d" when counted:
                Hold(Enum.Parse<KeyCode>(words[0].ToUpper()), n);
                return true;
            case "wait" when counted:
                Run(n);
                return true;
            case "click" when words.Length == 2:
                // This is the first active object with that tag. Engine.Click then acts only if it
                // has an enabled collider, and a tag with no object just runs the frame.
                var clicked = GameObject.FindGameObjectWithTag(words[1]);
                if (clicked != null) Engine.Click(clicked);
                Run(1);
                return true;
            // The character panel's buttons, which can be pressed only while it is open.
            case "close" when words.Length == 1:
                if (manager != null && manager.characterPanelOBJ.activeSelf) manager.closePanel();
                Run(1);
                return true;
            case "accept" when words.Length == 1:
                if (manager != null && manager.characterPanelOBJ.activeSelf) manager.acceptJourney();
                Run(1);
                return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the first component of type T in level order, or null when no object in the level
    /// has one; prefabs are not searched.
    /// </summary>
    public static T Find<T>() => Engine.objects.Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);

    public static void Run(int frames)
    {
        for (int i = 0; i < frames; i++) Engine.Frame(Levels.frame);
    }

    /// <summary>
    /// Input.GetKey reports the key only during these frames, so "d 20" drives for 0.4 seconds at
    /// normal speed.
    /// </summary>
    public static void Hold(KeyCode key, int frames)
    {
        Input.held.Add(key);
        Run(frames);
        Input.held.Remove(key);
    }

    static string At(Vector3 p) => $"({p.x:F2}, {p.y:F2})";

    static void Show()
    {
        var active = Engine.objects.Where(g => g.activeSelf).ToArray();
        // Every Text of each active object is printed, empty ones included, joined by " | " in
        // object and component order.
        Console.WriteLine(string.Join(" | ", active.SelectMany(g => g.GetComponents<Text>()).Select(t => t.text)));
        foreach (var g in active.Where(g => shown.Contains(g.name)))
        {
            Vector3 p = g.transform.position;
            string more = g.name switch
            {
                "taxi" => " sprite " + g.GetComponent<SpriteRenderer>().sprite?.name,
                "camera" => $" z {p.z:F2}",
                "arrow" => $" rotation {g.transform.localRotation.eulerAngles.x:F2} {g.transform.localRotation.eulerAngles.y:F2} {g.transform.localRotation.eulerAngles.z:F2}",
                "farmer" => g.GetComponent<FarmerScript>().revolt ? " revolting" : "",
                _ => ""
            };
            Console.WriteLine("  " + g.name + " " + At(p) + more);
        }
        // This is null in the menu level, which has no _Manager, so the panel line appears only in
        // the town.
        var panel = Find<_Manager>()?.characterPanelOBJ;
        if (panel != null) Console.WriteLine("  character panel " + (panel.activeSelf ? "open" : "closed"));
    }
}
