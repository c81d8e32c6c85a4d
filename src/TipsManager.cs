/*
 * Shows a tip made of a label and a sprite, then hides itself after a delay. Each OnsetTips call
 * replaces the text and sprite and starts another hide timer.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// 显示提示，支持提示更新
/// </summary>
public class TipsManager : MonoBehaviour {

    UILabel messageLabe;
    UISprite messageTexture;

    public static TipsManager _instance;
    public static  TipsManager OnInstance()
    {
        if (_instance == null)
        {
        }
        // Returns null until Start has run on an instance.
        return _instance;
    }
    void Awake()
    {
      

        // Children named "title" and "texture" must exist.
        messageLabe = transform.FindChild("title").GetComponent<UILabel>();
        messageTexture = transform.FindChild("texture").GetComponent<UISprite>();
    }

    /// <summary>
    /// 设置提示及时间
    /// </summary>
    /// <param name="message"></param>
    /// <param name="delay"></param>
    public void OnsetTips( string message,string  spriteName,float delay)
    {
        gameObject.SetActive(true);
        messageLabe.text = message;
        messageTexture.spriteName = spriteName;
        messageTexture.MakePixelPerfect();
        // Earlier timers keep running, so whichever finishes first hides the tip.
        StartCoroutine(setDelay(delay));
    }
	void Start () {
        
        _instance = this;
	}

    IEnumerator setDelay(float delay)
    {
        yield return new WaitForSeconds(delay);
        gameObject.SetActive(false);
    }

}
