/*
 * Lets touch gestures move a horizontal shelf view and pick scene objects. Start caches a 3D
 * camera, a UI camera and the camera that draws the UI layer, installs a global touch filter and
 * subscribes to open and close shelf messages. Dragging slides the 3D camera within x ±0.6, and
 * releasing eases both cameras back to x 0. A tap raycasts into the scene and passes the hit to
 * the player controller.
 */
using UnityEngine;

public class FigerGestures_event : MonoBehaviour
{
    private Camera m_Camera;
    private UICamera m_UiCamera;
    public float Speed;
    //书架移动的位置
    private float movePosition = 0;
    //方向
    private float direction;

    private Camera NGUICamera;

    private float mlastDownTime;
    private void Start()
    {
        m_Camera = GameObject.Find("3DCamera").GetComponent<Camera>();
        m_UiCamera = GameObject.Find("Camera").GetComponent<UICamera>();
        // The global filter relies on this camera to test whether a touch lands on the UI layer.
        NGUICamera = UICamera.FindCameraForLayer(LayerMask.NameToLayer("UI")).camera;
        FingerGestures.GlobalTouchFilter = FingerGesturesGlobalFilter;

        // Listeners are registered under the enum names as strings, so senders must use the same
        // strings.
        Messenger.AddListener(DefineMessageID.OpenBookShelf.ToString(), OnOpenBookShelf);
        Messenger.AddListener(DefineMessageID.CloseBookShelf.ToString(), OnCloseBookShelf);
    }

    // The filter goes with this scene's object, so the next scene's gestures are not filtered by it.
    private void OnDestroy()
    {
        FingerGestures.GlobalTouchFilter = null;
    }


    public void OnOpenBookShelf()
    {
        //进入到书架页面
        Log.Debug("OnOpenBookShelf");
        // The target x of 0.6 matches the drag clamp's upper limit. The UI camera moves to -710 in
        // its own local units over the same 0.2 seconds.
        TweenPosition.Begin(m_Camera.gameObject, 0.2f, new Vector3(0.6f, m_Camera.transform.localPosition.y, m_Camera.transform.localPosition.z));
        TweenPosition.Begin(m_UiCamera.gameObject, 0.2f, new Vector3(-710, m_UiCamera.transform.localPosition.y, m_UiCamera.transform.localPosition.z));
    }

    public void OnCloseBookShelf()
    {
        //退出书架页面
        TweenPosition.Begin(m_Camera.gameObject, 0.2f, new Vector3(0, m_Camera.transform.localPosition.y, m_Camera.transform.localPosition.z));
        TweenPosition.Begin(m_UiCamera.gameObject, 0.2f, new Vector3(0, m_UiCamera.transform.localPosition.y, m_UiCamera.transform.localPosition.z));
    }

    #region 全局事件过滤：NGUI如果UI层被选中不执行手势事件

    //如果触摸是在UI层执行的就不执行FigerGesturesGlobalFilter这个事件
    private bool FingerGesturesGlobalFilter(int fingerIndex, Vector2 position)
    {
        // While this camera is missing the filter returns false, so no touch gets through.
        if (NGUICamera != null)
        {
            Ray ray = NGUICamera.ScreenPointToRay(new Vector3(position.x, position.y, 0));
            // The ray reaches 200 units and the mask holds only the UI layer. A UI hit returns
            // false and drops the touch, and a miss lets it through.
            return !Physics.Raycast(ray, 200, 1 << LayerMask.NameToLayer("UI"));
        }
        return false;
    }
    #endregion

    private void OnDrag(DragGesture gesture)
    {
        // Drags are ignored while the centre panel is active or GameManager.isHuaHuaTi is set.
        if (SingletonMonoBase<UIParentCenterPanel>.Instance != null && SingletonMonoBase<UIParentCenterPanel>.Instance.isActiveAndEnabled)
        {
            return;
        }

        if (GameManager.isHuaHuaTi)
        {
            return;
        }
        switch (gesture.Phase)
        {
            case ContinuousGesturePhase.Started:
                break;

            case ContinuousGesturePhase.Updated:
                // The horizontal delta is scaled by 0.001, so a 100 unit drag moves the camera 0.1
                // units, opposite to the finger's direction.
                m_Camera.gameObject.transform.Translate(Vector3.left * (gesture.DeltaMove.x * 0.001f));

                // Clamps to [-0.6, 0.6]. For example, x 0.65 snaps back to 0.6.
                if (m_Camera.gameObject.transform.localPosition.x > 0.6f)
                {
                    m_Camera.transform.localPosition = new Vector3(0.6f, m_Camera.transform.localPosition.y, m_Camera.transform.localPosition.z);
                }
                else if (m_Camera.transform.localPosition.x < -0.6f)
                {
                    m_Camera.transform.localPosition = new Vector3(-0.6f, m_Camera.transform.localPosition.y, m_Camera.transform.localPosition.z);
                }

                break;

            case ContinuousGesturePhase.Ended:
                // On release both cameras tween back to x 0, which also leaves any opened shelf
                // position.
                TweenPosition.Begin(m_UiCamera.gameObject, 0.2f, new Vector3(0, m_UiCamera.transform.localPosition.y, m_UiCamera.transform.localPosition.z));
                TweenPosition.Begin(m_Camera.gameObject, 0.2f, new Vector3(0, m_Camera.transform.localPosition.y, m_Camera.transform.localPosition.z));
                break;
        }
    }

    private void OnTap(TapGesture gesture)
    {
        if (SingletonMonoBase<UIParentCenterPanel>.Instance != null && SingletonMonoBase<UIParentCenterPanel>.Instance.isActiveAndEnabled)
        {
            return;
        }

        // A tap is dropped if it comes less than 1 after the last accepted one. The stored time
        // starts at 0, so early taps are dropped too.
        if (gesture.LastTapTime - mlastDownTime < 1)//一秒内不能现实模型
        {
            return;
        }
        mlastDownTime = gesture.LastTapTime;
        Constants.isDrag = false;

        // The ray uses Camera.main and the first touch's position, not the gesture's own position.
        Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);//先从点击的屏幕的坐标向摄像机画一条射线，也可以从2d屏幕坐标到3D场景中

        RaycastHit hit;
        // This raycast has no layer mask or distance limit, so the nearest collider of any kind
        // counts.
        if (Physics.Raycast(ray, out hit))
        {
            SingletonMonoBase<PlayerController>.Instance.OnPlayAnimal(hit);
            Log.Debug("OnTap------------------> " + hit.collider.tag);
        }
        else  // 看看烤烤匿有没有出现，如果出现了就消失
            if (SingletonMonoBase<PlayerController>.Instance != null && SingletonMonoBase<PlayerController>.Instance.daojuKaoKaoNi != null)
            {
                // On a miss, if daojuKaoKaoNi exists, the "daiji" animation plays and then that
                // object is destroyed.
                SingletonMonoBase<PlayAnimal>.Instance.playClickAnimal("daiji");
                Destroy(SingletonMonoBase<PlayerController>.Instance.daojuKaoKaoNi);
            }
    }
    public void MoveFinish()
    {      

        TweenPosition.Begin(m_UiCamera.gameObject, 0.1f, new Vector3(direction, 0, 0));
    }


    void OnSwipe(SwipeGesture getsture)
    {
        if(getsture.Direction.ToString().Equals("Right"))
        {          
            
        }

    }


}
