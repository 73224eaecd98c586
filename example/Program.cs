// The start: plays the host's part for the Menu scene on the Unity stand-in. It builds the objects that
// LevelManager looks up, runs frames, picks the gender and the age index given as arguments and presses
// ok through the registration, then prints the saved "player" record and the scene loaded next.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

string gender = args.Length > 0 ? args[0] : "female";
int ageIndex = args.Length > 1 ? int.Parse(args[1]) : 1;

Engine.Reset("Menu", "posttask");
var canvas = new GameObject("Canvas").transform;
GameObject Part(string name)
{
    var go = new GameObject(name);
    go.transform.SetParent(canvas);
    return go;
}
Part("panel").AddComponent<Text>();
Part("usern").AddComponent<InputField>();
var ok = Part("ok");
ok.AddComponent<Button>();
Part("gender");
var age = Part("age").AddComponent<Dropdown>();
Part("res");
Part("new");
Part("stagain");
var mes = Part("mes").AddComponent<Text>();

var holder = new GameObject("LevelManager");
holder.SetActive(false);
var menu = holder.AddComponent<LevelManager>();
menu.menu_canvas = canvas;
menu.mes = mes;
holder.SetActive(true);

Engine.Frame();
Show();
menu.genderButton(gender);
Engine.Frame();
Show();
if (!Press($"'{gender}' is neither male nor female")) return 1;
age.value = ageIndex;
Engine.Frame();
Show();
if (!Press($"{ageIndex} is not an age index of the list")) return 1;
Engine.Frame();
Show();
Press("");
Engine.Frame();
Console.WriteLine("saved player record: " + PlayerPrefs.GetString("player"));
Console.WriteLine("scene loaded next: " + SceneManager.GetActiveScene().name);
return 0;

void Show() => Console.WriteLine($"{mes.text}: ok {(ok.activeSelf ? "shows" : "is hidden")}");

bool Press(string hiddenBecause)
{
    if (!ok.activeSelf)
    {
        Console.WriteLine(hiddenBecause + ", so ok stays hidden: registration stops here.");
        return false;
    }
    menu.registernext();
    return true;
}
