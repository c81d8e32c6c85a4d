// Stand-in for NGUI (the UI plug-in): its widgets, panels, root, atlases and sprite animation; widgets keep their state.
// Nothing is drawn: text, sprite, atlas, texture, size, depth and colour are kept and read back.
using System.Collections.Generic;
using UnityEngine;

/// <summary>What widgets and panels share: an alpha that tweens can drive, and anchors (kept, not laid out).</summary>
public abstract class UIRect : MonoBehaviour
{
    /// <summary>One side's anchor: a point `relative` of the way across the target (0 left/bottom, 1 right/top) plus `absolute` pixels.</summary>
    public class AnchorPoint
    {
        public Transform target;
        public float relative;
        public int absolute;

        public AnchorPoint() { }
        public AnchorPoint(float relative) { this.relative = relative; }

        public void Set(float relative, float absolute)
        {
            this.relative = relative;
            this.absolute = Mathf.FloorToInt(absolute + 0.5f);
        }

        public void Set(Transform target, float relative, float absolute)
        {
            this.target = target;
            Set(relative, absolute);
        }
    }

    public AnchorPoint leftAnchor = new AnchorPoint();
    public AnchorPoint rightAnchor = new AnchorPoint(1f);
    public AnchorPoint bottomAnchor = new AnchorPoint();
    public AnchorPoint topAnchor = new AnchorPoint(1f);

    public abstract float alpha { get; set; }

    /// <summary>The nearest widget or panel above this one, or null.</summary>
    public UIRect parent { get { return transform.parent == null ? null : NGUITools.FindInParents<UIRect>(transform.parent); } }
}

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    protected Color mColor = Color.white;
    protected Pivot mPivot = Pivot.Center;
    protected int mWidth = 100;
    protected int mHeight = 100;
    protected int mDepth;
    UIDrawCall mDrawCall;

    public Color color { get { return mColor; } set { mColor = value; } }
    public override float alpha { get { return mColor.a; } set { Color c = mColor; c.a = value; mColor = c; } }
    public Pivot pivot { get { return mPivot; } set { mPivot = value; } }
    public int width { get { return mWidth; } set { mWidth = value; } }
    public int height { get { return mHeight; } set { mHeight = value; } }
    public int depth { get { return mDepth; } set { mDepth = value; } }
    public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

    /// <summary>The panel that draws this widget: the nearest UIPanel above it, or null.</summary>
    public UIPanel panel { get { return NGUITools.FindInParents<UIPanel>(gameObject); } }

    /// <summary>A widget inside a panel is drawn by one of the panel's draw calls; outside a panel there is none.</summary>
    public UIDrawCall drawCall
    {
        get
        {
            UIPanel p = panel;
            if (p == null) return null;
            if (mDrawCall == null) mDrawCall = new UIDrawCall();
            mDrawCall.renderQueue = p.startingRenderQueue;
            return mDrawCall;
        }
    }

    /// <summary>Sizes the widget to its art; art is missing, so a widget with nothing to measure keeps its size.</summary>
    public virtual void MakePixelPerfect() { }
}

/// <summary>The batch that draws a panel's widgets; only its render queue is kept.</summary>
public class UIDrawCall
{
    public int renderQueue = 3000;
}

public class UISpriteData
{
    public string name = "Sprite";
    public int width;
    public int height;
}

public class UIAtlas : MonoBehaviour
{
    Material material;
    List<UISpriteData> mSprites = new List<UISpriteData>();

    /// <summary>The atlas's material; a placeholder atlas (missing art) has a blank one.</summary>
    public Material spriteMaterial
    {
        get
        {
            if (material == null && NGUITools.IsPlaceholder(this)) material = new Material((Shader)null) { name = name };
            return material;
        }
        set { material = value; }
    }

    /// <summary>The sprites the atlas holds; a placeholder atlas holds none.</summary>
    public List<UISpriteData> spriteList { get { return mSprites; } set { mSprites = value ?? new List<UISpriteData>(); } }

    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        foreach (UISpriteData s in mSprites) if (s != null && s.name == name) return s;
        return null;
    }
}

public class UISprite : UIWidget
{
    UIAtlas mAtlas;
    string mSpriteName;

