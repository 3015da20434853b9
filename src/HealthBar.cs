using UnityEngine;

public class HealthBar : MonoBehaviour
{
    /// <summary>
    /// Scales the bar across; 1 is full.
    /// </summary>
    public void SetCurrentPercent(float percent)
    {
        Vector3 scale = transform.localScale;
        transform.localScale = new Vector3(percent, scale.y, scale.z);
    }
}
