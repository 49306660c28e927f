using System.Collections;
using UnityEngine;

/// <summary>
/// Shakes the camera's local position by up to amount in x and y for duration seconds, then puts
/// it back where it was.
/// </summary>
public class CameraShake : MonoBehaviour
{
    float timeLeft;
    float amount;
    Vector3 originalPosition;

    public void Shake(float duration, float amount)
    {
        // A shake already running is lengthened or strengthened instead of started again, so the
        // position it returns to stays the one from before any shake.
        if (timeLeft > 0)
        {
            timeLeft = Mathf.Max(timeLeft, duration);
            this.amount = Mathf.Max(this.amount, amount);
            return;
        }

        timeLeft = duration;
        this.amount = amount;
        originalPosition = transform.localPosition;
        StartCoroutine(DoShake());
    }

    IEnumerator DoShake()
    {
        while (timeLeft > 0)
        {
            transform.localPosition = originalPosition + new Vector3(Random.Range(-amount, amount), Random.Range(-amount, amount), 0);
            yield return null;
            timeLeft -= Time.deltaTime;
        }
        transform.localPosition = originalPosition;
    }

    /// <summary>
    /// A disabled camera stops its coroutine, so the position is put back here.
    /// </summary>
    void OnDisable()
    {
        if (timeLeft > 0)
        {
            timeLeft = 0;
            transform.localPosition = originalPosition;
        }
    }
}
