/*
 * Scenario tests for the nine levels, indices 0 to 8, each driving one level's mechanic to its
 * complete or fail screen. Most endings hand over to the LevelCompleteScreen a few seconds after
 * their ending object appears, so the wait lengths here mark windows the level code must hit. Some
 * tests call Level twice to replay a level within one test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void WalkCoinsDestinationsAndTrap()
    {
        Level(0);
        Animator model = Find("Gangster").GetComponent<Animator>();
        Do("axis -1 0");
        Assert.True(model.GetBool("Walk"));
        Do("axis 0 0");
        Assert.False(model.GetBool("Walk"));
        // Entering the same coin twice adds five only once, so a coin pays a single time and both
        // the saved total and the label read 5.
        Do("enter Coin1 Gangster1", "enter Coin1 Gangster1");
        Assert.Equal(5, Pref("Coins"));
        Assert.Equal("5", Text("Coins"));
        Do("enter Destination1 Gangster1");
        Assert.False(Shown("Destination1"));
        Do("enter FinalDestination Gangster1");
        Assert.True(Shown("LevelCompleteScreen"));
        Do("wait 0.5");
        Assert.False(Shown("Gangster1"));
        Do("tap MainMenu", "wait 0.1");
        // Level is called again in the same test to replay level index 0, this time ending on the
        // trap.
        Level(0);
        Do("enter Trap Gangster1");
        Assert.True(Shown("FailedScreen"));
        Assert.False(Shown("Gangster1"));
    }

    [Fact]
    public void PapersThrownAtThePrincipalCompleteTheLevel()
    {
        Level(1);
        Do("wait 0.5");
        Assert.NotEqual(new Vector3(-3, 0, 6), Find("Principal").transform.position);
        Throw("Paper", "Principal");
        // One hit of the four needed, and one of the six papers used.
        Assert.Equal("1 / 4", Text("PaperHit"));
        Assert.Equal("5 / 6", Text("PaperLeft"));
        Assert.True(Shown("Arrow"));
        // Three more hits, four seconds apart, bring the count to four and complete the level; 6
        // papers minus 4 thrown leaves 2 / 6.
        for (int i = 0; i < 3; i++)
        {
            Do("wait 4");
            Throw("Paper", "Principal");
        }
        Do("wait 0.1");
        Assert.True(Shown("LevelCompleteScreen"));
        Assert.Equal("2 / 6", Text("PaperLeft"));
    }

    [Fact]
    public void PrincipalChasesAHeldPaperAndCatchesTheHero()
    {
        Level(1);
        Throw("Paper", "Principal");
        Do("tap PickPaper", "wait 0.1");
        Assert.True(Find("Principal").GetComponent<SWS.splineMove>().enabled);
        Do("hit Hero2 Principal");
        Assert.True(Shown("FailedScreen"));
    }

    [Fact]
    public void AStolenPaperGoesToTheHandAndIsThrown()
    {
        Level(1);
        Do("tap StealPaper", "wait 0.7");
        Assert.True(Shown("Paper(Clone)"));
        Assert.False(Shown("Paper1") || Shown("StealPaper"));
        // Steal plus throw spends exactly one paper and counts as one hit, the same as a plain
        // throw.
        Do("tap Throw", "wait 0.5", "hit Paper(Clone) Principal");
        Assert.Equal("1 / 4", Text("PaperHit"));
        Assert.Equal("5 / 6", Text("PaperLeft"));
    }

    [Fact]
    public void BoxesDentTheCarsAndFiveCompleteTheLevel()
    {
        Level(2);
        Vector3[] before = Find("Car1").GetComponent<MeshFilter>().mesh.vertices;
        Throw("Box", "Car1");
        Vector3[] after = Find("Car1").GetComponent<MeshFilter>().mesh.vertices;
        // Zip pairs vertices by index and Max takes the largest move, so at least one vertex must
        // shift more than 0.3 for the hit to count as a dent.
        Assert.True(before.Zip(after, (a, b) => Vector3.Distance(a, b)).Max() > 0.3f);
        // The first box plus these four make five hits, three on Car1 and two on Car2, and
        // completion may only come after the fifth.
        for (int i = 0; i < 4; i++)
        {
            Assert.False(Shown("LevelCompleteScreen"));
            Throw("Box", i % 2 == 0 ? "Car2" : "Car1");
        }
        Assert.True(Shown("LevelCompleteScreen"));
    }

    [Fact]
    public void OrangesHurtTheHeroUntilTheGameEnds()
    {
        Level(3);
        // The hero's bar is the x scale of HeroHealth, 0.1 at full health.
        Assert.Equal(0.1f, Find("HeroHealth").transform.localScale.x);
        for (int hits = 0; hits < 8; hits++)
        {
            while (!Shown("Orange(Clone)"))
            {
                Do("wait 0.5");
            }
            Assert.False(Shown("FailedScreen"));
            Do("hit Orange(Clone) Hero4", "wait 0.1");
        }
        // After eight hits the bar is empty, but the fail screen and the hero's removal come only
        // about a second later.
        Assert.Equal(0f, Find("HeroHealth").transform.localScale.x);
        Do("wait 1");
        Assert.True(Shown("FailedScreen"));
        Assert.False(Shown("Hero4"));
    }

    [Fact]
    public void TwoBallHitsDownAChildAndBothDownCompleteTheLevel()
    {
        Level(3);
        Animator child = Find("Child1").GetComponent<Animator>();
        // Polls in tenth-second steps for up to six seconds until Child1 starts throwing.
        for (int i = 0; i < 60 && !child.GetBool("Throw"); i++)
        {
            Do("wait 0.1");
        }
        Assert.True(child.GetBool("Throw"));
        Throw("Ball", "Child1");
        Do("wait 0.1");
        // Each ball takes 0.1 off a child's bar: ChildHealth1 goes from 0.2, as the untouched
        // ChildHealth2 still reads, to 0.1, and the second hit downs Child1.
        Assert.Equal(0.1f, Find("ChildHealth1").transform.localScale.x);
        Throw("Ball", "Child1");
        Do("wait 1.1");
        // One child down is removed within 1.1 seconds but does not complete the level; both must
        // go.
        Assert.False(Shown("Child1") || Shown("LevelCompleteScreen"));
        Assert.Equal(0.2f, Find("ChildHealth2").transform.localScale.x);
        Throw("Ball", "Child2");
        Do("wait 0.1");
        Throw("Ball", "Child2");
        Do("wait 1.1");
        Assert.False(Shown("Child2"));
        Assert.True(Shown("LevelCompleteScreen"));
        Do("wait 2");
        Assert.Equal(400, Pref("Coins"));
    }

    [Fact]
    public void RescueSwapsThePlayersAndTheDropZoneEndsTheLevel()
    {
        Level(4);
        Do("enter RescuePoint Rope");
        Assert.False(Shown("Victim"));
        Assert.True(Shown("RescuedVictim") && Shown("DropZone") && Shown("RescueScene"));
        // The rescue scene runs for two seconds before its objects hide.
        Do("wait 2");
        Assert.False(Shown("RescueScene") || Shown("RescuePoint"));
        Do("enter DropZone Rope");
        Assert.True(Shown("RescueEnding"));
        Assert.False(Shown("Hero5") || Shown("RescuedVictim"));
        Do("wait 4");
        Assert.True(Shown("LevelCompleteScreen"));
    }

    [Fact]
    public void GiftsArePickedAndPutDownToTheEnding()
    {
        Level(5);
        Do("tap PickPut", "wait 0.8");
        Assert.True(Shown("HeldGift1"));
        Assert.False(Shown("Gift1"));
        Assert.Equal(1, Hero.GetLayerWeight(3));
        // By the third tap the carry pose has moved from layer 3 to layer 4, and the fourth tap
        // clears it with both gifts placed.
        Do("tap PickPut", "wait 0.8", "tap PickPut", "wait 0.8");
        Assert.Equal(0, Hero.GetLayerWeight(3));
        Assert.Equal(1, Hero.GetLayerWeight(4));
        Do("tap PickPut", "wait 0.8");
        Assert.Equal(0, Hero.GetLayerWeight(4));
        Assert.True(Shown("PlacedGift1") && Shown("PlacedGift2"));
        Assert.False(Shown("HeldGift1") || Shown("HeldGift2"));
        // GiftEnding shows 1.5 seconds after the last put-down and lasts 3 seconds before
        // completion.
        Do("wait 1.5");
        Assert.True(Shown("GiftEnding"));
        Do("wait 3");
        Assert.False(Shown("GiftEnding"));
        Assert.True(Shown("LevelCompleteScreen"));
    }

    [Fact]
    public void TheSchoolRunDropsTheOneHandPoseAtTheFirstPutDown()
    {
        Level(5);
        // The School route reaches the layer 4 pose after one tap and drops it at the next.
        Do("tap School", "wait 0.8");
        Assert.Equal(1, Hero.GetLayerWeight(4));
        Do("tap School", "wait 0.8");
        Assert.Equal(0, Hero.GetLayerWeight(4));
    }

    [Fact]
    public void EachCollectShowsABannerAndTheLastCompletes()
    {
        Level(6);
        for (int i = 1; i <= 3; i++)
        {
            Do("tap Collect", "wait 0.5");
            Assert.True(Shown("Banner" + i));
            Assert.False(Shown("Cube" + i));
            Do("wait 2");
        }
        Assert.True(Shown("LevelCompleteScreen"));
    }

    [Fact]
    public void TheConeCatchingTheHeroEndsTheGameWithoutCompletion()
    {
        Level(6);
        // A stay on the cone before any collecting does not end the game.
        Do("stay Cone Hero7", "wait 1.5");
        Assert.False(Shown("FailedScreen"));
        // Once all three items are collected, the cone's stay stops its Animator at once and fails
        // the level a second later, and the fail must keep the completion the third collect would
        // bring from ever showing.
        Do("tap Collect", "wait 1", "tap Collect", "wait 1", "tap Collect", "stay Cone Hero7");
        Assert.False(Find("Cone").GetComponent<Animator>().enabled);
        Do("wait 1");
        Assert.True(Shown("FailedScreen"));
        Do("wait 3");
        Assert.False(Shown("LevelCompleteScreen"));
    }

    [Fact]
    public void TheDeerIsCarriedToTheMeadowAndFreed()
    {
        Level(6);
        Do("enter DeerPen Hero7", "tap CarryDeer");
        // Carrying parents the Deer to Hero7, so it moves with the hero until FreeDeer hides it.
        Assert.Equal(Find("Hero7").transform, Find("Deer").transform.parent);
        Assert.False(Shown("DeerPen"));
        Do("hit Meadow Hero7", "tap FreeDeer");
        Assert.True(Shown("DeerEnding") && Shown("DeerFinal"));
        Assert.False(Shown("Deer"));
        Do("wait 4");
        Assert.True(Shown("LevelCompleteScreen"));
    }

    [Fact]
    public void TheDoorLetsTheBusEndingThrough()
    {
        Level(7);
        // Do returns the engine's output; before the door opens the bus stop reports no contact,
        // so nothing triggers.
        Assert.Contains("no contact", Do("enter BusStop Hero8"));
        Do("tap OpenDoor", "wait 0.1", "enter BusStop Hero8");
        Assert.True(Find("Door").GetComponent<Animator>().GetBool("Open"));
        Assert.True(Shown("Drive"));
        Do("tap CloseDoor", "wait 0.1");
        Assert.False(Shown("Drive"));
        // After Drive the bus animation is on and past z 15 within 1.5 seconds; the ending and its
        // sound follow two seconds later and completion 11.5 seconds after that, 15 seconds in
        // all.
        Do("tap OpenDoor", "wait 0.1", "enter BusStop Hero8", "tap Drive", "wait 1.5");
        Assert.True(Find("Bus").GetComponent<Animator>().enabled);
        Assert.True(Find("Bus").transform.position.z > 15);
        Do("wait 2");
        Assert.True(Shown("BusStopEnding"));
        Assert.True(Find("SoundSound").GetComponent<AudioSource>().isPlaying);
        Do("wait 11.5");
        Assert.True(Shown("LevelCompleteScreen"));
    }

    [Fact]
    public void TheDanceAndThePianoEndTheLevel()
    {
        Level(7);
        Do("enter Stage Hero8", "tap Dance");
        Assert.True(Shown("Celebration"));
        Assert.True(Find("Dancer").GetComponent<Animator>().GetBool("c"));
        Do("wait 4");
        Assert.True(Shown("LevelCompleteScreen"));
        Level(7);
        Do("enter PianoSpot Hero8", "tap PlayPiano");
        Assert.False(Find("Music").GetComponent<AudioSource>().isPlaying);
        // The piano route completes on the Piano tap itself, with no wait.
        Do("tap Piano");
        Assert.True(Shown("LevelCompleteScreen"));
    }

    [Fact]
    public void TheExtinguisherFromTheCabinetPutsOutTheFire()
    {
        Level(7);
        Assert.False(Shown("Fire"));
        Do("enter Cabinet Hero8", "tap OpenCabinet", "wait 0.8");
        Assert.True(Shown("HeldItem") && Shown("Fire"));
        Do("enter Fire Hero8", "tap Extinguish");
        Assert.True(Hero.GetBool("Fire"));
        // Water shows and FireProp hides half a second into Extinguish; FireEnding follows 1.5
        // seconds later and completion 3 seconds after that.
        Do("wait 0.5");
        Assert.True(Shown("Water"));
        Assert.False(Shown("FireProp"));
        Do("wait 1.5");
        Assert.True(Shown("FireEnding"));
        Do("wait 3");
        Assert.True(Shown("LevelCompleteScreen"));
    }

    [Fact]
    public void HitsShrinkTheBigEnemyUntilItDies()
    {
        Level(8);
        Assert.True(Shown("FlightControl2") && Shown("CarControl"));
        Assert.False(Shown("FlightControl"));
        // Two hits leave the BigEnemy alive and the third kills it, so it takes exactly three.
        Do("tap Hit", "tap Hit");
        Assert.False(Find("BigEnemy").GetComponent<Animator>().GetBool("Dead"));
        Do("tap Hit");
        Assert.True(Find("BigEnemy").GetComponent<Animator>().GetBool("Dead"));
        Do("wait 3");
        Assert.True(Shown("LevelCompleteScreen"));
    }

    [Fact]
    public void TheBigEnemyChasesToTwoUnits()
    {
        Level(8);
        Do("wait 1");
        Animator giant = Find("BigEnemy").GetComponent<Animator>();
        Assert.True(giant.GetBool("Run"));
        Assert.True(Find("BigEnemy").transform.position.z < 19);
        Do("wait 6");
        Assert.False(giant.GetBool("Run"));
        // Within seven seconds it stops running no more than two units from Hero9.
        Assert.True(Vector3.Distance(Find("BigEnemy").transform.position, Find("Hero9").transform.position) <= 2);
        Do("enter Exit Hero9");
        Assert.True(Shown("VictoryScene"));
        Assert.False(Shown("Hero9") || Shown("Sparks"));
        Do("wait 10");
        Assert.True(Shown("LevelCompleteScreen"));
    }
}
