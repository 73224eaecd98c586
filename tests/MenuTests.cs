/*
 * Drives the menu-side scripts through the host: registration, resume and new-account flows on a
 * menu canvas, the intro and top-score level jumps, the rewarded-ad shop, the loaders, the reset,
 * the camera switch and the Playerstat record. Each test builds only the objects a script needs
 * and sets the script's fields before it wakes, through Script. It then runs frames and checks the
 * saved "player" record, the active scene or which canvas children are shown. A scene load takes
 * effect at the end of a frame, so a frame follows each load before ActiveScene is read.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Host
{
    /// <summary>
    /// The canvas of the latest Menu call, which Shows reads its children from by name.
    /// </summary>
    Transform canvas;
    Text mes;

    /// <summary>
    /// Builds the menu canvas with each child under the name the tests look up, then a LevelManager
    /// whose canvas and message text are set as Inspector fields.
    /// </summary>
    LevelManager Menu()
    {
        canvas = Obj("Canvas").transform;
        Ui<Text>("panel", canvas);
        Ui<InputField>("usern", canvas);
        Ui<Button>("ok", canvas);
        Obj("gender", canvas);
        Ui<Dropdown>("age", canvas);
        Obj("res", canvas);
        Obj("new", canvas);
        Obj("stagain", canvas);
        mes = Ui<Text>("mes", canvas);
        return Script<LevelManager>("LevelManager", m => { m.menu_canvas = canvas; m.mes = mes; });
    }

    /// <summary>
    /// Whether the named canvas child is set active itself, whatever its parents are.
    /// </summary>
    bool Shows(string part) => canvas.Find(part).gameObject.activeSelf;

    [Fact]
    public void Registration_saves_the_new_player_and_loads_posttask()
    {
        var menu = Menu();
        Engine.Frame();
        // Registration starts by asking for the gender, and the ok button stays hidden until one
        // is picked.
        Assert.Equal("Your Gender", mes.text);
        Assert.False(Shows("ok"));

        menu.genderButton("female");
        Engine.Frame();
        Assert.True(Shows("ok"));
        menu.registernext();
        // This test expects dropdown value 1 to be saved as age "7-15".
        canvas.Find("age").GetComponent<Dropdown>().value = 1;
        Engine.Frame();
        Assert.Equal("Your Age", mes.text);
        Assert.True(Shows("ok"));
        menu.registernext();
        Engine.Frame();
        menu.registernext();
        Engine.Frame();

        // Three registernext calls take the player from gender through age to saving, and the new
        // record starts at level L1, milestone "1".
        var saved = Record;
        Assert.Equal(("female", "7-15", "L1", "1"), (saved.gender, saved.age, saved.level, saved.milestone));
        Assert.Equal("posttask", ActiveScene);
    }

    [Fact]
    public void Without_a_known_gender_ok_stays_hidden()
    {
        var menu = Menu();
        // With "other" as the gender, ok is still hidden after some frames.
        menu.genderButton("other");
        Run(0.1f);
        Assert.False(Shows("ok"));
    }

    [Fact]
    public void Returning_player_resumes_level_one_from_milestone_one()
    {
        // A saved record makes the menu show the name panel in place of the name field.
        Save("L1", "4");
        var menu = Menu();
        Engine.Frame();
        Assert.True(Shows("panel"));
        Assert.False(Shows("usern"));
        Assert.Equal("kid", canvas.Find("panel").GetComponent<Text>().text);

        // Resuming at L1 resets the milestone from 4 to 1 and loads posttask.
        menu.gameresume();
        Engine.Frame();
        Assert.Equal("1", Record.milestone);
        Assert.Equal("posttask", ActiveScene);
    }

    [Fact]
    public void Resume_at_another_level_does_nothing()
    {
        // A record at sc1 keeps its milestone, and the menu stays, after a resume.
        Save("sc1", "4");
        var menu = Menu();
        Engine.Frame();
        menu.gameresume();
        Engine.Frame();
        Assert.Equal("4", Record.milestone);
        Assert.Equal("Menu", ActiveScene);
    }

    [Fact]
    public void A_new_account_deletes_the_record_and_registers_again()
    {
        Save("L1", "2");
        var menu = Menu();
        Engine.Frame();
        menu.showAlarm();
        Assert.True(Shows("stagain"));

        menu.createnewaccount();
        Engine.Frame();
        // PlayerPrefs.GetString gives "" for a missing key, so this shows the record was deleted.
        Assert.Equal("", PlayerPrefs.GetString("player"));
        Assert.False(Shows("stagain"));
        Assert.False(Shows("panel"));
        Assert.Equal("Your Gender", mes.text);
        Assert.True(Shows("gender"));
    }

    [Fact]
    public void Intro_saves_level_sc1_and_loads_it_after_two_seconds()
    {
        // At 1.9 s the record and the scene are unchanged, and by 2.1 s both are sc1.
        Save("L1", "1");
        Script<Intro>("intro");
        Run(1.9f);
        Assert.Equal(("L1", "Menu"), (Record.level, ActiveScene));
        Run(0.2f);
        Assert.Equal(("sc1", "sc1"), (Record.level, ActiveScene));
    }

    [Fact]
    public void Top_scores_restart_level_one_on_the_terrain()
    {
        Save("L1", "6");
        Script<TopScores>("top").level1();
        Engine.Frame();
        Assert.Equal(("L1", "1"), (Record.level, Record.milestone));
        Assert.Equal("terrain", ActiveScene);
    }

    [Fact]
    public void Free_shop_opens_the_shop_after_a_watched_ad()
    {
        // On its first frame freeshop writes "in menu" to the Text named temp under Canvas.
        var temp = Ui<Text>("temp", Obj("Canvas").transform);
        var shop = Script<freeshop>("freeshop");
        Engine.Frame();
        Assert.Equal("in menu", temp.text);

        // No record was saved first, so after the finished ad the record has milestone "free" and
        // a null level.
        Advertisement.viewerOutcome = ShowResult.Finished;
        shop.ShowRewardedAd();
        Engine.Frame();
        Assert.Equal("free", Record.milestone);
        Assert.Null(Record.level);
        Assert.Equal("Shop", ActiveScene);
    }

    [Fact]
    public void Free_shop_stays_in_the_menu_when_the_ad_is_skipped_or_fails()
    {
        Ui<Text>("temp", Obj("Canvas").transform);
        var shop = Script<freeshop>("freeshop");
        Engine.Frame();
        Save("L1", "3");
        // Skipped and null are tried in turn. In both cases the record keeps its level and name
        // and carries milestone "free", and the scene stays Menu.
        foreach (var outcome in new ShowResult?[] { ShowResult.Skipped, null })
        {
            Advertisement.viewerOutcome = outcome;
            shop.ShowRewardedAd();
            Engine.Frame();
            Assert.Equal(("free", "L1", "kid"), (Record.milestone, Record.level, Record.username));
            Assert.Equal("Menu", ActiveScene);
        }
    }

    [Fact]
    public void Menu_loader_adds_a_copy_of_the_menu_that_works_on_its_own_objects()
    {
        var ui = Obj("MenuUI");
        var cams = new[] { Obj("front", ui.transform), Obj("back", ui.transform) };
        var label = Ui<Text>("label", ui.transform);
        Script<CameraSwitch>("switch", s => { s.objects = cams; s.text = label; }, ui.transform);
        Script<MenuSceneLoader>("loader", l => l.menuUI = ui);
        // The loader adds a copy named "MenuUI(Clone)". Switching inside the copy changes only the
        // copy's label and objects, and the original label and objects stay as they were.
        var copy = GameObject.Find("MenuUI(Clone)").transform;
        copy.Find("switch").GetComponent<CameraSwitch>().NextCamera();
        Assert.Equal("back", copy.Find("label").GetComponent<Text>().text);
        Assert.Equal((false, true), (copy.Find("front").gameObject.activeSelf, copy.Find("back").gameObject.activeSelf));
        Assert.Equal("front", label.text);
        Assert.True(cams.All(c => c.activeSelf));
    }

    [Fact]
    public void Scene_loader_lets_time_run_again_and_loads_the_scene()
    {
        // The PauseMenu child is added in the inspector step, so it already exists when the loader
        // wakes.
        var loader = Script<SceneAndURLLoader>("loader", l => Obj("pause", l.transform).AddComponent<PauseMenu>());
        Time.timeScale = 0;
        loader.SceneLoad("terrain");
        Engine.Frame();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("terrain", ActiveScene);

        // Application.OpenURL only records the address, so the test reads it back.
        loader.LoadURL("https://example.org/words");
        Assert.Equal("https://example.org/words", Application.openedURL);
    }

    [Fact]
    public void Level_reset_reloads_the_first_scene()
    {
        // Shop is opened as build index 0, the scene that the reset reloads.
        Open("Shop");
        var thing = Obj("thing");
        Script<LevelReset>("reset").OnPointerClick(new PointerEventData());
        Engine.Frame();
        // A destroyed object tests false, so this shows the reload cleared the scene.
        Assert.False(thing);
        Assert.Equal("Shop", ActiveScene);
    }

    [Fact]
    public void Camera_switch_cycles_the_objects_and_names_the_active_one()
    {
        var cams = new[] { Obj("front"), Obj("back"), Obj("top") };
        var text = Ui<Text>("label", null);
        var sw = Script<CameraSwitch>("switch", s => { s.objects = cams; s.text = text; });
        Assert.Equal("front", text.text);
        // Starting from front, three switches give back, top, then front again, with only the
        // named object active each time.
        foreach (var expected in new[] { 1, 2, 0 })
        {
            sw.NextCamera();
            Assert.Equal(cams[expected].name, text.text);
            Assert.Equal(new[] { expected }, Enumerable.Range(0, 3).Where(i => cams[i].activeSelf));
        }
    }

    [Fact]
    public void Every_setorders_overload_leaves_exactly_its_items()
    {
        var player = new Playerstat();
        foreach (var overload in typeof(Playerstat).GetMethods().Where(m => m.Name == "setorders"))
        {
            // Each overload gets one distinct item per parameter, and the string[] serves as the
            // argument array.
            var items = Enumerable.Range(1, overload.GetParameters().Length).Select(i => "item" + i).ToArray();
            // "old" is added first, so the check shows that each call replaces the list and does
            // not append to it.
            player.orderList.Add("old");
            overload.Invoke(player, items);
            Assert.Equal(items, player.orderList);
        }
    }

    [Fact]
    public void Basket_and_background_lists_follow_their_positions()
    {
        var player = new Playerstat();
        player.insertbasket("milk");
        player.insertbasket("bread");
        // showbasket hands back the basket list itself, so water added to it ends up in the
        // basket.
        player.showbasket().Add("water");
        player.removebasket(0);
        Assert.Equal(new[] { "bread", "water" }, player.basket);
        player.BG.Add("farm");
        player.removeBG(0);
        Assert.Empty(player.BG);
        // Removing past the end throws: index 2 of a two-item basket, and index 0 of an empty
        // background list.
        Assert.Throws<ArgumentOutOfRangeException>(() => player.removebasket(2));
        Assert.Throws<ArgumentOutOfRangeException>(() => player.removeBG(0));
    }

    [Fact]
    public void The_record_round_trips_through_json_under_player()
    {
        var player = new Playerstat { username = "kid", level = "L1", milestone = "free", gender = "male", age = "3-7", moneyInSaving = 3700, cashInPocket = 10 };
        player.insertbasket("milk");
        player.setorders("box", "box");
        PlayerPrefs.SetString("player", JsonUtility.ToJson(player));
        // Serializing the loaded record gives the same JSON as the original, so every public field
        // survives the round trip.
        Assert.Equal(JsonUtility.ToJson(player), JsonUtility.ToJson(Record));
        Assert.Equal(new[] { "box", "box" }, Record.orderList);
    }
}
