/*
 * Moves, scales and rotates the object it sits on in response to FingerGestures touch gestures,
 * and plays that object's animation on tap. Start finds the camera for the UI layer and installs a
 * global touch filter that rejects any touch landing on a UI-layer collider. OnDestroy removes the
 * filter, but only if it is still this instance's filter. Pinch, swipe and drag act only while
 * GameManager.isStaticAnimal is true. Tap is ignored while GameManager._isAnyUIshow is true.
 */
#region

using UnityEngine;

#endregion

public class GestureOperation : MonoBehaviour
{
    /// <summary>
    /// Camera that renders the UI layer. While it is null, the global filter returns false, so
    /// every touch is rejected.
    /// </summary>
    Camera NGUICamera;

    // Use this for initialization
    void Start ()
    {
        // Assigning the global filter makes it apply to all gesture recognizers, not just this
        // object's.
        NGUICamera = UICamera.FindCameraForLayer( LayerMask.NameToLayer( "UI" ) ).camera;
        //Use a global touch filter
        FingerGestures.GlobalTouchFilter = FingerGesturesGlobalFilter;
    }

    // The filter goes with this object, unless another object's filter has taken its place.
    void OnDestroy()
    {
        // The method group is cast to the delegate type so the test is delegate equality. It
        // matches only when this same instance's method is still installed, so a filter installed
        // later by another object stays in place.
        if (FingerGestures.GlobalTouchFilter == (FingerGestures.GlobalTouchFilterDelegate)FingerGesturesGlobalFilter)
            FingerGestures.GlobalTouchFilter = null;
    }
	
	// Update is called once per frame
	void Update ()
    {
	}    

    private void OnPinch(PinchGesture gesture)
    {
        if (GameManager.isStaticAnimal) { 
            // Delta is added to all three axes alike. For example, with a default scale of 1, a
            // scale of 2.5 plus a delta of 0.8 gives 3.3, which the next check clamps back to 3.
            float deltaScale = gesture.Delta;
            gameObject.transform.localScale += Vector3.one * deltaScale;
            // Scale stays uniform, so x is read as the scale for the whole clamp range [default /
            // 2, default * 3].
            float currScale = gameObject.transform.localScale.x;
            if (currScale > GameManager.Animal_Screen_defaultScale * 3f)
            {
                Debug.Log("放大" + Time.deltaTime);
                gameObject.transform.localScale = Vector3.one * GameManager.Animal_Screen_defaultScale*3f;
            }
            if (currScale < GameManager.Animal_Screen_defaultScale / 2f)
            {
                Debug.Log("缩小" + Time.deltaTime);
                gameObject.transform.localScale = Vector3.one * GameManager.Animal_Screen_defaultScale / 2f;
            }
        }
    }

    private void OnSwipe(SwipeGesture gesture)
    {
        if (GameManager.isStaticAnimal)
        {
            Vector2 fingerMove = gesture.Move;
            // Swipe adds the whole gesture move in local units, with no limits, unlike drag.
            gameObject.transform.localPosition += new Vector3(fingerMove.x, fingerMove.y, 0);
        }
    }

