/*
 * Drives the animation of one dinosaur model that the game logic adds this component to:
 * OnPlayAnimation starts the zou state and Update turns it off again near its end. For jiaobi,
 * bawang, shie and liandao, Start finds a kldw_shiwulong child, which is shown only while zou
 * plays. A fixed list of other names takes the isSpecialDinosaur path, where a coroutine plays the
 * model's AudioSource and clears zou after five seconds instead of Update. destroyChangjing
 * removes the backdrop child that setModel attached.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using metaio;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MagicDinosaurGameState : MonoBehaviour
{

    private Animator _animator;

    GameObject shiwulongs;
    /// <summary>
    /// Backdrop instance assigned by the game logic's setModel; it is null until then.
    /// </summary>
    public GameObject _changjing;
    float ccDetlaTime;
    int ccCount;
	/// <summary>
	/// Nothing is done for cc, which gets no backdrop. Otherwise the stored reference is destroyed,
	/// or, when it is null, a child named changjing if one exists.
	/// </summary>
	public void destroyChangjing()
	    {
	        if (this.gameObject.name.Equals("cc"))
	        {
	            return;
	        }
            if (_changjing == null)
            {
                Transform changjingTransform = transform.FindChild("changjing");
                _changjing = changjingTransform != null ? changjingTransform.gameObject : null;
                if (_changjing != null)
                {

                    Destroy(_changjing);
                }
            }
            else
            {
                Destroy(_changjing);
            }
	    }
	/// <summary>
	/// Update and OnPlayAnimation rely on _animator and shiwulongs set here. The four named models
	/// hide their shiwulong child at start, and each FindChild chain expects exactly that
	/// hierarchy.
	/// </summary>
	void Start () {
        _animator = GetComponentInChildren<Animator>();
        if (gameObject.name.Equals("jiaobi"))
        {
             shiwulongs = gameObject.transform.FindChild("kldw_jiaobi_model").transform.FindChild("kldw_shiwulong").gameObject;
            shiwulongs.SetActive(false);
        }
        else if (gameObject.name.Equals("bawang"))
                {
                    shiwulongs = gameObject.transform.FindChild("kldw_bawanglong_model").transform.FindChild("kldw_shiwulong").gameObject;
                    shiwulongs.SetActive(false);
                }
            else if (gameObject.name.Equals("shie"))
                {
                shiwulongs = gameObject.transform.FindChild("kldw_shie_model").transform.FindChild("kldw_shiwulong").gameObject;
                shiwulongs.SetActive(false);
                 }
            else if (gameObject.name.Equals("liandao"))
                {
                    shiwulongs = gameObject.transform.FindChild("kldw_liandao_model").transform.FindChild("kldw_shiwulong").gameObject;
                    shiwulongs.SetActive(false);
                }
    }
	 bool isSpecialDinosaur;
	// Update is called once per frame
	void Update () {

        // For a model not on the special path, zou is cleared once its state is more than 95 %
        // through, for example at normalizedTime 0.96, and the shiwulong child of the four named
        // models is hidden.
        if (!isSpecialDinosaur)
        {
            if (_animator.GetCurrentAnimatorStateInfo(0).IsName("zou"))
            {
                if (_animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.95f)
                {
                    _animator.SetBool("zou", false);
                    if (gameObject.name.Equals("bawang") || gameObject.name.Equals("jiaobi") || gameObject.name.Equals("shie") || gameObject.name.Equals("liandao"))
                    {
                        shiwulongs.SetActive(false);
                    }

                }
            }
        }


        // cc uses an integer zou parameter instead of a bool, reset to 0 in its daiji state, and
        // its speak flag is cleared whenever GameManager.isPlayingJieShao is false.
        if (gameObject.name.Equals("cc"))
        {
            if (_animator.GetCurrentAnimatorStateInfo(0).IsName("daiji"))
            {
                _animator.SetInteger("zou", 0);
            }
        }
        if (gameObject.name.Equals("cc") && !GameManager.isPlayingJieShao)
        {

                _animator.SetBool("speak", false);
        }
        // When the parent's name starts with 3D and zou is not playing, the shiwulong child of the
        // four named models is hidden.
        if (gameObject.transform.parent.name.StartsWith("3D"))
        {
            if (!_animator.GetCurrentAnimatorStateInfo(0).IsName("zou"))
            {
                if (gameObject.name.Equals("bawang") || gameObject.name.Equals("jiaobi") || gameObject.name.Equals("shie") || gameObject.name.Equals("liandao"))
                {
                    shiwulongs.SetActive(false);
                }
            }
        }

    }

    /// <summary>
    /// Plays zou from its start and sets the zou bool. isSpecialDinosaur is reset on every call, so
    /// only names in the second list skip the 95 % check in Update.
    /// </summary>
    public void OnPlayAnimation(GameObject g)
    {
        string name = string.Empty;
        isSpecialDinosaur = false;

        name = "zou";
        _animator.Play(name);
        _animator.SetBool("zou", true);
        if (gameObject.name.Equals("jiaobi") || gameObject.name.Equals("shie") || gameObject.name.Equals("liandao") || gameObject.name.Equals("bawang"))
        {
            shiwulongs.SetActive(true);
        }
        else if (gameObject.name.Equals("aidemengdun") || gameObject.name.Equals("aidemengdun") || gameObject.name.Equals("jialong")
            || gameObject.name.Equals("jianlong") || gameObject.name.Equals("jiasidun") || gameObject.name.Equals("jil")
            || gameObject.name.Equals("lengchi") || gameObject.name.Equals("shangchi") || gameObject.name.Equals("yilong")
            || gameObject.name.Equals("sanjiaolong") || gameObject.name.Equals("yuanding") || gameObject.name.Equals("xunmenglong")
            || gameObject.name.Equals("yuanjiao") || gameObject.name.Equals("zhilong")  || gameObject.name.Equals("zhonglong"))
        {
            isSpecialDinosaur = true;
            StartCoroutine(OnSetAnimationProperty());
        }
    }
    /// <summary>
    /// Plays the model's AudioSource if it has one and, after five seconds, clears zou, using the
    /// integer form of the parameter for cc.
    /// </summary>
    IEnumerator OnSetAnimationProperty()
    {
        AudioSource ad = gameObject.GetComponent<AudioSource>();
        if (ad != null)
        {
            ad.Play();
            
        }
        yield return new WaitForSeconds(5);
        if (!gameObject.name.Equals("cc"))
        {
            _animator.SetBool("zou", false);
        }
        else
        {
            _animator.SetInteger("zou", 0);
        }
    }
}
