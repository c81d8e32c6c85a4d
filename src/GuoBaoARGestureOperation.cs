/*
 * Lets touch gestures manipulate this object's model: a pinch scales it, a drag spins or moves it,
 * and a tap picks a collider and triggers a response. Each handler works directly on the object's
 * own transform, within hard-coded scale and position bounds. A tap raycasts from the main camera,
 * falls back to the object's own BoxCollider, and then routes by the chosen object's tag, or by
 * this object's name, to the state, video or guide components.
 */
using UnityEngine;
using System;
using DG.Tweening;

public class GuoBaoARGestureOperation : MonoBehaviour
{
	private UILabel _scale;
	private UILabel _positionx, _positiony, _positionz;
	private UILabel _rotation;
	private UILabel _objName;
	private UILabel _isstatic;
	private UIButton _save;
	private UIButton _updatedata, _updatedataStatic;
	private Camera NGUICamera;
	
	/// <summary>
	/// Returns true only when a UI camera exists and a 200-unit ray from the touch hits no collider
	/// on the UI layer, so touches over the interface can be told apart from touches on the scene.
	/// </summary>
	private bool FingerGesturesGlobalFilter(int fingerIndex, Vector2 position)
	{
		if(NGUICamera!=null)
		{
			Ray ray = NGUICamera.ScreenPointToRay(new Vector3(position.x,position.y,0));
			return !Physics.Raycast(ray, 200,1<<LayerMask.NameToLayer("UI"));
		}
		return false;
	}

	void Start ()
	{
		NGUICamera=UICamera.FindCameraForLayer(5).camera;
	}
	
	private void OnPinch(PinchGesture gesture)
	{
		float max=4.8f;
		float mini=0.1f;
		// The pinch delta is divided by 1000 and added to every axis, and only the x component
		// decides the clamp. For example, a delta of 200 takes a scale of 4.7 to 4.9, which is
		// then reset to 4.8.
		float pinchChange=gesture.Delta/1000f;
		gameObject.transform.localScale+= Vector3.one*pinchChange;
		float temp=gameObject.transform.localScale.x;
		if(temp>=max)
		{
			gameObject.transform.localScale=Vector3.one*max;
		}else if(temp<=mini)
		{
			gameObject.transform.localScale=Vector3.one*mini;
		}
	}

