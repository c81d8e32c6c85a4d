/*
 * Moves, scales, rotates and animates a model from gesture events. Pinch, swipe and drag act only
 * while FenlelixGameManager.isStaticAnimal is set. A pinch scales the model uniformly between 0.2
 * and 1.8, and a swipe or two-finger drag moves it within fixed x and y bounds. A one-finger drag
 * spins it about Y. A tap is ray-cast from the main camera, and a hit on a collider tagged "body"
 * steps the animation index actId and writes it to the Animator.
 */
using UnityEngine;
using System.Collections.Generic;

public class fenlelixGestureOperation : MonoBehaviour {

	/// <summary>
	/// 动画序号
	/// </summary>
	int actId;

	void Start () {
	
	}

	void OnEnable(){
	}

	void Disable(){
		actId=0;
	}

	void Update () {
		
	}
	/// <summary>
	/// 捏合
	/// </summary>
	/// <param name="gesture">Gesture.</param>
	void OnPinch(PinchGesture gesture){
		
		if (FenlelixGameManager.isStaticAnimal) {
			
			float maxScale = 1.8F;
			float miniScale = 0.2F;
			// Delta is divided by 400, so a Delta of 40 adds 0.1 to every axis. The clamp checks
			// only x and resets all axes to the limit, for example 1.75 + 0.1 = 1.85 becomes 1.8.
			float scale = gesture.Delta / 400.0F;
			gameObject.transform.localScale +=Vector3.one * scale;
			float objScale = gameObject.transform.localScale.x;
			
			if(objScale>=maxScale){
					gameObject.transform.localScale = Vector3.one*maxScale;
			}else if(objScale<=miniScale){
					
					gameObject.transform.localScale = Vector3.one*miniScale;
			}
					
			
		}
		
	}
	void OnSwipe( SwipeGesture gesture ) {
		if (FenlelixGameManager.isStaticAnimal) {
			// Move is scaled by 1/200, so a swipe of (300, -100) shifts by (1.5, -0.5). x is then
			// clamped to [-1.5, 1.5] and y to [-1.2, 1], and z is unchanged.
			Vector2 move=gesture.Move/200;
			Vector3 p=gameObject.transform.localPosition+new Vector3(move.x,move.y,0);
			gameObject.transform.localPosition=new Vector3(Mathf.Clamp(p.x,-1.5f,1.5f),Mathf.Clamp(p.y,-1.2f,1f),p.z);
			Debug.Log("x :"+move.x+"y:"+move.y);
		}
	}
	/// <summary>
	/// 拖住手势
	/// </summary>
	/// <param name="gesture">Gesture.</param>
	void OnDrag( DragGesture gesture){
		if (FenlelixGameManager.isStaticAnimal) {
			
			// Same bounds and 1/200 scaling as OnSwipe, clamped here by hand.
			float maxX = 1.5f;
			float minX = -1.5f;
			float maxY = 1f;
			float minY = -1.2f;
			
			Vector2 deltaPosition = gesture.DeltaMove;  
			
			float x = gameObject.transform.localPosition.x + deltaPosition.x/200;//为了防止滑动过快,会让dx过大
			float y = gameObject.transform.localPosition.y + deltaPosition.y/200;
			float z = gameObject.transform.localPosition.z;
			
			//为了防止超过屏幕
			if(x<minX){
				x = minX;
			}
			if(x>maxX){
				x = maxX;
			}
			if(y<minY){
				y = minY;
			}
			if(y>maxY){
				y = maxY;
			}
			
			if(FingerGestures.Touches.Count==1){
					// One finger turns the model about its local Y axis by -0.6 degrees per pixel,
					// so 50 px to the right turns it 30 degrees the other way; the computed x and
					// y are not applied.
					gameObject.transform.Rotate(new Vector3(0, 1, 0), -deltaPosition.x * 0.6f);
			}
			else if(FingerGestures.Touches.Count==2){
				// A positive product means both fingers moved the same way on that axis, which
				// treats the gesture as a pan rather than a pinch.
				float xper=FingerGestures.GetFinger(0).DeltaPosition.x*FingerGestures.GetFinger(1).DeltaPosition.x;
				float yper=FingerGestures.GetFinger(0).DeltaPosition.y*FingerGestures.GetFinger(1).DeltaPosition.y;
				if(xper>0 || yper>0){
					Vector2 familyStartPos=FingerGestures.GetFinger(0).StartPosition;
					Vector2 relativeStartPos = FingerGestures.GetFinger(1).StartPosition;
					Vector2 familyPos=FingerGestures.GetFinger(0).Position;
					Vector2 relativePos = FingerGestures.GetFinger(1).Position;
					
					float distanceStart=Vector2.Distance(familyStartPos,relativeStartPos);
					float distance=Vector2.Distance(familyPos, relativePos);
					
					// Moves the model only while the finger spacing stays between 0.5 and 1.5
					// times its start; a 100 px start allows 50 to 150 px.
					if(distance<=distanceStart*1.5&&distance>=distanceStart*0.5){
						gameObject.transform.localPosition = new Vector3(x,y,z);
					}
				}
			}
		}
	}

