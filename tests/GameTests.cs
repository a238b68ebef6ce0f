/*
 * Checks the game's scripts end to end by feeding Scene.Command the same text commands the console
 * program reads, then reading positions, parents, texts, slider values and flags from the scene's
 * objects. Every command but show runs at least one 0.02-second frame, so waits and held keys
 * become counts of frames, and a walker at speed 4 covers 0.08 units per frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays a new scene of the start with its own commands; the engine stand-in's state is static.
public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test starts from a freshly built scene at
    /// time zero.
    /// </summary>
    public GameTests()
    {
        Scene.Build();
    }

    static void Play(params string[] commands)
    {
        foreach (string command in commands)
        {
            Scene.Command(command);
        }
    }

    static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    [Fact]
    public void EachPlayerWalksWithItsOwnKeys()
    {
        // Z is held through 52 frames (hold Z, hold LeftArrow, 50 from wait 1) and LeftArrow
        // through 52 (its own, 50, release Z), so each walker ends 4.16 away, inside the 0.2
        // margin.
        Play("hold Z", "hold LeftArrow", "wait 1", "release Z", "release LeftArrow");
        Vector3 player = GameObject.Find("perso_player").transform.position;
        Vector3 mover = GameObject.Find("perso_demenageur").transform.position;
        Assert.Equal(4f, player.z, 0.2f);
        Assert.Equal(0f, player.x);
        Assert.Equal(-4f, mover.x, 0.2f);
        Assert.Equal(0f, mover.z);
        Assert.False(Get<PlayerMove>("perso_player").moving);
    }

    [Fact]
    public void WalkingDrainsStaminaAndCoffeeRefillsIt()
    {
        // Ten seconds of walking leave the mover's speed at 4, while sixteen are expected to halve
        // it and drop the coffee bar below 0.25.
        Play("hold UpArrow", "wait 10");
        Assert.Equal(4f, Get<PlayerMove>("perso_demenageur").speed);
        Play("wait 6", "release UpArrow");
        Assert.Equal(2f, Get<PlayerMove>("perso_demenageur").speed);
        Assert.True(Get<Slider>("coffee").value < 0.25f);
        // With cafe touched, R is expected to refill stamina to 100, the coffee bar to 1 and speed
        // to 4.
        Play("touch perso_demenageur cafe", "press R", "wait 0.02");
        Assert.Equal(100f, Get<Energie>("perso_demenageur").Stamina);
        Assert.Equal(4f, Get<PlayerMove>("perso_demenageur").speed);
        Assert.Equal(1f, Get<Slider>("coffee").value);
    }

    [Fact]
    public void EachPlayerPicksUpAndPutsDownWithItsOwnKey()
    {
        Play("touch perso_player canap", "touch perso_demenageur tv", "press E");
        Assert.Equal("perso_player", GameObject.Find("canap").transform.parent?.name);
        Assert.False(Get<Rigidbody>("canap").useGravity);
        Assert.Null(GameObject.Find("tv").transform.parent);
        Play("press RightShift");
        Assert.Equal("perso_demenageur", GameObject.Find("tv").transform.parent?.name);
        // canap follows its carrier as a child: 51 frames of D at 0.08 carry both about 4.08 along
        // x before E drops it.
        Play("hold D", "wait 1", "release D", "press E");
        Assert.Equal(4f, GameObject.Find("canap").transform.position.x, 0.1f);
        Assert.Null(GameObject.Find("canap").transform.parent);
        Assert.True(Get<Rigidbody>("canap").useGravity);
        Play("press E", "part perso_player canap", "touch perso_player lit", "press E");
        Assert.Null(GameObject.Find("canap").transform.parent);
        Assert.True(Get<Rigidbody>("canap").useGravity);
    }

    [Fact]
    public void FurnitureLeftFifteenSecondsInTheTruckScoresForHuissier()
    {
        // touch plus wait 14.9 make 746 frames, 14.92 s, just short of 15; ten more frames pass
        // it, and canap's 800 moves from Proprietaire's 4255 to Huissier.
        Play("touch canap Camion", "wait 14.9");
        Assert.NotNull(GameObject.Find("canap"));
        Play("wait 0.2");
        Assert.Null(GameObject.Find("canap"));
        Assert.Equal("Huissier : 800", Get<Text>("Huissier").text);
        Assert.Equal("Propriétaire : 3455", Get<Text>("Proprietaire").text);
        Assert.Equal(3455, Get<Scoring>("Proprietaire").score);
    }

    [Fact]
    public void ScoreBarFollowsHuissierOverAllTheFurniture()
    {
        Play("touch tv Camion", "wait 15.2");
        // 355 / 4255 is tv's value over the sum of all five furniture values.
        Assert.Equal(355f / 4255f, Get<Slider>("score").value);
    }

    [Fact]
    public void ClockCountsAndNamesTheWinnerAtThreeMinutes()
    {
        // At 75.1 s the clock reads 1:15; at 180.1 s the higher score, 4255, is named while quit
        // is still false, and quit is expected by 185.1 s.
        Play("wait 75.1");
        Assert.Equal("1:15", Get<Text>("timer").text);
        Assert.False(Engine.quit);
        Play("wait 105");
        Assert.Equal("winer : Propriétaire", Get<Text>("timer").text);
        Assert.False(Engine.quit);
        Play("wait 5");
        Assert.Equal("winer : Propriétaire", Get<Text>("timer").text);
        Assert.True(Engine.quit);
    }

    [Fact]
    public void KeyLocksTheDoorShutAgainstTheNextPlayer()
    {
        // Touching doorTrigger with the key is expected to turn door to 90; after R it stays at 0
        // against perso_demenageur for 4 s and is back at 90 about 1 s later.
        Play("touch perso_player key", "press E");
        Assert.True(Get<CloseDoor>("perso_player").haveKey);
        Assert.Null(GameObject.Find("key"));
        Play("touch perso_player doorTrigger", "wait 0.02");
        Assert.Equal(90f, GameObject.Find("door").transform.eulerAngles.y, 0.01f);
        Play("press R", "part perso_player doorTrigger", "touch perso_demenageur doorTrigger", "wait 4");
        Assert.False(Get<CloseDoor>("perso_player").haveKey);
        Assert.Equal(0f, GameObject.Find("door").transform.eulerAngles.y, 0.01f);
        Play("wait 1.1");
        Assert.Equal(90f, GameObject.Find("door").transform.eulerAngles.y, 0.01f);
    }

    [Fact]
    public void TruckTimeCarriesOverAndOnlyItsOwnRoomGivesItBack()
    {
        // canap's time in Camion is expected to carry across a stay in Chambre: about 10 s earlier
        // plus 5.2 s now pass 15.
        Play("touch canap Camion", "wait 10", "part canap Camion", "touch canap Chambre", "wait 10", "part canap Chambre");
        Play("touch canap Camion", "wait 5.2");
        Assert.Null(GameObject.Find("canap"));

        // After 20 s in Chambre, lit needs the full time again: about 14.8 s keeps it and about
        // 15.2 s removes it.
        Play("touch lit Camion", "wait 10", "part lit Camion", "touch lit Chambre", "wait 20", "part lit Chambre");
        Play("touch lit Camion", "wait 14.8");
        Assert.NotNull(GameObject.Find("lit"));
        Play("wait 0.4");
        Assert.Null(GameObject.Find("lit"));
    }

    [Fact]
    public void DoorWithoutAKeyIsNotLocked()
    {
        Play("touch perso_player doorTrigger", "press R", "part perso_player doorTrigger");
        Assert.False(Get<DoorTrigger>("doorTrigger").doorClosed);
    }

    [Fact]
    public void EqualScoresAtThreeMinutesAreADraw()
    {
        Get<Scoring>("Huissier").score = 2000;
        Get<Scoring>("Proprietaire").score = 2000;
        // Both scores were set to 2000 before any frame ran, so the clock has no winner to name.
        Play("wait 181");
        Assert.Equal("égalité", Get<Text>("timer").text);
    }

    [Fact]
    public void EachBumpTurnsTheDoorBetweenShutAndOpen()
    {
        // porte is expected to stand at 90 after its first frame, and each new touch of poignee
        // turns it between 0 and 90.
        Play("wait 0.02");
        Assert.Equal(90f, GameObject.Find("porte").transform.eulerAngles.y, 0.01f);
        Play("touch porte poignee");
        Assert.Equal(0f, GameObject.Find("porte").transform.eulerAngles.y, 0.01f);
        Play("part porte poignee", "touch porte poignee");
        Assert.Equal(90f, GameObject.Find("porte").transform.eulerAngles.y, 0.01f);
    }
}
