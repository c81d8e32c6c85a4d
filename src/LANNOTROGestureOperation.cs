/*
 * Handles gestures on the model currently held by LANNOTROGameManager. A pinch scales the model
 * relative to ModelStartScale between half and double, times DefaultScale. A one-finger drag spins
 * it about its y axis. While the target is lost, a drag computes a new position, clamps it to the
 * screen, and applies it only for a two-finger drag that keeps its spread.
 */
using UnityEngine;

public class LANNOTROGestureOperation : MonoBehaviour
{
	/// <summary>
	/// Zero means the size has not been read yet. It is cached from Screen on first access.
	/// </summary>
	private int _screenWidth = 0;
	private int _screenHeight = 0;
	
	public int ScreenWidth
	{
		get {
			if(_screenWidth == 0)
			{
				_screenWidth = Screen.width;
			}
			
			return _screenWidth;
		}
	}
	
	public int ScreenHeight
	{
		get {
			if(_screenHeight == 0)
			{
				_screenHeight = Screen.height;
			}
			
			return _screenHeight;
		}
	}

	/// <summary>
	/// 模型默认大小，便于后面手势放大缩小
	/// </summary>
	public float DefaultScale = 1f;

	void OnPinch (PinchGesture gesture)
	{
		GameObject __model = LANNOTROGameManager.Instance.GetCurrentModel();
		if(__model == null)
		{
			return;
		}

		//缩放相关
		float __dis = gesture.Delta;
		// Each unit of pinch delta adds 1% of the start scale. For example, with start (1,1,1) and
		// delta 10, the scale grows by 0.1 per axis.
		__model.transform.localScale += LANNOTROGameManager.Instance.ModelStartScale*__dis*0.01f;

		
		float tcY = __model.transform.localScale.y;
		// Only the Y component is checked; if it leaves half to double start scale times DefaultScale, the scale is
		// clamped to start scale times that limit.
		if(tcY > LANNOTROGameManager.Instance.ModelStartScale.y*DefaultScale*2)
		{
			__model.transform.localScale = LANNOTROGameManager.Instance.ModelStartScale*DefaultScale*2;
		}
		else if(tcY < LANNOTROGameManager.Instance.ModelStartScale.y*DefaultScale/2)
		{
			__model.transform.localScale = LANNOTROGameManager.Instance.ModelStartScale*DefaultScale/2;
		}
	}
	
	void OnSwipe (SwipeGesture gesture)
	{
		MyDebug.Log("........");
	}

	void OnDrag (DragGesture gesture)
	{
		GameObject __model = LANNOTROGameManager.Instance.GetCurrentModel();
		if(__model == null)
		{
			return;
		}

		Vector2 __fBaseDist = gesture.DeltaMove;
		
		//判断是否单点动作
		if(FingerGestures.Touches.Count == 1)
		{
			// Rotates 0.6° per pixel about the local y axis, and dragging right gives a negative
			// angle.
			__model.transform.Rotate(new Vector3(0, 1f, 0), -__fBaseDist.x*0.6f);
		}

		// Moving the model by drag is allowed only while the target is lost.
		if(LANNOTROGameManager.Instance.IsTargetLost == false)
		{
			return;
		}

		// The x direction is inverted for static models. Each pixel moves the model 0.005 units.
		float tcIsStatic = LANNOTROGameManager.Instance.GetCurrentConfigure().IsStatic==true?-__fBaseDist.x:__fBaseDist.x;
		float tcX = __model.transform.localPosition.x + tcIsStatic*-0.005f;
		float tcY = __model.transform.localPosition.y + __fBaseDist.y*0.005f;					//y 是往上为正，往下为负
        Vector3 __tempScreenPoint = Camera.main.WorldToScreenPoint(new Vector3(tcX, tcY, 0));
		
		//判断屏幕坐标越界
		if(__tempScreenPoint.x < 0)
		{
            __tempScreenPoint.x = 0;
        }
		
		if(__tempScreenPoint.x > ScreenWidth)
		{
            __tempScreenPoint.x = ScreenWidth;
        }
		
		if(__tempScreenPoint.y < 0)
		{
            __tempScreenPoint.y = 0;
        }
		
		// The two-finger move sits on the else of this check, so it runs only when the point was
		// not above the top of the screen.
		if(__tempScreenPoint.y > ScreenHeight)
		{
            __tempScreenPoint.y = ScreenHeight;
        }
		else if(FingerGestures.Touches.Count == 2)
		{
			// Both fingers must move the same way on x or on y, which makes the product of their
			// deltas positive.
			if(FingerGestures.GetFinger(0).DeltaPosition.x*FingerGestures.GetFinger(1).DeltaPosition.x > 0 || FingerGestures.GetFinger(0).DeltaPosition.y*FingerGestures.GetFinger(1).DeltaPosition.y > 0)
			{
                Vector2 __vFirst = FingerGestures.GetFinger(0).StartPosition;
                Vector2 __vSecond = FingerGestures.GetFinger(1).StartPosition;
                Vector2 __vFirstNew = FingerGestures.GetFinger(0).Position;
                Vector2 __vSecondNew = FingerGestures.GetFinger(1).Position;

				//判断
                float __fDisPrev = Vector2.Distance(__vFirst, __vSecond);
                float __fDisCurrent = Vector2.Distance(__vFirstNew, __vSecondNew);
                // The current spread must stay within 0.5–1.5 of the starting spread. A 200 px
                // start accepts 100–300 px.
                if (__fDisCurrent <= __fDisPrev*1.5f&&__fDisCurrent >= __fDisPrev*0.5f)
                {
                    Vector3 __v3TempWorldPoint = Camera.main.ScreenToWorldPoint(__tempScreenPoint);
                    __model.transform.position = new Vector3(__v3TempWorldPoint.x, __v3TempWorldPoint.y, 0);
                }
			}
        }
	}

	void OnTap (TapGesture gesture)
	{
    }
}