	private void OnDrag(DragGesture gesture)
	{
		float maxX=3f;
		float miniX=-3f;
		float maxY=6f;
		float miniY=-9f;
		float maxZ=6f;
		float miniZ=-9f;

		// A horizontal swipe always feeds x, while a vertical swipe feeds y for static animals and
		// z otherwise, at 1/1000 of the pixel delta. Each axis is then clamped, with x kept within
		// -3..3 and y and z within -9..6.
		Vector2 tempPosition=gesture.DeltaMove;
		float addPositionX =gameObject.transform.localPosition.x+ tempPosition.x/1000f;
		float addPositionY = 0;
		float addPositionZ = 0;
		if(GuoBaoARGameResourcesManager.isStaticAnimal)
		{
			addPositionY = gameObject.transform.localPosition.y+ tempPosition.y/1000f;
			addPositionZ = gameObject.transform.localPosition.z;
		}else{
			addPositionY = gameObject.transform.localPosition.y;
			addPositionZ = gameObject.transform.localPosition.z+ tempPosition.y/1000f;
		}
		if(addPositionX<miniX)
		{
			addPositionX=miniX;
		}
		if(addPositionX>maxX)
		{
			addPositionX=maxX;
		}
		if(addPositionY<miniY)
		{
			addPositionY=miniY;
		}
		if(addPositionY>maxY)
		{
			addPositionY=maxY;
		}
		if(addPositionZ<miniZ)
		{
			addPositionZ=miniZ;
		}
		if(addPositionZ>maxZ)
		{
			addPositionZ=maxZ;
		}
		// One finger only spins the model around its local up axis, by -0.1 degrees per pixel of
		// horizontal movement. The clamped position is applied only in the two-finger case.
		if ( FingerGestures.Touches.Count == 1 )
		{
			gameObject.transform.Rotate(new Vector3(0,1,0),-tempPosition.x*0.1f);
		}else if(FingerGestures.Touches.Count == 2)
		{
			// Both fingers must move the same way on at least one axis, and their spacing must
			// stay within 0.5 to 1.5 times the starting spacing, so a pinch does not also pan. For
			// example, a start of 100 and a current 160 exceeds 150 and leaves the position
			// unchanged.
			if( FingerGestures.GetFinger(0).DeltaPosition.x * FingerGestures.GetFinger(1).DeltaPosition.x > 0f ||  
			   FingerGestures.GetFinger(0).DeltaPosition.y * FingerGestures.GetFinger(1).DeltaPosition.y > 0f ) 
			{
				Vector2 startPos1 = FingerGestures.GetFinger(0).StartPosition;
				Vector2 startPos2 = FingerGestures.GetFinger(1).StartPosition;
				Vector2 endPos1 = FingerGestures.GetFinger(0).Position;
				Vector2 endPos2 = FingerGestures.GetFinger(1).Position;
				float startDistance = Vector2.Distance(startPos1, startPos2);
				float endDistance = Vector2.Distance(endPos1, endPos2);
				if(endDistance<=startDistance*1.5f&&endDistance>=startDistance*0.5f)
				{
					gameObject.transform.localPosition = new Vector3(addPositionX,addPositionY, addPositionZ);
				}
			}
		}
	}
	private void OnTap (TapGesture gesture)
	{
		if(null==gameObject)
		{
			return;
		}
		if(GuoBaoARGameLogic.isGame(gameObject.name))
		{
			gameObject.GetComponent<HideModel>().showAllChild(true);
		}
		Debug.Log("点击模型");
		Debug.Log(gesture.StartPosition.ToString());



		Ray ray = Camera.main.ScreenPointToRay (gesture.StartPosition);
		RaycastHit hit;
		GameObject go = null ;

		// Only the map and video objects use the collider the ray hit. For the video object, hits
		// on the named parts close, resume or pause the first GuoBaoVideoController in the scene.
		if (Physics.Raycast (ray, out hit)) {
			if(gameObject.name.Contains ("bookOne_Map") || gameObject.name.Equals("bookOne_Video"))
			{
				go=hit.collider.gameObject;
				if(gameObject.name.Equals("bookOne_Video"))
				{
					GuoBaoVideoController guoBaoVideoController=FindObjectOfType<GuoBaoVideoController>();
					if(go!=null)
					{
						if(go.name.Equals("TV_close"))
						{
							guoBaoVideoController.CloseVideo();
						}else if(go.name.Equals("Tv_pause"))
						{
							guoBaoVideoController.PlayContinues();
						}else if(go.name.Equals("bg"))
						{
							guoBaoVideoController.PuaseVideo();
						}
					}
				}
				Debug .Log ("点击到了：" + go.name);
			}
		}
		// Without a usable hit, the object's own BoxCollider is used, or else the first one among
		// its children.
		if(go==null)
		{
			BoxCollider  box=gameObject.GetComponent<BoxCollider>();
			if(box==null)
			{
				go = gameObject.GetComponentInChildren<BoxCollider>().gameObject;
			}else{
				go = box.gameObject;
			}
		}
	

		if (go != null) {
			if(go.tag.Equals("return")||go.tag.Equals("body")||go.tag.Equals("head")){
				this.GetComponent<GuoBaoARGameState>().OnPlayAnimation(go);
			 }else if(go.tag.Equals("foot")){
				if(gameObject.name.Equals("bookOne_Game_C"))
				{
					Messenger.Broadcast<bool,string>("SHODGUIDE",false,string.Empty);
				}
				this.GetComponent<GuoBaoARGameState>().PlayClickAnimation();
			 }else if(go.tag.Equals("daxiang")){
				this.GetComponent<GuoBaoARAboutState>().OnChangeState();
				Messenger.Broadcast<bool,string>("SHODGUIDE",false,string.Empty);
			}else if(go.tag.Equals("Drag and Drop Root"))
			{
				GetComponentInChildren<BookOne_P26>().click();
			}else if(gameObject.name.Equals("bookOne_Game_D")||gameObject.name.Equals("bookOne_Game_B")){
				GetComponentInChildren<bookOne_GameD>().playAniamtion();
				Messenger.Broadcast<bool,string>("SHODGUIDE",false,string.Empty);
			}
		}
	}
}
