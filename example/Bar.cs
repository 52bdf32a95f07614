// The bar's objects laid out in code as its scene file would lay them out, for the start and the tests.
using System.Linq;
using DitzeGames.Effects;
using UnityEngine;
using UnityEngine.AI;

public static class Bar
{
    public static CollisionManager Waiter()
    {
        GameObject waiter = new GameObject("Waiter") { tag = "Player" };
        waiter.AddComponent<Animator>();
        waiter.AddComponent<CharacterController>();
        waiter.AddComponent<Rigidbody>();
        waiter.AddComponent<StressManager>();
        waiter.AddComponent<InputManager>();
        CollisionManager collision = waiter.AddComponent<CollisionManager>();
        collision._renderer = waiter.AddComponent<Renderer>();
        collision.CameraEffects = new GameObject("Main Camera").AddComponent<CameraShake>();
        collision.hitAudio = waiter.AddComponent<AudioSource>();
        collision.crashAudio = waiter.AddComponent<AudioSource>();
        return collision;
    }

    /// <summary>What the physics engine sends when the waiter walks into something tagged so.</summary>
    public static void WalkInto(CollisionManager waiter, string tag)
    {
        waiter.gameObject.SendMessage("OnControllerColliderHit",
            new ControllerColliderHit { collider = new GameObject(tag) { tag = tag }.AddComponent<Collider>() });
    }

    public static GameObject Seat(Vector3 position, float yawToTable)
    {
        GameObject seat = new GameObject("Seat") { tag = "Customer Space" };
        seat.transform.position = position;
        seat.AddComponent<CustomerSpaceSettings>().customerRotationValueToLookTable = yawToTable;
        return seat;
    }

    public static void Exit(Vector3 position)
    {
        new GameObject("Exit") { tag = "Customer Exit" }.transform.position = position;
    }

    /// <summary>The standard, silver and happy hour songs, the standard one playing.</summary>
    public static AudioSource[] Songs()
    {
        AudioSource[] songs = new[] { "Standard Song", "Silver Song", "Happy Hour Song" }
            .Select(tag => new GameObject(tag) { tag = tag }.AddComponent<AudioSource>()).ToArray();
        songs[0].Play();
        return songs;
    }

    public static GameObject Customer(string name, Vector3 position, bool silver)
    {
        GameObject customer = new GameObject(name) { tag = "Customer" };
        customer.transform.position = position;
        customer.AddComponent<Animator>();
        customer.AddComponent<NavMeshAgent>();
        customer.AddComponent<CustomerMissionManager>();
        customer.AddComponent<CustomerMovementManager>();
        customer.AddComponent<CustomerDialoguesManager>();
        customer.AddComponent<HighlightManager>();
        if (silver)
        {
            customer.AddComponent<SkinnedMeshRenderer>().materials = new[] { new Material { name = "Skin" }, new Material { name = "Silver" } };
            customer.AddComponent<SilverCostumerManager>();
        }
        return customer;
    }

    /// <summary>The scoreboard, and the game-over screen with its record panel, both inactive.</summary>
    public static GameObject GameOverScreen()
    {
        new GameObject("Scoreboard") { tag = "Scoreboard Manager" }.AddComponent<ScoreboardManager>();
        GameObject screen = new GameObject("Game Over");
        screen.SetActive(false);
        screen.AddComponent<Animator>();
        GameObject recordPanel = new GameObject("Record Panel");
        recordPanel.SetActive(false);
        screen.AddComponent<GameOverManager>().recordPanel = recordPanel;
        return screen;
    }
}
