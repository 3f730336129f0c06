/*
 * Drives level 1 and the boss level 36 through the shared Game helpers to check driving, pickups
 * and enemies. Each test starts a level with StartLevel, moves the cube with Place, advances
 * frames with Run or RunUntil, and then reads components, animator states and saved prefs.
 * UsedHelth also drains as time passes, so each hit cost is measured with the elapsed Time.time
 * taken out. Every Tap, Run and RunUntil also fails the test on any engine error logged meanwhile.
 */
using UnityEngine;
using Xunit;
using static Game;

public class DrivingTests
{
    [Fact]
    public void Job11_SpeedBuildsTheTimerCountsDownAndAtZeroTheRunIsLost()
    {
        // StartLevel has already run the 6 s run-up, so the cube is under control here.
        PlayerController pc = StartLevel(1);
        Run(1f);
        // One second after control is handed over, the forward speed has reached 8.
        Assert.Equal(8f, pc.UsedSpeedForward);
        // The timer has dropped to 01:28 from the 01:30 that a level starts with.
        Assert.Equal("01:28", Text("Timer"));
        // Lowering UsedHelth to 1.5 shortens the remaining time, so the countdown reaches zero
        // within the 6 s allowed below.
        pc.UsedHelth = 1.5f;
        RunUntil(() => Shown("Results"), 6f);
        // At zero the timer shows a bare 0 instead of the minutes:seconds form.
        Assert.Equal("0", Text("Timer"));
        Run(1.5f);
        // The result text is read only after a further 1.5 s, once the results window has filled
        // it in.
        Assert.Equal("DEFEAT", Text("ResultText"));
        Assert.Equal("MusicLose", Get<AudioSource>("MusicSource").clip.name);
        // A lost run leaves FinishedLevel1 at 0, so the level does not count as finished.
        Assert.Equal(0, Int("FinishedLevel1"));
    }

    [Fact]
    public void Job12_AWallButtonTurnsTheCubeToTheWallAndASideHitCostsTwoAndPushesOff()
    {
        PlayerController pc = StartLevel(1);
        float helth = pc.UsedHelth;
        // The left wall button shows TargetAnchor at the left wall, x = -4, and swaps the button
        // to its pressed sprite.
        Tap("Player.LeftButton");
        Assert.True(Shown("TargetAnchor"));
        Assert.Equal(-4f, Obj("TargetAnchor").transform.position.x);
        Assert.Equal("LeftDown", Get<UnityEngine.UI.Image>("LeftButton").sprite.name);
        Run(0.3f);
        // Within 0.3 s the cube leans 20 to 45 degrees toward that wall.
        Assert.InRange(Obj("Player").transform.eulerAngles.z, 20f, 45f);
        // Waits up to 3 s for the cube to cross x = -2.5, where it meets the wall.
        RunUntil(() => PlayerAt.x < -2.5f, 3f);
        helth = pc.UsedHelth;
        float t0 = Time.time;
        Run(0.2f);
        // The drop in UsedHelth minus the seconds passed isolates the hit. For example, 80 before
        // and 77.8 after 0.2 s gives 80 - 77.8 - 0.2 = 2, the side-hit cost.
        Assert.InRange(helth - pc.UsedHelth - (Time.time - t0), 1.99f, 2.01f);
        // Pushed off: the cube turns away from the wall, and once released comes back straight.
        Run(0.3f);
        Assert.InRange(Obj("Player").transform.eulerAngles.z, 0f, 30f);
        // OkonchaniePovorota releases the turn, and the cube then straightens to within a degree.
        Tap("Player.OkonchaniePovorota");
        Run(1.5f);
        Assert.InRange(Obj("Player").transform.eulerAngles.z, 0f, 1f);
        // The same measure from t0 still gives 2, so pushing off and straightening cost nothing
        // more.
        Assert.InRange(helth - pc.UsedHelth - (Time.time - t0), 1.99f, 2.01f);

        // The right button turns the other way.
        Tap("Player.RightButton");
        Run(0.3f);
        // eulerAngles reports 0 to 360, so a lean of 20 to 45 degrees the other way reads as 315
        // to 340.
        Assert.InRange(Obj("Player").transform.eulerAngles.z, 315f, 340f);
    }

