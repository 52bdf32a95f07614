using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What the waiter carries, Undefined for empty hands, and the customers whose orders he has taken.
/// </summary>
public class InputManager : MonoBehaviour
{
    private Beverages.Beverage _inventory = Beverages.Beverage.Undefined;
    private List<GameObject> _missions = new List<GameObject>();

    public Beverages.Beverage getInventory()
    {
        return _inventory;
    }
    public void setInventory(Beverages.Beverage inventory)
    {
        _inventory = inventory;
    }
    public List<GameObject> GetMissions()
    {
        return _missions;
    }
}
