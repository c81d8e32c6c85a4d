/*
 * Finds two named child buttons in Start and wires them: one opens a fixed web page in the system
 * browser, and the other loads the CloudAR scene. The ILoadUIListener callbacks FiniSh and Failure
 * are empty.
 */
using UnityEngine;

public class UIExperienceInstructionsPanel : BaseUI,UIMgr.ILoadUIListener {


	private GameObject NowExperienceBtn;
	private GameObject lookWebsiteBtn;

	void Start () 
	{
		NowExperienceBtn = transform.FindChild("NowExperienceBtn").gameObject;
		lookWebsiteBtn = transform.FindChild("lookWebsiteBtn").gameObject;

		UIEventListener.Get(NowExperienceBtn).onClick = OnClickNowExperience;
		UIEventListener.Get(lookWebsiteBtn).onClick = OnClickLookWebSite;

	}
	void OnClickLookWebSite(GameObject go)
	{
		Application.OpenURL("http://www.demo-site.example/ChartDemo/Experience.html");
	}
	void OnClickNowExperience(GameObject go)
	{
		Application.LoadLevel(SceneName.CloudAR);
	}
	
	public void FiniSh(BaseUI ui)
	{

	}
	
	public void Failure()
	{

	}


}
