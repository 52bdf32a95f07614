using UnityEngine;

/// <summary>
/// The waiter's stress level, raised when he stumbles.
/// </summary>
public class StressManager : MonoBehaviour
{
    public int stressLevel = 0;

    public void AddStress(int stress)
    {
        stressLevel += stress;
    }
}