    [Fact]
    public void Job12_AHeadOnHitCostsFiveExplodesAndRespawnsAtTheLastRespawnPoint()
    {
        PlayerController pc = StartLevel(1);
        // From (0, 31) the cube drives head-on into an obstacle.
        Place(0, 31);
        float helth = pc.UsedHelth, t0 = Time.time;
        // A disabled BoxCollider marks the explosion; up to 6 s is allowed to reach it.
        RunUntil(() => Get<BoxCollider>("Player").enabled == false, 6f);
        Assert.True(Anim("Player", "PlayerHit(0)"));
        Assert.Equal(0f, pc.UsedSpeedForward);
        // After the elapsed time is taken out, the drop in UsedHelth is the head-on cost of 5.
        Assert.InRange(helth - pc.UsedHelth - (Time.time - t0), 4.99f, 5.01f);
        Run(1.6f);
        // 1.6 s after the hit, the cube sits at the last respawn point (0, 33, 0).
        Assert.Equal(new Vector3(0, 33, 0), PlayerAt);
        Run(1.5f);
        // The collider is back about 3 s after the hit.
        Assert.True(Get<BoxCollider>("Player").enabled);
        Run(0.5f);
        // Half a second later the cube is driving again, past y = 34.
        Assert.True(PlayerAt.y > 34f);
    }

    [Fact]
    public void Job12_AStuckCubeSelfDestructsAfterTheSetTime()
    {
        PlayerController pc = StartLevel(1);
        // With no forward speed the cube cannot move, which starts the stuck count.
        pc.SpeedForward = 0f;
        float helth = pc.UsedHelth;
        Run(2.5f);
        // At 2.5 s the cube is still intact, so the self-destruct comes between 2.5 and 3.5 s.
        Assert.True(Get<BoxCollider>("Player").enabled);
        Run(1f);
        Assert.False(Get<BoxCollider>("Player").enabled);
        // The 8 to 9 loss is 3.5 s of countdown plus 4.5 to 5.5 more from the self-destruct.
        Assert.InRange(helth - pc.UsedHelth, 8f, 9f);
    }

    [Fact]
    public void Job13_TheAnchorTurnSwingsTheCubeRoundAndTheLeftTriggerGivesTheNewRoad()
    {
        PlayerController pc = StartLevel(1);
        // At (0, 42) the cube is near the anchor, which becomes PointOpora within half a second.
        Place(0, 42);
        Run(0.5f);
        Assert.Equal(Obj("Anchor"), pc.PointOpora);
        // PovorotBool turning true brings in the TurnButton with its Dob state.
        RunUntil(() => pc.PovorotBool, 2f);
        Assert.True(Anim("TurnButton", "Dob"));
        Tap("Player.PointOporaPovorot");
        // After 1.1 s the cube has swung about a quarter turn, 75 to 105 degrees.
        Run(1.1f);
        Assert.InRange(Obj("Player").transform.eulerAngles.z, 75f, 105f);
        Tap("Player.OkonchaniePovorota");
        // Ending the turn copies the anchor into UsedPointOporaGO and clears PovorotBool.
        Assert.Equal(pc.PointOpora, pc.UsedPointOporaGO);
        Assert.False(pc.PovorotBool);
        // Driving on, the left trigger sets NapravlenieString to Left and NewAngleLeft to 180.
        RunUntil(() => pc.NapravlenieString == "Left", 3f);
        Assert.Equal(180, pc.NewAngleLeft);
        Run(2f);
        // Two seconds later the left side button is turned to 180, the camera size is 10 and
        // CamToPlayer follows from the side.
        Assert.Equal(180f, pc.LeftSideButton.eulerAngles.z);
        Assert.Equal(10f, Get<Camera>("Main Camera").orthographicSize);
        Assert.True(pc.CamToPlayer.Side);
    }
}

