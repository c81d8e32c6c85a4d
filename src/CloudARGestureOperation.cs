/*
 * Lets the user scale, rotate and move this object with touch gestures while keeping touches on
 * the UI away from it. Start finds the NGUI camera on layer 5 and installs a global filter that
 * rejects touches whose ray hits a collider on the "UI" layer. OnPinch scales the object within
 * fixed limits. OnDrag rotates it with one finger or moves it with two, and OnTap broadcasts a
 * message when a "body" collider is tapped.
 */
using UnityEngine;

public class CloudARGestureOperation : MonoBehaviour {


    private Camera NGUICamera;

    public bool Pinching { get; set; }
	
	void Start () {

        NGUICamera = UICamera.FindCameraForLayer(5).camera;

        FingerGestures.GlobalTouchFilter = new FingerGestures.GlobalTouchFilterDelegate(FingerGesturesGlobalFilter);

	  }

    // The filter goes with this object, unless another object's filter has taken its place.
    void OnDestroy()
    {
        if (FingerGestures.GlobalTouchFilter == new FingerGestures.GlobalTouchFilterDelegate(FingerGesturesGlobalFilter))
            FingerGestures.GlobalTouchFilter = null;
    }

    /// <summary>
    /// Returning false drops the touch for every gesture, so with no NGUI camera no touch gets
    /// through.
    /// </summary>
    private bool FingerGesturesGlobalFilter(int fingerIndex, Vector2 position)
    {
        if (NGUICamera != null)
        {
            Ray ray = NGUICamera.ScreenPointToRay(new Vector3(position.x,position.y,0));

            //3D碰撞过滤
            if (Physics.Raycast(ray, 200, 1 << LayerMask.NameToLayer("UI")))
            {
                return false;
            }
            return true;
        }
        return false;
        
    }

    void OnPinch(PinchGesture gesture)
    {
        // Pinching gates the Updated phase so scaling only runs after a Started phase has been
        // seen.
        if (gesture.Phase == ContinuousGesturePhase.Started)
        {
            Pinching = true;
            return;
        }
        else if (gesture.Phase == ContinuousGesturePhase.Updated)
        {
            if (Pinching)
            {
                float gestureScreenWidth = 1.8f;
                float gestureScreenMin = 0.2f;
                // A Delta of 40 adds 0.1 to every axis; from 1.75 that gives 1.85, which the check
                // below clamps to 1.8.
                float scaleFactor = gesture.Delta / 400;

                gameObject.transform.localScale += Vector3.one * scaleFactor;

                // Only x is checked, and clamping resets all three axes to the same value.
                float scale = gameObject.transform.localScale.x;
                if (scale >= gestureScreenWidth)
                {
                    gameObject.transform.localScale = Vector3.one * gestureScreenWidth;
                }
                else if (scale <= gestureScreenMin) {
                    gameObject.transform.localScale = Vector3.one * gestureScreenMin;
                
                }
            }
        }
        else
        {
            if (Pinching)
            {
                Pinching = false;
                return;
            }
        }
    }

    void OnDrag(DragGesture gesture)
    {  

        Vector2 gestureVec2 = gesture.DeltaMove;//移动的方向趋势

        // A DeltaMove of (50, 0) moves x by 0.5; the checks below keep x and y within 1 unit of
        // the GameManager default position.
        float x = gameObject.transform.localPosition.x + gestureVec2.x * 0.01f;
        float y = gameObject.transform.localPosition.y + gestureVec2.y * 0.01f;
        float z = gameObject.transform.localPosition.z;


        if (x < GameManager.Animal_Screen_default_x - 1.0f)
        {
            x = GameManager.Animal_Screen_default_x - 1.0f;
        }
        if (x > GameManager.Animal_Screen_default_x + 1.0f)
        {
            x = GameManager.Animal_Screen_default_x + 1.0f;
        }

        if (y < GameManager.Animal_Screen_default_y - 1.0f)
        {
            y = GameManager.Animal_Screen_default_y - 1.0f;
        }
        if (y > GameManager.Animal_Screen_default_y + 1.0f)
        {
            y = GameManager.Animal_Screen_default_y + 1.0f;
        }

        //旋转
        if (FingerGestures.Touches.Count == 1)
        {
            // Rotate uses local space by default, so a horizontal drag of 10 pixels turns the
            // object -6 degrees about its own up axis.
            gameObject.transform.Rotate(new Vector3(0, 1f, 0), -gestureVec2.x * 0.6f);
        }
        else if (FingerGestures.Touches.Count == 2)
        {
            //移动
            if (FingerGestures.GetFinger(0).DeltaPosition.x * FingerGestures.GetFinger(1).DeltaPosition.x > 0 ||
                FingerGestures.GetFinger(0).DeltaPosition.y * FingerGestures.GetFinger(1).DeltaPosition.y > 0)//判断平移
            {
                var StartPos0 = FingerGestures.GetFinger(0).StartPosition;
                var StartPos1 = FingerGestures.GetFinger(1).StartPosition;

                var CurrentPos0 = FingerGestures.GetFinger(0).Position;
                var CurrentPos1 = FingerGestures.GetFinger(1).Position;

                float StartDistance = Vector2.Distance(StartPos0, StartPos1);
                float CurrentDistance = Vector2.Distance(CurrentPos0, CurrentPos1);

                // With the fingers 200 pixels apart at the start, movement is allowed only while
                // they stay 100 to 300 pixels apart, so a pinch is not also treated as a move.
                if (CurrentDistance <= StartDistance * 1.5f && CurrentDistance >= StartDistance * 0.5f)
                {
                    gameObject.transform.localPosition = new Vector3(x, y, z);
                }
            }
        }
    }

    void OnTap(TapGesture gesture)
    {
        // Uses the main camera, not the NGUI one, because the tap targets 3D scene objects.
        Ray ray = Camera.main.ScreenPointToRay(gesture.StartPosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            GameObject selectedAnimal = hit.collider.gameObject;
            Debug.Log("tag................................" + selectedAnimal.tag);

            if (selectedAnimal.tag.Equals("body"))
            {
                 Messenger.Broadcast<GameObject>(DefineMessageID.PlayAnimator.ToString(), selectedAnimal);
            }
        }
        else
        {
            Debug.Log("ray null................................");
        }
    }
}
