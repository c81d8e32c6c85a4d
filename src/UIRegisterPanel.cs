/*
 * Shows the opening chooser panel that offers registering, logging in or skipping. On first use it
 * loads the panel's prefab from an asset bundle; after that it reuses the single static instance.
 * The register button opens the registration screen, reusing any screen already held by
 * RegisterManager. The chooser hides itself once another screen takes over.
 */
using UnityEngine;

public class UIRegisterPanel : MonoBehaviour {
    public static UIRegisterPanel _instance;
    /// <summary>
    /// On the first call the bundle loads asynchronously on the given MonoBehaviour, so this
    /// returns null and _instance is set only when the load callback runs; later calls just
    /// reactivate the existing panel.
    /// </summary>
    public static UIRegisterPanel OnInstance(MonoBehaviour mono) {
        if (_instance == null) {
            mono.StartCoroutine (ComUtil.LoadResoures (Util.DataPath + "uiprefabs/Register/register/UILoadRegisterPanel.assetbundle", delegate(WWW loadFile) {
                AssetBundle assetBundle=loadFile.assetBundle;
                GameObject go= Util.LoadAsset(assetBundle, "UILoadRegisterPanel");
                GameObject uiLoadRegister = Instantiate(go) as GameObject;
                Util.SetTransform(uiLoadRegister, GameObject.Find("UI Root"));
            _instance = uiLoadRegister.AddComponent<UIRegisterPanel>();
                assetBundle.Unload(false);
            }));
        } else {
            _instance.OnShow ();
        }
        return _instance;
    }
	// Use this for initialization
	void Start () {
		UIEventListener.Get(transform.FindChild("registerBtn").gameObject).onClick=OnRegisterBtn;
		UIEventListener.Get(transform.FindChild("loginBtn").gameObject.gameObject).onClick=OnLoginBtn;
		UIEventListener.Get(transform.FindChild("skipBtn").gameObject.gameObject).onClick=OnSkipBtn;
	
	}
	public void OnSkipBtn(GameObject go){
		Constance.isSkip = true;
		OnHide ();
		RegisterManager.startMainInterface ();
	}
	public void OnRegisterBtn(GameObject go){
		// Clearing this flag makes register.OnInstance and register.Start pick the registration
		// flow rather than the find-password flow.
		RegisterManager.isFindWordPass = false;
		if (register._instance) {
			register._instance.OnShow ();
		} else {
			StartCoroutine (ComUtil.LoadResoures (Util.DataPath+"uiprefabs/Register/register/register.assetbundle",delegate(WWW loadFile) {
				AssetBundle assetBundle=loadFile.assetBundle;
				GameObject prefab= Util.LoadAsset(assetBundle, "register");
				GameObject uiLoadRegister = Instantiate(prefab) as GameObject;
				Util.SetTransform(uiLoadRegister, GameObject.Find("UI Root"));
				register._instance = uiLoadRegister.AddComponent<register> ();

				// If RegisterManager already holds a registration screen, the new copy is
				// destroyed and the held one is reused with the find-password screen hidden, so
				// only one registration screen exists.
				if (RegisterManager.registerGame == null) {
					RegisterManager.registerGame = uiLoadRegister;
				} else {
					if(RegisterManager.findPassWordGame!=null){
			      	 	RegisterManager.findPassWordGame.SetActive(false);
					}
					DestroyImmediate(uiLoadRegister);
					register._instance = RegisterManager.registerGame.GetComponent<register> ();
					RegisterManager.registerGame.SetActive (true);
				}
				OnHide ();
				// Unload(false) frees the bundle while keeping the objects instantiated from it.
				assetBundle.Unload(false);
			}));
		} 
	}
	public void OnShow(){
		gameObject.SetActive (true);
	}
	public void OnHide(){
		gameObject.SetActive (false);
	}
	public void OnLoginBtn(GameObject go){
		OnHide ();
		Messenger.Broadcast(DefineMessageID.Login.ToString());

	}
	// Update is called once per frame
	public void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			Application.Quit(); 
		}
		}
	void OnDestroy(){
		// Clearing the static reference makes the next OnInstance load the panel again.
		Destroy (_instance);
		_instance = null;
	}
}
