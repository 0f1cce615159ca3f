// The engine's part: builds the shop scene as Unity would load it, sends its script messages (Start, Update)
// by name, and prints what the screen shows.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class ShopScene
{
    // totalScores: the points that the levels would have earned
    public static WeaponManager Load(int totalScores)
    {
        // Stored before the manager exists and Start is sent, so the score panel comes up with it:
        // Load(3000) shows "3000".
        PlayerPrefs.SetInt("TotalScores", totalScores);
        var shop = new GameObject("Shop");
        shop.AddComponent<AudioSource>();
        var manager = shop.AddComponent<WeaponManager>();
        // The array index is the weapon's number: browsing starts at index 0 and wraps both ways,
        // and playing with the MP5 stores 3 as the selected weapon.
        manager.weapons = new[]
        {
            Weapon(shop, "Dragunov", 30, 800, 10, 0),
            Weapon(shop, "AK-47", 600, 350, 30, 1500),
            Weapon(shop, "Remington 870", 60, 40, 7, 2000),
            Weapon(shop, "MP5", 800, 200, 30, 2500),
        };
        // Each bar is an Image whose fill gets set, with a Text for the value as its first child,
        // which the tests read through GetChild(0).
        manager.FireRateImg = Bar(shop, "Fire rate");
        manager.RangeImg = Bar(shop, "Range");
        manager.MagazineImg = Bar(shop, "Magazine");
        manager.NameTxt = Add(shop, "Name").AddComponent<Text>();
        manager.priceTxt = Add(shop, "Price").AddComponent<Text>();
        manager.nameImage = Add(shop, "Name image").AddComponent<Image>();
        manager.playBtn = Add(shop, "Play button").AddComponent<Button>();
        manager.buyBtn = Add(shop, "Buy button").AddComponent<Button>();
        manager.watchvideopanel = Add(shop, "Watch video panel");
        // The message panels start hidden; the loop in Program counts any of them being active as
        // an open panel.
        manager.BuyfailedPanel = Add(shop, "Buy failed panel", false);
        manager.BuySuccessPanel = Add(shop, "Buy success panel", false);
        manager.lockPanel = Add(shop, "Lock panel");
        manager.ScorePanel = Add(shop, "Score panel");
        // The score panel has no Text of its own, so GetComponentInChildren returns this child's
        // Text.
        Add(manager.ScorePanel, "Points").AddComponent<Text>();
        manager.VideoNotAvailablePanel = Add(shop, "Video not available panel", false);
        manager.ClickSound = new AudioClip { name = "click" };
        // Sent last, once every field is assigned; the tests find the first weapon shown as soon
        // as Load returns.
        Send(manager, "Start");
        return manager;
    }

    public static void Send(MonoBehaviour behaviour, string message)
    {
        // NonPublic lets private Start and Update be found too; a name the type lacks gives null,
        // and the call is skipped.
        behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
    }

    // each active object, with its text, its sprite or its bar's fill
    public static void Print(Transform transform, string indent = "")
    {
        // An inactive object hides its whole subtree, so hidden models and panels drop out of the
        // print.
        if (!transform.gameObject.activeSelf) return;
        var line = indent + transform.gameObject.name;
        var text = transform.GetComponent<Text>();
        var image = transform.GetComponent<Image>();
        if (text != null) line += ": " + text.text;
        // Without a sprite the fill becomes a 20-character bar: a fill of 0.5 gives 10 '#' then 10
        // '.', and 30/800 (0.0375) truncates to no '#', all dots.
        if (image != null) line += image.sprite != null ? " [" + image.sprite.name + "]" : " " + new string('#', (int)(image.fillAmount * 20)).PadRight(20, '.');
        System.Console.WriteLine(line);
        for (int i = 0; i < transform.childCount; i++) Print(transform.GetChild(i), indent + "  ");
    }

    static GameObject Add(GameObject parent, string name, bool active = true)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        child.SetActive(active);
        return child;
    }

    static GameObject Bar(GameObject parent, string name)
    {
        var bar = Add(parent, name);
        bar.AddComponent<Image>();
        Add(bar, name + " value").AddComponent<Text>();
        return bar;
    }

    // each model hidden until the shop shows it
    static WeaponManager.Weapon Weapon(GameObject parent, string name, int firerate, int range, int magazineSize, int price)
    {
        return new WeaponManager.Weapon { name = name, firerate = firerate, range = range, MagazineSize = magazineSize, price = price,
            Model = Add(parent, name + " model", false), nameSprite = new Sprite { name = name + " name" } };
    }
}
