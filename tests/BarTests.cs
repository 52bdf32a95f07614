using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The scene is the stand-in's static state: each test clears it, lays out its own and reads what the stand-ins print.
public class BarTests
{
    private readonly StringWriter _output = new StringWriter();

    public BarTests()
    {
        Engine.Reset();
        Console.SetOut(_output);
    }

    private int Count(string text) => _output.ToString().Split('\n').Count(line => line.Contains(text));

    private static string Name(Beverages.Beverage drink) => drink.ToString().ToUpper().Replace("RALVIZA", "RALVIZA ");

    private static GameObject Seat(float x, float yaw) => Bar.Seat(new Vector3(x, 0, 0), yaw);

    private static GameObject Customer(bool silver = false)
    {
        Bar.Exit(new Vector3(0, 0, -20));
        return Bar.Customer("Customer", new Vector3(0, 0, 0), silver);
    }

    private static CollisionManager Waiter()
    {
        CollisionManager waiter = Bar.Waiter();
        Engine.Run(Time.deltaTime);
        return waiter;
    }

    [Fact]
    public void AWaiterWhoHitsATableSlidesBackStressedLosesHisBottleThenBlinksImmune()
    {
        CollisionManager waiter = Waiter();
        waiter.GetComponent<InputManager>().setInventory(Beverages.Beverage.RalviZaMagna);
        Bar.WalkInto(waiter, "Table");
        Engine.Run(0.1f);
        Assert.InRange(waiter.transform.position.z, -0.3f, -0.1f);
        Engine.Run(0.2f);
        Assert.Equal(-0.4f, waiter.transform.position.z, 0.05f);
        Assert.Equal(1, Count("The camera shakes"));
        Assert.True(waiter.hitAudio.isPlaying);
        Assert.Equal(5, waiter.GetComponent<StressManager>().stressLevel);
        Assert.Equal(Beverages.Beverage.Undefined, waiter.GetComponent<InputManager>().getInventory());
        Assert.Equal(1, Count("¡Se me ha caido la botella!"));
        Assert.True(waiter.crashAudio.isPlaying);
        Engine.Run(3.8f);
        Assert.True(waiter._renderer.enabled);
        Engine.Run(0.15f);
        Assert.False(waiter._renderer.enabled);
        Bar.WalkInto(waiter, "Table");
        Engine.Run(3.4f);
        Assert.Equal(5, waiter.GetComponent<StressManager>().stressLevel);
        Engine.Run(0.2f);
        Assert.True(waiter._renderer.enabled);
        Bar.WalkInto(waiter, "Table");
        Engine.Run(0.3f);
        Assert.Equal(10, waiter.GetComponent<StressManager>().stressLevel);
    }

    [Theory]
    [InlineData("Floor")]
    [InlineData("Wall")]
    [InlineData("Warehouse")]
    public void HittingTheFloorAWallOrTheWarehouseChangesNothing(string tag)
    {
        CollisionManager waiter = Waiter();
        waiter.GetComponent<InputManager>().setInventory(Beverages.Beverage.RalviZaMagna);
        Bar.WalkInto(waiter, tag);
        Engine.Run(1);
        Assert.Equal(0, waiter.GetComponent<StressManager>().stressLevel);
        Assert.Equal(Beverages.Beverage.RalviZaMagna, waiter.GetComponent<InputManager>().getInventory());
        Assert.Equal(0, Count("The camera shakes"));
    }

    [Fact]
    public void AHitWithEmptyHandsDropsNothing()
    {
        CollisionManager waiter = Waiter();
        Bar.WalkInto(waiter, "Table");
        Engine.Run(1);
        Assert.Equal(5, waiter.GetComponent<StressManager>().stressLevel);
        Assert.Equal(0, Count("Bubble"));
        Assert.False(waiter.crashAudio.isPlaying);
    }

    [Fact]
    public void ACustomerOrdersOneOfTheSevenDrinks()
    {
        CustomerMissionManager[] missions = Enumerable.Range(0, 100)
            .Select(i => new GameObject("Customer").AddComponent<CustomerMissionManager>()).ToArray();
        Engine.Run(Time.deltaTime);
        Assert.Equal(7, missions.Select(mission => mission.GetBeverageRequested()).Distinct().Count());
        Assert.DoesNotContain(missions, mission => mission.GetBeverageRequested() == Beverages.Beverage.Undefined);
    }

    [Fact]
    public void ACustomerTakesAFreeSeatFacingTheTableThenLeavesByTheExit()
    {
        Seat(-2, 0).SetActive(false);
        GameObject seat = Seat(2, 180);
        GameObject customer = Customer();
        CustomerMovementManager movement = customer.GetComponent<CustomerMovementManager>();
        Engine.Run(Time.deltaTime);
        Assert.False(seat.activeSelf);
        Assert.False(movement.IsWaitingForWaiter());
        Engine.Run(1);
        Assert.Equal(new Vector3(2, 0, 0), customer.transform.position);
        Assert.Equal(180, customer.transform.rotation.eulerAngles.y);
        Assert.True(movement.IsWaitingForWaiter());
        movement.MakeCustomerExitBar();
        Assert.True(seat.activeSelf);
        Engine.Run(5.5f);
        Assert.True(customer);
        Assert.False(movement.IsWaitingForWaiter());
        Engine.Run(0.5f);
        Assert.False(customer);
    }

