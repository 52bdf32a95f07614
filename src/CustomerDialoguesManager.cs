/*
 * Shows this customer's speech bubbles. Start schedules RequestWaiter on a repeating timer; it
 * only speaks while the movement component reports the customer is waiting and the mission is
 * neither delivered nor completed, picking one of six idle lines. TalkRequest, called from
 * outside, shows the order instead: it maps the requested drink to its display name and wraps it
 * in one of three phrasings. Both methods read all their state from the movement and mission
 * components on the same object and stay silent once the drink is delivered or the mission
 * completed.
 */
using VikingCrew.Tools.UI;
using UnityEngine;

public class CustomerDialoguesManager : MonoBehaviour
{
    private CustomerMovementManager _customerMovementManager;
    private CustomerMissionManager _customerMissionManager;
    /// <summary>
    /// Recomputed before every bubble, one unit above the customer's current position, because the
    /// customer may have moved since the last one.
    /// </summary>
    private Vector3 _speechBubblesPosition;

    // Start is called before the first frame update
    void Start() {
        _customerMovementManager = GetComponent<CustomerMovementManager>();
        _customerMissionManager = GetComponent<CustomerMissionManager>();
        // Integer Random.Range excludes its maximum, so the first call comes after 1 or 2 seconds
        // and then repeats every 9 to 13 seconds. Both values are chosen once and stay fixed for
        // the object's life.
        InvokeRepeating("RequestWaiter", Random.Range(1, 3), Random.Range(9, 14));
    }
    public void TalkRequest()
    {
        // After delivery or completion, asking again shows nothing.
        if (!_customerMissionManager.GetDidMissionDelivered() && !_customerMissionManager.GetDidMissionCompleted())
        {
            _speechBubblesPosition = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z);
            // No case sets this for Undefined, so the bubble would show just the phrase and an
            // empty line.
            string beverageRequestedText = "";
            switch (_customerMissionManager.GetBeverageRequested())
            {
                case Beverages.Beverage.RalviZa0:
                    beverageRequestedText = "RALVIZA 0";
                    break;
                case Beverages.Beverage.RalviZaEspecial:
                    beverageRequestedText = "RALVIZA ESPECIAL";
                    break;
                case Beverages.Beverage.RalviZaMagna:
                    beverageRequestedText = "RALVIZA MAGNA";
                    break;
                case Beverages.Beverage.RalviZaManila:
                    beverageRequestedText = "RALVIZA MANILA";
                    break;
                case Beverages.Beverage.RalviZaRadler:
                    beverageRequestedText = "RALVIZA RADLER";
                    break;
                case Beverages.Beverage.RalviZaSelecta:
                    beverageRequestedText = "RALVIZA SELECTA";
                    break;
                case Beverages.Beverage.RalviZaYakima:
                    beverageRequestedText = "RALVIZA YAKIMA";
                    break;
                default:
                    break;
            }
            // Range(0, 3) yields 0, 1 or 2, so the default branch is never reached; for example, 2
            // with a Yakima order gives "Necesito\nRALVIZA YAKIMA".
            switch (Random.Range(0, 3))
            {
                case 0:
                    SpeechBubbleManager.Instance.AddSpeechBubble(_speechBubblesPosition, "Me gustaría tomar\n" + beverageRequestedText, SpeechBubbleManager.SpeechbubbleType.NORMAL);
                    break;
                case 1:
                    SpeechBubbleManager.Instance.AddSpeechBubble(_speechBubblesPosition, "Quiero tomar\n" + beverageRequestedText, SpeechBubbleManager.SpeechbubbleType.NORMAL);
                    break;
                case 2:
                    SpeechBubbleManager.Instance.AddSpeechBubble(_speechBubblesPosition, "Necesito\n" + beverageRequestedText, SpeechBubbleManager.SpeechbubbleType.NORMAL);
                    break;
                default:
                    break;
            }
        }
    }
    private void RequestWaiter()
    {
        // Idle calls also need the customer to be seated and waiting, so nothing is said while
        // walking in or out.
        if (_customerMovementManager.IsWaitingForWaiter() && !_customerMissionManager.GetDidMissionDelivered() && !_customerMissionManager.GetDidMissionCompleted())
        {
            _speechBubblesPosition = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z);
            // Each of the six values 0 to 5 has its own case, so every line is equally likely.
            switch (Random.Range(0, 6))
            {
                case 0:
                    SpeechBubbleManager.Instance.AddSpeechBubble(_speechBubblesPosition, "¡Tengo sed!\n¿Donde está\nel camarero?", SpeechBubbleManager.SpeechbubbleType.NORMAL);
                    break;                
                case 1:
                    SpeechBubbleManager.Instance.AddSpeechBubble(_speechBubblesPosition, "A ver si me toman nota\nque tengo\nprisa...", SpeechBubbleManager.SpeechbubbleType.NORMAL);
                    break;
                case 2:
                    SpeechBubbleManager.Instance.AddSpeechBubble(_speechBubblesPosition, "¡Camarero!\nQuiero tomar\nalgo.", SpeechBubbleManager.SpeechbubbleType.NORMAL);
                    break;
                case 3:
                    SpeechBubbleManager.Instance.AddSpeechBubble(_speechBubblesPosition, "Me han comentado\nque la cerveza aquí\nestá deliciosa.", SpeechBubbleManager.SpeechbubbleType.NORMAL);
                    break;
                case 4:
                    SpeechBubbleManager.Instance.AddSpeechBubble(_speechBubblesPosition, "Es mi bar favorito\nporque tienen RalviZa.", SpeechBubbleManager.SpeechbubbleType.NORMAL);
                    break;
                case 5:
                    SpeechBubbleManager.Instance.AddSpeechBubble(_speechBubblesPosition, "Me encanta\nque pongan cerveza RalviZa\naquí.", SpeechBubbleManager.SpeechbubbleType.NORMAL);
                    break;
                default:
                    break;
            }
        }
    }
}
