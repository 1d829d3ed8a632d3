using UnityEngine;

public class WaterFlow : MonoBehaviour
{

    public float m_SpeedU = 0.1f;   // Speed in the U direction.
    public float m_SpeedV = -0.1f;  // Speed in the V direction.

    void Update()
    {
        // From the current time multiplied by the speed in each direction
        // Calculate the texture offset.
        float u = Time.time * m_SpeedU;
        // The offset grows without limit. At 0.1 per second it passes one full texture repeat
        // every 10 seconds.
        float v = Time.time * m_SpeedV;

        // If the Renderer component has been set.
        if (GetComponent<Renderer>())
        {
            // Update the texture offset on this material.
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(u, v);
        }

    }
}
