/*
 * Drives the Shop scene: walking between stations with the direction pad, the inventory and
 * dialogue toggles, sitting and standing, reset and exit, the shop's voice line, and taking items
 * by touch. BuildShop saves the L1 milestone, wires every object the components reference and runs
 * one frame, so each fact starts with the player on station one. Press calls a pad action and lets
 * 0.04 s pass before the asserts. The picker, speaker, sprite and clip fields are kept so facts
 * can compare what was played or shown by instance.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Host
{
    Transform cam, ui, dir, info;
    Animator camMove, dialogue, inventory;
    SceneManage shop;
    UiManager pad;
    ResetExit resetExit;
    RaycastTest picker;
    AudioSource speaker;
    /// <summary>
    /// napkin and empty are checked with Assert.Same against the info image, so they must be these
    /// instances.
    /// </summary>
    Sprite napkin = new Sprite(), empty = new Sprite();
    AudioClip hardhat = Clip("hardhat"), wrong = Clip("wrong"), done = Clip("Done"), napkinVoice = Clip("napkin");

    /// <summary>The Shop as the game joins it, for a player at L1 and this milestone.</summary>
    void BuildShop(string milestone = "3")
    {
        Open("Shop");
        Save("L1", milestone);
        // The camera carries the Animator whose CamMove integer records each station move, and an
        // MP speaker beneath it.
        var camera = MainCamera();
        cam = camera.transform;
        camMove = camera.gameObject.AddComponent<Animator>();
        Speaker("MP", cam);
        ui = Obj("PlayerUi").transform;
        dir = Obj("dir", ui).transform;
        // Shows and Clickable find the four direction buttons under dir by these exact names.
        foreach (var b in new[] { "UpBTN", "downBTN", "rightBTN", "LeftBTN" }) Ui<Button>(b, dir);
        inventory = Ui<Animator>("InventoryPanel", ui);
        Ui<Button>("InventoryBTN", ui).gameObject.AddComponent<Image>();
        dialogue = Obj("dialogue").AddComponent<Animator>();
        shop = Script<SceneManage>("scenemanager", s =>
        {
            // Every AnimationClip field of SceneManage gets a one-second clip named after the
            // field; OneToTwo is then stretched to 2 s.
            foreach (var f in typeof(SceneManage).GetFields().Where(f => f.FieldType == typeof(AnimationClip)))
                f.SetValue(s, new AnimationClip { name = f.Name, length = 1 });
            s.OneToTwo.length = 2;
        });
        pad = Script<UiManager>("UiManager");
        resetExit = Script<ResetExit>("ResetExit", r => { r.ResetPanel = Obj("reset").transform; r.ExitPanel = Obj("exit").transform; });
        speaker = Speaker();
        info = Obj("InfoPanel").transform;
        // The napkin info object and its panel start hidden; the holding fact expects both shown
        // and then hidden again.
        Obj("napkin", Obj("Obj", info).transform).SetActive(false);
        info.gameObject.SetActive(false);
        picker = Script<RaycastTest>("raycast", r =>
        {
            (r.speaker, r.hardhat, r.wrong, r.Done, r.napkin_a) = (speaker, hardhat, wrong, done, napkinVoice);
            (r.InfoPanel, r.playerUI, r.napkin, r.empty) = (info, ui, napkin, empty);
            (r.InfoPanellText, r.DboxText, r.infoimage) = (Ui<Text>("infoText", null), Ui<Text>("dbox", null), Ui<Image>("infoImage", null));
        });
        Engine.Frame();
    }

    /// <summary>
    /// Shows reads a button's active state; Clickable looks only at the enabled flag of UpBTN.
    /// </summary>
    bool Shows(string button) => dir.Find(button).gameObject.activeSelf;
    bool Clickable => dir.Find("UpBTN").GetComponent<Button>().enabled;
    int CamMove => camMove.GetInteger("CamMove");

    /// <summary>
    /// The 0.04 s after the action gives the state it sets time to land before the asserts read it.
    /// </summary>
    void Press(System.Action button)
    {
        button();
        Run(0.04f);
    }

    [Fact]
    public void Walk_through_follows_the_stations_and_locks_clicks_while_moving()
    {
        BuildShop();
        // Switching the manager off and on again runs its enable handling; on station one only up
        // and down show.
        shop.gameObject.SetActive(false);
        shop.gameObject.SetActive(true);
        Assert.False(Shows("rightBTN") || Shows("LeftBTN"));
        Assert.True(Shows("UpBTN") && Shows("downBTN"));

        Press(pad.up);
        // The moves give CamMove codes: station 1 to 2 sets 121, 2 to 3 sets 1223 and 3 to 4 sets
        // 2334.
        Assert.Equal((2, 121), (shop.PlayerPosID, CamMove));
        Assert.False(Shows("UpBTN"));
        Assert.True(Shows("rightBTN") && Shows("LeftBTN") && Shows("downBTN"));
        // Clicks stay locked through 3.34 s after pressing up and are free again by 3.44 s.
        Assert.False(Clickable);
        Run(3.3f);
        Assert.False(Clickable);
        Run(0.1f);
        Assert.True(Clickable);

        Press(pad.left);
        Assert.Equal((3, 1223), (shop.PlayerPosID, CamMove));
        Press(pad.down);
        Assert.Equal((4, 2334), (shop.PlayerPosID, CamMove));
        // On station 4 the down button is the only one left visible.
        Assert.Equal(new[] { "downBTN" }, dir.Cast<Transform>().Where(b => b.gameObject.activeSelf).Select(b => b.name));
    }

    [Fact]
    public void A_direction_without_a_transition_only_shows_the_buttons_again()
    {
        BuildShop();
        // Right on station one has no move: position and CamMove stay at 1 and 0, the side buttons
        // show for one frame with clicks enabled, and the next frame hides them.
        pad.right();
        Engine.Frame();
        Assert.Equal((1, 0), (shop.PlayerPosID, CamMove));
        Assert.True(Shows("rightBTN") && Shows("LeftBTN"));
        Assert.True(Clickable);
        Engine.Frame();
        Assert.False(Shows("rightBTN"));
    }

    [Fact]
    public void Inventory_button_shows_and_hides_the_panel()
    {
        BuildShop();
        var button = ui.Find("InventoryBTN").GetComponent<Image>();
        // Each press flips set between 1 and 0 and swaps the button sprite for the one loaded from
        // Resources under the matching name.
        pad.ShowInventory();
        Assert.Equal(1, inventory.GetInteger("set"));
        Assert.Equal("InvntryHide", button.sprite.name);
        Assert.Same(Resources.Load<Sprite>("InvntryHide"), button.sprite);
        pad.ShowInventory();
        Assert.Equal(0, inventory.GetInteger("set"));
        Assert.Equal("InvntryShow", button.sprite.name);
        Assert.Same(Resources.Load<Sprite>("InvntryShow"), button.sprite);
    }

    [Fact]
    public void Sitting_lowers_the_camera_and_hides_the_pad_until_standing()
    {
        BuildShop();
        // Sitting hides every direction button and locks clicks; 2.1 s later the camera is near y
        // = -1 and clicks are free. Standing brings back up and down only, returns the camera near
        // 0 and sets playerStanding to stand.
        Press(pad.sitstand);
        Assert.DoesNotContain(dir.Cast<Transform>(), b => b.gameObject.activeSelf);
        Assert.False(Clickable);
        Run(2.1f);
        Assert.Equal(-1f, cam.position.y, 1);
        Assert.True(Clickable);

        Press(pad.sitstand);
        Assert.True(Shows("UpBTN") && Shows("downBTN"));
        Assert.False(Shows("rightBTN"));
        Run(2.1f);
        Assert.Equal(0f, cam.position.y, 1);
        Assert.Equal("stand", pad.playerStanding);
    }

    [Fact]
    public void Dialogue_box_toggles_between_out_and_in()
    {
        BuildShop();
        // The query is lazy, so hideshoeDbox runs while Assert.Equal enumerates it; the dial
        // values read must come out as 0, 2, 0.
        var dial = Enumerable.Range(0, 3).Select(_ => { shop.hideshoeDbox(); return dialogue.GetInteger("dial"); });
        Assert.Equal(new[] { 0, 2, 0 }, dial);
    }

    [Fact]
    public void Reset_reloads_the_shop_and_puts_the_player_on_station_one()
    {
        BuildShop();
        Press(pad.up);
        // Both panels can be open at the same time, and backtogame closes both.
        resetExit.Showrest();
        resetExit.Showexitgame();
        Assert.True(resetExit.ResetPanel.gameObject.activeSelf && resetExit.ExitPanel.gameObject.activeSelf);
        resetExit.backtogame();
        Assert.False(resetExit.ResetPanel.gameObject.activeSelf || resetExit.ExitPanel.gameObject.activeSelf);

        // Reset puts the player back on station 1 at once; a frame later the reloaded Shop has
        // replaced the picker, milestone 3 is kept and the application has not quit.
        resetExit.Reset();
        Assert.Equal(1, shop.PlayerPosID);
        Engine.Frame();
        Assert.False(picker);
        Assert.Equal(("Shop", "3"), (ActiveScene, Record.milestone));
        Assert.False(Application.hasQuit);
    }

    [Fact]
    public void A_free_player_goes_back_to_milestone_one_on_reset_and_exit()
    {
        // A player saved as free is written back to milestone 1 both on exit, which also quits,
        // and on reset.
        BuildShop("free");
        resetExit.exitgame();
        Assert.Equal("1", Record.milestone);
        Assert.True(Application.hasQuit);

        Save("L1", "free");
        resetExit.Reset();
        Assert.Equal("1", Record.milestone);
    }

    [Fact]
    public void Shop_voice_line_plays_only_at_level_one_milestone_three()
    {
        BuildShop();
        var line = Clip("line");
        var talk = Script<DboxTalk>("talk", t => (t.speaker, t.hardhat) = (speaker, line));
        Engine.Frame();
        // The line plays at milestone 3; at 4 a second DboxTalk stays silent, and after the
        // terrain loads the first stays silent even with 3 saved again.
        talk.Talking();
        Assert.True(Played(speaker, line));

        Save("L1", "4");
        var other = Script<DboxTalk>("talk", t => (t.speaker, t.hardhat) = (Speaker("other"), line));
        Engine.Frame();
        other.Talking();
        Assert.False(other.speaker.isPlaying);

        Save("L1", "3");
        speaker.clip = null;
        SceneManager.LoadScene("terrain");
        Engine.Frame();
        talk.Talking();
        Assert.Null(speaker.clip);
    }

    [Fact]
    public void Taking_the_hardhat_saves_milestone_four_and_drives_on_to_the_terrain()
    {
        BuildShop();
        // At milestone 3 the picker's order holds only hardhat, and the dialogue text mentions
        // PROTECT.
        Assert.Equal(new[] { "hardhat" }, picker.order);
        Assert.Contains("PROTECT", picker.DboxText.text);
        var item = Item("hardhat", 3);

        // A short tap on the ordered item takes it: the hardhat clip plays, the item is destroyed
        // and milestone 4 is saved straight away.
        Touch(0.1f);
        Assert.True(Played(speaker, hardhat));
        Assert.False(item);
        Assert.Equal("4", Record.milestone);
        // Done is held back until between 2.0 and 2.2 s after the tap; the terrain then loads a
        // further 3.8 to 4.1 s later, with no scenemanager left and the car box sending the player
        // to the barn.
        Run(1.9f);
        Assert.False(Played(speaker, done));
        Run(0.2f);
        Assert.True(Played(speaker, done));
        TerrainLevel terrain = null;
        SceneManager.sceneLoaded += scene => terrain = Terrain();
        Assert.InRange(Until(() => ActiveScene == "terrain"), 3.8f, 4.1f);
        Run(0.1f);
        Assert.Null(GameObject.Find("scenemanager"));
        Assert.Equal("Drive to the barn now.", terrain.carboxText.text);
    }

    [Fact]
    public void Taps_on_other_far_or_untagged_items_take_nothing()
    {
        BuildShop();
        var other = Item("napkin", 3);
        // A napkin that is not ordered plays wrong. After that, a napkin moved to z = 6, an
        // untagged hardhat and a 1.5 s hold all play nothing and leave the order and milestone 3
        // as they were.
        Touch(0.1f);
        Assert.True(Played(speaker, wrong));

        speaker.clip = null;
        other.transform.position = new Vector3(0, 0, 6);
        Touch(0.1f);
        Item("hardhat", 3, "Untagged");
        Touch(0.1f);
        Touch(1.5f);
        Assert.Null(speaker.clip);
        Assert.Equal(new[] { "hardhat" }, picker.order);
        Assert.Equal("3", Record.milestone);
    }

    [Fact]
    public void A_listed_item_behind_the_first_order_is_taken_too()
    {
        BuildShop();
        // With napkin ahead in the order, the hardhat is still taken because it is listed, and
        // only its own entry is removed.
        picker.order.Insert(0, "napkin");
        var item = Item("hardhat", 3);
        Touch(0.1f);
        Assert.False(item);
        Assert.True(Played(speaker, hardhat));
        Assert.Equal(new[] { "napkin" }, picker.order);
    }

    [Fact]
    public void Holding_an_item_shows_its_info_for_six_seconds()
    {
        BuildShop();
        Item("napkin", 3);
        // A 3.5 s hold opens the info panel instead of taking the item: spaced-out name, the
        // napkin sprite, its voice clip set but not playing, and the player UI hidden.
        Touch(3.5f);
        var shown = info.Find("Obj").Find("napkin").gameObject;
        Assert.True(info.gameObject.activeSelf && shown.activeSelf);
        Assert.Equal("N A P K I N", picker.InfoPanellText.text);
        Assert.Same(napkin, picker.infoimage.sprite);
        Assert.Same(napkinVoice, speaker.clip);
        Assert.False(speaker.isPlaying);
        Assert.False(ui.gameObject.activeSelf);

        // Six seconds later the panel and napkin object hide, the player UI returns, the image
        // falls back to empty and the milestone is still 3.
        Run(6f);
        Assert.False(info.gameObject.activeSelf || shown.activeSelf);
        Assert.True(ui.gameObject.activeSelf);
        Assert.Same(empty, picker.infoimage.sprite);
        Assert.Equal("3", Record.milestone);
    }
}
