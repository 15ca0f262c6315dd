/*
 * Returns a random offset in the XY plane, choosing the vertical or horizontal shape with even
 * odds, because Random.Range(0, 2) yields only 0 or 1.
 */
using UnityEngine;

public class VectorHelper01 : MonoBehaviour
{
    public Vector3 returnRandVector() { 
        int randValue = Random.Range(0, 2);

        if (randValue == 1)
        {
            return Vertical();
        }
        else {
            return Horizontal();
        }
    }

    /// <summary>
    /// x spreads within −2 to 2, and y is 3 to 4 away with a random sign, giving for example (1.2,
    /// −3.5, 0).
    /// </summary>
    Vector3 Vertical() {
        float spreadOffset = Random.Range(-2f, 2f);
        float awayOffset = Random.Range(3f, 4f);

        int negativeMult = Random.Range(0, 2);

        if (negativeMult == 1)
        {
            awayOffset *= -1;
        }

        return new Vector3(spreadOffset, awayOffset, 0f);
    }

    Vector3 Horizontal()
    {
        float spreadOffset = Random.Range(-3f, 4f);
        float awayOffset = Random.Range(3f, 4f);

        int negativeMult = Random.Range(0, 2);

        if (negativeMult == 1)
        {
            awayOffset *= -1;
        }

        return new Vector3(awayOffset, spreadOffset, 0f);
    }

}
