/*
 * Builds the two scenes in code: the level-select menu, and the play scene with its HUD, pop-up
 * screens and nine level roots. The GamePlay component is created first, and every button handler
 * and script field below is wired to it. Level creates each level's inactive root, its
 * SelectedLevelInfo and its parentless hero in gp.Cars. The per-level code then adds the level's
 * scripts and objects through small helpers. Make places a child at its parent's position. Body
 * then moves the object to a world position and adds a Rigidbody and a Collider. Tappable adds a
 * Button with an Action, Ball turns a body into a prefab, and Pickups, Also and Ending build the
 * repeated setups.
 */
using System;
using SWS;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the two scenes as Unity would load them, each script's fields set to what it uses.
/// Level objects are named from 1, as the player sees them: Level1 is LevelNo 0.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Every per-level array is sized by this constant, so level indexes run from 0 to 8.
    /// </summary>
    public const int TotalLevels = 9;

    public static void MainMenu()
    {
        // The canvas carries no components and serves only as a parent for the menu's buttons.
        GameObject canvas = Make("Canvas");
        LevelSelection menu = Make("LevelSelection").AddComponent<LevelSelection>();
        menu.TotalLevels = TotalLevels;
        menu.Locks = new GameObject[TotalLevels];
        menu.LevelScreens = new GameObject[TotalLevels];
        for (int i = 0; i < TotalLevels; i++)
        {
            // The loop variable of a for statement is shared across iterations. Without this copy,
            // every level button's lambda would see the final value 9 instead of its own index.
            int no = i;
            GameObject level = Tappable("Level" + (i + 1), canvas, () => menu.LevelClick(no));
            // The lock is made a child of its level button, so while the lock is active, a tap on
            // the level name reaches LockClick instead of LevelClick.
            menu.Locks[i] = Tappable("Lock" + (i + 1), level, menu.LockClick);
            // Level screens are separate canvas children rather than children of the buttons.
            menu.LevelScreens[i] = Make("LevelScreen" + (i + 1), canvas);
        }
        Tappable("Play", canvas, menu.PlayClick);
        Tappable("Back", canvas, menu.BackClick);
        Tappable("WatchVideo", canvas, menu.WatchVideo);
        Tappable("UnlockAll", canvas, menu.UnlockAll);
        // The field is assigned under its own spelling, LevelLcocked.
        menu.LevelLcocked = Make("LevelLocked", canvas);
        menu.Loading = Make("Loading", canvas);
        // The percent label and the bar are children of Loading, so hiding Loading hides both.
        menu.SpriteText = Label("LoadingPercent", menu.Loading);
        menu.SlideValue = Make("LoadingBar", menu.Loading).AddComponent<Slider>();
        Make("Vungle").AddComponent<InitializeVungle>();
        Make("OpenIAB").AddComponent<InAppBtn>();
    }

    public static void GamePlay()
    {
        // gp exists before any button is made, because the handlers below are bound to its
        // methods.
        GamePlay gp = Make("GamePlay").AddComponent<GamePlay>();
        gp.LevelInfo = new SelectedLevelInfo();
        gp.Cars = new GameObject[TotalLevels];
        gp.Levels = new GameObject[TotalLevels];
        gp.LevelsInfo = new SelectedLevelInfo[TotalLevels];
        // The Hit lambda captures this variable, not its current value, so once level 8 assigns
        // the giant below, taps on Hit also shrink it.
        BigEnemy bigEnemy = null;

        GameObject hud = Make("Canvas");
        gp.time = Label("Time", hud);
        gp.coin = Label("Coins", hud);
        Tappable("Pause", hud, gp.PauseClick);
        // Panels and screens made inactive here start hidden; only the time and coin labels, Pause
        // and the controls start visible.
        gp.PaperLefts = Make("PaperLeftPanel", hud, false);
        gp.PaperLeft = Label("PaperLeft", gp.PaperLefts);
        gp.PaperCollidedWithPrincipals = Make("PaperHitPanel", hud, false);
        gp.PaperCollidedWithPrincipal = Label("PaperHit", gp.PaperCollidedWithPrincipals);
        gp.Camera = Make("Camera");
        gp.CNJoyStick = Make("CNJoystick", hud);
        CNJoystick joystick = gp.CNJoyStick.AddComponent<CNJoystick>();
        gp.FightControl = Make("FightControl", hud);
        Tappable("Punch", gp.FightControl, gp.PunchClick);
        Tappable("Kick", gp.FightControl, gp.KickClick);
        Tappable("ComboKick", gp.FightControl, gp.ComboKickClick);
        // Hit first runs the play scene's own handler and then, if the giant exists, ReduceScale.
        Tappable("Hit", gp.FightControl, () =>
        {
            gp.HitButtonClick();
            if (bigEnemy != null)
            {
                bigEnemy.ReduceScale();
            }
        });
        Tappable("Throw", gp.FightControl, gp.ThrowBall);
        Tappable("OK", gp.FightControl, gp.OkClick);
        gp.FlightControl = Make("FlightControl", hud);
        Tappable("Fly", gp.FlightControl, gp.FlightConversion);
        gp.FlightControl2 = Make("FlightControl2", hud);
        // Both fly buttons are named Fly. GameObject.Find returns only active objects, so a tap
        // reaches the one whose panel is showing; if both panels are active, either one may
        // answer.
        Tappable("Fly", gp.FlightControl2, gp.FlightConversion);
        gp.CarControl = Make("CarControl", hud);
        gp.PianoButton = Tappable("Piano", hud, gp.GameClearClick, false);
        // Screen gives each pop-up its own Replay and MainMenu buttons. Because the screens start
        // inactive, a tap by name finds only the buttons of the screen on show.
        gp.FailedScreen = Screen("FailedScreen", hud, gp);
        Tappable("Skip", gp.FailedScreen, gp.SkipLevelCLick);
        gp.PauseScreen = Screen("PauseScreen", hud, gp);
        Tappable("Resume", gp.PauseScreen, gp.ResumeClick);
        gp.TimesUpScreen = Screen("TimesUpScreen", hud, gp);
        // ExtraTime calls LevelResumeClick, while the pause screen's Resume calls ResumeClick.
        Tappable("ExtraTime", gp.TimesUpScreen, gp.LevelResumeClick);
        gp.LevelCompleteScreen = Make("LevelCompleteScreen", hud, false);
        Tappable("Next", gp.LevelCompleteScreen, gp.NextCLick);
        Tappable("MainMenu", gp.LevelCompleteScreen, gp.MainMenuClick);
        gp.RateUS = Make("RatePanel", hud, false);
        Tappable("RateUs", gp.RateUS, gp.RateUsClick);
        Tappable("Later", gp.RateUS, gp.LaterClick);
        gp.Loading = Make("Loading", hud, false);
        gp.LevelHelp = Make("LevelHelp", hud, false);
        LevelHelp help = gp.LevelHelp.AddComponent<LevelHelp>();
        help.gamePlay = gp;
        help.time = 0.05f;
        help.LevelNo = Label("LevelNoText", gp.LevelHelp);
        help.LevelHelpText = Label("LevelHelpText", gp.LevelHelp);
        // Each sound object is named after its tag plus "Sound", carries that tag and has its own
        // AudioSource.
        foreach (string tag in new[] { "C1", "C2", "Throw", "C11", "C12", "Throw1", "P6", "Sound" })
        {
            Make(tag + "Sound", null, true, tag).AddComponent<AudioSource>();
        }
        // Music starts playing while the scene is being built.
        Make("Music").AddComponent<AudioSource>().Play();

        // 0: walk to the final destination, with coins on the way.
        GameObject level = Level(gp, 0, 60, "Walk to the flag and pick up the coins.");
        gp.LevelsInfo[0].SimpleContol = true;
        Animator model = Make("Gangster", gp.Cars[0]).AddComponent<Animator>();
        model.gameObject.AddComponent<CNJoystickMovement>().joystick = joystick;
        for (int i = 1; i <= 2; i++)
        {
            // The coins stand at (1,0,2) and (2,0,2), and all of them update the same HUD Coins
            // label.
            CoinCollector coin = Body("Coin" + i, level, new Vector3(i, 0, 2), true).AddComponent<CoinCollector>();
            coin.coins = gp.coin;
            coin.audioSource = coin.gameObject.AddComponent<AudioSource>();
            coin.gamePlay = gp;
        }
        // The final destination starts inactive and is handed to Destination1 as the object it
        // enables next.
        GameObject final = Body("FinalDestination", level, new Vector3(0, 0, 20), false);
        final.AddComponent<FinalDestination>().gameplay = gp;
        Body("Destination1", level, new Vector3(0, 0, 10)).AddComponent<EnableNextDestination>().NextObj = final;
        // The trap's GameOverCalled is wired through its std field.
        Body("Trap", level, new Vector3(5, 0, 5)).AddComponent<GameOverCalled>().std = gp;
        GameObject dogs = Make("Dogs", level);
        Make("StrayDog", dogs);
        Make("DogKeeper", level).AddComponent<DisableDog>().dogs = dogs;
        GameObject dog = Make("Dog", level);
        dog.AddComponent<splineMove>();
        dog.AddComponent<Animation>();
        // The dog's ball starts inactive.
        dog.AddComponent<DogAnimation>().ball = Make("DogBall", level, false);
        GameObject kid = Make("Kid", level);
        kid.AddComponent<Animator>();
        kid.AddComponent<ClapChildren>();
        Make("Heli", level).AddComponent<heliscript>();
        Make("Cart", level).AddComponent<FlyingCart>();
        Make("Wall", level).AddComponent<DetectCollision>();
        GameObject npc = Make("Npc", level);
        // The Animator on the same object is also handed to runtimeanimator as A1.
        npc.AddComponent<runtimeanimator>().A1 = npc.AddComponent<Animator>();

        // 1: throw papers at the patrolling principal.
        level = Level(gp, 1, 90, "Throw papers at the principal.");
        // Level 1 gives six papers and needs four of them to reach the principal.
        gp.LevelsInfo[1].FreezePosition = true;
        gp.LevelsInfo[1].TotalPaper = 6;
        gp.LevelsInfo[1].PaperRequiredCollision = 4;
        // Asset puts the paper prefab in the hero's hand slot for this level.
        Asset(gp, 1, Ball("Paper", "ball"));
        // The principal starts at PointA, and the patrol runs from (-3,0,6) to (3,0,6).
        GameObject principal = Body("Principal", level, new Vector3(-3, 0, 6), true, "Principal");
        principal.AddComponent<Animator>();
        // The principal's splineMove starts disabled.
        principal.AddComponent<splineMove>().enabled = false;
        PrincipalMoveMent patrol = principal.AddComponent<PrincipalMoveMent>();
        patrol.PositionA = Make("PointA", level).transform;
        patrol.PositionA.position = new Vector3(-3, 0, 6);
        patrol.PositionB = Make("PointB", level).transform;
        patrol.PositionB.position = new Vector3(3, 0, 6);
        patrol.QuestionMark = Make("QuestionMark", principal, false);
        patrol.ArrowAppear = Make("Arrow", principal, false);
        patrol.gameplay = gp;
        // The StealPaper run shares the six papers with the main pick run but answers its own
        // button.
        Also(Pickups(gp, level, "Paper", 6), "StealPaper", papers => papers.TheifClick);

        // 2: throw boxes at the cars until they break.
        level = Level(gp, 2, 90, "Smash the cars with boxes.");
        // Level 2 gives six boxes and needs five hits on the cars.
        gp.LevelsInfo[2].hit = true;
        gp.LevelsInfo[2].TotalPaper = 6;
        gp.LevelsInfo[2].PaperRequiredCollision = 5;
        Asset(gp, 2, Ball("Box", "Box"));
        for (int i = 1; i <= 2; i++)
        {
            // The cars stand at x = 0 and x = 3 with z = 5, both tagged Car.
            GameObject car = Body("Car" + i, level, new Vector3(3 * (i - 1), 0, 5), true, "Car");
            Mesh mesh = new Mesh();
            // There are six vertices, half a unit out along each axis, so "show Car1" prints this
            // shape unless a script changes it.
            mesh.vertices = new[] { new Vector3(0.5f, 0, 0), new Vector3(-0.5f, 0, 0), new Vector3(0, 0.5f, 0),
                new Vector3(0, -0.5f, 0), new Vector3(0, 0, 0.5f), new Vector3(0, 0, -0.5f) };
            car.AddComponent<MeshFilter>().mesh = mesh;
            CarBroken broken = car.AddComponent<CarBroken>();
            // The list of deformable mesh filters is empty.
            broken.deformableMeshFilters = new MeshFilter[0];
            broken.gameplay = gp;
        }
        Also(Pickups(gp, level, "Box", 6), "PickStone", boxes => boxes.StonePressed);

        // 3: children throw oranges at the hero, who throws balls back.
        level = Level(gp, 3, 90, "Hit the children before their oranges get you.");
        gp.LevelsInfo[3].orangeFight = true;
        gp.LevelsInfo[3].TotalPaper = 6;
        Asset(gp, 3, Ball("Ball", "ball"));
        // The orange prefab is tagged O1, so Ball skips BallScript for it; it gets orangescript
        // instead.
        GameObject orange = Ball("Orange", "O1");
        orange.AddComponent<orangescript>();
        for (int i = 1; i <= 2; i++)
        {
            // 4 * i - 6 places the two children at x = -2 and x = 2 with z = 6, both tagged Enemy.
            GameObject child = Body("Child" + i, level, new Vector3(4 * i - 6, 0, 6), true, "Enemy");
            ChildAnimated thrower = child.AddComponent<ChildAnimated>();
            thrower.player = gp.Cars[3];
            thrower.orangePrefab = orange;
            thrower.orangePosition = Make("ChildHand" + i, child).transform;
            thrower.parent = child.transform;
            thrower.gameplay = gp;
            thrower.healthscript = child.AddComponent<Enemy>();
            thrower.healthscript.Scale = Make("ChildHealth" + i, child).transform;
            // The health bar of each child starts at 0.2 wide on x.
            thrower.healthscript.Scale.localScale = new Vector3(0.2f, 1, 1);
            // When the Throw clip reaches 0.5, OrangeSys runs and launches an orange from
            // ChildHand.
            child.AddComponent<Animator>().AddClipEvent("Throw", 0.5f, thrower.OrangeSys);
        }
        OrageFightKiller killer = Make("FightKiller", level).AddComponent<OrageFightKiller>();
        // Enemy is set to 2, the same as the number of children built above.
        killer.Enemy = 2;
        killer.gameplay = gp;
        HealthDecrese health = gp.Cars[3].AddComponent<HealthDecrese>();
        // The hero's health script starts disabled, and its bar starts inactive.
        health.enabled = false;
        health.healthBar = Make("HeroHealth", gp.Cars[3], false).transform;
        health.gameplay = gp;
        Also(Pickups(gp, level, "Ball", 6), "PickOrange", balls => balls.OrangePressed);

        // 4: fly to the victim, carry it to the drop zone.
        level = Level(gp, 4, 60, "Fly to the roof and rescue the boy.");
        gp.LevelsInfo[4].FlyingContol = true;
        // The rope on level 4's hero is tagged Finish.
        Body("Rope", gp.Cars[4], Vector3.zero, true, "Finish");
        GameObject victim = Body("Victim", level, new Vector3(0, 10, 10));
        // The rescued victim stands one unit below the waiting victim and starts inactive.
        // RescueMission swaps the two.
        GameObject rescued = Body("RescuedVictim", level, new Vector3(0, 9, 10), false);
        // The drop zone starts inactive; RescuePoint receives it as NextObj and shows it once the
        // rescue is done.
        EndCall endCall = Body("DropZone", level, new Vector3(20, 0, 0), false).AddComponent<EndCall>();
        endCall.gameplay = gp;
        endCall.endenim = Make("RescueEnding", level, false);
        endCall.DisAbleEnd = rescued;
        RescueMission rescue = Body("RescuePoint", level, new Vector3(0, 10, 10)).AddComponent<RescueMission>();
        rescue.EnablePlayer = rescued;
        rescue.DisablePlayer = victim;
        rescue.Position = Make("RescueSpot", level).transform;
        rescue.gameplay = gp;
        rescue.midEnim = Make("RescueScene", level, false);
        rescue.NextObj = endCall.gameObject;
        Body("Helipad", level, new Vector3(-20, 0, 0)).AddComponent<GameCompleteRescue>().gameplay = gp;
        GameObject rock = Body("Rock", level, new Vector3(0, 15, 15));
        // The rock is kinematic, so it does not fall under gravity.
        rock.GetComponent<Rigidbody>().isKinematic = true;
        rock.AddComponent<SpherePathaka>().parent = level.transform;

        // 5: pick the gifts up and put them down in turn.
        level = Level(gp, 5, 60, "Give the gifts to the children.");
        gp.LevelsInfo[5].SimpleContol = true;
        LevelBall gifts = Make("GiftRun", level).AddComponent<LevelBall>();
        gifts.gameplay = gp;
        gifts.balls = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // The four spots lie at x = 0, 2, 4 and 6 with z = 4, and only the first one starts
            // active.
            gifts.balls[i] = Body("Spot" + (i + 1), level, new Vector3(2 * i, 0, 4), i == 0);
        }
        gifts.GiftPicks = new[] { Make("Gift1", level), Make("Gift2", level) };
        gifts.GiftPut = new[] { Make("PlacedGift1", level, false), Make("PlacedGift2", level, false) };
        gifts.Children = new[] { Make("Boy", level), Make("Girl", level) };
        foreach (GameObject receiver in gifts.Children)
        {
            receiver.AddComponent<Animator>();
        }
        gifts.Enim = Make("GiftEnding", level, false);
        gifts.button1 = Tappable("PickPut", level, gifts.CarSelection);
        // Each Also run shares the gift arrays with GiftRun but is started by its own button.
        Also(gifts, "GiftHuman", run => run.GiftHumanPickSelection);
        Also(gifts, "GiftPick", run => run.GiftPickSelection);
        Also(gifts, "GiftAnimal", run => run.GiftAnimalPickSelection);
        Also(gifts, "Paint", run => run.PaintPickSelection);
        Also(gifts, "Milk", run => run.MilkPickSelection);
        Also(gifts, "HenAsset", run => run.HenAssetPickSelection);
        Also(gifts, "SnowMan", run => run.SnowManSelection);
        Also(gifts, "School", run => run.SchoolSelection);
        // The gifts held by level 5's hero start inactive.
        gp.Cars[5].GetComponent<assetEnable>().Gifts = new[] { Make("HeldGift1", gp.Cars[5], false), Make("HeldGift2", gp.Cars[5], false) };

        // 6: collect behind the cone's back; each collection shows a banner.
        level = Level(gp, 6, 60, "Take the cubes while the cone looks away.");
        gp.LevelsInfo[6].SimpleContol = true;
        LevelCollision cubes = Make("CubeRun", level).AddComponent<LevelCollision>();
        cubes.gameplay = gp;
        cubes.Cubes = new GameObject[3];
        cubes.banners = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // The cubes lie at x = 0, 2 and 4 with z = 3; only the first cube is active, and every
            // banner starts hidden.
            cubes.Cubes[i] = Body("Cube" + (i + 1), level, new Vector3(2 * i, 0, 3), i == 0);
            cubes.banners[i] = Make("Banner" + (i + 1), level, false);
        }
        cubes.button = Tappable("Collect", level, cubes.ColliderClick);
        // The deer is carried from its pen to the meadow, where it is freed.
        LevelCollision deer = Make("DeerRun", level).AddComponent<LevelCollision>();
        deer.gameplay = gp;
        // The meadow starts inactive, so FreeDeer, its child, cannot be found until the meadow
        // shows.
        deer.Cubes = new[] { Body("DeerPen", level, new Vector3(-4, 0, 3)), Body("Meadow", level, new Vector3(-8, 0, 12), false) };
        deer.Deer = Make("Deer", level);
        deer.DeerFinal = Make("DeerFinal", level, false);
        deer.EndEnim = Make("DeerEnding", level, false);
        deer.position = Make("DeerSpot", gp.Cars[6]).transform;
        // The CarryDeer and FreeDeer buttons start inactive, and each hangs under the body it
        // belongs to.
        deer.Cubes[0].AddComponent<NoteEdit>().button1 = Tappable("CarryDeer", deer.Cubes[0], deer.DeerClick, false);
        deer.Cubes[1].AddComponent<Level1Completion>().button1 = Tappable("FreeDeer", deer.Cubes[1], deer.EndEnimCLck, false);
        // The stolen purse goes to the hand, and the way out shows.
        Asset(gp, 6, Make("Loot", gp.Cars[6], false));
        LevelCollision theft = Make("TheftRun", level).AddComponent<LevelCollision>();
        theft.gameplay = gp;
        theft.Cubes = new[] { Body("Purse", level, new Vector3(4, 0, 3)), Body("Getaway", level, new Vector3(6, 0, -3), false) };
        // The Steal button also starts inactive and hangs under the purse.
        theft.gameObject.AddComponent<LevelDestruction>().button1 = Tappable("Steal", theft.Cubes[0], theft.TheftClick, false);
        Tappable("CatchHen", level, theft.HenLevelClick);
        GameObject cone = Body("Cone", level, new Vector3(0, 0, 8), true);
        cone.AddComponent<Animator>();
        // The cone's collision script reports to gp.
        cone.AddComponent<coneCollisionDetection>().gameplay = gp;

        // 7: the door, the bus ride, the dance and the piano.
        level = Level(gp, 7, 60, "Open the door and find a way out.");
        gp.LevelsInfo[7].SimpleContol = true;
        Asset(gp, 7, Make("HeldItem", gp.Cars[7], false));
        GameObject door = Body("Door", level, new Vector3(0, 0, 5));
        door.AddComponent<Animator>();
        door.AddComponent<DoorOpen>();
        // The button is made with no handler first. The handler is set once the DisAbleButton on
        // this same object exists to bind it to.
        GameObject openDoor = Tappable("OpenDoor", level, null);
        DisAbleButton doorSwitch = openDoor.AddComponent<DisAbleButton>();
        doorSwitch.Box = door;
        openDoor.GetComponent<Button>().onClick = doorSwitch.Enable;
        Tappable("CloseDoor", level, doorSwitch.Disable);
        GameObject bus = Make("Bus", level);
        bus.transform.position = new Vector3(0, 0, 15);
        Animator busAnimator = bus.AddComponent<Animator>();
        // The bus's Animator and AnimatorEnabler both start disabled.
        busAnimator.enabled = false;
        bus.AddComponent<AnimatorEnabler>().enabled = false;
        busforward drive = bus.AddComponent<busforward>();
        tirerotation tire = Make("Tire", bus).AddComponent<tirerotation>();
        // A clip event with no clip name starts both the bus drive and the tire rotation halfway
        // through the clip.
        busAnimator.AddClipEvent(null, 0.5f, () =>
        {
            drive.EnableBool();
            tire.EnableBool();
        });
        Make("BusDepot", level).AddComponent<doorOpenScript>().Anim = bus;
        // The bus stop's collider is turned off, so contacts with it send no messages until a
        // script enables the collider.
        finalGamecpomplete busStop = Ending(gp, level, "BusStop", "Drive", new Vector3(0, 0, 10), e => e.HandleObject);
        busStop.door = true;
        busStop.GetComponent<Collider>().enabled = false;
        finalGamecpomplete stage = Ending(gp, level, "Stage", "Dance", new Vector3(5, 0, 0), e => e.Button4Click);
        // The stage enables the Celebration object, whose EndEnim holds the dancer and the win
        // sound.
        stage.NextEnable = Make("Celebration", level, false);
        EndEnim celebration = stage.NextEnable.AddComponent<EndEnim>();
        celebration.gameplay = gp;
        celebration.position = Make("StageSpot", level).transform;
        celebration.ExtraPlayer = Make("Dancer", level);
        celebration.ExtraPlayer.AddComponent<Animator>();
        celebration.GameComplete = stage.NextEnable.AddComponent<AudioSource>();
        Ending(gp, level, "PianoSpot", "PlayPiano", new Vector3(-5, 0, 0), e => e.Button8Click);
        Ending(gp, level, "Lever", "PullLever", new Vector3(-5, 0, 5), e => e.ButtonClick);
        Ending(gp, level, "Switch", "FlipSwitch", new Vector3(5, 0, 5), e => e.Button2Click);
        Ending(gp, level, "Radio", "DanceToRadio", new Vector3(-10, 0, 0), e => e.Button5Click);
        Ending(gp, level, "Kennel", "PlayWithDog", new Vector3(10, 0, 0), e => e.Button6Click);
        Ending(gp, level, "Taxi", "TakeTaxi", new Vector3(-10, 0, 10), e => e.Button7Click);
        Ending(gp, level, "Window", "ClimbOut", new Vector3(10, 0, 10), e => e.Button9Click);
        // The cabinet holds the extinguisher, and opening it shows the fire.
        finalGamecpomplete cabinet = Ending(gp, level, "Cabinet", "OpenCabinet", new Vector3(-5, 0, -5), e => e.Button1Click);
        // The fire is a full Ending of its own, hidden until the cabinet enables it.
        cabinet.NextEnable = Ending(gp, level, "Fire", "Extinguish", new Vector3(5, 0, -5), e => e.FireWashHandler).gameObject;
        cabinet.NextEnable.SetActive(false);

        // 8: shrink the big enemy with hits, or reach the exit.
        level = Level(gp, 8, 90, "Beat the giant before he catches you.");
        gp.LevelsInfo[8].FlyingContol = true;
        gp.LevelsInfo[8].CarControl = true;
        // The fist collider of level 8's hero carries the EnemyHandler.
        GameObject fist = gp.Cars[8].GetComponent<HeroCtrl>().HitBox.gameObject;
        fist.AddComponent<EnemyHandler>().gameplay = gp;
        GameObject giant = Body("BigEnemy", level, new Vector3(0, 0, 20), true, "BigEnemy");
        giant.AddComponent<Animator>();
        bigEnemy = giant.AddComponent<BigEnemy>();
        bigEnemy.EnemyScale = Make("EnemyHealth", giant).transform;
        // The giant's health bar starts 0.12 wide.
        bigEnemy.EnemyScale.localScale = new Vector3(0.12f, 1, 1);
        bigEnemy.gameplay = gp;
        giant.AddComponent<NavMeshAgent>();
        EnemyControl chase = giant.AddComponent<EnemyControl>();
        chase.RotatonDamping = 2;
        PlayerHealths hurt = giant.AddComponent<PlayerHealths>();
        hurt.control = chase;
        hurt.gameplay = gp;
        // The exit lies at (0,0,-30), behind the start, opposite the giant.
        LevelComplete exit = Body("Exit", level, new Vector3(0, 0, -30), true).AddComponent<LevelComplete>();
        exit.EndEnim = Make("VictoryScene", level, false);
        exit.gameplay = gp;
        exit.Particles = Make("Sparks", level);
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            // Parenting comes before the position copy, so a child starts at its parent's world
            // position. Body and callers may move it afterwards.
            go.transform.parent = parent.transform;
            go.transform.position = parent.transform.position;
        }
        // An inactive object is hidden from GameObject.Find and from Show until a script activates
        // it.
        go.SetActive(active);
        if (tag != null)
        {
            go.tag = tag;
        }
        return go;
    }

    static Text Label(string name, GameObject parent)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    static GameObject Tappable(string name, GameObject parent, Action onClick, bool active = true)
    {
        GameObject go = Make(name, parent, active);
        // Button.onClick is assigned an Action directly, so a null handler makes Tap do nothing.
        go.AddComponent<Button>().onClick = onClick;
        return go;
    }

    static GameObject Screen(string name, GameObject hud, GamePlay gp)
    {
        GameObject screen = Make(name, hud, false);
        Tappable("Replay", screen, gp.ReplayClick);
        Tappable("MainMenu", screen, gp.MainMenuClick);
        return screen;
    }

    static GameObject Body(string name, GameObject parent, Vector3 position, bool active = true, string tag = null)
    {
        GameObject go = Make(name, parent, active, tag);
        // The position set here is a world position and overrides the parent position copied by
        // Make.
        go.transform.position = position;
        go.AddComponent<Rigidbody>();
        go.AddComponent<Collider>();
        return go;
    }

    // A thrown object, kept as a prefab asset for Instantiate.
    static GameObject Ball(string name, string tag)
    {
        // The ball is parentless, and Engine.Prefab turns it into an asset for Instantiate.
        GameObject ball = Body(name, null, Vector3.zero, true, tag);
        if (tag != "O1")
        {
            ball.AddComponent<BallScript>();
        }
        return Engine.Prefab(ball);
    }

    // A level with its root, its settings and its hero, who stands at the level's start facing +z.
    static GameObject Level(GamePlay gp, int no, float time, string text)
    {
        // Level roots are parentless and inactive, named from 1, so index 0 is Level1.
        GameObject level = Make("Level" + (no + 1), null, false);
        gp.Levels[no] = level;
        gp.LevelsInfo[no] = new SelectedLevelInfo
        {
            position = Make("Start" + (no + 1), level).transform,
            Time = time,
            StartingEnim = Make("Intro" + (no + 1), level, false),
            LevelText = text
        };
        // Heroes are parentless and inactive and carry the Player tag. Index 0 is named Gangster1,
        // and the others are named Hero plus the level number.
        GameObject hero = Body(no == 0 ? "Gangster1" : "Hero" + (no + 1), null, Vector3.zero, false, "Player");
        gp.Cars[no] = hero;
        Animator animator = hero.AddComponent<Animator>();
        HeroCtrl ctrl = hero.AddComponent<HeroCtrl>();
        // The fist is a child body whose collider starts disabled.
        ctrl.HitBox = Body("Fist", hero, Vector3.zero, true).GetComponent<Collider>();
        ctrl.HitBox.enabled = false;
        ctrl.StandingThrow = new RuntimeAnimatorController { name = "StandingThrow" };
        assetEnable assets = hero.AddComponent<assetEnable>();
        // The asset slots are sized for every level, though each hero fills only its own slot
        // through Asset.
        assets.Assets = new GameObject[TotalLevels];
        assets.AssetPositions = new Transform[TotalLevels];
        assets.Parent = Make("Hand", hero).transform;
        // The hand is moved to world (0,1,0), one unit above the hero at the origin.
        assets.Parent.position = new Vector3(0, 1, 0);
        assets.WaterParticles = Make("Water", hero, false);
        assets.gameplay = gp;
        throwball thrower = hero.AddComponent<throwball>();
        // When the Throw clip reaches 0.4, throwball.Ball runs.
        animator.AddClipEvent("Throw", 0.4f, thrower.Ball);
        return level;
    }

    static void Asset(GamePlay gp, int no, GameObject asset)
    {
        assetEnable assets = gp.Cars[no].GetComponent<assetEnable>();
        assets.Assets[no] = asset;
        // The asset's position is the hero's hand, so what it holds appears there.
        assets.AssetPositions[no] = assets.Parent;
    }

    // Things to pick up one by one, with the pick button, and the throw button that brings it back.
    static LevelBall Pickups(GamePlay gp, GameObject level, string name, int count)
    {
        LevelBall pickups = Make(name + "s", level).AddComponent<LevelBall>();
        pickups.gameplay = gp;
        pickups.balls = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            // The pickups lie on a row at x = i - 2 with z = 1, so six items cover x = -2 to 3.
            pickups.balls[i] = Body(name + (i + 1), level, new Vector3(i - 2, 0, 1));
        }
        pickups.button1 = Tappable("Pick" + name, level, pickups.BallButtonPressed);
        // The throw button starts hidden. After a throw it hides itself and shows the pick button
        // again, so the two buttons take turns.
        pickups.button2 = Tappable("Throw" + name, level, () =>
        {
            gp.ThrowBall();
            pickups.button2.SetActive(false);
            pickups.button1.SetActive(true);
        }, false);
        return pickups;
    }

    // Another run through the same things, started by its own button.
    static void Also(LevelBall first, string button, Func<LevelBall, Action> click)
    {
        LevelBall also = Make(button + "Run", first.gameObject).AddComponent<LevelBall>();
        also.gameplay = first.gameplay;
        // The arrays are shared, not copied, so what one run changes in them the other run sees.
        also.balls = first.balls;
        also.GiftPicks = first.GiftPicks;
        also.GiftPut = first.GiftPut;
        also.Children = first.Children;
        also.Enim = first.Enim;
        // click receives the new run, so its button calls that run's method rather than the first
        // run's.
        also.button1 = Tappable(button, first.gameObject, click(also));
    }

    static finalGamecpomplete Ending(GamePlay gp, GameObject level, string name, string button, Vector3 position, Func<finalGamecpomplete, Action> click)
    {
        finalGamecpomplete ending = Body(name, level, position).AddComponent<finalGamecpomplete>();
        // The ending's button starts inactive and sits under the level, not under the body.
        ending.Button = Tappable(button, level, click(ending), false);
        ending.Asset = Make(name + "Prop", ending.gameObject);
        ending.gameplay = gp;
        ending.EndEnim = Make(name + "Ending", level, false);
        ending.position = Make(name + "Spot", level).transform;
        return ending;
    }
}
