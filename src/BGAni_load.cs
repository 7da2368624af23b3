/*
 * Pops a scenery object into view as the player nears it. Start stores the object's scale and
 * hides it; while the static gogo flag is set, each fixed step in which its z is under 40 beyond
 * the player's controller moves the animation on.
 */
using UnityEngine;

public class BGAni_load : MonoBehaviour
{

    private Vector3 temp_pos, temp_scale;
    public int ani_num;
    private int i;
    private float pos_x, pos_y;
    public static bool gogo;
    // Use this for initialization
    void Start()
    {
        temp_scale = transform.localScale;
        transform.localScale = new Vector3(0, 0, 0);
        i = 1;
        pos_x = 4f;
        // For example, ani_num 3 becomes 12; pos_x starts at 4 and gains 0.5 per qualifying step,
        // so it first passes 12 after 17 steps.
        ani_num = ani_num * 4;
        gogo = false;
    }

    void FixedUpdate()
    {
        if (gogo)
        {
            if (transform.position.z - charControllerMovement._controller.transform.position.z < 40 &&i<19)
            {
                if (ani_num < pos_x)
                {
                    // Steps i 1–14 each add 10% of the stored scale, reaching 1.4×. Steps 15–18
                    // take it back to 1.0×, and i = 19 ends the animation.
                    if (i < 15)
                    {
                        transform.localScale = transform.localScale + new Vector3(temp_scale.x * 0.1f, temp_scale.y * 0.1f, temp_scale.z * 0.1f);
                    }
                    else if(i>14)
                    {
                        transform.localScale = transform.localScale - new Vector3(temp_scale.x * 0.1f, temp_scale.y * 0.1f, temp_scale.z * 0.1f);
                    
                    }
                    i++;
                }
                pos_x += 0.5f;
            }
        }
    }
}
