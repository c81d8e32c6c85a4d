/*
 * Projects a snapshot of the camera view onto a model's materials, so a picture on a tracked image
 * target becomes the model's texture. setTex places four marker objects at the target's corners
 * and records their world positions, swapping their order for the front camera. It renders one
 * frame from a hidden copy of the main camera into a screen-sized RenderTexture. It then passes
 * that texture and the four points to each child renderer that uses the "Sample/TextureSample"
 * shader. "StopAnimation" and "playSound" messages freeze or resume the model's Animator and tap
 * handling.
 */
using UnityEngine;

namespace EasyARSample
{
	public class fenlelix_Coloring3DBehaviour : MonoBehaviour
	{
		Camera cam;
		RenderTexture renderTexture;
		/// <summary>
		/// Target corner positions in world space, filled by getFourPos and sent to the shader as
		/// _Uvpoint1 to _Uvpoint4 with w set to 1.
		/// </summary>
		private Vector3 targetAnglePoint1;
		private Vector3 targetAnglePoint2;
		private Vector3 targetAnglePoint3;
		private Vector3 targetAnglePoint4;
		/// <summary>
		/// Half the target's Size; a 2 x 1.5 target gives (1, 0.75), so the corners sit at x = ±1
		/// and z = ±0.75 in the parent's local space.
		/// </summary>
		private Vector2 halfSize; //方向性要注意
		public EasyAR.ImageTargetBaseBehaviour targetBehaviour;
		GameObject _model;
		Light _directionalLight;
		/// <summary>
		/// The four corner markers, found by the names cube1 to cube4.
		/// </summary>
		GameObject[] _cube;
		/// <summary>
		/// 背景图
		/// </summary>
		GameObject _bgScene;
		Animator _animator;
		Animator _daojuAnimator;
		void Awake()
		{
		}

		// Use this for initialization
		void Start()
		{
			targetBehaviour = GetComponentInParent<EasyAR.ImageTargetBaseBehaviour>();
			_model = GameObject.Find("Models");
			// Puts this object and every descendant on layer 31.
			changeLayer(gameObject, 31);
		}
		/// <summary>
		/// 脚本启用监听
		/// </summary>
		void OnEnable(){
			// These listeners are removed only through removeListener, which callers must invoke
			// themselves.
			Messenger.AddListener("StopAnimation",stopAnimation);
			Messenger.AddListener("playSound",playAniamtion);
		}
		/// <summary>
		/// 移除监听
		/// </summary>
		public void removeListener(){
			Messenger.RemoveListener("StopAnimation",stopAnimation);
			Messenger.RemoveListener("playSound",playAniamtion);
		}
		/// <summary>
		/// 停止动画
		/// </summary>
		void stopAnimation(){
			//移除此动物点击监听
			TapRecognizer tapRecognizer=transform.GetComponent<TapRecognizer>();
			if(tapRecognizer!=null){
				tapRecognizer.enabled=false;
			}
			// Looks for the Animator on this object first, then in children, and caches it in
			// _animator so playAniamtion can resume the same one later.
			_animator = transform.GetComponent<Animator>();
			if(_animator==null){
				_animator = transform.GetComponentInChildren<Animator>();
			}

			// Only these three models have a "daoju" child, and only its animator is stopped and
			// hidden here.
			if(gameObject.name.Equals("xiniu")||gameObject.name.Equals("haitun")||gameObject.name.Equals("dabaisha")){
				_daojuAnimator = transform.FindChild("daoju").GetComponent<Animator>();
			}
			
			if(_animator!=null){
				// Resets actId to 0 and freezes playback with speed 0 rather than disabling the
				// Animator.
				_animator.SetInteger("actId", 0);
				_animator.speed=0;
			}

			if (_daojuAnimator != null) {
				_daojuAnimator.SetBool("play", false);
				_daojuAnimator.gameObject.SetActive(false);
			}
		}
		/// <summary>
		/// 播放动画
		/// </summary>
		void playAniamtion(){
			//获取触摸组件，开启触摸
			TapRecognizer tapRecognizer = transform.GetComponent<TapRecognizer>();
			if(tapRecognizer!=null){
				tapRecognizer.enabled=true;
			}
			// Resumes only an Animator cached by an earlier stopAnimation; without that call
			// nothing is restarted.
			if(_animator!=null){
				_animator.speed=1;
			}
		}
		
