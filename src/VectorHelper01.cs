using UnityEngine;

public class VectorHelper01 : MonoBehaviour
{
    /// <summary>
    /// Picks one of two offset shapes with equal odds; Range(0, 2) returns only 0 or 1.
    /// </summary>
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

    Vector3 Vertical() {
        float forwardOffset = Random.Range(-2f, 2f);
        // Magnitude 3..4 with random sign keeps the offset at least 3 units away along this axis.
        float upOffset = Random.Range(3f, 4f);

        int negativeMult = Random.Range(0, 2);

        if (negativeMult == 1)
        {
            upOffset *= -1;
        }

        return new Vector3(forwardOffset, upOffset, 0f);
    }

    Vector3 Horizontal()
    {
        float forwardOffset = Random.Range(-3f, 4f);
        float upOffset = Random.Range(3f, 4f);

        int negativeMult = Random.Range(0, 2);

        if (negativeMult == 1)
        {
            upOffset *= -1;
        }

        // Swapped axes: the 3..4 offset lies along x and the spread lies along y.
        return new Vector3(upOffset, forwardOffset, 0f);
    }

}
