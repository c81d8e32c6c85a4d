/*
 * Scrolls the renderer's main texture offset each frame at m_SpeedU and m_SpeedV units per second,
 * based on elapsed time.
 */
using UnityEngine;

public class fenlelix_move : MonoBehaviour
{
    public float m_SpeedV;
    public float m_SpeedU = -1.0f;
    // Update is called once per frame
    void Update()
    {
        float offsetU = Time.time * m_SpeedU;
        float offsetV = Time.time * m_SpeedV;

        if (renderer)
        {
            renderer.material.mainTextureOffset = new Vector2(offsetU, offsetV);
        }
    }
}