public class PickupTests
{
    [Fact]
    public void Job14_CoinsFlyToTheCounterAndThreeInASecondMakeACombo()
    {
        StartLevel(1);
        // Level 1's opening coins are collected within 4 s of handing over control.
        RunUntil(() => Int("Coins") >= 3, 4f);
        Assert.Equal("3", Text("CoinsInGame"));
        // Each collected coin is saved under "1Collected" plus its index, here 1Collected0 to
        // 1Collected2.
        for (int i = 0; i < 3; i++) Assert.Equal(1, Int("1Collected" + i));
        Run(2f);
        // Two seconds later the count is 4, because the three quick coins earned one more as a
        // combo.
        Assert.Equal(4, Int("Coins"));
        Assert.Equal("4", Text("CoinsInGame"));
    }

    [Fact]
    public void Job14_AReplayHidesCollectedCoinsAndTwoHundredFiftyCoinsUnlockTheAchievement()
    {
        // 1Collected1 marks coin 1 as taken in an earlier run, and 248 coins put the total two
        // short of 250.
        StartLevel(1, ("1Collected1", 1), ("Coins", 248));
        Assert.NotNull(Obj("Coin0"));
        Assert.Null(Obj("Coin1"));
        // AllMoneyToLevel still counts all three coins of the level, the hidden one included.
        Assert.Equal(3, Get<ResultsGame>("Results").AllMoneyToLevel);
        RunUntil(() => Int("Coins") == 250, 4f);
        // Only two coins remain, so no combo adds to the 250 in the next 3.2 s.
        Run(3.2f);
        Assert.Equal(250, Int("Coins"));
        // The achievement stub records the unlocked ID, and AcceptAchievement250 marks it as
        // granted.
        Assert.Contains("ACHIEVEMENT_ID_250", SA.CrossPlatform.GameServices.UM_GameService.AchievementsClient.Unlocked);
        Assert.Equal(1, Int("AcceptAchievement250"));
    }

    [Fact]
    public void Job15_TheShieldAbsorbsTheStoneAndAHeadOnHitStillCostsTimeAndBreaksIt()
    {
        PlayerController pc = StartLevel(1);
        // At (0, 21) the cube picks up the shield and then meets the stone.
        Place(0, 21);
        float helth = pc.UsedHelth, t0 = Time.time;
        RunUntil(() => Obj("Stone") == null, 2f);
        // A change near zero, once elapsed time is taken out, shows the stone cost nothing.
        Assert.InRange(helth - pc.UsedHelth - (Time.time - t0), -0.01f, 0.01f);
        Assert.True(Anim("ShieldInUI", "Closed"));

        pc = StartLevel(1);
        // The stone is moved aside to (6, 26), so the shield is picked up but not spent.
        Obj("Stone").transform.position = new Vector3(6, 26, 0);
        Place(0, 21);
        RunUntil(() => Shown("EffectShield"), 1f);
        // From (0, 58) the cube takes a head-on hit, which the shield does not absorb.
        Place(0, 58);
        helth = pc.UsedHelth; t0 = Time.time;
        RunUntil(() => !Get<BoxCollider>("Player").enabled, 2f);
        Assert.InRange(helth - pc.UsedHelth - (Time.time - t0), 4.99f, 5.01f);
        Assert.False(Shown("EffectShield"));
        // The shield effect gives way to its destroy effect, and the UI indicator closes.
        Assert.True(Shown("EffectShieldDestroy"));
        Assert.True(Anim("ShieldInUI", "Closed"));
    }

    [Fact]
    public void Job15_TheClockSlowsEnemiesAndHoldsTheTimer()
    {
        PlayerController pc = StartLevel(1);
        // From (0, 29) the cube takes the clock within 0.7 s.
        Place(0, 29);
        Run(0.7f);
        Assert.Null(Obj("Clock"));
        Run(1f);
        float helth = pc.UsedHelth;
        // TimeFreezeForHour is static; here it holds between 0.29 and 0.5 while the clock acts.
        Assert.InRange(PlayerController.TimeFreezeForHour, 0.29f, 0.5f);
        Transform platform = Obj("PlatformBody").transform;
        float x = platform.position.x;
        Run(0.5f);
        // The platform moves only 0.2 to 0.4 units in half a second while it is slowed.
        Assert.InRange(System.Math.Abs(platform.position.x - x), 0.2f, 0.4f);
        Assert.Equal(helth, pc.UsedHelth);
        Run(2f);
        // Two seconds later the factor is back to 1, and the timer drains again.
        Assert.Equal(1f, PlayerController.TimeFreezeForHour);
        Assert.True(pc.UsedHelth < helth);
    }

