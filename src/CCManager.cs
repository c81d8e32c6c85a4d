/*
 * Drives a model's Animator and its touch handling. Update keeps the speak flag in step with
 * GameManager.isPlayingJieShao and, after ten seconds, calls playAnim, which cycles through three
 * animations and clears each one after a second in a coroutine. The isPlayingAnim flag they share
 * stops Update from restoring the speak flag while one of those animations runs. The pinch, drag
 * and tap handlers scale, rotate or move the model within bounds centred on its starting position,
 * or start an animation when a collider tagged body is tapped.
 */
using UnityEngine;
using System.Collections;
using System;
using DG.Tweening;
using System.Collections.Generic;

/// <summary>
/// 恐龙模型控制脚本
/// </summary>
public class CCManager : MonoBehaviour
{

    public const String ANIM_PLANE = "plane";
    public const String ANIM_RUN = "run";
    public const String ANIM_CIRCLE = "circle";
    public const String ANIM_SPEAK = "speak";

    public Animator _animator;
    private float defaultScale;
    private float defaultX;
    private float defaultY;

    private int _animIndex;

    private bool isPlayingAnim;

    private float playAnimTimeDelta;

    private float MAX_X = 600;
    private float MAX_Y = 900;

    void Start()
    {
        //关闭脚本
        GestureOperation gesture = GetComponent<GestureOperation>();
        if (gesture != null)
        {
            Destroy(gesture);
        }

        // Fixed reference scale rather than the transform's own, so pinching is held between 150
        // (500 × 0.3) and 1500 (500 × 3).
        defaultScale = 500;

        // The starting local position is the centre of the drag bounds used in OnDrag.
        defaultX = this.transform.localPosition.x;
        defaultY = this.transform.localPosition.y;
    }

    void Update()
    {
        // Skipped while a triggered animation runs, since playAnim has just set speak to false.
        if (_animator.GetBool(ANIM_SPEAK) != GameManager.isPlayingJieShao && !isPlayingAnim)
        {
            _animator.SetBool(ANIM_SPEAK, GameManager.isPlayingJieShao);
        }
        playAnimTimeDelta += Time.deltaTime;
        if (playAnimTimeDelta > 10)
        {
            // If any UI is showing, playAnim returns before resetting the timer, so it is retried
            // every frame until the UI closes.
            playAnim();
        }
    }

    void OnPinch(PinchGesture gesture)
    {
        if (!GameManager.isStaticAnimal)
        {
            return;
        }
        float factor = gesture.Delta;
        // The pinch delta is added equally to all three axes, so the scale stays uniform.
        this.transform.localScale += Vector3.one * factor;
        Debug.Log("cc_scale:" + this.transform.localScale + "----" + factor);
        float scale = this.transform.localScale.x;
        if (scale > defaultScale * 3)
        {
            this.transform.localScale = Vector3.one * defaultScale * 3;
        }
        else if (scale < defaultScale * 0.3f)
        {
            this.transform.localScale = Vector3.one * defaultScale * 0.3f;
        }
    }

    void OnSwipe(SwipeGesture gesture)
    {
        Vector2 moveDelta = gesture.Move;
        this.transform.localPosition += new Vector3(moveDelta.x, moveDelta.y, 0);

    }

    void OnDrag(DragGesture gesture)
    {
        if (!GameManager.isStaticAnimal)
        {
            return;
        }
        Vector2 moveDelta = gesture.DeltaMove;
        float x = gameObject.transform.localPosition.x + moveDelta.x;
        float y = gameObject.transform.localPosition.y + moveDelta.y;
        float z = gameObject.transform.localPosition.z;
        // Keeps x within defaultX ± 600; y below is kept within ± 600 as well.
        if (x < defaultX - MAX_X)
        {
            x = defaultX - MAX_X;
        }
        if (x > defaultX + MAX_X)
        {
            x = defaultX + MAX_X;
        }
        if (y < defaultY - 600)
        {
            y = defaultY - 600;
        }
        if (y > defaultY + 600)
        {
            y = defaultY + 600;
        }
        if (FingerGestures.Touches.Count == 1)
        {//单指拖拽选择旋转动作
            // Rotates about the local Y axis by 0.6 degrees per unit of horizontal drag, opposite
            // to the drag direction.
            gameObject.transform.Rotate(new Vector3(0, 1, 0), -moveDelta.x * 0.6f);
        }
        else if (FingerGestures.Touches.Count == 2)
        {//两指拖拽选择 move动作
            if (FingerGestures.GetFinger(0).DeltaPosition.x * FingerGestures.GetFinger(1).DeltaPosition.x > 0 ||
                FingerGestures.GetFinger(0).DeltaPosition.y * FingerGestures.GetFinger(1).DeltaPosition.y > 0)
            {
                //当在两个手指在屏幕上滑动的方向相同的的时候进行移动的操作
                Vector2 startPostion1 = FingerGestures.GetFinger(0).StartPosition;
                Vector2 startPostion2 = FingerGestures.GetFinger(1).StartPosition;
                Vector2 currentPostion1 = FingerGestures.GetFinger(0).Position;
                Vector2 currentPostion2 = FingerGestures.GetFinger(1).Position;
                float distant1 = Vector2.Distance(startPostion1, startPostion2);
                float distant2 = Vector2.Distance(currentPostion1, currentPostion2);
                //两个手指移动时的大小不能相差太大
                if (distant2 <= distant1 * 1.5f && distant2 >= distant1 * 0.5f)
                {
                    gameObject.transform.localPosition = new Vector3(x, y, z);
                }
            }
        }
    }

    void playAnim()
    {
        if (UIManager.getInstance().isShowAnyUI())
        {
            return;
        }
        String animName = ANIM_RUN;
        playAnimTimeDelta = 0;
        // Incremented before the switch, so the first call plays plane, then circle, then run,
        // repeating.
        _animIndex++;
        _animator.SetBool(ANIM_SPEAK, false);
        isPlayingAnim = true;
        switch (_animIndex % 3)
        {
            case 0:
                animName = CCManager.ANIM_RUN;
                break;
            case 1:
                animName = CCManager.ANIM_PLANE;
                audio.clip = Resources.Load("sounds/audio/zhifeiji", typeof(AudioClip)) as AudioClip;
                audio.Play();
                break;
            case 2:
                animName = CCManager.ANIM_CIRCLE;
                break;
        }
        _animator.SetBool(animName, true);
        // The coroutine clears this animation's flag and isPlayingAnim after one second.
        StartCoroutine(setBoolFalse(_animator, animName));
    }

    /// <summary>
    /// 点击
    /// </summary>
    /// <param name="gesture"></param>
    void OnTap(TapGesture gesture)
    {
        if (UIManager.getInstance().isShowAnyUI())
        {
            return;
        }
        Ray ray = Camera.main.ScreenPointToRay(gesture.Position);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            GameObject obj = hit.collider.gameObject;
            // Only colliders tagged "body" start an animation; taps on anything else are ignored.
            if (obj.tag.Equals("body"))
            {
                playAnim();
            }
        }
    }

    private IEnumerator setBoolFalse(Animator animator, string animName)
    {
        yield return new WaitForSeconds(1.0f);

        animator.SetBool(animName, false);
        isPlayingAnim = false;

    }
}
