/*
 * Lets the user scale, move and rotate the object it is attached to through FingerGestures pinch,
 * swipe and drag events, but only while RainyDropGameManager.isStaticAnimal is true. Scale is kept
 * between 0.001 and 18. Position is kept between -3 and 3 on x and between -9 and 6 on y, with
 * screen pixels turned into local units by dividing by 200. Taps are handled whatever the flag is:
 * a ray is cast from the main camera, and the hit collider's tag decides whether the video pauses
 * or resumes.
 */
using UnityEngine;

public class RainDropGestureOperation : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void OnPinch(PinchGesture gesture)
    {
        if (RainyDropGameManager.Inst.isStaticAnimal)
        {
            /* 缩放倍数大小 */
            float num = 18.0f;

            /* 最小倍数 */
            float minNum = 0.001f;
            // A Delta of 100 adds 0.5 to each axis, so scale 1 becomes 1.5; a negative Delta
            // shrinks the object.
            float zoomNum = gesture.Delta / 200;
            gameObject.transform.localScale += new Vector3(zoomNum, zoomNum, zoomNum);
            // Only x is checked, which holds while the scale stays uniform.
            float s = gameObject.transform.localScale.x;

            // The clamp is applied after the change. For example, 17.8 plus 0.5 gives 18.3, which
            // is set back to 18.
            if (s >= num)
            {
                gameObject.transform.localScale = new Vector3(num, num, num);
            }
            else if (s <= minNum)
            {
                gameObject.transform.localScale = new Vector3(minNum, minNum, minNum);
            }
          
        }
      
        
    }

    void OnSwipe(SwipeGesture gesture)
    {
        if (RainyDropGameManager.Inst.isStaticAnimal)
        {
            // Swipe moves the model as drag does: 1/200 local unit per pixel, within the same limits.
            Vector3 p = gameObject.transform.localPosition + new Vector3(gesture.Move.x / 200, gesture.Move.y / 200, 0);
            gameObject.transform.localPosition = new Vector3(Mathf.Clamp(p.x, -3.0f, 3.0f), Mathf.Clamp(p.y, -9.0f, 6f), p.z);
        }
       
    }

    void OnDrag(DragGesture gesture)
    {
       

        
        if (RainyDropGameManager.Inst.isStaticAnimal)
        {
            /* 右边位置限制 */
            float num1 = 3.0f;

            /* 左边位置限制 */
            float num2 = -3.0f;

            /* 上方位置限制 */
            float num3 = 6f;

            /* 下方位置限制 */
            float num4 = -9.0f;

            Vector2 move = gesture.DeltaMove;


            // The target position is computed and clamped here, but it is applied only in the
            // two-finger branch; a one-finger drag rotates instead.
            float fX = gameObject.transform.localPosition.x + (move.x / 200);
            float fY = gameObject.transform.localPosition.y + (move.y / 200);
            float fZ = gameObject.transform.localPosition.z;

            Debug.Log(fX + "---" + fY);

            if (fX < num2)
            {
                fX = num2;
            }
            if (fX > num1)
            {
                fX = num1;
            }

            if (fY < num4)
            {
                fY = num4;
            }
            if (fY > num3)
            {
                fY = num3;
            }
             
            if (FingerGestures.Touches.Count == 1) //单点触摸 旋转
            {

                // Rotates about the object's own x axis by -0.6 degrees per pixel of horizontal
                // move, so a 50-pixel drag to the right turns it -30 degrees.
                gameObject.transform.Rotate(new Vector3(1, 0, 0), -move.x * 0.6f);
            }
            else if (FingerGestures.Touches.Count == 2) //双点触摸 移动
            {
                /*
                 两个手指的移动方向.
                 如果方向是一致的移动模型
                */
                if ((FingerGestures.GetFinger(0).DeltaPosition.x * FingerGestures.GetFinger(1).DeltaPosition.x) > 0 || (FingerGestures.GetFinger(0).DeltaPosition.y * FingerGestures.GetFinger(1).DeltaPosition.y) > 0)
                {

                    /* 两个手指的起点位置 */
                    Vector2 startFinger0 = FingerGestures.GetFinger(0).StartPosition;
                    Vector2 startFinger1 = FingerGestures.GetFinger(1).StartPosition;


                    /* 两个手指现在的位置 */
                    Vector2 curFinger0 = FingerGestures.GetFinger(0).Position;
                    Vector2 curFinger1 = FingerGestures.GetFinger(1).Position;

                    // The fingers must move the same way on at least one axis, and their spread
                    // must stay within half to one and a half times its starting value, so a pinch
                    // does not also move the model.
                    float startDistance = Vector2.Distance(startFinger0, startFinger1);
                    float curDistance = Vector2.Distance(curFinger0, curFinger1);

                    /*
                     两个手指的现在的距离, 不能差于原来的两个手指的距离的一半 和 倍数
                     
                     */

                    if (curDistance <= (startDistance * 1.5f) && curDistance >= (startDistance * 0.5f))
                    {

                        // For example, with fingers that started 200 pixels apart, the model moves
                        // only while they are 100 to 300 pixels apart.
                        gameObject.transform.localPosition = new Vector3(fX, fY, fZ);

                    }
                }

            }

        }



    }

    void OnTap(TapGesture gesture)
    {
       Ray ray;

       RaycastHit _hit;
       RainDropVideoController controller=FindObjectOfType<RainDropVideoController>() ;
       // The ray starts from the tap's start point and hits only colliders. The controller is
       // found only while its object is active.
       ray = Camera.main.ScreenPointToRay(gesture.StartPosition);
       if (Physics.Raycast(ray, out _hit))
       {
         
           GameObject tapGo = _hit.collider.gameObject;
           if (controller != null)
           {
               // A pauseBtn tag pauses, a frame tag resumes, and any other tag is ignored.
               if (tapGo.tag.Equals("pauseBtn"))
               {
                   controller.PuaseVideo();
               }else if (tapGo.tag.Equals("frame"))
               {
                   controller.PlayContinues();
               }
           }
       }
    }

}