    [Fact]
    public void Job15_ABonusLifeAbsorbsAStoneAtNoCost()
    {
        // NumberUsedPlayer 1 with BuyTwoSkin 1 equips the bought skin 1. FirstStart 1 makes this a
        // later launch, as in Job1.
        PlayerController pc = StartLevel(1, ("FirstStart", 1), ("NumberUsedPlayer", 1), ("BuyTwoSkin", 1));
        // The shield is moved aside to (6, 23), so only the bonus life can take the stone.
        Obj("Shield").transform.position = new Vector3(6, 23, 0);
        Place(0, 24);
        float helth = pc.UsedHelth, t0 = Time.time;
        RunUntil(() => Obj("Stone") == null, 2f);
        Assert.InRange(helth - pc.UsedHelth - (Time.time - t0), -0.01f, 0.01f);
        Assert.True(Get<BoxCollider>("Player").enabled);

        // Without a bonus life the stone hits.
        pc = StartLevel(1);
        Obj("Shield").transform.position = new Vector3(6, 23, 0);
        Place(0, 24);
        helth = pc.UsedHelth; t0 = Time.time;
        RunUntil(() => !Get<BoxCollider>("Player").enabled, 2f);
        Assert.InRange(helth - pc.UsedHelth - (Time.time - t0), 4.99f, 5.01f);
        // Without the bonus life the stone survives, and the cube explodes.
        Assert.NotNull(Obj("Stone"));
    }
}

public class EnemyTests
{
    [Fact]
    public void Job16_EnemiesMoveAndTurnAsTheirScriptsSay()
    {
        StartLevel(1);
        // Each listed object must change position or turn more than a degree within half a second.
        string[] names = { "Laser", "PlatformBody", "SawBlade", "Stone", "Anchor", "Ruby" };
        var before = new System.Collections.Generic.List<(Vector3, float)>();
        foreach (string n in names) before.Add((Obj(n).transform.position, Obj(n).transform.eulerAngles.z));
        Run(0.5f);
        for (int i = 0; i < names.Length; i++)
        {
            Transform t = Obj(names[i]).transform;
            Assert.True(t.position != before[i].Item1 || System.Math.Abs(t.eulerAngles.z - before[i].Item2) > 1f, names[i] + " did not move");
        }
        // The ruby turns at a steady speed: as far in a later half second as in the first
        Transform ruby = Obj("Ruby").transform;
        float z = ruby.eulerAngles.z;
        Run(0.5f);
        // Adding 360 and taking % 360 keeps a turn across 0 positive: 350 to 10 gives (10 - 350 +
        // 360) % 360 = 20. Both half-second turns must agree to one decimal place.
        Assert.Equal((z - before[5].Item2 + 360f) % 360f, (ruby.eulerAngles.z - z + 360f) % 360f, 1);
    }

