using UnityEngine;

/// <summary>
/// A seat: the yaw in degrees that a seated customer turns to so as to face the table.
/// </summary>
public class CustomerSpaceSettings : MonoBehaviour
{
    public float customerRotationValueToLookTable;
}
