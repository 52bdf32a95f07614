/*
 * Holds one customer's order: a drink picked at random in Start, plus delivered and completed
 * flags that other components set and read. HighlightManager colours the customer from the
 * combination of the two flags.
 */
using UnityEngine;

public class CustomerMissionManager : MonoBehaviour
{
    /// <summary>
    /// Before Start runs this holds the enum's default, RalviZa0, not Undefined.
    /// </summary>
    private Beverages.Beverage _beverage;
    private bool _didMissionDelivered;
    private bool _didMissionCompleted;

    public bool GetDidMissionDelivered()
    {
        return _didMissionDelivered;
    }
    public Beverages.Beverage GetBeverageRequested()
    {
        return _beverage;
    }
    public void SetDidMissionDelivered(bool didMissionDelivered)
    {
        _didMissionDelivered = didMissionDelivered;
    }
    public bool GetDidMissionCompleted()
    {
        return _didMissionCompleted;
    }
    public void SetDidMissionCompleted(bool didMissionCompleted)
    {
        _didMissionCompleted = didMissionCompleted;
    }
    void Start()
    {
        // Range(0, 7) returns 0 to 6, covering all seven real drinks, so Undefined is never picked
        // and the default branch is unreachable. The case order differs from the enum order; for
        // example, 1 gives RalviZaEspecial.
        switch (Random.Range(0, 7))
        {
            case 0:
                _beverage = Beverages.Beverage.RalviZa0;
                break;
            case 1:
                _beverage = Beverages.Beverage.RalviZaEspecial;
                break;
            case 2:
                _beverage = Beverages.Beverage.RalviZaMagna;
                break;
            case 3:
                _beverage = Beverages.Beverage.RalviZaManila;
                break;
            case 4:
                _beverage = Beverages.Beverage.RalviZaRadler;
                break;
            case 5:
                _beverage = Beverages.Beverage.RalviZaSelecta;
                break;
            case 6:
                _beverage = Beverages.Beverage.RalviZaYakima;
                break;
            default:
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