    [Fact]
    public void Job16_TheBulletTheLaserAndTheSawHurtTheCube()
    {
        PlayerController pc = StartLevel(1);
        Vector3 bullet = Obj("Bullet").transform.position;
        // Checks that the bullet is still below y = 30 before the cube is placed 1.5 units under
        // it.
        Assert.True(bullet.y < 30f);
        Place(bullet.x, bullet.y - 1.5f);
        float helth = pc.UsedHelth, t0 = Time.time;
        Run(0.2f);
        Assert.Null(Obj("Bullet"));
        Assert.InRange(helth - pc.UsedHelth - (Time.time - t0), 4.99f, 5.01f);
        // Four seconds is enough for the cube to respawn and regain its collider before the next
        // hit.
        Run(4f);

        Transform laser = Obj("Laser").transform, target = Obj("LaserTarget").transform;
        // A point 1.5 units from the laser toward LaserTarget lies on the beam.
        Vector3 onBeam = laser.position + (target.position - laser.position).normalized * 1.5f;
        Place(onBeam.x, onBeam.y);
        helth = pc.UsedHelth; t0 = Time.time;
        // One 1/60 s frame is enough for the beam to hit.
        EngineHost.Frame(1f / 60f);
        Assert.False(Get<BoxCollider>("Player").enabled);
        Assert.InRange(helth - pc.UsedHelth - (Time.time - t0), 4.99f, 5.01f);
        Run(4f);

        Vector3 saw = Obj("SawBlade").transform.position;
        Place(saw.x, saw.y - 0.5f);
        helth = pc.UsedHelth; t0 = Time.time;
        EngineHost.Frame(1f / 60f);
        // The saw costs 3, less than the 5 of the bullet and the laser.
        Assert.InRange(helth - pc.UsedHelth - (Time.time - t0), 2.99f, 3.01f);
    }

    [Fact]
    public void Job17_TheGravityGateShowsItsButtonClosesTheGateAndPullsWithBoost()
    {
        PlayerController pc = StartLevel(1);
        // At (0, 37) the gravity gate's button appears within a second.
        Place(0, 37);
        RunUntil(() => Shown("GateButton"), 1f);
        Assert.True(Get<Vorota>("Gate").StartBool);
        Tap("Player.PointGravityGateVoid");
        Assert.True(pc.GravityGateBool);
        // The tap sets GravityGateBool and moves TargetAnchor to (0, 45, 0).
        Assert.Equal(new Vector3(0, 45, 0), Obj("TargetAnchor").transform.position);
        Run(0.2f);
        // The pull drives the cube faster than 8.5, above the forward speed of 8 seen in Job11.
        Assert.True(Get<Rigidbody>("Player").velocity.magnitude > 8.5f);
        // Once GravityGateAllowedBool clears, GravityGateBool is off too and the button leaves
        // with Ubr.
        RunUntil(() => !pc.GravityGateAllowedBool, 1f);
        Assert.False(pc.GravityGateBool);
        Assert.True(Anim("GateButton", "Ubr"));
        RunUntil(() => Get<AudioSource>("Gate").clip.name == "GateSlam", 2f);
        // After GateSlam plays, the two gate sides are within 1.1 units of each other.
        Assert.True(Vector3.Distance(Obj("GateSide1").transform.position, Obj("GateSide2").transform.position) < 1.1f);
    }

    [Fact]
    public void Job18_TheOutOfReachGiftFliesToTheCubeOnlyWithinItsSecond()
    {
        StartLevel(1);
        Place(0, 34);
        // At (0, 34) NotAvailableGiftBool turns on, and the gift button comes in with Dob.
        RunUntil(() => Game.Player.NotAvailableGiftBool, 1f);
        Assert.True(Anim("GiftButton", "Dob"));
        Tap("Player.NotAvailabledGiftVoid");
        RunUntil(() => Int("Coins") == 5, 2f);
        Assert.Equal("5", Text("CoinsInGame"));
        // The pref "11" records this gift as taken, so the replay started with it set hides the
        // gift.
        Assert.Equal(1, Int("11"));
        Assert.Null(Obj("HiddenGift"));

        StartLevel(1, ("11", 1));
        Assert.Null(Obj("HiddenGift"));

        StartLevel(1);
        Place(0, 34);
        RunUntil(() => Game.Player.NotAvailableGiftBool, 1f);
        // After 1.1 s the gift's second has passed, and the button has left with Ubr.
        Run(1.1f);
        Assert.True(Anim("GiftButton", "Ubr"));
        // Program.Tap is called directly and the errors are cleared, because Game.Tap fails the
        // test on any returned or logged error, which this late tap may produce.
        Program.Tap("Player.NotAvailabledGiftVoid", null);
        EngineHost.Errors.Clear();
        Run(1f);
        Assert.Equal(0, Int("Coins"));
        // No coins and no saved gift: the late tap did nothing.
        Assert.Equal(0, Int("11"));
    }

