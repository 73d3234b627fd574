// The four scenes of the game, built as the engine would load them from scene files: each holds the
// src/ components that belong to it, and every field they use is wired as the scene file would wire
// it: a field's object is named after the field (one shared object where several scripts name the
// same thing), arrays are as long as the code indexes them, and art is a blank placeholder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Lean.Localization;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Array lengths by wired name or by field name; an array field found in neither gets length
    /// zero, and a listed one, such as Star with 3, gets elements Star[0] to Star[2].
    /// </summary>
    static readonly Dictionary<string, int> lengths = new Dictionary<string, int>
    {
        { "BikesSpecifications", 8 }, { "bikes", 8 }, { "Tick", 11 }, { "Levels", 16 }, { "LevelSelectionButton", 16 },
        { "Lock", 16 }, { "obj", 16 }, { "Star", 3 }, { "level", 16 }, { "LevelObjectiveScreen", 5 }, { "_animationCameras", 3 },
        { "text", 3 }, { "ScoreTextLastLevel", 3 }, { "skybox", 2 }, { "Sawariyan", 8 }, { "_gameplaySounds", 2 },
        { "target", 1 }, { "Civtarget", 1 },
    };

    // Fields that name one object under another name.
    static readonly Dictionary<string, string> aliases = new Dictionary<string, string>
    {
        { "bikesSpecifications", "BikesSpecifications" }, { "bikeSpecifications", "BikesSpecifications" },
        { "CameraMovementScript", "Main Camera" }, { "miniMap", "MiniMap" }, { "inapp", "storePanel" },
    };

    /// <summary>
    /// Name to object for the scene being built; Obj reuses an entry, so every field and Add naming
    /// the same thing shares one object. Build replaces it each time.
    /// </summary>
    static Dictionary<string, GameObject> named;
    /// <summary>
    /// Names whose objects start active even when made by Obj's default.
    /// </summary>
    static HashSet<string> startOn;
    /// <summary>
    /// Scripts added while the scene is built; they are wired only after all of it exists, so a
    /// field can find a script added later through FindObjectOfType.
    /// </summary>
    static List<Component> scripts;

    public static void Register()
    {
        // For n from 2 to 8, fields Bike2 and Price2 name BikeLock2 and Bike2Price; repeated
        // registering only overwrites the same entries.
        for (int n = 2; n <= 8; n++)
        {
            aliases["Bike" + n] = "BikeLock" + n;
            aliases["Price" + n] = "Bike" + n + "Price";
        }
        // Build runs only when the delegate is invoked, not at registration.
        Engine.RegisterScene("Splash", () => Build(Splash));
        Engine.RegisterScene("cutScene", () => Build(CutSceneScene));
        // The names listed start active; bikes[0] names the first element of a wired bikes array.
        Engine.RegisterScene("MainMenu", () => Build(MainMenu, "MainMenuPlayButton", "RateUsButton", "MoreAppsButton", "Store", "Option",
            "logo", "removeAds", "restore", "MenuBikes", "MainMenuBike", "bikes[0]", "Booster_Panel"));
        Engine.RegisterScene("SmallCity (Touch) 1", () => Build(Gameplay, "sounds", "PickT1", "StartingArrows", "AccetptButton", "OkButton",
            "NextButton", "Replay", "YellowLine"));
    }

    /// <summary>
    /// Resets the shared state, lets the scene add its objects, then wires every script in the
    /// order added; components that Value creates are not in scripts, so only array elements among
    /// them get wired.
    /// </summary>
    static void Build(Action scene, params string[] on)
    {
        named = new Dictionary<string, GameObject>();
        startOn = new HashSet<string>(on);
        scripts = new List<Component>();
        scene();
        foreach (var c in scripts) Wire(c, "");
    }

    static void Splash()
    {
        Add<splashs>("splashs");
    }

    static void CutSceneScene()
    {
        Add<Text>("typeWriter");
        Add<UITextTypeWriter>("typeWriter").speed = 0.05f;
        // The typeWriter field is left for Wire: CutScene is a script, so Value finds the
        // UITextTypeWriter added just above through FindObjectOfType; storyTime keeps its default.
        Add<CutScene>("CutScene").story = "The city has fallen to the zombies. Survivors wait on every corner. Ride, park, and bring them to safety.";
    }

    static void MainMenu()
    {
        Add<AudioSource>("AudioManager");
        Add<AudioManager>("AudioManager");
        LoadPhrases();
        Add<BikeSelectionUI>("BikeSelectionUI").price = new[] { 0, 1000, 1500, 2000, 2500, 3000, 4000, 5000 };
        Add<MainMenuUIController>("MainMenuUIController");
        Add<upperbar>("upperbar");
        Add<LevelSelectionUIController>("LevelSelectionUIController").bikeSelectionObjects = new[] { Obj("BikeSelectionNextButton"), Obj("BackButton"), Obj("BGimage") };
        for (int i = 0; i < 16; i++)
        {
            // Lock[i] objects are made active before wiring, so array elements named Lock[i] reuse
            // them, on, and elements named LevelSelectionButton[i] get these buttons, since
            // elements are looked up by name.
            Obj("Lock[" + i + "]", true);
            Add<Button>("LevelSelectionButton[" + i + "]").interactable = false;
        }
        // LevelSelectionImage is made by Obj's default and is not listed, so it starts off and the
        // controller under it is off in the hierarchy.
        Add<LevelsController>("LevelsController").transform.SetParent(Obj("LevelSelectionImage").transform);
        var iap = Add<InAppPurchases>("InAppPurchases");
        iap.In_App_items = new[]
        {
            Item("500 Coins", InAppPurchases.SKU_PURCHASE_CONSUMABLE_COINS_500, 0.99f, InAppItem.IAP_Type.Consumable),
            Item("1500 Coins", InAppPurchases.SKU_PURCHASE_CONSUMABLE_COINS_1500, 1.99f, InAppItem.IAP_Type.Consumable),
            Item("2500 Coins", InAppPurchases.SKU_PURCHASE_CONSUMABLE_COINS_2500, 2.99f, InAppItem.IAP_Type.Consumable),
            Item("Remove Ads", InAppPurchases.SKU_PURCHASE_NONCONSUMABLE_COINS_REMOVEADS, 1.99f, InAppItem.IAP_Type.Non_Consumable),
        };
        Add<_DataManager>("_DataManager");
        Add<AudioSource>("_SoundManager");
        Add<_SoundManager>("_SoundManager");
        Add<Store_ViewPresenter>("Store_ViewPresenter");
        // One Store_Item per StoreItemType, named after it, under Booster_Panel; the enum value 0
        // costs 500 and each step adds 250.
        foreach (StoreItemType type in Enum.GetValues(typeof(StoreItemType)))
        {
            var item = Add<Store_Item>(type.ToString(), "Booster_Panel");
            item._type = type;
            item.price = 500 + 250 * (int)type;
        }
    }

    static void Gameplay()
    {
        Add<AudioSource>("AudioManager");
        Add<AudioManager>("AudioManager");
        LoadPhrases();
        Add<_GameManager>("_GameManager");
        Add<_EventManager>("_EventManager");
        var bike = Add<BikeControl>("Bike");
        bike.tag = "Player";
        Add<BikeAnimation>("Bike");
        Add<Collider>("Bike");
        Add<Rigidbody>("Bike");
        // COM is a child of Bike, which holds the player's scripts, collider and body.
        Add<Gizmo>("COM", "Bike");
        Add<GameController>("GameController");
        Add<GamePlayUIController>("GamePlayUIController");
        Add<CameraAnimationManager>("CameraAnimationManager");
        Add<LevelsManager>("LevelsManager");
        Trigger<ParkIt>("ParkingSpot", 0, 60);
        Trigger<CollisionDetector>("Obstacle", 0, 20);
        Trigger<zombiesAnimationController>("Zombie", 20, 0);
        Zombie<ZombieAnimation>("Zombie");
        Zombie<ZombieAnimationLevel7>("ZombieLevel7").transform.position = new Vector3(-20f, 0f, 0f);
        Trigger<PassengerAnimationController>("PickUpPoint", 10, 0);
        Trigger<PassengerAnimationController>("DropUpPoint", 40, 40).gameObject.SetActive(false);
        Trigger<PassengerAnimationController>("MiddlePickPassenger", 20, 20).gameObject.SetActive(false);
        var civilian = Trigger<animationstart>("Civilian", 12, 2);
        civilian.tag = "Civilian";
        civilian.speed = 2f;
        Add<Animator>("Civilian");
        Obj("target1").transform.position = new Vector3(40f, 0f, 40f);
        Add<SWS.splineMove>("TrafficCar").transform.position = new Vector3(0f, 0f, 40f);
        // CarFront is a child of TrafficCar, so StopTheCar's GetComponentInParent reaches the
        // car's splineMove, which CarFront itself lacks.
        Trigger<StopTheCar>("CarFront", 0, 43, "TrafficCar");
        Add<rotation>("Wheel", "TrafficCar");
        var camera = Add<Camera>("Main Camera");
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0f, 50f, 0f);
        Add<Animation>("Main Camera");
        Add<CameraController>("Main Camera");
        Add<EVP.VehicleCameraController>("Main Camera").enabled = false;
        Add<GDRPPopupCallbacks>("GDRPPopup");
        Add<bl_MiniMap>("MiniMap");
        Add<bl_MMExampleManager>("MiniMap");
        Add<bl_CreateItemExample>("MiniMap");
        // Centred at y -0.5 with height 1, the ground's top face lies at y 0, where the other
        // objects stand.
        var ground = Add<Collider>("Ground");
        ground.transform.position = new Vector3(0f, -0.5f, 0f);
        ground.size = new Vector3(1000f, 1f, 1000f);
        Add<NavMeshAgent>("Bot").transform.position = new Vector3(50f, 0f, 50f);
        Add<bl_RandomBot>("Bot");
        Add<Gizmo>("Waypoint").transform.position = new Vector3(0f, 0f, 40f);
    }

    /// <summary>The game's phrase data, handed to Lean Localization as the scene's localization object would.</summary>
    static void LoadPhrases()
    {
        // The table sits beside the program; a missing file throws while the scene builds.
        LeanLocalization.LoadPhrases(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Phrases.tsv")));
    }

    static InAppItem Item(string title, string id, float price, InAppItem.IAP_Type type)
    {
        return new InAppItem { IAP_Title = title, IAP_ID = id, IAP_Price = price, Type = type, Rewarded_Coins = 0 };
    }

    static T Trigger<T>(string name, float x, float z, string parent = null) where T : Component
    {
        var c = Add<T>(name, parent);
        c.transform.position = new Vector3(x, 0f, z);
        c.gameObject.AddComponent<Collider>();
        return c;
    }

    static T Zombie<T>(string name) where T : Component
    {
        var zombie = Trigger<T>(name, 20, 0);
        zombie.gameObject.AddComponent<NavMeshAgent>();
        zombie.gameObject.AddComponent<Animator>();
        zombie.gameObject.AddComponent<SWS.splineMove>();
        return zombie;
    }

    /// <summary>
    /// The object is made active if new; only MonoBehaviours join scripts, so colliders, audio
    /// sources and other engine components are never wired.
    /// </summary>
    static T Add<T>(string name, string parent = null) where T : Component
    {
        var go = Obj(name, true);
        if (parent != null) go.transform.SetParent(Obj(parent, true).transform);
        var c = go.AddComponent<T>();
        if (c is MonoBehaviour) scripts.Add(c);
        return c;
    }

    /// <summary>
    /// The first call decides activity: a new object is on when asked or listed, and a later call
    /// with on does not switch an existing off object on.
    /// </summary>
    static GameObject Obj(string name, bool on = false)
    {
        if (!named.TryGetValue(name, out var go))
        {
            named[name] = go = new GameObject(name);
            go.SetActive(on || startOn.Contains(name));
        }
        return go;
    }

    /// <summary>Fills a script's object fields as the scene file would; values (numbers, text) keep their inspector defaults.</summary>
    static void Wire(Component c, string prefix)
    {
        // Only public instance fields of Object types that are still null are filled, so values
        // set by the scene code above stay.
        foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // An alias replaces the whole name; otherwise the prefix makes an element's field,
            // e.g. f under bikes[1], named bikes[1].f.
            string name = aliases.TryGetValue(f.Name, out var other) ? other : prefix + f.Name;
            var type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            if (!typeof(Object).IsAssignableFrom(type) || f.GetValue(c) != null) continue;
            if (!f.FieldType.IsArray)
            {
                f.SetValue(c, Value(type, name, c));
                continue;
            }
            // The full name is looked up first, then the bare field name, so prefixed element
            // fields still find a length.
            var array = Array.CreateInstance(type, lengths.TryGetValue(name, out var n) || lengths.TryGetValue(f.Name, out n) ? n : 0);
            for (int i = 0; i < array.Length; i++)
            {
                var element = Value(type, name + "[" + i + "]", null);
                if (element is MonoBehaviour) Wire((Component)element, name + "[" + i + "].");
                array.SetValue(element, i);
            }
            f.SetValue(c, array);
        }
    }

    static object Value(Type type, string name, Component owner)
    {
        // GameObjects are off unless already made or listed; a Transform's object is made on if
        // new.
        if (type == typeof(GameObject)) return Obj(name);
        if (type == typeof(Transform)) return Obj(name, true).transform;
        if (!typeof(Component).IsAssignableFrom(type))
        {
            // Other non-component Objects are blank assets made through a possibly non-public
            // constructor and named after the field.
            var asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }
        // A script field of a script reuses any instance already in the scene, wherever it sits;
        // array elements, passed no owner, always go by name, and the component is added when
        // absent.
        var existing = owner != null && typeof(MonoBehaviour).IsAssignableFrom(type) ? (Component)Object.FindObjectOfType(type) : null;
        var go = existing ? existing.gameObject : Obj(name, true);
        return go.GetComponent(type) ?? go.AddComponent(type);
    }
}
