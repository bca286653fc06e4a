// The engine's part for one main-menu scene: builds it in code, runs the loop, presses the bomb shop's buy button once.
using System;
using SecPlayerPrefs;
using UnityEngine;
using UnityEngine.UI;

if (SecurePlayerPrefs.GetInt("coins", -1) == -1)
{
	SecurePlayerPrefs.SetInt("coins", 500);
	Console.WriteLine("No coins stored yet: the example stores 500 to start with.");
}

GameObject main = new GameObject("mainObject");
main.AddComponent<MainScript>();
main.AddComponent<menuHandler>();
new GameObject("coinLabel").AddComponent<coins>().gameObject.AddComponent<Text>();
itemshop shop = new GameObject("bombShop").AddComponent<itemshop>();
shop.itemValue = 100;
shop.buy = new GameObject("buyButton").AddComponent<Button>();
showBombs bombs = new GameObject("bombLabel").AddComponent<showBombs>();
bombs.bombAmount = bombs.gameObject.AddComponent<Text>();

Engine.Run(0.5f);
if (shop.buy.interactable)
	shop.buyItem();
else
	Console.WriteLine("The buy button is off: too few coins or a full bag.");
Engine.Run(0.5f);

Console.WriteLine("Coin label: " + GameObject.Find("coinLabel").GetComponent<Text>().text);
Console.WriteLine("Bomb label: " + bombs.bombAmount.text);
Console.WriteLine("Stored whichItem: " + SecurePlayerPrefs.GetInt("whichItem", 0));
// The engine saves PlayerPrefs when the game quits.
PlayerPrefs.Save();
