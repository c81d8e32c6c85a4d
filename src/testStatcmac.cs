using UnityEngine;
public class testStatcmac : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
        // Escape sets isWanYiWan before loading the main scene, so the flag is already set when
        // that scene starts.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            GameManager.isWanYiWan = true;
           Application.LoadLevel(SceneName.Main);
        }
    }


    

}