    private void OnDrag(DragGesture gesture)
    {
        if (GameManager.isStaticAnimal)
        {
            Vector2 dealta = gesture.DeltaMove;
            // The candidate position is clamped to within 600 units of the default on x and y. For
            // example, with a default x of 0, a current x of 590 and a delta of 30, x becomes 620
            // and is clamped to 600. Only the two-finger branch applies the clamped position.
            float _x = gameObject.transform.localPosition.x + dealta.x;
            float _y = gameObject.transform.localPosition.y + dealta.y;
            float _z = gameObject.transform.localPosition.z;
            if (_x < (GameManager.Animal_Screen_default_x - 600f)) _x = (GameManager.Animal_Screen_default_x - 600f);
            if (_x > (GameManager.Animal_Screen_default_x + 600f)) _x = (GameManager.Animal_Screen_default_x + 600f);
            if (_y < (GameManager.Animal_Screen_default_y - 600f)) _y = (GameManager.Animal_Screen_default_y - 600f);
            if (_y > (GameManager.Animal_Screen_default_y + 600f)) _y = (GameManager.Animal_Screen_default_y + 600f);
            if (FingerGestures.Touches.Count == 1)
            {
                // One finger turns the object about its local Y axis by -0.6 degrees per unit of
                // horizontal drag. A drag of 50 to the right turns it -30 degrees.
                gameObject.transform.Rotate(new Vector3(0f, 1f, 0f), -dealta.x * 0.6f);
            }
            else if (FingerGestures.Touches.Count == 2)
            {
                //在方向为同一方向时才移动
                if (FingerGestures.GetFinger(0).DeltaPosition.x * FingerGestures.GetFinger(1).DeltaPosition.x > 0 ||
                    FingerGestures.GetFinger(0).DeltaPosition.y * FingerGestures.GetFinger(1).DeltaPosition.y > 0)
                {
                    //在两指间的距离同比例(1：2)的情况下才移动
                    Vector2 tempStartPos_00 = FingerGestures.GetFinger(0).StartPosition;
                    Vector2 tempStartPos_01 = FingerGestures.GetFinger(1).StartPosition;
                    Vector2 tempPos_00 = FingerGestures.GetFinger(0).Position;
                    Vector2 tempPos_01 = FingerGestures.GetFinger(1).Position;
                    // For example, a start gap of 200 px lets the move apply while the current gap
                    // is between 100 and 300 px. A pinch that changes the gap more than that does
                    // not pan the object.
                    float tempStartDis = Vector2.Distance(tempStartPos_00, tempStartPos_01);
                    float tempDis = Vector2.Distance(tempPos_00, tempPos_01);
                    if (tempDis <= tempStartDis * 1.5f && tempDis >= tempStartDis * 0.5f)
                    {
                        gameObject.transform.localPosition = new Vector3(_x, _y, _z);
                    }
                }
            }
        }
    }

    private void OnTap(TapGesture gesture)
    {
        if (GameManager._isAnyUIshow) return;
        Ray ray = Camera.main.ScreenPointToRay(gesture.StartPosition);
        RaycastHit ui;
        GameObject hit = null;
        // The tap does not raycast. The "hit" object is taken to be this object's own BoxCollider,
        // or else the first BoxCollider among its children.
        BoxCollider _tempBoxCollider = gameObject.GetComponent<BoxCollider>();
        if (_tempBoxCollider == null) _tempBoxCollider = gameObject.GetComponentInChildren<BoxCollider>();
        hit = _tempBoxCollider.gameObject;
        Debug.Log("hit................................" + hit.tag);
        if (hit.tag.Equals("body"))
        {
            if (GameManager.assetType == AssetType.MAGICDINOSAUR)
            {
                // For the magic dinosaur asset type, the animation is played by the collider's
                // parent, through its MagicDinosaurGameState.
                if (hit.transform.parent != null) hit.transform.parent.GetComponent<MagicDinosaurGameState>().OnPlayAnimation(hit);
            }
            else
            {
                gameObject.GetComponent<GameState>().OnPlayAnimation(gameObject);
                // Tapping the object named "fruitzhengtu" also activates its child
                // "daoju_zhifeiji".
                if (hit.name.Equals("fruitzhengtu")) hit.transform.FindChild("daoju_zhifeiji").gameObject.SetActive(true);
            }
        }
    }
    // This method returns false when the UI has been touched.
    // This will stop gestures when the camera is panning or zooming etc.
    bool FingerGesturesGlobalFilter(int fingerIndex, Vector2 position)
    {

        if (NGUICamera != null)
        {
            Ray ray = NGUICamera.ScreenPointToRay(new Vector3(position.x, position.y, 0));
            // The ray is cast 200 units and tested against the UI layer only. A touch is accepted
            // when it hits nothing there.
            return !Physics.Raycast(ray, 200f, 1 << LayerMask.NameToLayer("UI"));
        }
        else
            return false;
    }
}
