/*
 * Exercises the vocabulary race on the terrain: checkpoints that repeat a spoken item until
 * answered, lanes that raise the word they hold, the score with its life icons and restart, the
 * finish trigger, and a second race built from flagged lanes. The constructor opens the terrain,
 * saves L1 as 6 and builds one score rig, so each fact starts with one bus collider, one shared
 * voice speaker and one score object. Checkpoint, Lane and LaneRace then add the pieces a fact
 * needs, and most facts run one frame before the bus enters anything.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class RaceTests : Host
{
    /// <summary>
    /// voice is shared by every checkpoint and lane point built here; scoreSpeaker is where the
    /// facts look for the score's right and wrong clips.
    /// </summary>
    AudioSource voice, scoreSpeaker;
    Image l1, l2;
    VRscor score;
    Collider bus;

    public RaceTests()
    {
        Open("terrain");
        // The milestone is saved before Race builds the rig, so the score and checkpoints are
        // created with L1 already at 6.
        Save("L1", "6");
        score = Race();
        voice = Speaker("voice");
    }

    /// <summary>The terrain's bus with the score speaker, the lives panel and the score object.</summary>
    VRscor Race()
    {
        // The bus is the only collider the checkpoints, lanes and finish are expected to answer;
        // the tractor colliders below must change nothing. The score speaker sits under
        // Canvas/Image beside the bus and the life icons under EX/vocabRace/Canvas/Panel, and the
        // asserts read these exact objects.
        bus = Bus(Obj("bus3").transform);
        scoreSpeaker = Speaker("Audio Source", Obj("Image", Obj("Canvas", bus.transform.parent).transform).transform);
        var panel = Obj("Panel", Obj("Canvas", Obj("vocabRace", Obj("EX").transform).transform).transform).transform;
        (l1, l2) = (Ui<Image>("L1", panel), Ui<Image>("L2", panel));
        // The fail sprite is a fresh instance, so the lives facts can use Assert.Same to tell a
        // greyed icon from an untouched one.
        return Script<VRscor>("score", s => (s.right, s.wrong, s.fail) = (Clip("right"), Clip("wrong"), new Sprite()));
    }

    VRpoint Checkpoint(string expected, bool right = true)
    {
        // The expected word goes under R when right is true and under L otherwise, and the right
        // and left flags are always opposites.
        return Script<VRpoint>("checkpoint", p =>
        {
            (p.speaker, p.box, p.hardhat, p.bridge, p.right, p.left) = (voice, Clip("box"), Clip("hardhat"), Clip("bridge"), right, !right);
            Obj(expected, Obj(right ? "R" : "L", p.transform).transform);
        });
    }

    VRcheckPass Lane(string word)
    {
        // A lane is a VRcheckPass whose only child is named after the word it stands for.
        var lane = Script<VRcheckPass>("lane");
        Obj(word, lane.transform);
        return lane;
    }

    [Fact]
    public void A_checkpoint_repeats_its_item_until_the_right_lane_is_taken()
    {
        var point = Checkpoint("hardhat");
        var hardhat = Lane("hardhat");
        Engine.Frame();
        Enter(point, bus);
        Assert.False(voice.isPlaying);
        // Expected timing: silent on entry, the hardhat item is playing by 0.12 s, the speaker is
        // idle again by 3.12 s, and the item has been replayed by 4.12 s, so the repeat falls
        // between those two points.
        Run(0.12f);
        Assert.True(Played(voice, point.hardhat));
        Run(3f);
        Assert.False(voice.isPlaying);
        Run(1f);
        Assert.True(Played(voice, point.hardhat));

        // Taking the matching lane scores one point, plays the right clip on the score speaker and
        // hides the checkpoint.
        Enter(hardhat, bus);
        Assert.Equal(1, score.points);
        Assert.True(Played(scoreSpeaker, score.right));
        Assert.False(point.gameObject.activeSelf);
        // Clearing the clip and running 8 s shows the repeating stopped; any replay would set the
        // clip again.
        voice.clip = null;
        Run(8f);
        Assert.Null(voice.clip);
    }

    [Fact]
    public void A_checkpoint_judges_only_after_entry_and_a_restart_silences_it()
    {
        var point = Checkpoint("bridge", right: false);
        var box = Lane("box");
        Engine.Frame();
        // A lane entered before any checkpoint changes neither points nor life, which starts at 2.
        Enter(box, bus);
        Assert.Equal((0, 2), (score.points, score.life));

        // This checkpoint wants bridge on the left, so box is wrong: life drops from 2 to 1,
        // points stay 0, and the checkpoint hides all the same.
        Enter(point, bus);
        Enter(box, bus);
        Assert.Equal((0, 1), (score.points, score.life));
        Assert.False(point.gameObject.activeSelf);

        var next = Checkpoint("box");
        Engine.Frame();
        Enter(next, bus);
        Run(0.2f);
        Assert.True(Played(voice, next.box));
        // Reset must also silence a checkpoint that is still waiting for its answer.
        Script<ResetExit>("reset").Reset();
        voice.clip = null;
        Run(8f);
        Assert.Null(voice.clip);
    }

    [Fact]
    public void A_lane_raises_its_word_for_the_bus_only()
    {
        // Onchoice is reached through the type, so it is a static event; the list collects every
        // word it raises.
        var heard = new List<string>();
        VRcheckPass.Onchoice += heard.Add;
        var lane = Lane("bridge");
        // The tractor raises nothing, and the bus raises the lane's word exactly once.
        Enter(lane, Obj("tractor").AddComponent<BoxCollider>());
        Enter(lane, bus);
        Assert.Equal(new[] { "bridge" }, heard);
    }

    [Fact]
    public void Misses_grey_the_lives_and_the_third_restarts_the_terrain()
    {
        var point = Checkpoint("box");
        var restarts = new List<string>();
        VRscor.OnRestart += restarts.Add;
        // Passes are reported directly: c counts as right and each i as a miss. The first miss
        // greys L2 and leaves L1 without a sprite, the second greys L1, and the third plays the
        // wrong clip and raises OnRestart with the scene name terrain.
        point.Onpassed("c");
        point.Onpassed("i");
        Assert.Same(score.fail, l2.sprite);
        Assert.Null(l1.sprite);
        point.Onpassed("i");
        Assert.Same(score.fail, l1.sprite);
        Assert.Empty(restarts);

        point.Onpassed("i");
        Assert.True(Played(scoreSpeaker, score.wrong));
        Assert.Equal(new[] { "terrain" }, restarts);
        VRscor copy = null;
        // Race reassigns bus, scoreSpeaker and the icon fields, so the final assert reads the
        // rebuilt panel. Until must see the rebuild between 0.95 and 1.05 s after the third miss.
        SceneManager.sceneLoaded += _ => copy = Race();
        Assert.InRange(Until(() => copy is not null), 0.95f, 1.05f);
        Assert.Equal("terrain", ActiveScene);
        // The original score keeps its 1 point with life back at 2, while the rebuilt score copy
        // and the old checkpoint are gone one frame later.
        Assert.Equal((1, 2), (score.points, score.life));
        Engine.Frame();
        Assert.False(copy);
        Assert.False(point);
        Checkpoint("box").Onpassed("i");
        Assert.Same(score.fail, l2.sprite);
    }

    [Fact]
    public void The_finish_loads_the_top_scores_for_the_bus_only()
    {
        // Only the bus at the finish loads the Top scene; the tractor leaves the terrain active.
        var finish = Script<VrFinal>("finish");
        Enter(finish, Obj("tractor").AddComponent<BoxCollider>());
        Engine.Frame();
        Assert.Equal("terrain", ActiveScene);
        Enter(finish, bus);
        Engine.Frame();
        Assert.Equal("Top", ActiveScene);
    }

    VocabRacePOint lanePoint;
    VocabRace race;

    /// <summary>
    /// Builds three Vocabracechoices lanes under road holding the given words, a VocabRacePOint
    /// whose flag names the lane that counts as right, and a VocabRace that keeps rightChoices.
    /// lanePoint and race are overwritten on every call, and the mid lane is returned.
    /// </summary>
    Vocabracechoices LaneRace(string flag, string left = "box", string mid = "hardhat", string right = "bucket")
    {
        var road = Obj("road").transform;
        var lanes = new Dictionary<string, Vocabracechoices>();
        foreach (var (lane, word) in new[] { ("leftVoc", left), ("midVoc", mid), ("rightVoc", right) })
        {
            lanes[lane] = Script<Vocabracechoices>(lane, parent: road);
            Obj(word, lanes[lane].transform);
        }
        lanePoint = Script<VocabRacePOint>("point", p =>
        {
            (p.speaker, p.boxv, p.hardhatV, p.Right, p.Left) = (voice, Clip("box"), Clip("hardhat"), Obj("Right"), Obj("Left"));
            (p.leftpoint, p.midpoint, p.rightpoint) = (flag == "left", flag == "mid", flag == "right");
        }, road);
        race = Script<VocabRace>("race");
        Engine.Frame();
        return lanes["midVoc"];
    }

    [Fact]
    public void The_lane_race_counts_the_flagged_lane_as_right()
    {
        // The first point is never entered, so its Right marker must still be active after the
        // second point is answered.
        LaneRace("left");
        var idle = lanePoint;
        var mid = LaneRace("mid");
        Enter(lanePoint, bus);
        Run(0.12f);
        Assert.True(Played(voice, lanePoint.hardhatV));
        Run(4f);
        Assert.True(Played(voice, lanePoint.hardhatV));

        // Mid is the flagged lane, so rightChoices becomes 1 and both markers of the answered
        // point hide.
        Enter(mid, bus);
        Assert.Equal(1, race.rightChoices);
        Assert.False(lanePoint.Right.activeSelf || lanePoint.Left.activeSelf);
        Assert.True(idle.Right.activeSelf);
        voice.clip = null;
        Run(8f);
        Assert.Null(voice.clip);

        // Entering the answered point again, then reloading, must not carry the count over: the
        // new race scores exactly 1 for one right lane.
        Enter(lanePoint, bus);
        SceneManager.LoadScene("terrain");
        Engine.Frame();
        mid = LaneRace("mid");
        Enter(lanePoint, bus = Bus());
        Enter(mid, bus);
        Assert.Equal(1, race.rightChoices);
    }

    [Fact]
    public void A_wrong_lane_takes_three_floored_at_zero_and_unflagged_points_are_always_wrong()
    {
        // With left flagged the point speaks box, the word on the left lane. Mid is wrong: 2 less
        // three would be -1, so rightChoices is held at 0, and the Left marker hides.
        var mid = LaneRace("left");
        Enter(lanePoint, bus);
        Run(0.12f);
        Assert.True(Played(voice, lanePoint.boxv));
        race.rightChoices = 2;
        Enter(mid, bus);
        Assert.Equal(0, race.rightChoices);
        Assert.False(lanePoint.Left.activeSelf);

        // A fresh terrain, bus and speaker isolate the unflagged case: a point flagged none stays
        // silent for 4.2 s, and even the left lane is wrong, taking 5 down to 2.
        Open("terrain");
        bus = Bus();
        voice = Speaker();
        var left = LaneRace("none").transform.parent.Find("leftVoc");
        Enter(lanePoint, bus);
        Run(4.2f);
        Assert.Null(voice.clip);
        race.rightChoices = 5;
        Enter(left, bus);
        Assert.Equal(2, race.rightChoices);
    }
}