    [Fact]
    public void ASeatedCustomerCallsForTheWaiterWithinThreeSecondsThenNineToThirteenLater()
    {
        Seat(1, 0);
        Customer();
        Engine.Run(3);
        Assert.Equal(1, Count("Bubble"));
        Engine.Run(6.9f);
        Assert.Equal(1, Count("Bubble"));
        Engine.Run(5.2f);
        Assert.Equal(2, Count("Bubble"));
    }

    [Fact]
    public void TalkRequestNamesTheDrinkUntilTheOrderIsTaken()
    {
        Seat(1, 0);
        GameObject customer = Customer();
        Engine.Run(0.1f);
        CustomerMissionManager mission = customer.GetComponent<CustomerMissionManager>();
        for (int i = 0; i < 30; i++)
        {
            customer.GetComponent<CustomerDialoguesManager>().TalkRequest();
        }
        Assert.Equal(30, Count(" / " + Name(mission.GetBeverageRequested())));
        mission.SetDidMissionDelivered(true);
        customer.GetComponent<CustomerDialoguesManager>().TalkRequest();
        Assert.Equal(30, Count("Bubble"));
    }

    [Fact]
    public void AWaitingCustomerGlowsRedThenYellowWithItsDrinkThenGreen()
    {
        Seat(1, 0);
        GameObject customer = Customer();
        CustomerMissionManager mission = customer.GetComponent<CustomerMissionManager>();
        Engine.Run(1);
        shaderGlow glow = customer.GetComponent<shaderGlow>();
        Assert.Equal(("Esperando al camarero...", Color.red), (glow.labelToDisplay, glow.glowColor));
        mission.SetDidMissionDelivered(true);
        Engine.Run(Time.deltaTime);
        Assert.Equal(("Ha pedido " + Name(mission.GetBeverageRequested()), Color.yellow), (glow.labelToDisplay, glow.glowColor));
        mission.SetDidMissionCompleted(true);
        Engine.Run(Time.deltaTime);
        Assert.Equal(("", Color.green), (glow.labelToDisplay, glow.glowColor));
    }

    private static (AudioSource standard, AudioSource silver, GameObject customer) SilverScene()
    {
        AudioSource[] songs = Bar.Songs();
        Seat(1, 0);
        GameObject customer = Customer(true);
        new GameObject("Waiter") { tag = "Player" }.AddComponent<InputManager>().GetMissions().Add(customer);
        Engine.Run(14.9f);
        Assert.False(songs[0].isPlaying);
        Assert.True(songs[1].isPlaying);
        return (songs[0], songs[1], customer);
    }

    [Fact]
    public void AnUnservedSilverCustomerRunsAwayAndTheStandardSongFadesBackIn()
    {
        (AudioSource standard, AudioSource silver, GameObject customer) = SilverScene();
        Assert.True(customer.GetComponent<shaderGlow>());
        float waited = 14.9f;
        for (; customer.tag == "Customer"; waited += Time.deltaTime)
        {
            Engine.Run(Time.deltaTime);
        }
        Assert.InRange(waited, 15, 29.1f);
        Assert.True(standard.isPlaying);
        Assert.Equal("Untagged", customer.tag);
        Assert.Empty(GameObject.FindWithTag("Player").GetComponent<InputManager>().GetMissions());
        Assert.True(customer.GetComponent<Animator>().GetBool("IsWalking"));
        Assert.False(customer.GetComponent<shaderGlow>());
        Assert.Single(customer.GetComponent<SkinnedMeshRenderer>().materials);
        Engine.Run(1.5f);
        Assert.InRange(standard.volume, 0.3f, 0.4f);
        Engine.Run(1.5f);
        Assert.Equal(0.7f, standard.volume, 0.001f);
        Assert.False(silver.isPlaying);
    }

    [Fact]
    public void AServedSilverCustomerStaysAndItsDestructionBringsTheStandardSongBack()
    {
        (AudioSource standard, AudioSource silver, GameObject customer) = SilverScene();
        customer.GetComponent<CustomerMissionManager>().SetDidMissionCompleted(true);
        Engine.Run(15);
        Assert.Equal("Customer", customer.tag);
        Assert.True(silver.isPlaying);
        customer.GetComponent<CustomerMovementManager>().MakeCustomerExitBar();
        Engine.Run(7);
        Assert.False(customer);
        Engine.Run(3);
        Assert.False(silver.isPlaying);
        Assert.True(standard.isPlaying);
    }

    private static GameObject GameOverScreen(int score)
    {
        for (int i = 0; i < 10; i++)
        {
            PlayerPrefs.SetInt("highScore" + i, 50 + 10 * i);
        }
        PlayerPrefs.SetInt("score", score);
        GameObject screen = Bar.GameOverScreen();
        screen.SetActive(true);
        return screen;
    }

    [Fact]
    public void AScoreAboveTheTenthHighScoreOpensTheRecordPanel()
    {
        GameObject screen = GameOverScreen(51);
        Engine.Run(10);
        Assert.True(screen.GetComponent<GameOverManager>().recordPanel.activeSelf);
        Assert.Equal(0, Count("Fading"));
    }

    [Fact]
    public void AScoreTiedWithTheTenthFadesToTheMainMenuAfterNineSecondsAndClosingDeletesIt()
    {
        GameObject screen = GameOverScreen(50);
        Engine.Run(8.9f);
        Assert.False(screen.GetComponent<GameOverManager>().recordPanel.activeSelf);
        Assert.Equal(0, Count("Fading"));
        Engine.Run(0.2f);
        Assert.Equal(1, Count("Fading to Scenes/MainMenu"));
        screen.SetActive(false);
        Assert.Equal(0, PlayerPrefs.GetInt("score"));
    }
}
