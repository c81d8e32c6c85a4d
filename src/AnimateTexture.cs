/*
 * Plays an image sequence on this object's mesh by swapping its material's main texture at 20
 * frames per second. Update advances a frame counter that wraps after SequenceNum.
 * DynamicLoadUnload then loads that frame's texture from Resources under "men/" and unloads unused
 * assets every 50 frames so earlier frames can be freed.
 */
using UnityEngine;

public class AnimateTexture : MonoBehaviour
{

    public int currentFrame = 0;
    public int TargetFrame = 0;

    public UITexture TextureUI;
    public UITexture texture1;


    private float timeElipsed = 0.0f;

    public UISprite cancel;

    public int SequenceNum = 0;

    public Material tex;
    public string SequenceName_Gewei = "SJ_0000";
    public string SequenceName_Shiwei = "SJ_000";
    public string SequenceName_Baiwei = "SJ_00";
    float fps = 20f;
    void Awake()
    {
        // Renderer.material gives this renderer its own material instance, so the swapped textures
        // affect only this mesh.
        tex = this.gameObject.GetComponent<MeshRenderer>().material;
    }
    void Start()
    {

    }

    void Update()
    {
        AutoPlayTexture();
    }

    // Automatically  scroll  through  the joint map of each frame 
    void AutoPlayTexture()
    {
        timeElipsed += Time.deltaTime;
        // The timer resets to zero instead of subtracting the interval, so leftover time is
        // dropped. Frames run 0 through SequenceNum inclusive, then back to 0.
        if (timeElipsed >= (1d / fps))
        {
            timeElipsed = 0;

            if (currentFrame < SequenceNum)
            {
                currentFrame++;
            }
            else
            {
                currentFrame = 0;
            }

            DynamicLoadUnload(currentFrame);
        }
    }

    void DynamicLoadUnload(int curframe)
    {
        // The prefix pads the number to five digits: 7 gives SJ_00007, 42 gives SJ_00042, and 123
        // gives SJ_00123.
        if (curframe < 10)
        {
            tex.mainTexture = (Texture2D)Resources.Load("men/" + SequenceName_Gewei + curframe.ToString(), typeof(Texture2D));
        }
        else if (curframe >= 10 && curframe < 100)
        {
            // Frames 50, 100, 150 and so on trigger the unload; frames below 10 never do.
            if (curframe % 50 == 0)
            {
                Resources.UnloadUnusedAssets();

            }
            tex.mainTexture = (Texture2D)Resources.Load("men/" + SequenceName_Shiwei + curframe.ToString(), typeof(Texture2D));

        }
        else
        {
            if (curframe % 50 == 0)
            {
                Resources.UnloadUnusedAssets();

            }
            tex.mainTexture = (Texture2D)Resources.Load("men/" + SequenceName_Baiwei + curframe.ToString(), typeof(Texture2D));

        }
    }



}
