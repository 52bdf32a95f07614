/*
 * Puts a glow on a seated customer and colours it by order state: red with "Esperando al
 * camarero..." before delivery, yellow with the ordered drink after delivery, and green with no
 * label once completed. While the customer waits, Update schedules AddShaderGlow half a second
 * ahead on each frame; that call adds the shaderGlow component only once. Once the component
 * exists, the branch for the current state rewrites its settings every frame. Completed without
 * delivered matches no branch and leaves the earlier settings in place.
 */
using UnityEngine;

public class HighlightManager : MonoBehaviour
{
    /// <summary>
    /// Assigned only by AddShaderGlow, which the Update branches rely on having already run.
    /// </summary>
    private shaderGlow _shaderGlow;
    private CustomerMovementManager _customerMovementManager;
    private CustomerMissionManager _customerMissionManager;
    // Start is called before the first frame update
    void Start()
    {
        _customerMovementManager = GetComponent<CustomerMovementManager>();
        _customerMissionManager = GetComponent<CustomerMissionManager>();
    }

    private void AddShaderGlow()
    {
        // Because Update queues this call on many frames, the existence check keeps it from adding
        // more than one glow component.
        if (!gameObject.GetComponent<shaderGlow>() && _customerMovementManager)
        {
            _shaderGlow = gameObject.AddComponent<shaderGlow>();
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (_customerMovementManager.IsWaitingForWaiter())
        {
            // A call is queued on every waiting frame, so the glow appears about 0.5 s after the
            // customer first waits, and the later calls do nothing.
            Invoke("AddShaderGlow", 0.5f);
            // Until the delayed add has run this is false, and the frame changes nothing.
            if (gameObject.GetComponent<shaderGlow>())
            {
                // Delivered but not completed: yellow, labelled with the drink that was ordered.
                if (_customerMissionManager.GetDidMissionDelivered() && !_customerMissionManager.GetDidMissionCompleted())
                {
                    _shaderGlow.noOcclusion = true;
                    _shaderGlow.labelMode = shaderGlow.labelModes.whenGlowIsOn;
                    // An Undefined order matches no case and keeps whatever label was set before.
                    switch (_customerMissionManager.GetBeverageRequested())
                    {
                        case Beverages.Beverage.RalviZa0:
                            _shaderGlow.labelToDisplay = "Ha pedido RALVIZA 0";
                            break;
                        case Beverages.Beverage.RalviZaEspecial:
                            _shaderGlow.labelToDisplay = "Ha pedido RALVIZA ESPECIAL";
                            break;
                        case Beverages.Beverage.RalviZaMagna:
                            _shaderGlow.labelToDisplay = "Ha pedido RALVIZA MAGNA";
                            break;
                        case Beverages.Beverage.RalviZaManila:
                            _shaderGlow.labelToDisplay = "Ha pedido RALVIZA MANILA";
                            break;
                        case Beverages.Beverage.RalviZaRadler:
                            _shaderGlow.labelToDisplay = "Ha pedido RALVIZA RADLER";
                            break;
                        case Beverages.Beverage.RalviZaSelecta:
                            _shaderGlow.labelToDisplay = "Ha pedido RALVIZA SELECTA";
                            break;
                        case Beverages.Beverage.RalviZaYakima:
                            _shaderGlow.labelToDisplay = "Ha pedido RALVIZA YAKIMA";
                            break;
                        default:
                            break;
                    }
                    _shaderGlow.outlineColor = Color.yellow;
                    _shaderGlow.glowColor = Color.yellow;
                    _shaderGlow.outlined = true;
                    _shaderGlow.glowIntensity = 2f;
                    _shaderGlow.glowOpacity = 1;
                    _shaderGlow.glowMode = shaderGlow.allowedModes.alwaysOn;
                    _shaderGlow.enabled = true;
                }
                else if (_customerMissionManager.GetDidMissionDelivered() && _customerMissionManager.GetDidMissionCompleted())
                {
                    _shaderGlow.noOcclusion = true;
                    _shaderGlow.labelMode = shaderGlow.labelModes.whenGlowIsOn;
                    // An empty label, so a completed customer shows only the green outline and
                    // glow.
                    _shaderGlow.labelToDisplay = "";
                    _shaderGlow.outlineColor = Color.green;
                    _shaderGlow.glowColor = Color.green;
                    _shaderGlow.outlined = true;
                    _shaderGlow.glowIntensity = 2f;
                    _shaderGlow.glowOpacity = 1;
                    _shaderGlow.glowMode = shaderGlow.allowedModes.alwaysOn;
                    _shaderGlow.enabled = true;
                }
                else if (!_customerMissionManager.GetDidMissionDelivered() && !_customerMissionManager.GetDidMissionCompleted())
                {
                    _shaderGlow.noOcclusion = true;
                    _shaderGlow.labelMode = shaderGlow.labelModes.whenGlowIsOn;
                    _shaderGlow.labelToDisplay = "Esperando al camarero...";
                    _shaderGlow.outlineColor = Color.red;
                    _shaderGlow.glowColor = Color.red;
                    _shaderGlow.enabled = true;
                    _shaderGlow.outlined = true;
                    _shaderGlow.glowIntensity = 2f;
                    _shaderGlow.glowOpacity = 1;
                    _shaderGlow.glowMode = shaderGlow.allowedModes.alwaysOn;

                }
            }
        }
    }
}
