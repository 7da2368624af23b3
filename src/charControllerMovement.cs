/*
 * Drives a running character through a CharacterController. Each Update reads keys, the static
 * swipe and double-touch flags and device tilt, picks animations, and builds the dir velocity that
 * Move receives at the end. Grounded frames handle slide, dash and run and reset air state;
 * airborne frames accumulate air time, allow one air dash and apply gravity. Awake publishes the
 * controller in a static field that BGAni reads, so Awake must run before those scripts use it.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]

public class charControllerMovement : MonoBehaviour
{
    public float speed_forward = 8;          // 전진률
    public float speed_side = 8;

    public float jumpForce = 20;        // 뛰는힘
    public float gravityForce = 50;     // 중력힘
    public float falltime = 0.5f;
    public float airtime;
    float d_t_Time;
    float d_t_val;
    float air_dash_pos;
    public static CharacterController _controller;
    public Vector3 dir;
    private CollisionFlags _collisionflags;

    // 스와이프
    private float fingerDownTime = -1;
    private Vector2 fingerDownPos = Vector2.zero;
    private float swipeThreshold = 1f;

    /// <summary>
    /// These hold the Inspector values so that Update can zero gravity and speeds while
    /// player_prepebs.GO is off and restore them afterwards.
    /// </summary>
    private float gravityForce_temp;
    private float speed_forward_temp;
    private float speed_side_temp;
    private bool airdash;

    /// <summary>
    /// Each flag is cleared here once the action it requests starts.
    /// </summary>
    public static bool swipeUp;
    public static bool swipeDown;
    public static bool doubleTouch;
    public void Fall()
    {
        animation.CrossFade("fall");
    }

    public void move_forward()
    {
        dir.z = speed_forward;     // 전진해라
    }
    public void move_side()
    {
        dir.x = Input.GetAxis("Horizontal") * speed_side;
    }

    public void Awake()
    {
        _controller = GetComponent<CharacterController>();
    }

    // Use this for initialization
    void Start()
    {
        gravityForce_temp = gravityForce;
        speed_forward_temp = speed_forward;
        speed_side_temp = speed_side;
        dir = Vector3.zero;
        animation.Play("fall");
        animation.wrapMode = WrapMode.Loop;
        // Layer 1 lets these one-shot clips override the looping layer-0 run and fall clips while
        // they play.
        animation["jump_1"].layer = 1; animation["jump_1"].wrapMode = WrapMode.Once;
        animation["slide"].layer = 1; animation["slide"].wrapMode = WrapMode.Once;
        animation["dash"].layer = 1; animation["dash"].wrapMode = WrapMode.Once;
        animation["jump_2"].layer = 1; animation["jump_2"].wrapMode = WrapMode.Once;
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log(gravityForce);
        if (Time.timeScale == 0)
        {
            d_t_val = 0;
        }
        if (_controller.isGrounded)
        {
            gravityForce = 0;
            airtime = 0;
            // Re-arms the single air dash allowed per stay in the air.
            airdash = true;
            if (animation.IsPlaying("fall"))
            {
                animation.Play("jump_2");
            }
            // 슬라이딩
            if ((Input.GetKeyDown("left ctrl") || swipeDown))
            {
                if (!animation.IsPlaying("slide"))
                {
                    animation.Stop();
                    animation.Play("slide");
                }
                swipeDown = false;
            }
            // 대시
            if ((Input.GetKeyDown("left alt") || doubleTouch))
            {
                animation.Stop();
                air_dash_pos = _controller.transform.position.y;
                animation.Play("dash");
                doubleTouch = false;
            }
            else
            {
                // Plays on every grounded frame without a dash request; a layer-1 slide or dash
                // still shows over it.
                animation.Play("run");
            }

            // The capsule shrinks from 2 units tall to 0.7 for the slide, with its centre lowered
            // to match, and is restored otherwise.
            if (animation.IsPlaying("slide"))
            {
                _controller.height = 0.7f;
                _controller.center = new Vector3(0, 0.3f, 0);
            }
            else
            {
                _controller.height = 2;
                _controller.center = new Vector3(0, 1, 0);
            }
        }
        if (animation.IsPlaying("dash") && !_controller.isGrounded)
        {
            gravityForce = 0;
            // A dash in the air, or one that runs off the ground, pins the runner to the height
            // recorded when the dash started.
            _controller.transform.position = new Vector3(_controller.transform.position.x, air_dash_pos, _controller.transform.position.z);
        }
        else
        {
            gravityForce = gravityForce_temp;
        }
        
        // GO overrides the values set above. While it is off, gravity and both speeds are zero, so
        // there is no forward or side motion.
        if (!(player_prepebs.GO))
        {
            gravityForce = 0;
            speed_forward = 0;
            speed_side = 0;
        }
        else
        {
            gravityForce = gravityForce_temp;
            speed_forward = speed_forward_temp;
            speed_side = speed_side_temp;
        }
        if (!_controller.isGrounded)
        {
            // 추락하는 모션을 나타내기 위해서..
            // 굶어주는 시간보다 공중에 떠있는 시간이 길면..
            airtime += Time.deltaTime;

            // With falltime 0.5, the fall clip starts once the character has been off the ground
            // for more than half a second.
            if (airtime > falltime)
            {
                // 추락하는 모션을 보여준다.
                Fall();
            }
            if ((Input.GetKeyDown("left alt") || doubleTouch ))
            {
                if (airdash == true)
                {
                    airdash = false;
                    animation.Stop();
                    air_dash_pos = _controller.transform.position.y;
                    animation.Play("dash");
                    doubleTouch = false;
                }
            }

            // While dashing, dir.y stays unchanged. Otherwise it is the controller's current
            // vertical speed less one frame of gravity; for example, 50 × 0.02 s removes 1 unit/s
            // per frame.
            if (!animation.IsPlaying("dash"))
            {
                // 점프정지
                dir.y = _controller.velocity.y - gravityForce * Time.deltaTime;
            }

        }
        move_forward();

        // Tilt is amplified by 4 and clamped at full speed_side, left or right, from 1 up. A tilt
        // of 0.1 gives 0.4 times speed_side.
        float accelerationX = Input.acceleration.x * 4;
        if (accelerationX < 1)
        {
            dir.x = Mathf.Max(accelerationX, -1) * speed_side;
        }
        else
        {
            dir.x = speed_side;
        }
        // Space is read as held, so holding it jumps again on the first grounded frame.
        if ((Input.GetKey("space") && _controller.isGrounded) || (swipeUp && _controller.isGrounded))
        {
            animation.Stop();
            animation.CrossFade("jump_1");
            // Take-off speed is √(jumpForce × gravityForce); the defaults give √1000 ≈ 31.6
            // units/s. With GO off, gravityForce is 0 and the jump gets no lift.
            dir.y = Mathf.Sqrt(jumpForce * gravityForce);
            swipeUp = false;
        }
        // dir is a velocity, so scaling it by deltaTime keeps movement per second independent of
        // frame rate.
        _controller.Move(dir * Time.deltaTime);
    }
}
