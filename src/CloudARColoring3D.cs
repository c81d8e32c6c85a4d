/*
 * Colors a 3D model from the camera image of a recognized target by handing its shader a screen
 * capture plus the target's four corners. On start it moves the object and all its children to
 * layer 31. setTex first places four marker objects on the target corners and records their world
 * positions. It then renders one frame from a hidden copy of the main camera into a texture and
 * passes that texture and the corners to every renderer using the "Sample/TextureSample" shader.
 * Messenger events pause and resume the model's animation.
 */
using UnityEngine;
using EasyAR;

public class CloudARColoring3D : MonoBehaviour {

	private Camera cam;
	private RenderTexture renderTexture;

	private Vector3 targetAnglePoint1;
	private Vector3 targetAnglePoint2;
	private Vector3 targetAnglePoint3;
	private Vector3 targetAnglePoint4;
	
	private Vector2 halfSize;
	public CloudAREasyImageTargetBehaviour targetBehaviour;
	private GameObject _model;
	private Light _directionalLight;
	private GameObject[] _cube;
    private GameObject _bgScene;

	private Animator _animator;
	private Animator _daojuAnimator;

	void Awake(){

	}

	void Start () {
		targetBehaviour = GetComponentInParent<CloudAREasyImageTargetBehaviour>();

		_model = GameObject.Find ("LostModels");
		changeLayer(gameObject,31);
	}


	/// <summary>
	/// Listeners added here stay registered until removeListener is called; nothing in this class
	/// removes them on disable.
	/// </summary>
	void OnEnable(){
		Messenger.AddListener ("StopAnimation",stopAnimation);
		Messenger.AddListener ("playSound", playAniamtion);
		Log.Debug ("stop animation add listener");
		}

	public void removeListener(){
		Messenger.RemoveListener ("StopAnimation",stopAnimation);
		Messenger.RemoveListener ("playSound", playAniamtion);
		Log.Debug ("stop animation remove listener");
		
	}

	/// <summary>
	/// Also caches the Animator that playAniamtion later resumes, so playAniamtion only has an
	/// effect after this has run at least once.
	/// </summary>
	private void stopAnimation() {

		TapRecognizer tapRecognizer = transform.GetComponent<TapRecognizer> ();
		if (tapRecognizer != null) {
				tapRecognizer.enabled = false;

		}

		_animator = transform.GetComponent<Animator> ();
		if (_animator == null) {
			_animator = transform.GetComponentInChildren<Animator>();
			}

		// Only these three objects are expected to have a "daoju" child; for them FindChild must
		// succeed, or GetComponent is called on null.
		if (gameObject.name.Equals ("xiniu") || 
					gameObject.name.Equals ("haitun") || 
					gameObject.name.Equals ("dabaisha") ) {
			_daojuAnimator = transform.FindChild("daoju").GetComponent<Animator>();		
		}
		if (_animator != null) {
			_animator.SetInteger ("actId", 0);
			_animator.speed = 0;
		}
		if (_daojuAnimator != null) {
			_daojuAnimator.SetBool("play",false);
			_daojuAnimator.gameObject.SetActive(false);
		}
		

	}
	
		/// <summary>
		/// Resumes at normal speed but leaves actId at 0 as set by stopAnimation.
		/// </summary>
		private void playAniamtion() {

		TapRecognizer tapRecognizer = transform.GetComponent<TapRecognizer> ();
		if (tapRecognizer != null) {
						tapRecognizer.enabled = true;

		}

		if (_animator != null) {
			_animator.speed = 1;
			}
		}


	/// <summary>
	/// The camera is created once and reused, copying the main camera's settings on each call so
	/// the capture matches the current view. Disabling it after the single Render keeps it from
	/// drawing every frame, so renderTexture holds a still snapshot.
	/// </summary>
	void Renderprepare(){

		if (!cam) 
		{
			GameObject go = new GameObject("__cam");
			cam = go.AddComponent<Camera>();
			
			go.transform.parent = transform.parent;		
			cam.hideFlags = HideFlags.HideAndDontSave;
		}
		cam.CopyFrom(Camera.main);
		cam.depth = 0;
		cam.cullingMask = 31;
		
		if (!renderTexture) 
		{
			renderTexture = new RenderTexture(Screen.width, Screen.height,-50);
		}
		cam.targetTexture = renderTexture;
		cam.Render();
		cam.enabled = false;
	}

	public void playFoundEffect() {

		setTex ();
	}

