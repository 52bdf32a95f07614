// The start: lays out the bar in code, as its scene would, and runs the player loop with a few of the player's moves.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

CollisionManager waiter = Bar.Waiter();
StressManager stress = waiter.GetComponent<StressManager>();
InputManager input = waiter.GetComponent<InputManager>();
Bar.Seat(new Vector3(4, 0, 2), 270);
Bar.Seat(new Vector3(-4, 0, 2), 90);
Bar.Seat(new Vector3(0, 0, 6), 180);
Bar.Exit(new Vector3(0, 0, -6));
AudioSource[] songs = Bar.Songs();
GameObject gameOver = Bar.GameOverScreen();
List<GameObject> customers = new[] { "Customer 1", "Customer 2", "Silver customer" }
    .Select(name => Bar.Customer(name, new Vector3(0, 0, -6), name.StartsWith("Silver"))).ToList();
GameObject silver = customers[2];

float time = 0;
void RunTo(float until, string what)
{
    Engine.Run(until - time);
    time = until;
    System.Console.WriteLine($"-- {time:F2} s: {what}");
    foreach (GameObject customer in customers.Where(customer => customer))
    {
        shaderGlow glow = customer.GetComponent<shaderGlow>();
        System.Console.WriteLine($"   {customer.name} at {customer.transform.position}: " + (glow ? $"glow \"{glow.labelToDisplay}\" {glow.glowColor}" : "no glow"));
    }
    System.Console.WriteLine($"   Waiter: stress {stress.stressLevel}, carries {input.getInventory()}");
    System.Console.WriteLine($"   Playing: {string.Join(", ", songs.Where(song => song.isPlaying).Select(song => $"{song.gameObject.tag} at volume {song.volume:F2}"))}");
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
Bar.WalkInto(waiter, "Table");
RunTo(7, "the waiter walked into a table");
input.setInventory(drink);
RunTo(14, "the waiter carries the drink again");
customers[0].GetComponent<CustomerMissionManager>().SetDidMissionCompleted(true);
input.setInventory(Beverages.Beverage.Undefined);
input.GetMissions().Remove(customers[0]);
RunTo(15, "customer 1 is served");
customers[0].GetComponent<CustomerMovementManager>().MakeCustomerExitBar();
while (silver.tag == "Customer")
{
    Engine.Run(Time.deltaTime);
    time += Time.deltaTime;
}
RunTo(time, "the silver customer, unserved, runs away");
RunTo(36, "customer 1 and the silver customer have left");

for (int i = 0; i < 10; i++)
{
    PlayerPrefs.SetInt("highScore" + i, 100 * (i + 1));
}
PlayerPrefs.SetInt("score", 40);
gameOver.SetActive(true);
RunTo(46, $"game over with a score of 40; the record panel is {(gameOver.GetComponent<GameOverManager>().recordPanel.activeSelf ? "open" : "closed")}");
