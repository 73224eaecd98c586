/*
 * Plays the scenes beyond the menu: the shopper's spoken orders, taps and picks with their lives,
 * the autopilot goods, the intro and vocabulary timelines, the voice dialogue, touch logging,
 * mouse placement and the nearest-face highlight. Each timeline is checked by running just short
 * of an expected moment and then just past it, so a pair of Run calls brackets when a clip starts
 * or an object changes. Taps come from Host.Touch at the screen centre, where the main camera at
 * the origin looks along +z and hits any Item placed on that axis. Speech is fed in through
 * SpeechRecognizer.Hear and Fail once the dialogue is listening.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ProBuilder2.Common;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;
using Xunit;

public class OtherSceneTests : Host
{
    /// <summary>
    /// Opens the scene, saves an L1 record, adds the main camera and a Player with its clips and an
    /// NT child, and runs one frame so the Player has woken and taken its order.
    /// </summary>
    Player Shopper(string scene)
    {
        Open(scene);
        Save("L1", "1");
        MainCamera();
        var player = Script<Player>("player", p =>
        {
            (p.speaker, p.bread_v, p.water_v, p.helmet, p.wrong) = (Speaker(), Clip("bread"), Clip("water"), Clip("helmet"), Clip("wrong"));
            Obj("NT", p.transform);
        });
        Engine.Frame();
        return player;
    }

    [Fact]
    public void In_sc3_the_bread_order_is_spoken_every_seven_seconds()
    {
        // In sc3 the order is bread. The clip starts between 0.9 and 1.1 s, NT is hidden between
        // 3.9 and 4.1 s, and the clip starts again between 7.9 and 8.1 s.
        var player = Shopper("sc3");
        Assert.Equal(new[] { "bread" }, player.order);
        Run(0.9f);
        Assert.False(player.speaker.isPlaying);
        Run(0.2f);
        Assert.True(Played(player.speaker, player.bread_v));
        Run(2.8f);
        Assert.True(player.transform.Find("NT").gameObject.activeSelf);
        Run(0.2f);
        Assert.False(player.transform.Find("NT").gameObject.activeSelf);
        Run(3.8f);
        Assert.False(player.speaker.isPlaying);
        Run(0.2f);
        Assert.True(Played(player.speaker, player.bread_v));
    }

    [Fact]
    public void Taps_take_the_first_order_or_cost_a_life_until_the_run_is_done()
    {
        var player = Shopper("Tutorial");
        var lives = Lives();
        // In the Tutorial eight seconds pass with no clip set on the speaker.
        Run(8f);
        Assert.Null(player.speaker.clip);
        Assert.Equal(new[] { "helmet" }, player.order);

        // The unit box sits at z 3, so the centre ray enters it at distance 2.5. Touch(0.1f) gives
        // only an Ended frame, which is a tap.
        var helmet = Item("helmet", 3);
        Touch(0.1f);
        Assert.True(Played(player.speaker, player.helmet));
        Assert.False(helmet);
        // The right item plays its clip and is destroyed, yet the order still holds helmet a frame
        // later.
        Engine.Frame();
        Assert.Equal(new[] { "helmet" }, player.order);

        var milk = Item("milk", 3);
        Touch(0.1f);
        Assert.True(Played(player.speaker, player.wrong));
        Assert.Equal(2, player.live);
        // A wrong item costs one of the three lives and turns the third icon to incorr.
        Assert.Same(lives.incorr, Icons(lives)[2]);
        Assert.Equal(new[] { "helmet" }, player.order);

        // Milk sits at the same spot as the new helmet. Raycast keeps the first hit among equal
        // distances and skips inactive objects, so milk is hidden to let the helmet be hit.
        milk.SetActive(false);
        Item("helmet", 3);
        Touch(0.1f);
        Run(0.1f);
        Assert.Empty(player.order);
    }

    [Fact]
    public void Picking_follows_the_same_rule_within_the_scene_distance()
    {
        var player = Shopper("Shop");
        var lives = Lives();
        Engine.Frame();
        // Of the two milk picks, at distances 7 and 5, only one costs a life.
        player.pickupOrpush(Obj("milk"), "milk", 7);
        player.pickupOrpush(Obj("milk"), "milk", 5);
        Assert.Equal(2, player.live);
        Assert.Same(lives.incorr, Icons(lives)[2]);
        var helmet = Obj("helmet");
        player.pickupOrpush(helmet, "helmet", 5);
        Engine.Frame();
        Assert.False(helmet);

        // The same helmet pick at distance 3 in the Tutorial leaves the order as it was.
        player = Shopper("Tutorial");
        player.pickupOrpush(Obj("helmet"), "helmet", 3);
        Assert.Equal(new[] { "helmet" }, player.order);
    }

    /// <summary>
    /// The seven Animators handed to the autopilot, in the order of its fields.
    /// </summary>
    Animator[] goods;

    Autopilot Autopilot(string scene)
    {
        Open(scene);
        goods = Enumerable.Range(0, 7).Select(i => Obj("goods" + i).AddComponent<Animator>()).ToArray();
        return Script<Autopilot>("autopilot", a =>
        {
            (a.bread1, a.bread2, a.water1, a.bread3, a.water2, a.water3, a.water4) = (goods[0], goods[1], goods[2], goods[3], goods[4], goods[5], goods[6]);
            (a.scenespeaker, a.bread, a.water) = (Speaker(), Clip("bread"), Clip("water"));
        });
    }

    [Fact]
    public void In_sc3_the_goods_start_one_after_another_and_speak_their_names()
    {
        var pilot = Autopilot("sc3");
        for (int i = 0; i < goods.Length; i++)
        {
            // The first good starts between 1.9 and 2.1 s and each next one about 3.5 s later,
            // seen as its "go" integer turning 1.
            Run(i == 0 ? 1.9f : 3.3f);
            Assert.Equal(0, goods[i].GetInteger("go"));
            Run(0.2f);
            Assert.Equal(1, goods[i].GetInteger("go"));
        }

        // An animation event from bread2 plays the bread clip on the scene speaker, and one from
        // water3 plays the water clip.
        Script<AnimationCallName>("bread2").gameObject.SendMessage("sendobjName");
        Assert.True(Played(pilot.scenespeaker, pilot.bread));
        Script<AnimationCallName>("water3").gameObject.SendMessage("sendobjName");
        Assert.True(Played(pilot.scenespeaker, pilot.water));

        // After the change to sc2, a bread call leaves the speaker on water.
        SceneManager.LoadScene("sc2");
        Engine.Frame();
        Script<AnimationCallName>("bread1").gameObject.SendMessage("sendobjName");
        Assert.Same(pilot.water, pilot.scenespeaker.clip);
    }

    [Fact]
    public void Outside_sc3_the_goods_stay_still()
    {
        Autopilot("sc2");
        Run(3f);
        Assert.Equal(0, goods[0].GetInteger("go"));
    }

    [Fact]
    public void An_animation_event_raises_the_objects_name()
    {
        var names = new List<string>();
        // Open nulls static fields, so the list sees only this one raise.
        AnimationCallName.onobjcall += names.Add;
        Script<AnimationCallName>("water1").gameObject.SendMessage("sendobjName");
        Assert.Equal(new[] { "water1" }, names);
    }

    [Fact]
    public void Intro_cues_play_their_clips_on_the_one_speaker()
    {
        var intro = Script<Intromanager>("intro", m =>
        {
            m.speaker = Speaker();
            // Every AudioClip field gets a 30-second clip, long enough to still be playing when it
            // is checked.
            foreach (var f in typeof(Intromanager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
                f.SetValue(m, Clip(f.Name, 30));
            (m.fin, m.fadePanel) = (Obj("fin").AddComponent<Animator>(), Obj("fade").transform);
            m.fadePanel.gameObject.SetActive(false);
        });
        foreach (var (cue, clip) in new (Action, AudioClip)[] { (intro.playuserin, intro.userin), (intro.frienin_v, intro.friendin),
                     (intro.playsuccess, intro.success_light), (intro.playwow, intro.wow), (intro.playwow1, intro.wow1),
                     (intro.playwow2, intro.wow2), (intro.playbulb, intro.bulb) })
        {
            cue();
            Assert.True(Played(intro.speaker, clip));
        }

        intro.callfriends();
        intro.playringAndPickup();
        // The ring starts between 2.9 and 3.1 s after playringAndPickup. fin's move turns 1
        // between 6.9 and 7.1 s, and the call clip is playing then.
        Run(2.9f);
        Assert.False(Played(intro.speaker, intro.ring));
        Run(0.2f);
        Assert.True(Played(intro.speaker, intro.ring));
        Run(3.8f);
        Assert.Equal(0, intro.fin.GetInteger("move"));
        Run(0.2f);
        Assert.Equal(1, intro.fin.GetInteger("move"));
        Assert.True(Played(intro.speaker, intro.call));

        intro.endscene();
        Assert.True(intro.fadePanel.gameObject.activeSelf);
        Assert.True(Played(intro.speaker, intro.Country_Music));
    }

    [Fact]
    public void Vocabulary_words_cycle_then_the_pond_and_barn_quiz_follow()
    {
        // A CanvasGroup at the given alpha with a child Text, used for the quiz panel and the
        // buttons.
        CanvasGroup Group(string name, float alpha)
        {
            var g = Obj(name).AddComponent<CanvasGroup>();
            g.alpha = alpha;
            Ui<Text>("Text", g.transform);
            return g;
        }
        var words = Script<Vocabmanager>("vocab", v =>
        {
            // An inactive picture, so the test can see which one the script turns on.
            GameObject Hidden(string name)
            {
                var picture = Obj(name);
                picture.SetActive(false);
                return picture;
            }
            (v.pegasusOne, v.pegasusTwo, v.pegasuscottage, v.pegasusfield, v.pegasushedge) = (Hidden("barn"), Obj("barn2"), Hidden("cottage"), Hidden("field"), Hidden("hedge"));
            (v.barn, v.pond, v.cottage, v.field, v.hedge, v.glossyFail, v.success) = (Clip("barn"), Clip("pond"), Clip("cottage"), Clip("field"), Clip("hedge"), Clip("fail"), Clip("success"));
            (v.mainspeaker, v.canvasSpeaker, v.vocabText) = (Speaker(), Speaker("canvas"), Ui<Text>("word", null));
            (v.panel, v.btn0, v.btn1, v.btn2) = (Group("Panel", 0), Group("btn0", 0), Group("btn1", 0), Group("btn2", 0));
            v.panel.gameObject.SetActive(false);
        });
        // Times run from this frame: BARN shows at once and its clip plays by 1.04 s. Then every 2
        // s brings the next word, a picture and its clip.
        Engine.Frame();
        Assert.Equal("BARN", words.vocabText.text);
        Run(1.04f);
        Assert.True(Played(words.mainspeaker, words.barn));
        foreach (var (word, picture, clip) in new[] { ("POND", "barn", words.pond), ("COTTAGE", "cottage", words.cottage), ("FIELD", "field", words.field), ("HEDGE", "hedge", words.hedge) })
        {
            Run(2f);
            Assert.Equal(word, words.vocabText.text);
            // Exactly one of the four pictures is active, and during POND it is the one named
            // barn.
            Assert.Equal(picture, new[] { words.pegasusOne, words.pegasuscottage, words.pegasusfield, words.pegasushedge }.Single(p => p.activeSelf).name);
            Assert.True(Played(words.mainspeaker, clip));
        }

        // After the words the text clears and the quiz panel shows. It is about half faded in 1.5
        // s later, and then blackscreen is set with the answers Barn, Field and Pond.
        Run(1f);
        Assert.Equal("", words.vocabText.text);
        Assert.True(words.panel.gameObject.activeSelf);
        Run(1.5f);
        Assert.InRange(words.panel.alpha, 0.4f, 0.6f);
        Run(1.6f);
        Assert.True(words.blackscreen);
        Assert.Equal(new[] { "Barn", "Field", "Pond" }, new[] { words.btn0, words.btn1, words.btn2 }.Select(b => b.transform.Find("Text").GetComponent<Text>().text));
        // btn2 is part way in about 4 s later and fully in by about 8 s.
        Run(4f);
        Assert.InRange(words.btn2.alpha, 0.4f, 0.6f);
        Run(4.1f);
        Assert.Equal(1f, words.btn2.alpha);

        words.rectifyClickbtn0();
        Assert.True(Played(words.canvasSpeaker, words.glossyFail));
        // The clip is cleared so the next check shows that a right answer plays nothing on this
        // speaker.
        words.canvasSpeaker.clip = null;
        words.rectifyClickbtn2();
        Assert.Null(words.canvasSpeaker.clip);
        // A right answer on btn2 relabels it Hedge and swaps pegasusOne for pegasusTwo. In the
        // second round btn2 is wrong and btn0 is right.
        Assert.Equal("Hedge", words.btn2.transform.Find("Text").GetComponent<Text>().text);
        Assert.True(words.pegasusTwo.activeSelf);
        Assert.False(words.pegasusOne.activeSelf);

        words.rectifyClickbtn2();
        Assert.True(Played(words.canvasSpeaker, words.glossyFail));
        words.rectifyClickbtn0();
        Assert.True(Played(words.canvasSpeaker, words.success));
    }

    /// <summary>
    /// State of the latest BuildDialogue, read by Say, AiText and RecordButton.
    /// </summary>
    Dialogue dialogue;
    Transform canvas;
    bool RecordButton => canvas.Find("start").gameObject.activeSelf;

    /// <summary>
    /// Starts listening, checks the record button is hidden half a second later, then hands the
    /// recognizer the alternatives, best first.
    /// </summary>
    void Say(params string[] heard)
    {
        dialogue.startSpeech();
        Run(0.5f);
        Assert.False(RecordButton);
        SpeechRecognizer.Hear(heard);
    }

    string AiText => canvas.Find("ai_text").GetComponent<Text>().text;

    /// <summary>
    /// Builds the canvas children under the names the tests read, the speech demo manager and a
    /// Dialogue with its clips, sprite and debug text, then runs a frame.
    /// </summary>
    void BuildDialogue()
    {
        canvas = Obj("Canvas").transform;
        Ui<Image>("ques", canvas);
        Obj("help", canvas).AddComponent<Animator>();
        Obj("start", canvas).SetActive(false);
        Ui<Text>("ai_text", canvas);
        Speaker("talker", canvas);
        Ui<Text>("res", canvas);
        Ui<Text>("condition", canvas);
        Script<SpeechRecognizerDemoSceneManager>("speech");
        dialogue = Script<Dialogue>("dialogue", d =>
        {
            (d.hello, d.howReYou, d.whatis, d.howMuchIsTenPlusFive, d.by) = (Clip("hello", 2), Clip("how"), Clip("what"), Clip("five"), Clip("by"));
            (d.test, d.debug) = (new Sprite(), Ui<Text>("debug", null));
        });
        Engine.Frame();
    }

    [Fact]
    public void The_voice_dialogue_walks_from_hello_to_goodbye()
    {
        BuildDialogue();
        Assert.Equal("hello", AiText);
        Assert.True(Played(canvas.Find("talker").GetComponent<AudioSource>(), dialogue.hello));
        // The hello clip lasts 2 s, and the record button comes back between 2.2 and 2.4 s.
        Run(2.2f);
        Assert.False(RecordButton);
        Run(0.2f);
        Assert.True(RecordButton);

        Say("hi", "high", "I");
        Assert.Equal("how are you", AiText);
        // After an answer that does not fit, the dialogue prompts for one that does.
        Say("blue");
        Assert.Equal("say i am good or fine", AiText);
        Say("I am fine", "fine", "find");
        Assert.Equal(("what color is this", "what"), (AiText, dialogue.intent));
        // About 2 s after the colour question, the ques image shows the test sprite.
        Run(2.1f);
        Assert.True(canvas.Find("ques").gameObject.activeSelf);
        Assert.Same(dialogue.test, canvas.Find("ques").GetComponent<Image>().sprite);
        Say("bread", "read", "red");
        Assert.Equal("ten plus five", AiText);
        Assert.False(canvas.Find("ques").gameObject.activeSelf);
        Say("50", "fifteen", "15");
        Assert.Equal(("good, see you later", "by"), (AiText, dialogue.intent));
        var oldText = canvas.Find("ai_text").GetComponent<Text>();
        Say("goodbye", "good bye", "bye");
        // Terrain loads about two seconds after the goodbye.
        Run(1.9f);
        Assert.Equal("Menu", ActiveScene);
        Run(0.2f);
        Assert.Equal("terrain", ActiveScene);

        // The second dialogue is built in the terrain scene. Its reply lands on the new canvas,
        // and the text of the destroyed canvas keeps its last words.
        BuildDialogue();
        Say("hi");
        Assert.Equal("how are you", AiText);
        Assert.Equal("good, see you later", oldText.text);
    }

    [Fact]
    public void A_recognizer_error_brings_the_record_button_back()
    {
        BuildDialogue();
        dialogue.startSpeech();
        Assert.True(SpeechRecognizer.listening);
        Run(0.5f);
        // After an error the prompt stays hello, and the record button is back between 0.04 and
        // 0.14 s.
        SpeechRecognizer.Fail(SpeechError.NoSpeech);
        Assert.Equal("hello", AiText);
        Run(0.04f);
        Assert.False(RecordButton);
        Run(0.1f);
        Assert.True(RecordButton);
    }

    [Fact]
    public void A_recognised_text_shows_its_first_field()
    {
        var text = Ui<Text>("Text", null);
        // The text sent to onActivityResult holds fields split by "~", and only the first one
        // lands on the Text named Text.
        Script<ReceiveResult>("receiver").gameObject.SendMessage("onActivityResult", "CUBE~wpahyhfx~7-30-2018 17-39");
        Assert.Equal("CUBE", text.text);
    }

    [Fact]
    public void Touch_log_tells_taps_from_holds_and_ignores_two_fingers()
    {
        // Debug.Log writes to the console, so the log is caught by redirecting Console.Out, and
        // the finally block restores it.
        var log = new StringWriter();
        var console = Console.Out;
        Console.SetOut(log);
        try
        {
            MainCamera();
            Item("crate", 3);
            Script<Raycast>("raycast");
            // A tap logs "tapped" and then the hit object's name on the next line. A 2.3 s hold
            // logs the name followed by "long touch".
            Touch(0.1f);
            Assert.Contains("tapped" + Environment.NewLine + "crate", log.ToString());
            Touch(2.3f);
            Assert.Contains("cratelong touch", log.ToString());

            log.GetStringBuilder().Clear();
            // A finger held 0.2 s that ends while a second finger is down logs nothing about the
            // crate, and a later short tap is still logged.
            var finger = new UnityEngine.Touch { position = new Vector2(400, 300), phase = TouchPhase.Stationary, deltaTime = 0.1f };
            Input.touches = new[] { finger };
            Run(0.2f);
            finger.phase = TouchPhase.Ended;
            Input.touches = new[] { finger, finger };
            Engine.Frame();
            Assert.DoesNotContain("crate", log.ToString());
            Touch(0.01f, 0.01f);
            Assert.Contains("tapped", log.ToString());
        }
        finally
        {
            Console.SetOut(console);
        }
    }

    [Fact]
    public void A_click_places_the_target_above_the_surface_hit()
    {
        var cam = MainCamera().transform;
        (cam.position, cam.rotation) = (new Vector3(0, 10, 0), Quaternion.Euler(new Vector3(90, 0, 0)));
        Obj("table").AddComponent<BoxCollider>();
        var target = Script<PlaceTargetWithMouse>("target");
        Input.mousePosition = new Vector3(400, 300, 0);
        Input.mouseButtonDown = true;
        Engine.Frame();
        Assert.InRange(Vector3.Distance(new Vector3(0, 2, 0), target.transform.position), 0, 1e-3f);

        var placed = target.transform.position;
        // From the bottom-left pixel the ray reaches y 0.5 about 7.3 along -x and 5.5 along -z,
        // beside the table. Nothing is hit, so the target stays.
        Input.mousePosition = new Vector3(0, 0, 0);
        Input.mouseButtonDown = true;
        Engine.Frame();
        Assert.Equal(placed, target.transform.position);
    }

    [Fact]
    public void The_face_nearest_the_wand_turns_blue_and_the_last_one_white()
    {
        var cam = MainCamera();
        var wand = Script<HighlightNearestFace>("wand");
        Engine.Frame();
        var plane = GameObject.Find("Plane").GetComponent<pb_Object>();
        // After one frame a Plane of 625 faces (25 by 25 cuts over 26 by 26 = 676 vertices)
        // exists, and the camera sits at (25, 40, 0) tilted 65 degrees down.
        Assert.Equal((625, 676), (plane.faces.Length, plane.vertices.Length));
        Assert.Equal(new Vector3(25, 40, 0), cam.transform.position);
        Assert.Equal(Quaternion.Euler(new Vector3(65, 0, 0)), cam.transform.rotation);

        pb_Face Blue() => plane.faces.Single(f => f.color.Equals(Color.blue));
        var first = Blue();
        // The wand's position in the plane's space must fall within the x and z ranges of the blue
        // face's corners.
        var local = plane.transform.InverseTransformPoint(wand.transform.position);
        var corners = first.distinctIndices.Select(i => plane.vertices[i]).ToArray();
        Assert.InRange(local.x, corners.Min(c => c.x), corners.Max(c => c.x));
        Assert.InRange(local.z, corners.Min(c => c.z), corners.Max(c => c.z));

        // Frames run until another face turns blue, up to 20 simulated seconds. The first face is
        // then white again.
        Until(() => Blue() != first);
        Assert.Equal(Color.white, first.color);
        Assert.Equal(Color.blue, Blue().color);
    }
}