    /// <summary>The sprite's atlas. A sprite grown on a placeholder object (missing art) has a blank atlas, as the prefab's would be.</summary>
    public UIAtlas atlas
    {
        get
        {
            if (mAtlas == null && NGUITools.IsPlaceholder(this))
                mAtlas = Host.Placeholder("Atlas", typeof(UIAtlas)) as UIAtlas;
            return mAtlas;
        }
        set { mAtlas = value; }
    }

    public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }

    /// <summary>Sizes the sprite to its atlas entry when the atlas has one.</summary>
    public override void MakePixelPerfect()
    {
        UISpriteData sp = mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null;
        if (sp == null || sp.width <= 0 || sp.height <= 0) return;
        width = sp.width;
        height = sp.height;
    }
}

public class UILabel : UIWidget
{
    string mText = "";
    int mFontSize = 16;

    public string text { get { return mText; } set { mText = value ?? ""; } }
    public int fontSize { get { return mFontSize; } set { mFontSize = value; } }
}

public class UITexture : UIWidget
{
    Texture mTexture;

    public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }

    /// <summary>Sizes the widget to its texture when the texture has a size.</summary>
    public override void MakePixelPerfect()
    {
        if (mTexture == null || mTexture.width <= 0 || mTexture.height <= 0) return;
        width = mTexture.width;
        height = mTexture.height;
    }
}

public class UIPanel : UIRect
{
    float mAlpha = 1f;
    int mDepth;
    Vector2 mClipOffset;

    public int startingRenderQueue = 3000;

    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
    public int depth { get { return mDepth; } set { mDepth = value; } }
    /// <summary>Offset of the clipped area, moved by scroll views opposite to the panel's own position.</summary>
    public Vector2 clipOffset { get { return mClipOffset; } set { mClipOffset = value; } }
}

public class UIRoot : MonoBehaviour
{
    public int manualWidth = 1280;
    public int manualHeight = 720;
}

/// <summary>Plays the frames of its sprite's atlas whose names start with namePrefix, at framesPerSecond.</summary>
public class UISpriteAnimation : MonoBehaviour
{
    protected int mFPS = 30;
    protected string mPrefix = "";
    protected bool mLoop = true;

    protected UISprite mSprite;
    protected float mDelta;
    protected int mIndex;
    protected bool mActive = true;
    protected List<string> mSpriteNames = new List<string>();

    public int framesPerSecond { get { return mFPS; } set { mFPS = value; } }
    public string namePrefix { get { return mPrefix; } set { if (mPrefix != value) { mPrefix = value; RebuildSpriteList(); } } }
    public bool loop { get { return mLoop; } set { mLoop = value; } }
    public bool isPlaying { get { return mActive; } }

    protected virtual void Start() { RebuildSpriteList(); }

    protected virtual void Update()
    {
        if (!mActive) return;
        if (mSpriteNames.Count == 0)
        {
            // No frames (the art is missing): the animation is over at once.
            mActive = false;
            return;
        }
        if (mFPS <= 0) return;
        mDelta += Time.deltaTime;
        float rate = 1f / mFPS;
        while (mActive && mDelta >= rate)
        {
            mDelta -= rate;
            if (++mIndex >= mSpriteNames.Count)
            {
                if (mLoop) mIndex = 0;
                else { mIndex = mSpriteNames.Count - 1; mActive = false; }
            }
            if (mSprite != null) mSprite.spriteName = mSpriteNames[mIndex];
        }
    }

    public void RebuildSpriteList()
    {
        if (mSprite == null) mSprite = GetComponent<UISprite>();
        mSpriteNames = new List<string>();
        UIAtlas atlas = mSprite != null ? mSprite.atlas : null;
        if (atlas == null) return;
        foreach (UISpriteData s in atlas.spriteList)
            if (s != null && (string.IsNullOrEmpty(mPrefix) || s.name.StartsWith(mPrefix))) mSpriteNames.Add(s.name);
        mSpriteNames.Sort(string.CompareOrdinal);
        mIndex = 0;
        if (mSpriteNames.Count > 0 && mSprite != null) mSprite.spriteName = mSpriteNames[0];
    }
}
