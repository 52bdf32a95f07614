// The start: lays out the bar in code, as its scene would, and runs the player loop with a few of the player's moves.
using System.Collections.Generic;
using System.Linq;
using DitzeGames.Effects;
using UnityEngine;
using UnityEngine.AI;

GameObject waiter = new GameObject("Waiter") { tag = "Player" };
waiter.AddComponent<Animator>();
waiter.AddComponent<CharacterController>();
waiter.AddComponent<Rigidbody>();
StressManager stress = waiter.AddComponent<StressManager>();
InputManager input = waiter.AddComponent<InputManager>();
CollisionManager collision = waiter.AddComponent<CollisionManager>();
collision._renderer = waiter.AddComponent<Renderer>();
collision.CameraEffects = new GameObject("Main Camera").AddComponent<CameraShake>();
collision.hitAudio = waiter.AddComponent<AudioSource>();
collision.crashAudio = waiter.AddComponent<AudioSource>();

foreach (float[] place in new[] { new[] { 4f, 2f, 270f }, new[] { -4f, 2f, 90f }, new[] { 0f, 6f, 180f } })
{
    GameObject seat = new GameObject("Seat") { tag = "Customer Space" };
    seat.transform.position = new Vector3(place[0], 0, place[1]);
    seat.AddComponent<CustomerSpaceSettings>().customerRotationValueToLookTable = place[2];
}
new GameObject("Exit") { tag = "Customer Exit" }.transform.position = new Vector3(0, 0, -6);
AudioSource[] songs = new[] { "Standard Song", "Silver Song", "Happy Hour Song" }
    .Select(tag => new GameObject(tag) { tag = tag }.AddComponent<AudioSource>()).ToArray();
songs[0].Play();
new GameObject("Scoreboard") { tag = "Scoreboard Manager" }.AddComponent<ScoreboardManager>();
GameObject gameOver = new GameObject("Game Over");
gameOver.SetActive(false);
gameOver.AddComponent<Animator>();
GameObject recordPanel = new GameObject("Record Panel");
recordPanel.SetActive(false);
gameOver.AddComponent<GameOverManager>().recordPanel = recordPanel;

List<GameObject> customers = new[] { "Customer 1", "Customer 2", "Silver customer" }.Select(name =>
{
    GameObject customer = new GameObject(name);
    customer.transform.position = new Vector3(0, 0, -6);
    customer.AddComponent<Animator>();
    customer.AddComponent<NavMeshAgent>();
    customer.AddComponent<CustomerMissionManager>();
    customer.AddComponent<CustomerMovementManager>();
    customer.AddComponent<CustomerDialoguesManager>();
    customer.AddComponent<HighlightManager>();
    return customer;
}).ToList();
GameObject silver = customers[2];
silver.AddComponent<SkinnedMeshRenderer>().materials = new[] { new Material { name = "Skin" }, new Material { name = "Silver" } };
silver.AddComponent<SilverCostumerManager>();

float time = 0;
void RunTo(float until, string what)
{
    Engine.Run(until - time);
    time = until;
    System.Console.WriteLine($"-- {time} s: {what}");
    foreach (GameObject customer in customers.Where(customer => customer))
    {
        shaderGlow glow = customer.GetComponent<shaderGlow>();
        System.Console.WriteLine($"   {customer.name} at {customer.transform.position}: " + (glow ? $"glow \"{glow.labelToDisplay}\" {glow.glowColor}" : "no glow"));
    }
    System.Console.WriteLine($"   Waiter: stress {stress.stressLevel}, carries {input.getInventory()}");
    System.Console.WriteLine($"   Playing: {string.Join(", ", songs.Where(song => song.isPlaying).Select(song => $"{song.tag} at volume {song.volume:F2}"))}");
}
void TakeOrder(GameObject customer)
{
    customer.GetComponent<CustomerDialoguesManager>().TalkRequest();
    customer.GetComponent<CustomerMissionManager>().SetDidMissionDelivered(true);
    input.GetMissions().Add(customer);
}

RunTo(4, "the customers are seated");
TakeOrder(customers[0]);
TakeOrder(silver);
Beverages.Beverage drink = customers[0].GetComponent<CustomerMissionManager>().GetBeverageRequested();
RunTo(5, "the waiter took two orders");
input.setInventory(drink);
RunTo(6, "the waiter carries a drink");
GameObject table = new GameObject("Table") { tag = "Table" };
waiter.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = table.AddComponent<Collider>() });
RunTo(7, "the waiter walked into a table");
input.setInventory(drink);
RunTo(14, "the waiter carries the drink again");
customers[0].GetComponent<CustomerMissionManager>().SetDidMissionCompleted(true);
input.setInventory(Beverages.Beverage.Undefined);
input.GetMissions().Remove(customers[0]);
RunTo(15, "customer 1 is served");
customers[0].GetComponent<CustomerMovementManager>().MakeCustomerExitBar();
RunTo(36, "customer 1 left; the silver customer, unserved, ran away");

for (int i = 0; i < 10; i++)
{
    PlayerPrefs.SetInt("highScore" + i, 100 * (i + 1));
}
PlayerPrefs.SetInt("score", 40);
gameOver.SetActive(true);
RunTo(46, $"game over with a score of 40; the record panel is {(recordPanel.activeSelf ? "open" : "closed")}");