    [Fact]
    public void Job19_TheBossLevelHoldsTheTimerShowsTheBossAndAStoneCanBeSentBack()
    {
        // Ten crystals let level 36 start.
        PlayerController pc = StartLevel(36, ("Crystals", 10));
        // The boss level hides the clock freeze, heads Up, and starts with BossAnchor as
        // PointOpora and BossStartTrigger as VyravnivanieVector.
        Assert.True(pc.BossBool);
        Assert.False(Shown("ClockFreeze"));
        Assert.Equal("Up", pc.NapravlenieString);
        Assert.Same(Obj("BossAnchor"), pc.PointOpora);
        Assert.Same(Obj("BossStartTrigger").transform, pc.VyravnivanieVector);
        float helth = pc.UsedHelth;
        // Within 2 s the boss is Active and shows its sprite, and the camera point plays Boss.
        RunUntil(() => Get<Boss>("Boss").Active, 2f);
        Assert.True(Get<Boss>("Boss").SprBoss.enabled);
        Assert.True(Anim("BossCameraPoint", "Boss"));
        RunUntil(() => Anim("RevertStoneButton", "Dob"), 2f);
        // Once its button has come in with Dob, RevertStoneToBoss replaces the boss stone with a
        // FlyingStone clone.
        Tap("Player.RevertStoneToBoss");
        Run(0.1f);
        Assert.Null(Obj("BossStone"));
        Assert.NotNull(Obj("FlyingStone(Clone)"));
        Run(1f);
        // A second later the cube has lost no time and is intact.
        Assert.Equal(helth, pc.UsedHelth);
        Assert.True(Get<BoxCollider>("Player").enabled);
    }

    [Fact]
    public void Job19_ADamagingHitInTheBossLevelEndsTheRun()
    {
        StartLevel(36, ("Crystals", 10));
        // With no input, a damaging hit opens the results within 4 s, and the boss is no longer
        // Active.
        RunUntil(() => Shown("Results"), 4f);
        Assert.False(Get<Boss>("Boss").Active);
        Run(1.5f);
        Assert.Equal("DEFEAT", Text("ResultText"));
    }

    [Fact]
    public void Job20_TheFinishHidesTheControlsBrakesRunsTheCameraAndOpensTheResults()
    {
        PlayerController pc = StartLevel(1);
        // ProCamera2D follows the cube in play, and CameraStartTrigger is already gone.
        Assert.True(Get<Com.LuisPedroFonseca.ProCamera2D.ProCamera2D>("Main Camera").enabled);
        Assert.Null(Obj("CameraStartTrigger"));
        Place(0, 43);
        Run(0.3f);
        // At (0, 43) the road decoration has moved to y = 210.
        Assert.Equal(210f, Obj("RoadDecor").transform.position.y);
        // (-10, 57) at 90 degrees is the same finish approach that Finish uses.
        Place(-10, 57, 90);
        RunUntil(() => pc.FinishBool, 3f);
        Assert.False(Shown("LeftButton"));
        // Reaching the finish hides the controls and stops the game timer.
        Assert.False(Get<Menu>("Canvas").StartTimeInGameBool);
        float helth = pc.UsedHelth;
        Run(1f);
        Assert.Equal(helth, pc.UsedHelth);
        // The cube brakes below 8 and has stopped once the results show.
        Assert.True(pc.SpeedForward < 8f);
        RunUntil(() => Shown("Results"), 6f);
        Assert.Equal(0f, pc.SpeedForward);
        Run(1.5f);
        Assert.Equal("CLEAR", Text("ResultText"));
        Assert.Equal(1, Int("FinishedLevel1"));
        Vector3 cam = Obj("Main Camera").transform.position;
        // The expected x is -45 + 10 × 1080 / 1920 = -45 + 5.625 = -39.375, checked to two decimal
        // places.
        Assert.Equal(-45f + 10f * 1080f / 1920f, cam.x, 2);
        Run(2f);
        Assert.Equal("MusicWin", Get<AudioSource>("MusicSource").clip.name);
    }
}
