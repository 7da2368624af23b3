using UnityEngine;

public class MainCam : MonoBehaviour
{
    public Transform ace;
    public float cam_offset_y;
    public float cam_offset_z;

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void LateUpdate()
    {
        if (ace != null)
        {
            // Runs in LateUpdate so the target has already moved this frame. The camera sits
            // cam_offset_y above and cam_offset_z behind it.
            transform.position = new Vector3(ace.position.x, ace.position.y + cam_offset_y, ace.position.z - cam_offset_z);
        }
    }
}
