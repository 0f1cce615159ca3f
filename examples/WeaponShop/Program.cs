// The start: loads the weapon shop with the player's points (the one argument), then turns each typed
// command into the click of a button that is on screen, runs one frame of Update and prints the screen.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

var shop = ShopScene.Load(args.Length > 0 ? int.Parse(args[0]) : 0);
ShopScene.Print(shop.transform);
string command;
while (SceneManager.loadedScene == null && (command = Console.ReadLine()) != null)
{
    var openPanel = new[] { shop.BuyfailedPanel, shop.BuySuccessPanel, shop.VideoNotAvailablePanel }.FirstOrDefault(panel => panel.activeSelf);
    switch (command.Trim())
    {
        case "next": if (openPanel == null) shop.NextWeapon(); break;
        case "previous": if (openPanel == null) shop.PreviousWeapon(); break;
        case "buy": if (shop.buyBtn.gameObject.activeSelf) shop.BuyWeapon(); break;
        case "confirm": if (shop.BuySuccessPanel.activeSelf) shop.Buy(shop.BuySuccessPanel); break;
        case "cancel": if (openPanel != null) shop.CancelPanel(openPanel); break;
        case "ok": if (openPanel != null) shop.OkFalsi(openPanel); break;
        case "video": if (shop.lockPanel.activeSelf) shop.WatchVideo(); break;
        case "play": if (shop.playBtn.gameObject.activeSelf) shop.play(); break;
        case "escape": Input.held.Add(KeyCode.Escape); break;
        default: Console.WriteLine("commands: next, previous, buy, confirm, cancel, ok, video, play, escape"); continue;
    }
    ShopScene.Send(shop, "Update");
    Input.held.Clear();
    if (SceneManager.loadedScene == null) ShopScene.Print(shop.transform);
}