	/// <summary>
	/// getFourPos must run before the shader loop so the corner points describe the current target
	/// pose.
	/// </summary>
	public void setTex(){

		getFourPos ();

		_model = GameObject.Find ("LostModels");

		_directionalLight = (Light)FindObjectOfType(typeof(Light));
		if(_directionalLight!=null){
			_directionalLight.transform.parent = transform.parent;
			_directionalLight.transform.localPosition = new Vector3(0,2,-0.54f);
			_directionalLight.transform.localEulerAngles = new Vector3(75,0,0);
			_directionalLight.enabled = true;
		}

		Renderprepare ();

		Renderer[] meshRenders = GetComponentsInChildren<Renderer> ();
		if (meshRenders != null) {
						for (int i = 0; i < meshRenders.Length; i++) {
								if (meshRenders [i].sharedMaterial == null) {
										Debug.Log (meshRenders [i].name + " 材质为空 ");
										continue;
								} else if (meshRenders [i].sharedMaterial.shader.name == "Sample/TextureSample") {
							// Using material instead of sharedMaterial gives each renderer its own
							// material copy, so only this model gets the texture.
							meshRenders[i].material.SetTexture("_MainTex",renderTexture);
							// The w of 1 marks each corner as a position rather than a direction.
							meshRenders[i].material.SetVector("_Uvpoint1",new Vector4(targetAnglePoint1.x,targetAnglePoint1.y,targetAnglePoint1.z, 1));
							meshRenders[i].material.SetVector("_Uvpoint2",new Vector4(targetAnglePoint2.x,targetAnglePoint2.y,targetAnglePoint2.z, 1));
							meshRenders[i].material.SetVector("_Uvpoint3",new Vector4(targetAnglePoint3.x,targetAnglePoint3.y,targetAnglePoint3.z, 1));
							meshRenders[i].material.SetVector("_Uvpoint4",new Vector4(targetAnglePoint4.x,targetAnglePoint4.y,targetAnglePoint4.z, 1));
								} 

						
				}
		}

	}

	private void setPos(){
		if (_model == null) {
			_model = GameObject.Find ("LostModels");
			}
		transform.parent = _model.transform;
				
	}

	/// <summary>
	/// The hidden camera uses HideAndDontSave, so Unity does not destroy it with the scene; it and
	/// the texture are freed here.
	/// </summary>
	void OnDestroy ()
	{
		if (renderTexture) { 
			DestroyImmediate(renderTexture);
		}
		if (cam) {			
			DestroyImmediate(cam.gameObject);
		}

	}

	/// <summary>
	/// Recurses depth-first, so every descendant at any depth gets the layer.
	/// </summary>
	private void changeLayer (GameObject obj, int layer)
	{
		if (obj == null) {
						return;
				}
		obj.layer = layer;
		for (int i = 0; i < obj.transform.childCount; i++) {
				GameObject o = obj.transform.GetChild (i).gameObject;
				changeLayer (o, layer);
		}
	}


	public void destoryItem(){
		if (_bgScene != null && targetBehaviour != null) {
			string animalType = FenlelixNameUtils.getAnimalType (targetBehaviour.Target.Name);
			// Fruit targets keep their background by reparenting it under this object; other types
			// destroy it and raise the global flag.
			if(animalType =="fruit"){
				_bgScene.transform.parent = transform;
			}else{
				Destroy(_bgScene);
				FenlelixGameManager.isLostBg = true;
			}
				
		}
	}


	/// <summary>
	/// All four cube objects must exist in the scene, or the parenting loop throws on a null entry.
	/// </summary>
	public void getFourPos () {
		if(_cube ==null){
			_cube = new GameObject[4];
		}
		_cube[0] = GameObject.Find("cube1"); 
		_cube[1] = GameObject.Find ("cube2");
		_cube[2] = GameObject.Find ("cube3");
		_cube[3] = GameObject.Find ("cube4");
		for (int i = 0; i < _cube.Length; i++) {
			_cube[i].transform.parent = transform.parent;
		}

		targetBehaviour = CloudARLogic._easyImageTarget;
		if (targetBehaviour && targetBehaviour.Target != null) {
			// For a target Size of (2, 1), halfSize is (1, 0.5), so cube1 sits at (-1, 0, 0.5) and
			// cube4 at (1, 0, -0.5) in the parent's local space.
			halfSize = targetBehaviour.Size*0.5f;
			_cube[0].transform.localPosition = new Vector3(-halfSize.x, 0, halfSize.y);
			_cube[1].transform.localPosition = new Vector3(-halfSize.x, 0, -halfSize.y);
			_cube[2].transform.localPosition = new Vector3(halfSize.x, 0, halfSize.y);
			_cube[3].transform.localPosition = new Vector3(halfSize.x, 0, -halfSize.y);
			targetAnglePoint1 = _cube [0].transform.position;
			targetAnglePoint2 = _cube [1].transform.position;
			targetAnglePoint3 = _cube [2].transform.position;
			targetAnglePoint4 = _cube [3].transform.position;
		}

	}


}
