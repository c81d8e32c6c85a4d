/*
 * Lets touch gestures scale, move, spin and tap the object this component sits on. Scaling and
 * moving only happen while GameManager.isStaticAnimal is set. Start installs a global
 * FingerGestures filter that drops touches over UI-layer colliders, and OnDestroy removes it
 * again. Pinch keeps the uniform scale within 0.5–1.8, and swipe or two-finger drag keep the local
 * position within x −0.3..0.3 and y −0.9..0.6. Tap hands off to a game-state component chosen by
 * the object's fruit type.
 */
using UnityEngine;
public class MagicFruitsEnglishGestureOperation : MonoBehaviour
{
	private Camera NGUICamera;

	void Start()
	{
        NGUICamera = UICamera.FindCameraForLayer(5).camera;
		FingerGestures.GlobalTouchFilter = FingerGesturesGlobalFilter;
	}

	// The filter goes with this object, unless another object's filter has taken its place.
	void OnDestroy()
	{
		// Delegate equality compares both method and target instance, so a filter installed by
		// another instance of this component does not match here.
		if (FingerGestures.GlobalTouchFilter == (FingerGestures.GlobalTouchFilterDelegate)FingerGesturesGlobalFilter)
			FingerGestures.GlobalTouchFilter = null;
	}

    void Update()
    {

    }

	#region 手势
	//pinch               缩放
	//swipe               移动

	void OnPinch(PinchGesture gesture)
	{
		if (GameManager.isStaticAnimal)
		{
            float max = 1.8f, min = 0.5f;
			// The pinch delta is divided by 200. A delta of 40 adds 0.2 to each axis, so a scale
			// of 1.7 becomes 1.9 and is then clamped to 1.8.
			float size = gesture.Delta / 200;
			gameObject.transform.localScale += Vector3.one * size;

			float num = gameObject.transform.localScale.x;
			if (num >= max)
			{
				gameObject.transform.localScale = Vector3.one * max;
			}
			if (num <= min)
			{
				gameObject.transform.localScale = Vector3.one * min;
			}
		}
	}

	void OnSwipe(SwipeGesture gesture)
	{
		if (GameManager.isStaticAnimal)
		{
            // Swipe movement is divided by 200 and then clamped. Moving (60, −300) from (0.1, 0)
            // gives (0.4, −1.5), which is stored as (0.3, −0.9).
            Vector2 m = gesture.Move / 200;
            Vector3 p = gameObject.transform.localPosition + new Vector3(m.x, m.y, 0);
            gameObject.transform.localPosition = new Vector3(Mathf.Clamp(p.x, -0.3f, 0.3f), Mathf.Clamp(p.y, -0.9f, 0.6f), p.z);
		}
		
	}

	private void OnDrag(DragGesture gesture)
	{
		if (GameManager.isStaticAnimal)
		{
            float maxX = 0.3f, minX = -0.3F, maxY = 0.6f, minY = -0.9f;
            Vector2 deltaMove = gesture.DeltaMove;
            // The clamped target position is computed up front but only applied in the two-finger
            // branch; a single finger rotates instead.
            float x = gameObject.transform.localPosition.x + deltaMove.x / 200;
            float y = gameObject.transform.localPosition.y + deltaMove.y / 200;
            float z = gameObject.transform.localPosition.z;

            if (x < minX) { x = minX; }
            if (x > maxX) { x = maxX; }
            if (y < minY) { y = minY; }
            if (y > maxY) { y = maxY; }
			//单指
			if (FingerGestures.Touches.Count == 1)
			{
                gameObject.transform.Rotate(new Vector3(0, 1, 0), -deltaMove.x * 0.6f);
			}
			//双指
			else if(FingerGestures.Touches.Count == 2)
			{
				// Two fingers count as a pan only when they move the same way on at least one
				// axis, so that the product of their deltas is positive. Their spacing must also
				// stay within 0.5–1.5 times the starting spacing, so a pinch does not also move
				// the object.
				if ((FingerGestures.GetFinger(0).DeltaPosition.x * FingerGestures.GetFinger(1).DeltaPosition.x > 0) || 
					(FingerGestures.GetFinger(0).DeltaPosition.y * FingerGestures.GetFinger(1).DeltaPosition.y > 0))
				{
					Vector2 firstFingerStartP = FingerGestures.GetFinger(0).StartPosition;
					Vector2 secondFingerStartP = FingerGestures.GetFinger(1).StartPosition;
					Vector2 firstFingerEndP = FingerGestures.GetFinger(0).Position;
					Vector2 secondFingerEndP = FingerGestures.GetFinger(1).Position;
					float startDistance = Vector2.Distance(firstFingerStartP, secondFingerStartP);
					float endDistance = Vector2.Distance(firstFingerEndP, secondFingerEndP);
					if (endDistance <= (startDistance * 1.5F) && endDistance >= (startDistance * 0.5F))
					{
                        gameObject.transform.localPosition = new Vector3(x, y, z);
					}
				}
			}
		}
	}

	private void OnTap(TapGesture gesture)
	{
		if (GameManager._isAnyUIshow)
			return;
		// Assumes a BoxCollider exists on this object or a child. Scene objects take their
		// SceneGameState from the collider's object, while other types look on this object.
		BoxCollider box = gameObject.GetComponent<BoxCollider>();
		if (box == null)
		{
			box = gameObject.GetComponentInChildren<BoxCollider>();
		}
		GameObject go = box.gameObject;
        string type = NameUtils.getFruitsType(gameObject.name);
		switch (type)
		{
			case "Abc":
				AbcGameState abcGame = gameObject.GetComponent<AbcGameState>();
				if (abcGame != null)
				{
					abcGame.OnPlayAnimation(gameObject);
				}
				break;
			case "Number":
				NumberGameState numGame = gameObject.GetComponent<NumberGameState>();
				if (numGame != null)
				{
					numGame.OnPlayAnimation(gameObject);
				}
				break;
			case "Scene":
				SceneGameState sceGame = go.GetComponent<SceneGameState>();
				sceGame.OnplaySceneGameState();
				break;
			default:
				MagicFruitsEnglishGameState state = gameObject.GetComponent<MagicFruitsEnglishGameState>();
				if (state != null)
				{
					state.OnPlayAnimation(gameObject);
				}
				break;
		}
	}
	#endregion

	/// <summary>
	/// Returns true only when a ray from the NGUI camera through the touch point hits nothing on
	/// the UI layer within 200 units. With no camera found, every touch returns false.
	/// </summary>
	private bool FingerGesturesGlobalFilter(int fingerIndex, Vector2 position)
	{
		if (NGUICamera != null)
		{
			Ray ray = NGUICamera.ScreenPointToRay(new Vector3(position.x, position.y, 0));
			return !Physics.Raycast(ray, 200f, 1 << LayerMask.NameToLayer("UI"));
		}
		return false;
	}
}
