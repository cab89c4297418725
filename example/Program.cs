// The start: the Unity player's part. It builds the scene, calls Awake, OnEnable and Start as Unity does,
// and turns each action into a setting, a touch or a button press.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Everything here is static, so one process holds one scene at a time and each play call replaces
/// the one before it.
/// </summary>
public class Example
{
    /// <summary>
    /// Objects that the state line lists under "shown", in creation order, while they are active;
    /// refilled on every build.
    /// </summary>
    static List<GameObject> shown = new List<GameObject>();

    static void Main(string[] args)
    {
        play(args);
    }

    // Builds the scene args[0], then prints the state after each action.
    public static string play(params string[] args)
    {
        // Any first argument other than "level" builds the lobby scene; with no arguments at all,
        // args[0] throws.
        build(args[0] == "level");
        // With no actions after the scene name, play returns this empty string.
        string line = "";
        foreach (string action in args.Skip(1))
        {
            line = run(action);
            Console.WriteLine(line);
        }
        return line;
    }

    static GameObject obj(string name, Transform parent = null, bool active = true)
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent);
        g.SetActive(active);
        return g;
    }

    // An object that the state line reports while it is active.
    static GameObject panel(string name, Transform parent = null, bool active = false)
    {
        // Panels start inactive unless the caller asks otherwise, unlike plain objects.
        GameObject g = obj(name, parent, active);
        shown.Add(g);
        return g;
    }

    static T[] many<T>(string name, int count, Func<string, T> make)
    {
        // Names get a zero-based suffix: many("buy", 8, …) makes buy0 through buy7.
        return Enumerable.Range(0, count).Select(i => make(name + i)).ToArray();
    }

    static void build(bool level)
    {
        // A scene load drops the previous scene's objects and the singletons they set.
        GameObject.scene.Clear();
        shown.Clear();
        // Only fields whose type is their own declaring type are cleared, such as Libao.Instance
        // or the private Music.instance; statics like GameData.gold survive a rebuild.
        foreach (Type t in typeof(Libao).Assembly.GetTypes())
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Where(f => f.FieldType == t))
            {
                f.SetValue(null, null);
            }
        }

        // The stub runs Awake and OnEnable inside AddComponent, before the fields below are wired,
        // so only Start sees a complete scene.
        Libao libao = obj("Libao").AddComponent<Libao>();
        libao.parent = obj("tipsParent").transform;
        libao.libaoPlane = panel("libaoPlane");
        // Pack panels are numbered from 1 (libao1 to libao8), while the arrays made by many start
        // at 0.
        libao.libao = Enumerable.Range(1, 8).Select(i => panel("libao" + i).transform).ToArray();
        libao.buyType = many("buyType", 4, n => new Sprite { name = n });
        libao.closeType = many("closeType", 2, n => new Sprite { name = n });
        libao.buy = many("buy", 8, n => obj(n).AddComponent<Image>());
        libao.close = many("close", 8, n => obj(n).AddComponent<Image>());
        libao.price = many("price", 7, n => obj(n).AddComponent<Text>());
        libao.price1 = many("price1_", 7, n => obj(n).AddComponent<Text>());
        libao.gonggaoPanel = panel("gonggao");
        // The notice's content object sits under the gonggao panel and is not itself reported.
        libao.gonggaoObj = obj("gonggaoObj", libao.gonggaoPanel.transform).transform;
        libao.yiliaolibao = panel("yiliaolibao");
        libao.zhiyuanlibao = panel("zhiyuanlibao");
        libao.shouleilibao = panel("shouleilibao");

        obj("GameData").AddComponent<GameData>();
        Shop shop = obj("Shop").AddComponent<Shop>();
        shop.shopPanel = panel("shopPanel");
        shop.page = new[] { panel("goldPage"), panel("diamondPage") };
        obj("Music").AddComponent<Music>().sounds = many("sound", 2, n => obj(n).AddComponent<AudioSource>());

        if (!level)
        {
            // The lobby scene gets Lobby and Map; the level branch gets the player, LevelControl,
            // HUD, guide and bosses instead, so LevelControl.Instance is set only in a level.
            Lobby lobby = obj("Lobby").AddComponent<Lobby>();
            lobby.libao1 = obj("lobbyLibao3");
            lobby.libao2 = obj("lobbyLibao4");
            Map map = obj("Map").AddComponent<Map>();
            map.libao1 = obj("mapLibao3");
            map.libao2 = obj("mapLibao4");
        }
        else
        {
            GameObject hero = obj("player");
            hero.tag = "Player";
            hero.AddComponent<Collider>();
            hero.AddComponent<player>();
            obj("LevelControl").AddComponent<LevelControl>().player = hero;
            obj("GameHUD").AddComponent<GameHUD>().itemNum = many("itemNum", 3, n => obj(n).AddComponent<Text>());
            obj("GuideControl").AddComponent<GuideControl>().guide = many("guide", 5, n => panel(n));
            // The tests trace these attack values: a BOSS1 hit takes hp from 100 to 80, a BOSS2
            // hit from 100 to 70.
            boss<Boss1>("BOSS1", 0).attack = 20;
            boss<Boss2>("BOSS2", 1).attack = 30;
            panel("effect", GameObject.Find("BOSS2").transform);
            GameObject ground = obj("ground");
            ground.tag = "Map";
            ground.AddComponent<Collider>();
        }

        // Unity calls Start on every script before the first frame.
        foreach (GameObject g in GameObject.scene.ToArray())
        {
            g.SendMessage("Start");
        }
    }

    static T boss<T>(string name, int id) where T : BossBase, new()
    {
        GameObject g = obj(name);
        T b = g.AddComponent<T>();
        b.id = id;
        // Each boss's box is an active panel under the boss, with a collider and a BossAtkBox that
        // points back at the boss.
        GameObject box = panel(name + "box", g.transform, true);
        box.AddComponent<Collider>();
        box.AddComponent<BossAtkBox>().bossBase = b;
        return b;
    }

    // Takes one action, lets a second of tweens pass and returns the state line.
    public static string run(string action)
    {
        // An action is tried as "Object.field=value", then as "a>b" (a touches b), then as
        // "method:int:int"; for example, "closeYiliaolibao:2" calls closeYiliaolibao(2).
        string[] set = action.Split('=');
        string[] touch = action.Split('>');
        string[] press = action.Split(':');
        MethodInfo m = typeof(Libao).GetMethod(press[0]);
        if (set.Length == 2)
        {
            string[] target = set[0].Split('.');
            // target[0] is first looked up as an object, whose first MonoBehaviour becomes the
            // owner; when no object has that name, it is read as a type name for a static field.
            GameObject g = GameObject.Find(target[0]);
            object owner = g?.GetComponent<MonoBehaviour>();
            FieldInfo f = (owner?.GetType() ?? typeof(Libao).Assembly.GetType(target[0]))?.GetField(target[1]);
            // "active" is not a field: it toggles the object, and turning it on sends OnEnable.
            if (g != null && target[1] == "active")
            {
                g.SetActive(bool.Parse(set[1]));
            }
            else if (f == null)
            {
                return "no such setting: " + set[0];
            }
            else
            {
                // Convert.ChangeType turns the text into the field's type, e.g. "true" for a bool
                // or "110" for an int; static fields ignore the owner.
                f.SetValue(owner, Convert.ChangeType(set[1], f.FieldType));
            }
        }
        else if (touch.Length == 2)
        {
            // Sends OnTriggerEnter, with the second object's Collider, to every component of the
            // first object; an unknown name on either side throws.
            GameObject.Find(touch[0]).SendMessage("OnTriggerEnter", GameObject.Find(touch[1]).GetComponent<Collider>());
        }
        else if (press[0].StartsWith("buyLibaoOK") && press[0] != "buyLibaoOK8")
        {
            return press[0] + " is a billing callback, not a button";
        }
        else if (m?.DeclaringType != typeof(Libao))
        {
            return "no such button: " + press[0];
        }
        else
        {
            m.Invoke(Libao.Instance, press.Skip(1).Select(a => (object)int.Parse(a)).ToArray());
        }
        // Any tween of up to one second ends here and runs its completion callback before the
        // state is read.
        DOTween.Step(1);
        Libao libao = Libao.Instance;
        // tips lists the texts of objects under tipsParent, buy lists the sprite names on the buy
        // buttons, and labels names the visible price set, judged by price[0].
        string line = "shown=" + string.Join(",", shown.Where(g => g.activeSelf).Select(g => g.name))
            + " tips=" + string.Join(",", GameObject.scene.Where(g => g.transform.parent == libao.parent).Select(g => g.GetComponent<Text>().text))
            + " buy=" + string.Join(",", libao.buy.Select(b => b.sprite?.name))
            + " labels=" + (libao.price[0].gameObject.activeSelf ? "price" : "price1")
            + " gold=" + GameData.gold + " diamond=" + GameData.diamond
            + " items=" + string.Join(",", GameData.itemData.Select(i => i.num))
            + " libaoOpen=" + Libao.libaoOpen + " isPause=" + LevelControl.isPause;
        // Only a level scene sets LevelControl.Instance, so the hp and boss part is added only
        // there.
        if (LevelControl.Instance != null)
        {
            Boss1 boss1 = GameObject.Find("BOSS1").GetComponent<Boss1>();
            Boss2 boss2 = GameObject.Find("BOSS2").GetComponent<Boss2>();
            line += " hp=" + LevelControl.Instance.player.GetComponent<player>().hp
                + " BOSS1=" + boss1.isHit + "/" + boss1.hitCount + " isAtkCharge=" + boss1.isAtkCharge
                + " BOSS2=" + boss2.isHit + "/" + boss2.hitCount + " move=" + boss2.move;
        }
        return line;
    }
}
