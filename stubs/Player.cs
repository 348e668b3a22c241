// Stand-in for the engine's player: the build list, each scene's objects as its scene data would
// hold them, the frame loop, and a user's typed commands on standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    public static readonly string[] Scenes =
    {
        "Loading", "MainMenu", "SceneSelection", "Store", "LevelSelectionDesert", "LevelSelectionGreen",
        "LevelSelectionSnow", "GamePlayDesert", "GamePlayGreen", "GamePlaySnow"
    };
    static readonly Type[] Scripts =
    {
        typeof(Loading), typeof(Menu), typeof(SceneSelection), typeof(GunSeletion), typeof(LevelSelectionDesert),
        typeof(LevelSelectionGreen), typeof(LevelSelectionSnow), typeof(GamePlayDesert), typeof(GamePlayGreen), typeof(GamePlaySnow)
    };
    // What the scenes hold hidden until a script shows it.
    static readonly HashSet<string> Hidden = new HashSet<string>
    {
        "exitPanel", "settingsPanel", "MusicOffPic", "UnabletoBuyPanel", "BuyCoinPanel", "sucessfullbuy", "adLoading",
        "completePanel", "failPanel", "pausePanel", "cleared", "failed", "paused",
        "lv1", "lv2", "lv3", "lv4", "lv5", "lv6", "lv7", "lv8", "lv9", "lv10"
    };
    static readonly int[] Enemies = { 2, 4, 6, 8, 9, 10, 10, 10, 11, 12 };
    static readonly string[] Weapons = { "M4", "ShootGun", "M5", "Ak47", "Sniper" };
    static readonly string[] Choices = { "none", "M4", "ShootGun", "M5", "Ak47", "Sniper", "Pistol", "Knife", "Katana" };
    const BindingFlags Declared = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
    // An exact binary fraction of a second, so that waits end on exact frames.
    const double Step = 1.0 / 32;

    internal static int scene, pending = -1;
    static bool quit;
    static TextWriter log;

    /// <summary>
    /// The running scene's script.
    /// </summary>
    public static MonoBehaviour Script;

    public static void Main()
    {
        Begin();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
        Quit();
    }

    /// <summary>
    /// Starts the game as a launch does: nothing left of a run before but the saved PlayerPrefs.
    /// </summary>
    public static void Begin()
    {
        foreach (GameObject g in GameObject.all.ToArray())
        {
            UnityEngine.Object.Destroy(g);
        }
        // A real launch starts a new process whose statics are fresh; here the process goes on, so
        // every writable static field of the scripts and of AdsManager is set back to its default
        // by reflection.
        foreach (Type t in Scripts.Append(typeof(AdsManager)))
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
            {
                f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            }
        }
        // Coroutines left from the last run are dropped, and PlayerPrefs is read again from its
        // file on next use.
        MonoBehaviour.running.Clear();
        PlayerPrefs.prefs = null;
        Time.timeScale = 1;
        quit = false;
        pending = -1;
        Load(0);
    }

    /// <summary>
    /// One typed command, followed by one frame.
    /// </summary>
    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        string arg = words.Length > 1 ? words[1] : null;
        switch (words[0])
        {
            case "click":
                MethodInfo handler = Script.GetType().GetMethod(arg ?? "", Declared, Type.EmptyTypes);
                if (handler == null)
                {
                    Print("no handler " + arg + " in " + Scenes[scene]);
                    return;
                }
                handler.Invoke(Script, null);
                break;
            case "wait":
                for (double left = double.Parse(arg, CultureInfo.InvariantCulture); left >= Step && !quit; left -= Step)
                {
                    Frame();
                }
                break;
            case "kill":
                foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy").Take(arg == null ? 1 : int.Parse(arg)))
                {
                    UnityEngine.Object.Destroy(enemy);
                }
                break;
            case "hurt":
                Image bar = Script.GetType().GetFields(Declared).Select(f => f.GetValue(Script)).OfType<Image>().FirstOrDefault();
                if (bar == null)
                {
                    Print("no health bar in " + Scenes[scene]);
                    return;
                }
                bar.fillAmount = Math.Max(0, bar.fillAmount - float.Parse(arg, CultureInfo.InvariantCulture));
                break;
            case "show":
                Show();
                break;
            case "quit":
                Quit();
                return;
            default:
                Print("unknown command " + words[0]);
                return;
        }
        if (!quit)
        {
            Frame();
        }
        // A scene that this frame loaded is seen once it has run its first frame.
        if (!quit && !Script.started)
        {
            Frame();
        }
    }

    static void Frame()
    {
        Time.frameCount++;
        // Unlike the engine, whose frames last as long as they take, every frame here lasts
        // exactly Step scaled by Time.timeScale. At a timeScale of 0, frames still run but the
        // scaled clock stands still.
        Time.scaled += Step * Time.timeScale;
        MonoBehaviour[] live = GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
        foreach (MonoBehaviour b in live.Where(b => !b.started && Runs(b)))
        {
            b.started = true;
            Call(b, "Start");
        }
        foreach (MonoBehaviour b in live.Where(b => b.started && Runs(b)))
        {
            Call(b, "Update");
        }
        MonoBehaviour.RunCoroutines();
        if (pending >= 0)
        {
            int next = pending;
            pending = -1;
            Load(next);
        }
    }

    static bool Runs(MonoBehaviour b)
    {
        return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
    }

    static void Call(MonoBehaviour b, string method)
    {
        MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
        if (m != null)
        {
            m.Invoke(b, null);
        }
    }

    /// <summary>
    /// Unloads the scene, builds the next one's objects and wires them into its script's public
    /// fields, then runs Awake on each new script.
    /// </summary>
    static void Load(int index)
    {
        foreach (GameObject g in GameObject.all.Where(g => !g.kept).ToArray())
        {
            UnityEngine.Object.Destroy(g);
        }
        scene = index;
        int first = GameObject.all.Count;
        Script = (MonoBehaviour)new GameObject(Scripts[index].Name).AddComponent(Scripts[index]);
        new GameObject("Click").AddComponent<AudioSource>();
        // No scene data is read: each public GameObject, Component or AudioClip field of the
        // script gets a new object named after the field, inactive if the name is in Hidden. The
        // engine would instead assign the objects saved with the scene.
        foreach (FieldInfo f in Script.GetType().GetFields(Declared))
        {
            if (f.FieldType == typeof(AudioClip))
            {
                f.SetValue(Script, new AudioClip { name = f.Name });
            }
            else if (f.FieldType == typeof(GameObject) || f.FieldType.IsSubclassOf(typeof(Component)))
            {
                GameObject g = new GameObject(f.Name);
                g.SetActive(!Hidden.Contains(f.Name));
                f.SetValue(Script, f.FieldType == typeof(GameObject) ? g : g.AddComponent(f.FieldType));
            }
        }
        if (Scenes[index].StartsWith("LevelSelection"))
        {
            // The locks over levels 2 to 10.
            for (int n = 2; n <= 10; n++)
            {
                new GameObject(n.ToString());
            }
        }
        if (Scenes[index].StartsWith("GamePlay"))
        {
            Field("playerTag").tag = "Player";
            foreach (string w in Weapons)
            {
                Field(w).AddComponent<WeaponBehavior>();
            }
            for (int lv = 1; lv <= 10; lv++)
            {
                for (int n = 1; n <= Enemies[lv - 1]; n++)
                {
                    GameObject enemy = new GameObject("lv" + lv + " enemy " + n);
                    enemy.tag = "Enemy";
                    enemy.transform.parent = Field("lv" + lv).transform;
                }
            }
        }
        if (index == 0)
        {
            new GameObject("AdsManager").AddComponent<AdsManager>();
        }
        Print("scene: " + Scenes[index]);
        // Awake runs only once every object of the scene is built and wired, and AddComponent
        // itself never calls it.
        foreach (MonoBehaviour b in GameObject.all.Skip(first).SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray())
        {
            Call(b, "Awake");
        }
    }

    static GameObject Field(string name)
    {
        return (GameObject)Script.GetType().GetField(name).GetValue(Script);
    }

    static void Show()
    {
        Print("scene " + Scenes[scene]);
        foreach (FieldInfo f in Script.GetType().GetFields(Declared))
        {
            object value = f.GetValue(Script);
            if (value is GameObject g)
            {
                Print("  " + f.Name + ": " + (g.activeSelf ? "shown" : "hidden"));
            }
            else if (value is Text t)
            {
                Print("  " + f.Name + ": \"" + t.text + "\"");
            }
            else if (value is Image i)
            {
                Print("  " + f.Name + ": fill " + i.fillAmount.ToString(CultureInfo.InvariantCulture));
            }
            else if (value is RadarSystem r)
            {
                Print("  " + f.Name + ": " + (r.enabled ? "on" : "off"));
            }
        }
        if (Scenes[scene].StartsWith("LevelSelection"))
        {
            Print("  locks shown: " + string.Join(" ", GameObject.all.Where(g => g.activeSelf && int.TryParse(g.name, out _)).Select(g => g.name)));
        }
        Print("  coins: " + PlayerPrefs.GetInt("TotalCoin"));
        if (Scenes[scene].StartsWith("GamePlay"))
        {
            Print("  enemies left: " + GameObject.FindGameObjectsWithTag("Enemy").Length);
            Print("  usable weapons: " + string.Join(" ", Weapons.Where(w => Field(w).GetComponent<WeaponBehavior>().haveWeapon)));
            Print("  in hand: " + Choices[GunSeletion.Counter]);
        }
        Print("  Counter: " + GunSeletion.Counter + " (" + Choices[GunSeletion.Counter] + ")");
    }

    public static void Print(string line)
    {
        Console.WriteLine(line);
    }

    /// <summary>
    /// The scripts' print and the sounds go to Player.log in the working directory.
    /// </summary>
    internal static void Log(object message)
    {
        if (log == null)
        {
            log = new StreamWriter("Player.log") { AutoFlush = true };
        }
        log.WriteLine(message);
    }

    internal static void Quit()
    {
        if (!quit)
        {
            Print("quit");
        }
        quit = true;
    }
}
