/*
 * Shows a candy reward popup, either the daily reward for consecutive logins or the fixed
 * first-registration reward, and stores the candy in local settings when it is dismissed. Callers
 * create or fetch the panel, then call OnUpdateDate or registReward. Both run init to cache the
 * child widgets and bind the buttons before filling them in. Closing or receiving saves the
 * reward, then destroys the panel.
 */
using UnityEngine;
public class UIRewardPanel:MonoBehaviour {
    public static UIRewardPanel _instance;
    public static UIRewardPanel OnInstance() {
        if (_instance == null) {
            // The prefab must already carry a UIRewardPanel component; scale and position are
            // reset after reparenting under UI Root.
            GameObject uiAlarmSettting = Instantiate(Resources.Load("Register/reward/UIRewardPanel")) as GameObject;
            uiAlarmSettting.name = "UIRewardPanel";
            uiAlarmSettting.transform.parent = GameObject.Find("UI Root").transform;
            uiAlarmSettting.transform.localScale = Vector3.one;
            uiAlarmSettting.transform.localPosition = Vector3.zero;
            _instance = uiAlarmSettting.GetComponent<UIRewardPanel>();
        }
        return _instance;
    }
    UISprite close; 
    UILabel rewardCandy;
    UILabel loginDays;
    UISprite receive;
    UILabel fristRegister;
    private void init() {
        close = transform.FindChild("BG/close").GetComponent<UISprite>();
         rewardCandy = transform.FindChild("BG/rewardCandy").GetComponent<UILabel>();
         loginDays = transform.FindChild("BG/loginDays").GetComponent<UILabel>();
         receive = transform.FindChild("BG/receive").GetComponent<UISprite>();
         fristRegister = transform.FindChild("BG/firstRegister").GetComponent<UILabel>();
         UIEventListener.Get(close.gameObject).onClick += OnClose;
         UIEventListener.Get(receive.gameObject).onClick += OnReceive;
    }
    /// <summary>
    /// Closing saves the reward exactly as receiving does, so dismissing the popup still grants the
    /// candy.
    /// </summary>
    private void OnClose(GameObject go) {

        OnSave();
        Destroy(this.gameObject);
    }
    private void OnReceive(GameObject go){
        OnSave();
        Destroy(this.gameObject);
    }
   
    /// <summary>
    /// 更新当前界面的数据
    /// </summary>
    public void OnUpdateDate() {
        init();
         Log.Debug("login day = " + Util.GetString(Constance.CONSECUTIVEDAYSLOGIN,"1"));
        // The reward is 10 candy per consecutive login day, with a missing value read as 1: 3 days
        // gives 30, no stored value gives 10; int.Parse throws if the stored value is not an
        // integer.
        int candy = int.Parse(Util.GetString(Constance.CONSECUTIVEDAYSLOGIN,"1")) * 10;
        rewardCandy.text = candy.ToString();
        loginDays.text =Util.GetString( Constance.CONSECUTIVEDAYSLOGIN ,"1").ToString();     
        loginDays.gameObject.SetActive(true);
        fristRegister.gameObject.SetActive(false);
    }

	/// <summary>
	/// 显示初次注册的奖励
	/// </summary>
	public void registReward(){
		init ();
		// The first-registration reward is fixed at 150 and the login-day label is hidden so that
		// only the first-register label shows.
		rewardCandy.text= "150";
		loginDays.gameObject.SetActive(false);
		fristRegister.gameObject.SetActive(true);
	}
    /// <summary>
    /// 保存奖励的糖果
    /// </summary>
    private void OnSave()
    {
        // The first-registration label's visibility tells the two modes apart: daily rewards add
        // the shown amount to the recorded total, while the first-registration reward sets both
        // candy counts to 150 and marks the user registered.
        if (!fristRegister.gameObject.activeSelf)
        {
            Util.SetInt(Constance.RECORDCANDY, Util.GetInt(Constance.RECORDCANDY) + int.Parse(rewardCandy.text.ToString()));
            //更新本地数据
        }
        else
        {
            Util.SetInt(Constance.RECORDCANDY, 150);
            Util.SetInt(Constance.CANDYCOUNT, 150);
			Util.SetString("isRegister","1");
        }

        Debug.Log("记录糖果总数:   "+Util.GetInt(Constance.RECORDCANDY));
       
        
        if (Application.internetReachability!=NetworkReachability.NotReachable)
        {
            // The upload runs on UIManager's instance because this panel's GameObject is destroyed
            // right after saving, which would stop a coroutine started here.
            UIManager.getInstance().StartCoroutine(ConnectionToolPro.OnUpdateCandy("updateusercandy",PlayerPrefs.GetString(Constance.TELEPHONE),
            (Util.GetInt(Constance.RECORDCANDY)+string.Empty),Util.GetInt(Constance.CORRECTCOUNT).ToString(),
            Util.GetInt(Constance.ANSWERTOTAL).ToString(),"0","5"));
        }
    }

}