	void OnTap( TapGesture gesture ) {
		
		// Taps are ignored while any UI is shown.
		if (GameManager._isAnyUIshow) {
			return;
		}
		
		Ray ray = Camera.main.ScreenPointToRay(gesture.StartPosition);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit)) {
			GameObject cube=hit.collider.gameObject;
			if(cube.tag.Equals("body")){
			
				// The Animator is taken from the hit object or its nearest parent that has one.
				Animator bodyAnimator = cube.GetComponentInParent<Animator>();
				BoxCollider boxCollider = cube.GetComponent<BoxCollider>();
				
				Animator yunAnimator=null;
				Animator yunAnimator2=null;

				AnimatorStateInfo info=bodyAnimator.GetCurrentAnimatorStateInfo(0);
				string animalType=FenlelixNameUtils.getAnimalType(cube.name);
				
				//控制切换动画状态名
				if(cube.name.Equals("yangtao")){
					// "yangtao" picks a random index from 1 to Count-1 (the upper bound of the int
					// Random.Range is exclusive) and leaves actId unchanged.
					List<audioItem> ss=FenlelixNameUtils.getAnimationNames(cube.name);
					if(ss.Count>0){
						int index=Random.Range(1,(ss.Count));
						if(bodyAnimator!=null){
							bodyAnimator.SetInteger("actId", index);
							string aName="fenlelix_"+cube.name+"_"+ss[index]._name;
						}
					}
				}else{
					// Other models advance only if layer 0 is in "idle", "end" or a looping state,
					// or the model is "chengzi", so a one-shot animation is not cut off.
					if(info.IsName("idle") || info.loop || cube.name.Equals("chengzi") || info.IsName("end")){
						List<audioItem> actlist=FenlelixNameUtils.getAnimationNames(cube.name);
						// Vehicles other than feiji and kuaiting do not cycle. After the
						// background is lost, four named vehicles use 2 and the rest use 1;
						// otherwise all use 1.
						if(animalType=="vehicle"&&!cube.name.Equals("feiji") && !cube.name.Equals("kuaiting"))
						{
							if(FenlelixGameManager.isLostBg){
								if(cube.name=="jiaobanji" || cube.name=="huoche" || cube.name=="jipuche" || cube.name=="xiaofangche"){
									
									actId=2;
								}else{
									actId=1;
								}
							}
							else{
								actId=1;	
							}
						}
						else if(actlist!=null && actId<(actlist.Count-1))
						{
							// Cycles from 1 to Count-1: with 4 names, actId goes 1, 2, 3, then
							// wraps to 1, and a tap never selects index 0.
							actId++;
						}else{actId=1;}
						
						Debug.Log("actid ="+actId);
						//飞机的动画，云的动画
						if(cube.name.Equals("feiji"))
						{
							// The plane's two cloud children get the same actId, so they stay in
							// step with the body.
							yunAnimator = cube.transform.FindChild("yun_01").GetComponent<Animator>();
							yunAnimator2 = cube.transform.FindChild("yun_02").GetComponent<Animator>();
						}	
					
						bodyAnimator.SetInteger("actId", actId);
					
						//飞机动画的影响
						if(yunAnimator!=null && yunAnimator2!=null)
						{
						yunAnimator.SetInteger("actId", actId);
						yunAnimator2.SetInteger("actId", actId);
						}
						if(!cube.name.Equals("feiji") && actlist!=null)
						{
						string aName="fenlelix_"+cube.name+"_"+actlist[actId]._name;
						}
					
						//冒气泡动画
						if(actId==1)
						{
							// On animation 1 these three models show their "daoju" child and set
							// its "play" bool; fenlelix_Coloring3DBehaviour.stopAnimation hides it
							// again.
							if(cube.name.Equals("xiniu") || cube.name.Equals("haitun") || cube.name.Equals("dabaisha")){
								GameObject daojuObject=cube.transform.FindChild("daoju").gameObject;
								daojuObject.SetActive(true);
								Animator daojuAnimator=daojuObject.GetComponent<Animator>();
								if(daojuAnimator!=null){
									daojuAnimator.SetBool("play", true);
								}
							}
						}
					}
				}
			}
		}
	}
}
