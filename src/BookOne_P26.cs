/*
 * Lets one or two Animators play a triggered clip and mirrors animator one's state with a rotation
 * tween. click sets each animator's "anim" flag, and Update clears it once the non-idle state
 * passes 90% of its normalized time. Update also watches animator one for changes between idle and
 * non-idle. It plays the tween forward on leaving idle and in reverse on returning, and _isIdle
 * and _isAnimation make each change fire only once.
 */
using UnityEngine;

public class BookOne_P26 : MonoBehaviour {

    public Animator _animator1;
    public Animator _animator2;


    private TweenRotation _tweenRotation;
    private bool _isIdle = true;
    private bool _isAnimation = false;
    private Vector3 startAngle;
    private Vector3 endAngle;

    void Start()
    {
        _tweenRotation = gameObject.GetComponent<TweenRotation>();

    }


    void Update()
    {
        // normalizedTime also counts completed loops, so any value from 0.9 up, including later
        // loops, clears the flag.
        if (!_animator1.GetCurrentAnimatorStateInfo(0).IsName("idle"))
        {
            if (_animator1.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.9f)
            {
                _animator1.SetBool("anim", false);
            }
        }

        if (_animator2 != null && !_animator2.GetCurrentAnimatorStateInfo(0).IsName("idle"))
        {
            if (_animator2.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.9f)
            {
                _animator2.SetBool("anim", false);
            }
        }

        if (_animator1.GetCurrentAnimatorStateInfo(0).IsName("idle"))
        {
            if (!_isIdle)
            {
                Debug.Log("idel");
                // playTewwn reads _isIdle before it is reset below, so here it is still false and
                // the tween plays in reverse.
                playTewwn();
                if (transform.localEulerAngles == Vector3.zero)
                {
                    transform.localEulerAngles = Vector3.up * 0.1f;
                }
                _isIdle = true;
                _isAnimation = false;

                
            }
        }
        else
        {
            if (!_isAnimation)
            {

                // A rotation of exactly zero is nudged to 0.1 degree about Y before the tween
                // plays.
                if (transform.localEulerAngles == Vector3.zero)
                {
                    transform.localEulerAngles = Vector3.up * 0.1f;
                }
                Debug.Log("animation");
                // _isIdle is still true at this call, so the tween plays forward.
                playTewwn();
                _isIdle = false;
                _isAnimation = true;
            }

        }
    }

    void rotationClockwise()
    {
        startAngle = transform.localEulerAngles;
        // Adds one full turn about Y; playTewwn's direction still depends only on _isIdle.
        endAngle = startAngle + Vector3.up * 360;
        playTewwn();
    }

    void rotationAnticlockwise()
    {
        startAngle = transform.localEulerAngles;
        endAngle = startAngle - Vector3.up * 360;
        playTewwn();
    }
    void playTewwn()
    {
        if (_isIdle)
        {
            _tweenRotation.PlayForward();
            Debug.Log("PlayForward");
        }
        else
        {
            _tweenRotation.PlayReverse();
            Debug.Log("PlayReverse");
        }

    }

    /// <summary>
    /// Either animator may be unassigned here, although Update reads animator one without checking.
    /// </summary>
    public void click()
    {
        if (_animator1 != null)
        {
            _animator1.SetBool("anim", true);
        }
        if (_animator2 != null)
        {
            _animator2.SetBool("anim", true);
        }
    }


}
