using UnityEngine;

public class WordsTarget : MonoBehaviour {
    private Camera m_Camera;
    Quaternion direction;
    Vector3 Normal = new Vector3(0, 1, 0);
    // Use this for initialization
    void Start()
    {
        m_Camera = Camera.main;
        direction = Quaternion.FromToRotation(new Vector3(0, 1, 0), Normal);
    }

    // Update is called once per frame
    void Update()
    {
        // The word faces the camera each frame; direction is identity while Normal equals up, so
        // any other Normal tilts it from that facing.
        transform.rotation = m_Camera.transform.rotation * direction;

    }
}
