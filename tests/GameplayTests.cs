using UnityEngine;
using Xunit;
using static Game;

public class DrivingTests
{
    [Fact]
    public void Job11_SpeedBuildsTheTimerCountsDownAndAtZeroTheRunIsLost()
    {
        PlayerController pc = StartLevel(1);
        Run(1f);
        Assert.Equal(8f, pc.UsedSpeedForward);
        Assert.Equal("01:28", Text("Timer"));
        pc.UsedHelth = 1.5f;
        RunUntil(() => Shown("Results"), 6f);
        Assert.Equal("0", Text("Timer"));
        Run(1.5f);
        Assert.Equal("DEFEAT", Text("ResultText"));
        Assert.Equal("MusicLose", Get<AudioSource>("MusicSource").clip.name);
        Assert.Equal(0, Int("FinishedLevel1"));
    }

    [Fact]
    public void Job12_AWallButtonTurnsTheCubeToTheWallAndASideHitCostsTwoAndPushesOff()
    {
        PlayerController pc = StartLevel(1);
        float helth = pc.UsedHelth;
        Tap("Player.LeftButton");
        Assert.True(Shown("TargetAnchor"));
        Assert.Equal(-4f, Obj("TargetAnchor").transform.position.x);
        Assert.Equal("LeftDown", Get<UnityEngine.UI.Image>("LeftButton").sprite.name);
        Run(0.3f);
        Assert.InRange(Obj("Player").transform.eulerAngles.z, 20f, 45f);
        RunUntil(() => PlayerAt.x < -2.5f, 3f);
        helth = pc.UsedHelth;
        float t0 = Time.time;
        Run(0.2f);
        Assert.InRange(helth - pc.UsedHelth - (Time.time - t0), 1.99f, 2.01f);
        // Pushed off: the cube turns away from the wall, and once released comes back straight.
        Run(0.3f);
        Assert.InRange(Obj("Player").transform.eulerAngles.z, 0f, 30f);
        Tap("Player.OkonchaniePovorota");
        Run(1.5f);
        Assert.InRange(Obj("Player").transform.eulerAngles.z, 0f, 1f);
        Assert.InRange(helth - pc.UsedHelth - (Time.time - t0), 1.99f, 2.01f);

        // The right button turns the other way.
        Tap("Player.RightButton");
        Run(0.3f);
        Assert.InRange(Obj("Player").transform.eulerAngles.z, 315f, 340f);
    }

    [Fact]
    public void Job12_AHeadOnHitCostsFiveExplodesAndRespawnsAtTheLastRespawnPoint()
    {
        PlayerController pc = StartLevel(1);
        Place(0, 31);
        float helth = pc.UsedHelth, t0 = Time.time;
        RunUntil(() => Get<BoxCollider>("Player").enabled == false, 6f);
        Assert.True(Anim("Player", "PlayerHit(0)"));
        Assert.Equal(0f, pc.UsedSpeedForward);
        Assert.InRange(helth - pc.UsedHelth - (Time.time - t0), 4.99f, 5.01f);
        Run(1.6f);
        Assert.Equal(new Vector3(0, 33, 0), PlayerAt);
        Run(1.5f);
        Assert.True(Get<BoxCollider>("Player").enabled);
        Run(0.5f);
        Assert.True(PlayerAt.y > 34f);
    }

    [Fact]
    public void Job12_AStuckCubeSelfDestructsAfterTheSetTime()
    {
        PlayerController pc = StartLevel(1);
        pc.SpeedForward = 0f;
        float helth = pc.UsedHelth;
        Run(2.5f);
        Assert.True(Get<BoxCollider>("Player").enabled);
        Run(1f);
        Assert.False(Get<BoxCollider>("Player").enabled);
        Assert.InRange(helth - pc.UsedHelth, 8f, 9f);
    }

    [Fact]
    public void Job13_TheAnchorTurnSwingsTheCubeRoundAndTheLeftTriggerGivesTheNewRoad()
    {
        PlayerController pc = StartLevel(1);
        Place(0, 42);
        Run(0.5f);
        Assert.Equal(Obj("Anchor"), pc.PointOpora);
        RunUntil(() => pc.PovorotBool, 2f);
        Assert.True(Anim("TurnButton", "Dob"));
        Tap("Player.PointOporaPovorot");
        Run(1.1f);
        Assert.InRange(Obj("Player").transform.eulerAngles.z, 75f, 105f);
        Tap("Player.OkonchaniePovorota");
        Assert.Equal(pc.PointOpora, pc.UsedPointOporaGO);
        Assert.False(pc.PovorotBool);
        RunUntil(() => pc.NapravlenieString == "Left", 3f);
        Assert.Equal(180, pc.NewAngleLeft);
        Run(2f);
        Assert.Equal(180f, pc.LeftSideButton.eulerAngles.z);
        Assert.Equal(10f, Get<Camera>("Main Camera").orthographicSize);
        Assert.True(pc.CamToPlayer.Side);
    }
}
