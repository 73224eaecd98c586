/*
 * Checks the terrain scene piece by piece: the view chosen for each L1 milestone, the manager that
 * places the bus and switches route parts on, the barn dialogue, the milestone gates, box pickup,
 * spoken route points with wrong-branch lives, and the player and AI cars. The constructor opens
 * the terrain for every fact. Builders such as Level, Manager, Canvas, Point, Branch and Car save
 * any milestone first and wire the fields each component reads, and most facts then run one frame
 * before triggering anything. Point and Branch share one speaker, caption, lives object, car and
 * respawn through fields filled on first use.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TerrainTests : Host
{
    public TerrainTests() => Open("terrain");

    [Fact]
    public void Terrain_level_one_opens_in_the_barn_with_the_welcome_once()
    {
        // At milestone 1 the level opens in the barn: car hidden, barn camera on, the welcome text
        // with dbox at 1, and the background clip on the level speaker. The scenemanager object
        // made by Level is gone after one frame.
        var level = Level("1");
        Engine.Frame();
        Assert.Null(GameObject.Find("scenemanager"));
        Assert.True(Played(level.speaker, level.terrainbg));
        Assert.False(level.car.gameObject.activeSelf);
        Assert.True(level.BarnCam.gameObject.activeSelf);
        Assert.StartsWith("Hi,welcome to our BARN", level.DboxText.text);
        Assert.Equal(1, level.dBox.GetInteger("dbox"));

        // The welcome is set only once: after clearing it, 0.1 s more leaves it empty.
        level.DboxText.text = "";
        Run(0.1f);
        Assert.Equal("", level.DboxText.text);
    }

    /// <summary>
    /// Each row gives the milestone, whether the car view is active instead of the barn camera, and
    /// the expected barn and car texts. Non-empty barn text must set dBox's dbox to 1 and non-empty
    /// car text cardBox's to 2, otherwise 0; milestone 5 is the only barn view and thanks the
    /// player for the hard hat.
    /// </summary>
    [Theory]
    [InlineData("2", true, "", "Drive to the shop now.")]
    [InlineData("3", true, "", "")]
    [InlineData("4", true, "", "Drive to the barn now.")]
    [InlineData("5", false, "this is a nice hard hat,Thank you,it will protect my head", "")]
    [InlineData("6", true, "", "Collect what you hear!!")]
    public void Each_terrain_milestone_shows_its_camera_and_text(string milestone, bool car, string barnText, string carText)
    {
        var level = Level(milestone);
        Run(0.1f);
        Assert.Equal(car, level.car.gameObject.activeSelf);
        Assert.Equal(!car, level.BarnCam.gameObject.activeSelf);
        Assert.Equal((barnText, carText), (level.DboxText.text, level.carboxText.text));
        Assert.Equal((barnText == "" ? 0 : 1, carText == "" ? 0 : 2), (level.dBox.GetInteger("dbox"), level.cardBox.GetInteger("dbox")));
    }

    TerrainLevel Level(string milestone)
    {
        // The milestone and a scenemanager object are in place before Terrain builds the level.
        Save("L1", milestone);
        Obj("scenemanager");
        return Terrain();
    }

    Transform bus, tools, colliders, race;

    /// <summary>
    /// Builds what terrainlevelManager works on: the bus, two start points with known positions and
    /// rotations, hidden route collider groups, the hidden race under EX, and two barn tools. The
    /// M2 group's name ends with a space, and the asserts look it up with that same name.
    /// </summary>
    void Manager(string milestone)
    {
        Save("L1", milestone);
        bus = Obj("bus3").transform;
        var m2 = Obj("L1M2Startpoint").transform;
        (m2.position, m2.rotation) = (new Vector3(10, 0, 5), Quaternion.Euler(new Vector3(0, 90, 0)));
        var m4 = Obj("L1M4Startpoint").transform;
        (m4.position, m4.rotation) = (new Vector3(-20, 0, 7), Quaternion.Euler(new Vector3(0, 180, 0)));
        colliders = Obj("colliders").transform;
        Obj("L1M2Colliders ", colliders).SetActive(false);
        Obj("L1M4Colliders", colliders).SetActive(false);
        race = Obj("vocabRace", Obj("EX").transform).transform;
        race.gameObject.SetActive(false);
        Script<terrainlevelManager>("manager", m =>
        {
            m.colliders = colliders;
            // The tools are made inside the setup callback so they become children of the
            // manager's own transform.
            tools = Obj("toolsInBarn", m.transform).transform;
            Obj("L1M5", tools);
            Obj("L1M1", tools);
        });
        Engine.Frame();
    }

    [Fact]
    public void Milestone_two_puts_the_bus_on_its_start_and_opens_its_route()
    {
        // At milestone 2 the bus takes the M2 start's position and rotation and only the M2
        // colliders turn on.
        Manager("2");
        Assert.Equal(new Vector3(10, 0, 5), bus.position);
        Assert.Equal(Quaternion.Euler(new Vector3(0, 90, 0)), bus.rotation);
        Assert.True(colliders.Find("L1M2Colliders ").gameObject.activeSelf);
        Assert.False(colliders.Find("L1M4Colliders").gameObject.activeSelf);
    }

    /// <summary>
    /// Each row gives the bus x after setup, the tool expected hidden and the one part expected
    /// active. At 4 the bus moves to the M4 start at x = -20 and the M4 colliders turn on; at 6 it
    /// sits on the M2 start at x = 10 and the race turns on; at 1 and 5 it stays at 0 with L1M5 or
    /// L1M1 hidden and no part on.
    /// </summary>
    [Theory]
    [InlineData("1", 0, "L1M5", "")]
    [InlineData("4", -20, "", "L1M4Colliders")]
    [InlineData("5", 0, "L1M1", "")]
    [InlineData("6", 10, "", "vocabRace")]
    public void Other_milestones_set_the_terrain_up_their_way(string milestone, float busX, string toolOff, string partOn)
    {
        Manager(milestone);
        Assert.Equal(busX, bus.position.x);
        // Names are sorted before comparing; an empty toolOff removes no tool, while an empty
        // partOn matches no part, so nothing may be active.
        Assert.Equal(new[] { "L1M1", "L1M5" }.Where(t => t != toolOff), tools.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name).OrderBy(n => n));
        Assert.Equal(new[] { "L1M4Colliders", "vocabRace" }.Where(p => p == partOn),
            new[] { colliders.Find("L1M4Colliders"), race }.Where(p => p.gameObject.activeSelf).Select(p => p.name));
    }

    terrainCanvasControl Canvas() => Script<terrainCanvasControl>("canvas", c =>
    {
        (c.DboxAudio, c.hiwc, c.nicehat) = (Speaker(), Clip("hiwc"), Clip("nicehat"));
        (c.dBoxtext, c.CamToBox) = (Ui<Text>("dboxText", null), Obj("camToBox").AddComponent<Animator>());
    });

    [Fact]
    public void Terrain_dialogue_talks_at_one_and_five_and_leads_on_to_the_race()
    {
        // At milestone 1 the canvas plays hiwc, shows the box instruction whatever text is passed,
        // and BarnCamtoBox sets Barn to 1.
        Save("L1", "1");
        var canvas = Canvas();
        canvas.Talkiiiing();
        Assert.True(Played(canvas.DboxAudio, canvas.hiwc));
        canvas.SetDboxText("");
        Assert.Equal("pick up those BOXES and go to the shop.", canvas.dBoxtext.text);
        canvas.BarnCamtoBox();
        Assert.Equal(1, canvas.CamToBox.GetInteger("Barn"));

        // setMilestone 5 switches to the hat thanks and Well done!; milestone 6 is saved 2.9 to
        // 3.1 s later, with the terrain loaded again and this canvas destroyed.
        canvas.setMilestone("5");
        canvas.Talkiiiing();
        Assert.True(Played(canvas.DboxAudio, canvas.nicehat));
        canvas.SetDboxText("");
        Assert.Equal("Well done!", canvas.dBoxtext.text);
        Assert.InRange(Until(() => Record.milestone == "6"), 2.9f, 3.1f);
        Assert.Equal("terrain", ActiveScene);
        Assert.False(canvas);
    }

    [Fact]
    public void Terrain_dialogue_is_silent_on_the_other_milestones_and_needs_a_record_to_save()
    {
        var canvas = Canvas();
        // On 2 and 3 the text sends the player to the Shop, on 4 and 6 to the barn, and no clip is
        // ever set.
        foreach (var (milestone, text) in new[] { ("2", "Drive to the Shop now."), ("3", "Drive to the Shop now."), ("4", "Drive to the BARN."), ("6", "Drive to the BARN.") })
        {
            Save("L1", milestone);
            canvas.Talkiiiing();
            canvas.SetDboxText("");
            Assert.Equal(text, canvas.dBoxtext.text);
        }
        Assert.Null(canvas.DboxAudio.clip);

        // With the player key deleted, setMilestone leaves it empty.
        PlayerPrefs.DeleteKey("player");
        canvas.setMilestone("4");
        Assert.Equal("", PlayerPrefs.GetString("player"));
    }

    [Fact]
    public void Reaching_the_shop_gate_at_milestone_two_opens_the_shop()
    {
        Save("L1", "2");
        var gate = Script<NextLevelCollidre>("gate");
        Engine.Frame();
        // At milestone 2 the bus at the gate saves 3 and loads the Shop.
        Enter(gate, Bus());
        Engine.Frame();
        Assert.Equal(("3", "Shop"), (Record.milestone, ActiveScene));
    }

    /// <summary>
    /// Opening Menu first makes any scene change visible: rows that stay on Menu show the gate did
    /// nothing, and only milestone 4 moves on to 5 with the terrain loaded.
    /// </summary>
    [Theory]
    [InlineData("4", "5", "terrain")]
    [InlineData("1", "1", "Menu")]
    [InlineData("3", "3", "Menu")]
    [InlineData("5", "5", "Menu")]
    public void The_gate_moves_milestone_four_on_and_no_other(string milestone, string after, string scene)
    {
        Open("Menu");
        Save("L1", milestone);
        var gate = Script<NextLevelCollidre>("gate");
        Engine.Frame();
        Enter(gate, Bus());
        Engine.Frame();
        Assert.Equal((after, scene), (Record.milestone, ActiveScene));
    }

    [Fact]
    public void Two_boxes_taken_on_the_terrain_save_milestone_two()
    {
        Save("L1", "1");
        MainCamera();
        var picker = Script<RaycastTest>("raycast", r => (r.speaker, r.box) = (Speaker(), Clip("box")));
        Engine.Frame();
        // At milestone 1 the picker's order asks for two boxes.
        Assert.Equal(new[] { "box", "box" }, picker.order);
        var first = Item("box", 3);
        Item("box", 4);

        // The first tap removes that box and one order entry while the milestone stays 1; the
        // second saves 2, loads the terrain again and destroys the picker.
        Touch(0.1f);
        Assert.False(first);
        Assert.Equal(new[] { "box" }, picker.order);
        Assert.Equal("1", Record.milestone);
        Touch(0.01f, 0.01f);
        Assert.Equal(("2", "terrain"), (Record.milestone, ActiveScene));
        Assert.False(picker);
    }

    AudioSource speaker;
    Text caption;
    GameprogressManager lives;
    Transform car, respawn;

    directionTrigger Point(string clip, Transform next = null)
    {
        // The first point made in a fact creates the shared speaker and caption; later points
        // reuse them.
        speaker ??= Speaker();
        caption ??= Ui<Text>("caption", null);
        return Script<directionTrigger>("point", d => (d.direction, d.mainspeaker, d.vocabtext, d.nextCollider) = (Clip(clip), speaker, caption, next));
    }

    DirectionHandle Branch(string way)
    {
        // The first branch creates the lives object, the car and a respawn at (4, 0, -9); later
        // branches reuse them, so setting lives to null makes the next call build a fresh set.
        // Each branch starts with hidden wall and ac children.
        if (lives == null)
        {
            lives = Lives();
            (car, respawn) = (Obj("bus3").transform, Obj("respawn").transform);
            respawn.position = new Vector3(4, 0, -9);
        }
        return Script<DirectionHandle>(way, h =>
        {
            (h.car, h.respawnPOint) = (car, respawn);
            Obj("wall", h.transform).SetActive(false);
            Obj("ac", h.transform).SetActive(false);
        });
    }

    bool Shows(Component branch, string part) => branch.transform.Find(part).gameObject.activeSelf;

    [Fact]
    public void A_route_point_captions_announces_and_plays_its_direction()
    {
        var next = Obj("next");
        next.SetActive(false);
        var point = Point("right", next.transform);
        var right = Branch("right");
        var bus = Bus();
        Engine.Frame();

        // Entering the point activates next, captions Turn Right and plays the clip; leaving
        // clears the caption. The right branch matches, so its wall stays hidden and leaving it
        // shows ac.
        Enter(point, bus);
        Assert.True(next.activeSelf);
        Assert.Equal("Turn Right", caption.text);
        Assert.True(Played(speaker, point.direction));
        Exit(point, bus);
        Assert.Equal("", caption.text);

        Enter(right, bus);
        Assert.False(Shows(right, "wall"));
        Exit(right, bus);
        Assert.True(Shows(right, "ac"));
    }

    /// <summary>
    /// Rows map clip names to captions; honk has none, so the caption keeps was. A tractor changes
    /// nothing and plays no sound.
    /// </summary>
    [Theory]
    [InlineData("left", "Turn Left")]
    [InlineData("over bridge", "Go over the bridge")]
    [InlineData("straight", "Go straight on")]
    [InlineData("honk", "was")]
    public void Each_direction_clip_has_its_caption_and_other_objects_change_nothing(string clip, string expected)
    {
        var point = Point(clip);
        Branch(clip);
        Engine.Frame();
        caption.text = "was";
        Enter(point, Obj("tractor").AddComponent<BoxCollider>());
        Assert.Equal("was", caption.text);
        Assert.False(speaker.isPlaying);
        Enter(point, Bus());
        Assert.Equal(expected, caption.text);
    }

    [Fact]
    public void The_wrong_branch_shows_the_wall_costs_a_life_and_puts_the_car_back()
    {
        var point = Point("left");
        var left = Branch("left");
        var right = Branch("right");
        var bus = Bus(car);
        car.position = new Vector3(30, 0, 30);
        Engine.Frame();
        Enter(point, bus);

        // The point said left, so the left branch behaves as correct: ac shows and the wall stays
        // hidden.
        Enter(left, bus);
        Exit(left, bus);
        Assert.True(Shows(left, "ac"));
        Assert.False(Shows(left, "wall"));

        // The wrong branch shows its wall and greys the third icon; the car stays at (30, 0, 30)
        // through 0.9 s and is on the respawn by 1.1 s. Leaving keeps ac hidden.
        Enter(right, bus);
        Assert.True(Shows(right, "wall"));
        Assert.Same(lives.incorr, Icons(lives)[2]);
        Run(0.9f);
        Assert.Equal(new Vector3(30, 0, 30), car.position);
        Run(0.2f);
        Assert.Equal(respawn.position, car.position);
        Exit(right, bus);
        Assert.False(Shows(right, "ac"));

        // After the reload a new lives object greys its own third icon on the first wrong branch,
        // while the old images still read correct, correct, wrong.
        var old = lives;
        var oldIcons = lives.lifepanel.Cast<Transform>().Select(t => t.GetComponent<Image>()).ToArray();
        SceneManager.LoadScene("terrain");
        Engine.Frame();
        lives = null;
        right = Branch("right");
        Engine.Frame();
        Enter(right, Bus());
        Assert.Same(lives.incorr, Icons(lives)[2]);
        Assert.Equal(new[] { old.corr, old.corr, old.incorr }, oldIcons.Select(i => i.sprite));
    }

    [Fact]
    public void Lives_are_greyed_from_the_highest_down_and_stop_at_game_over()
    {
        var right = Branch("right");
        Engine.Frame();
        Assert.All(Icons(lives), icon => Assert.Same(lives.corr, icon));

        var expected = new[] { lives.corr, lives.corr, lives.corr };
        // Losses grey the icons from index 2 down to 0; after all three, decreaseLife with decr or
        // inc changes no icon.
        for (int lost = 2; lost >= 0; lost--)
        {
            Enter(right, Bus());
            expected[lost] = lives.incorr;
            Assert.Equal(expected, Icons(lives));
        }
        lives.decreaseLife("decr");
        lives.decreaseLife("inc");
        Assert.Equal(expected, Icons(lives));
    }

    [Fact]
    public void Spoken_and_solid_points_act_on_the_bus()
    {
        // AutoDrive plays its clip only for the bus; TurnOffColliderPoint makes its parent's
        // trigger solid even when a tractor enters.
        var spoken = Script<AutoDrive>("spoken", a => (a.mainspeaker, a.direction) = (Speaker(), Clip("roundabout")));
        Enter(spoken, Obj("tractor").AddComponent<BoxCollider>());
        Assert.False(spoken.mainspeaker.isPlaying);
        Enter(spoken, Bus());
        Assert.True(Played(spoken.mainspeaker, spoken.direction));

        var gate = Obj("gate").AddComponent<BoxCollider>();
        gate.isTrigger = true;
        var solid = Script<TurnOffColliderPoint>("solid", parent: gate.transform);
        Enter(solid, Obj("tractor").AddComponent<BoxCollider>());
        Assert.False(gate.isTrigger);
    }

    /// <summary>
    /// Places carcntrl on bus3 with a Rigidbody, a back camera, a COM child at (0, -0.5, 0.2), an
    /// EngineSound source, the hit and wrongway clips, wheel colliders 2 units fore and aft and 1
    /// to each side, and a matching object per wheel; torque 100, steer 30, field of view 70.
    /// </summary>
    carcntrl Car()
    {
        return Script<carcntrl>("bus3", c =>
        {
            c.gameObject.AddComponent<Rigidbody>();
            Obj("CamInBack", c.transform).AddComponent<Camera>();
            Obj("COM", c.transform).transform.localPosition = new Vector3(0, -0.5f, 0.2f);
            Speaker("EngineSound", c.transform);
            (c.Carengine, c.SoundEfect, c.engineSound) = (Speaker(), Speaker(), Clip("engine", 60));
            (c.carhit1, c.carhit2, c.carhit3, c.carhit4, c.carhit5, c.wrongway) = (Clip("hit1"), Clip("hit2"), Clip("hit3"), Clip("hit4"), Clip("hit5"), Clip("wrongway"));
            WheelCollider Wheel(string n, float x, float z)
            {
                var w = Obj("Wheel" + n, c.transform).AddComponent<WheelCollider>();
                w.transform.localPosition = new Vector3(x, 0, z);
                return w;
            }
            (c.WheelFL, c.WheelFR, c.WheelBL, c.WheelBR) = (Wheel("FL", -1, 2), Wheel("FR", 1, 2), Wheel("BL", -1, -2), Wheel("BR", 1, -2));
            (c.FL, c.FR, c.BL, c.BR) = (Obj("FL"), Obj("FR"), Obj("BL"), Obj("BR"));
            (c.maxTorque, c.staticStreeNgle, c.fieldOfView) = (100, 30, 70);
        });
    }

    WheelCollider[] Wheels(carcntrl c) => new[] { c.WheelFL, c.WheelFR, c.WheelBL, c.WheelBR };

    [Fact]
    public void The_car_starts_its_engine_and_answers_the_pedals()
    {
        // On start the back camera gets field of view 70, the body's centre of mass equals the COM
        // position, and the engine clip plays.
        var car = Car();
        Engine.Frame();
        Assert.Equal(70, car.transform.Find("CamInBack").GetComponent<Camera>().fieldOfView);
        Assert.Equal(new Vector3(0, -0.5f, 0.2f), car.GetComponent<Rigidbody>().centerOfMass);
        Assert.True(Played(car.Carengine, car.engineSound));

        // acc drives all four wheels at +100 and accRev at -100, reverse setting topSpeed to 5 and
        // forward again to 16. At 36 forward, releasing the pedal leaves zero torque; the
        // handbrake puts 2200 on every wheel until released.
        car.acc();
        Engine.Frame();
        Assert.All(Wheels(car), w => Assert.Equal(100, w.motorTorque));
        car.accRel();
        car.accRev();
        Engine.Frame();
        Assert.All(Wheels(car), w => Assert.Equal(-100, w.motorTorque));
        Assert.Equal(5, car.topSpeed);
        car.accREvRel();
        car.acc();
        Engine.Frame();
        Assert.Equal(16, car.topSpeed);
        car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 36);
        car.accRel();
        Engine.Frame();
        Assert.All(Wheels(car), w => Assert.Equal(0, w.motorTorque));
        car.HandBreak();
        Engine.Frame();
        Assert.All(Wheels(car), w => Assert.Equal(2200, w.brakeTorque));
        car.HandBreakRel();
        Engine.Frame();
        Assert.All(Wheels(car), w => Assert.Equal(0, w.brakeTorque));
    }

    [Fact]
    public void Tilt_steers_the_front_wheels_and_speed_raises_the_engine_pitch()
    {
        var car = Car();
        // A 0.5 sideways tilt must turn both front wheels 15 degrees, half the 30 steer setting,
        // and leave the rear at 0; each wheel object takes its collider's position, and the front
        // ones add the steer angle to its rotation.
        Input.acceleration = new Vector3(0.5f, 0, 0);
        Engine.Frame();
        Assert.Equal((15, 15, 0), (car.WheelFL.steerAngle, car.WheelFR.steerAngle, car.WheelBL.steerAngle));
        Assert.Equal(car.WheelFL.transform.position, car.FL.transform.position);
        Assert.Equal(car.WheelBR.transform.position, car.BR.transform.position);
        Assert.Equal(car.WheelFL.transform.rotation * Quaternion.Euler(new Vector3(0, 15, 0)), car.FL.transform.rotation);

        // At 4 forward the speed ratio is expected at 0.25 and the EngineSound pitch at 1.5, read
        // after two frames.
        car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 4);
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(0.25f, car.speedRatio);
        Assert.Equal(1.5f, car.transform.Find("EngineSound").GetComponent<AudioSource>().pitch);
    }

    [Fact]
    public void Hitting_a_wall_warns_and_anything_else_bangs()
    {
        var car = Car();
        Engine.Frame();
        // A collider on the object named wall makes the effect speaker play wrongway; the tree
        // plays one of the five hit clips.
        car.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = Obj("wall").AddComponent<BoxCollider>() });
        Assert.True(Played(car.SoundEfect, car.wrongway));
        var hits = new[] { car.carhit1, car.carhit2, car.carhit3, car.carhit4, car.carhit5 };
        car.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = Obj("tree").AddComponent<BoxCollider>() });
        Assert.Contains(car.SoundEfect.clip, hits);
        Assert.True(car.SoundEfect.isPlaying);
    }

    [Fact]
    public void The_ai_car_drives_three_units_a_second_along_its_forward()
    {
        var ai = Script<carai>("aicar");
        // Turned 90 degrees about y, the AI car moves along +x: after 1 s it is at x = 3 with z
        // still 0.
        ai.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
        Run(1f);
        Assert.Equal(3f, ai.transform.position.x, 3);
        Assert.Equal(0f, ai.transform.position.z, 3);
    }
}
