/*
 * Sings a song on the CC model's AudioSource and animator while no UI panel is open, and stops it
 * whenever a panel is open. Update calls PlaySong once while _issinging is false. StopSong clears
 * that flag on every frame a panel shows, so the song restarts from the beginning after the panel
 * closes.
 */
using UnityEngine;

public class SceneSongGamestate : MonoBehaviour
{
    private UIManager _uimanager;
	private GameMainUI _gameMainUI;
    private AudioSource _ads;
    private Animator _ccAnimator;
    public bool _issinging;
	void Awake()
	{
		_uimanager = UIManager.getInstance();
        _gameMainUI = GameObject.Find("mainPanel(Clone)").GetComponent<GameMainUI>();
    }
    // Use this for initialization
    void Start ()
    {
        _ccAnimator = gameObject.transform.FindChild("CC_model").GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (GameManager._isAnyUIshow)
        {
            StopSong(); 
        }
        else
        {
			if(!_issinging)
			{
				_issinging = true;
				PlaySong();
			}
        }
    }

    void OnApplicationPause(bool pause)
	{   
		if (pause)
		{
			if (this.gameObject != null)
			{
				Destroy(this.gameObject);
			}
		}
    }

    public void PlaySong()
    {
        Debug.LogError("play song.......");
        _ads = _ccAnimator.gameObject.GetComponent<AudioSource>();
        // The clip comes from the shared sound dictionary when it holds "CC_Scene_song"; otherwise
        // the source keeps its own clip.
        if (MagicFruitsEnglishGameLogic._DictSounds.ContainsKey("CC_Scene_song"))
        {
            _ads.clip = MagicFruitsEnglishGameLogic._DictSounds["CC_Scene_song"];
        }
        _ads.Play();
        _ccAnimator.SetBool("before", true);
        _ccAnimator.SetBool("anystate", false);
        _gameMainUI._btnIntroduceSound.spriteName = "sound_play";
    }

    public void StopSong()
    {
		_issinging = false;
        // _ads is only set by PlaySong, so before the first song StopSong only clears the flag.
        if (_ads != null)
        {
            _ads.Stop();
            _gameMainUI._btnIntroduceSound.spriteName = "sound_stop";
            _ccAnimator.SetBool("before", false);
            _ccAnimator.SetBool("after", false);
            _ccAnimator.SetBool("anystate", true);
        }
    }

}