		/// <summary>
		/// Creates the capture camera once, parents it beside this object and hides it from the
		/// hierarchy. Each call copies the main camera's settings, renders one frame into
		/// renderTexture and then disables the camera, so it does not keep rendering.
		/// </summary>
		void Renderprepare()
		{
			if (!cam) {
				GameObject camObj = new GameObject("__cam");
				cam = camObj.AddComponent<Camera>();
				camObj.transform.parent = transform.parent;
				cam.hideFlags=HideFlags.HideInHierarchy | HideFlags.DontSaveInEditor | HideFlags.NotEditable;
			}

			cam.CopyFrom(Camera.main); 
			cam.depth = 0; 
			cam.cullingMask = 31; 
			// The texture is sized to the screen on the first call and reused afterwards.
			if (!renderTexture) {
				renderTexture = new RenderTexture(Screen.width, Screen.height, -50); 
			}
			cam.targetTexture = renderTexture; 
			// Render draws a single frame immediately, so the texture holds a snapshot taken when
			// setTex ran.
			cam.Render();
			cam.enabled=false;
		}
		/// <summary>
		/// 播放特效
		/// </summary>
		public void playFoundEffect(){
		
			setTex();
		}
		/// <summary>
		/// 通过真实场景的四个顶到贴图的四个顶点映射到纹理
		/// </summary>
		public void setTex()
		{
			// Corner points are computed before the render, so both describe the target as it is
			// during this call.
			getFourPos();
			_model = GameObject.Find("Models");
		
			// Takes whichever Light FindObjectOfType returns, moves it under the target and tilts
			// it 75 degrees downward, so the lighting follows the target.
			_directionalLight = FindObjectOfType<Light>();
			if (_directionalLight != null) {
				_directionalLight.transform.parent = transform.parent;
				_directionalLight.transform.localPosition=new Vector3(0,2f,-0.54f);
				_directionalLight.transform.localEulerAngles = new Vector3(75,0,0);
				_directionalLight.enabled=true;		
			}
			Renderprepare();
			
			// renderer.material gives each matching renderer its own material instance, leaving
			// the shared one unchanged; renderers with no material are only logged.
			Renderer[] renderers = GetComponentsInChildren<Renderer>();
			if (renderers != null) {
				
				foreach (Renderer renderer in renderers) {
					
					if(renderer.sharedMaterial==null){
						
						Debug.Log(renderer.name+" 材质为空 ");
					}
					else if (renderer.sharedMaterial.shader.name == "Sample/TextureSample")
					{
						renderer.material.SetTexture("_MainTex", renderTexture);
						renderer.material.SetVector("_Uvpoint1", new Vector4(targetAnglePoint1.x, targetAnglePoint1.y, targetAnglePoint1.z, 1));
						renderer.material.SetVector("_Uvpoint2", new Vector4(targetAnglePoint2.x, targetAnglePoint2.y, targetAnglePoint2.z, 1));
						renderer.material.SetVector("_Uvpoint3", new Vector4(targetAnglePoint3.x, targetAnglePoint3.y, targetAnglePoint3.z, 1));
						renderer.material.SetVector("_Uvpoint4", new Vector4(targetAnglePoint4.x, targetAnglePoint4.y, targetAnglePoint4.z, 1));
					}
	
				}
			}
		}
		/// <summary>
		/// 设置模型坐标位置
		/// </summary>
		void setPos()
		{
			// Re-finds "Models" by name if it is not cached, then moves this object under it.
			if(_model==null){
				_model = GameObject.Find("Models");
			}
			transform.parent = _model.transform;
		}

		void OnDestroy()
		{
			// Both objects were created by Renderprepare, so they are destroyed together with this
			// component.
			if (renderTexture) {
				DestroyImmediate(renderTexture); 
			}
			if (cam) {
				DestroyImmediate(cam.gameObject); 
			}
		}

		/// <summary>
		/// change itself or all childs  layer
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="layer"></param>
		private void changeLayer(GameObject obj, int layer)
		{
			// Recurses depth-first, so descendants at every depth get the layer, not just direct
			// children.
			if (obj == null) {
				return;
			}
			obj.layer = layer;
			for (int i = 0; i < obj.transform.childCount; i++) {
				GameObject childObj = obj.transform.GetChild(i).gameObject;
				changeLayer(childObj, layer);
			}
		}
		/// <summary>
		/// 进入场景后，除了水果显示外，其他背景消失
		/// </summary>
		public void destoryItem(){
			if(_bgScene!=null && targetBehaviour!=null){
				
				// For "fruit" targets the background is kept by moving it under this model. For
				// other types it is destroyed and isLostBg is set, which the tap handler reads to
				// choose vehicle animations.
				string animalType=FenlelixNameUtils.getAnimalType(targetBehaviour.Target.Name);

				if(animalType=="fruit"){
					_bgScene.transform.parent=transform;
				}
				else{
					Destroy(_bgScene);
					FenlelixGameManager.isLostBg=true;
				}
			}
		}
		public void getFourPos() {
		
		
			// The array is allocated once, but the markers are found again on each call and moved
			// under the target so their local positions are relative to it.
			if (_cube == null) {
				_cube = new GameObject[4];
			}
			_cube[0] = GameObject.Find("cube1");
			_cube[1] = GameObject.Find("cube2");
			_cube[2] = GameObject.Find("cube3");
			_cube[3] = GameObject.Find("cube4");
		
			for (int i=0;i<_cube.Length;i++) {
		
				_cube[i].transform.parent = transform.parent;
			}
		
			targetBehaviour = GetComponentInParent<EasyAR.ImageTargetBaseBehaviour>();
		
			if (targetBehaviour && targetBehaviour.Target != null) {
				halfSize = targetBehaviour.Target.Size * 0.5f;
				// Corners lie on the target plane at y = 0: cube1 (-x, +z), cube2 (-x, -z), cube3
				// (+x, +z), cube4 (+x, -z).
				_cube[0].transform.localPosition = new Vector3(-halfSize.x, 0, halfSize.y);
				_cube[1].transform.localPosition = new Vector3(-halfSize.x, 0, -halfSize.y);
				_cube[2].transform.localPosition = new Vector3(halfSize.x, 0, halfSize.y);
				_cube[3].transform.localPosition = new Vector3(halfSize.x, 0, -halfSize.y);
			
				// With the front camera the left and right pairs are swapped, so points 1 and 2
				// take the +x corners and points 3 and 4 the -x corners.
				if(GameManager.IsFrontCamera){
					targetAnglePoint1 = _cube[2].transform.position;
					targetAnglePoint2 = _cube[3].transform.position;		
					targetAnglePoint3 = _cube[0].transform.position;	
					targetAnglePoint4 = _cube[1].transform.position;
				}
				else{
					targetAnglePoint1 = _cube[0].transform.position;
					targetAnglePoint2 = _cube[1].transform.position;
					targetAnglePoint3 = _cube[2].transform.position;
					targetAnglePoint4 = _cube[3].transform.position;
				}
			}
		}
	}
}
