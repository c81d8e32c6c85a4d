// Stand-in for NGUI (the UI plug-in): its layout and dragging (UIGrid, UITable, scroll views, UICenterOnChild, UIWrapContent, drag and drop).
// Grids and tables reposition their children, scroll views move their panel, drag items follow OnDragStart/OnDrag/OnDragEnd.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Lays its children out in cells, line by line, in their sibling order.</summary>
public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }

    public Arrangement arrangement = Arrangement.Horizontal;
    /// <summary>Cells per line; 0 puts every child on one line.</summary>
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    /// <summary>Kept; the stand-in always places children at once.</summary>
    public bool animateSmoothly;
    public bool hideInactive;
    /// <summary>Set to reposition the children on the next Update.</summary>
    public bool repositionNow;

    protected virtual void Start() { Reposition(); }

    protected virtual void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        Reposition();
    }

    public List<Transform> GetChildList()
    {
        var list = new List<Transform>();
        Transform t = transform;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (!hideInactive || child.gameObject.activeSelf) list.Add(child);
        }
        return list;
    }

    /// <summary>Puts the transform under the grid, last, and repositions.</summary>
    public void AddChild(Transform trans)
    {
        if (trans == null) return;
        trans.parent = transform;
        trans.SetAsLastSibling();
        Reposition();
    }

    /// <summary>Takes the child out of the layout (its parent is left as it is) and repositions the rest.</summary>
    public bool RemoveChild(Transform t)
    {
        List<Transform> list = GetChildList();
        if (!list.Remove(t)) return false;
        ResetPosition(list);
        return true;
    }

    public void Reposition() { ResetPosition(GetChildList()); }

    protected void ResetPosition(List<Transform> list)
    {
        int x = 0, y = 0;
        foreach (Transform t in list)
        {
            float z = t.localPosition.z;
            t.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, -cellHeight * y, z)
                : new Vector3(cellWidth * y, -cellHeight * x, z);
            if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
        }
    }
}

/// <summary>Lays its children out in rows of `columns`, each as wide and high as its widget.</summary>
public class UITable : MonoBehaviour
{
    /// <summary>Children per row; 0 puts every child on one row.</summary>
    public int columns;
    public Vector2 padding = Vector2.zero;
    public bool repositionNow;

    protected virtual void Start() { Reposition(); }

    protected virtual void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        Reposition();
    }

    public void Reposition()
    {
        Transform table = transform;
        float x = 0f, y = 0f, rowHeight = 0f;
        int column = 0;
        for (int i = 0; i < table.childCount; i++)
        {
            Transform t = table.GetChild(i);
            UIWidget[] widgets = t.gameObject.GetComponents<UIWidget>();
            Vector2 size = widgets.Length > 0 ? widgets[0].localSize : Vector2.zero;
            t.localPosition = new Vector3(x + padding.x, -(y + padding.y), t.localPosition.z);
            x += size.x + padding.x * 2f;
            rowHeight = Mathf.Max(rowHeight, size.y + padding.y * 2f);
            if (columns > 0 && ++column >= columns)
            {
                column = 0;
                x = 0f;
                y += rowHeight;
                rowHeight = 0f;
            }
        }
    }
}

/// <summary>Moves its panel as it is dragged (through UIDragScrollView); the clip offset moves the opposite way.</summary>
public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
    public delegate void OnDragNotification();

    public Movement movement = Movement.Horizontal;
    public OnDragNotification onDragStarted;
    public OnDragNotification onDragFinished;

    Vector3 mStartPosition;
    Vector2 mStartClipOffset;
    bool mDragStarted;

    public UIPanel panel
    {
        get
        {
            UIPanel[] panels = GetComponents<UIPanel>();
            return panels.Length > 0 ? panels[0] : null;
        }
    }

    void Awake()
    {
        mStartPosition = transform.localPosition;
        UIPanel p = panel;
        if (p != null) mStartClipOffset = p.clipOffset;
    }

    /// <summary>Back to where the view started.</summary>
    public void ResetPosition()
    {
        transform.localPosition = mStartPosition;
        UIPanel p = panel;
        if (p != null) p.clipOffset = mStartClipOffset;
    }

    /// <summary>The content's bounds are not measured, so nothing is ever out of them.</summary>
    public bool RestrictWithinBounds(bool instant, bool horizontal, bool vertical) { return false; }

    /// <summary>Moves the view by the offset, and the clipped area the opposite way, so the content slides.</summary>
    public void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        UIPanel p = panel;
        if (p != null) p.clipOffset -= new Vector2(relative.x, relative.y);
    }

    public void Press(bool pressed)
    {
        if (!enabled) return;
        if (pressed) mDragStarted = false;
        else if (mDragStarted)
        {
            mDragStarted = false;
            if (onDragFinished != null) onDragFinished();
        }
    }

    /// <summary>Follows the current touch's movement along the view's axis.</summary>
    public void Drag()
    {
        if (!enabled || UICamera.currentTouch == null) return;
        if (!mDragStarted)
        {
            mDragStarted = true;
            if (onDragStarted != null) onDragStarted();
        }
        Vector2 d = UICamera.currentTouch.delta;
        if (movement == Movement.Horizontal) d.y = 0f;
        else if (movement == Movement.Vertical) d.x = 0f;
        MoveRelative(new Vector3(d.x, d.y, 0f));
    }
}

/// <summary>Hands the presses and drags its object receives to the scroll view above it.</summary>
public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;

    UIScrollView View()
    {
        if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
        return scrollView;
    }

    void OnPress(bool pressed)
    {
        if (enabled && View() != null) scrollView.Press(pressed);
    }

    void OnDrag(Vector2 delta)
    {
        if (enabled && View() != null) scrollView.Drag();
    }
}

/// <summary>Centres the scroll view on one of its children, on start, when asked or when a drag ends, and reports it through onCenter.</summary>
public class UICenterOnChild : MonoBehaviour
{
    public delegate void OnCenterCallback(GameObject centeredObject);

    public OnCenterCallback onCenter;

    UIScrollView mScrollView;
    GameObject mCenteredObject;

    public GameObject centeredObject { get { return mCenteredObject; } }

    void Start()
    {
        mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (mScrollView != null) mScrollView.onDragFinished += Recenter;
        Recenter();
    }

    void OnDestroy()
    {
        if (mScrollView != null) mScrollView.onDragFinished -= Recenter;
    }

    /// <summary>Centres on the active child nearest the view's centre.</summary>
    public void Recenter()
    {
        UIScrollView sv = mScrollView != null ? mScrollView : NGUITools.FindInParents<UIScrollView>(gameObject);
        Vector3 centre = Vector3.zero;
        if (sv != null)
        {
            UIPanel p = sv.panel;
            centre = sv.transform.TransformPoint(p != null ? (Vector3)p.clipOffset : Vector3.zero);
        }
        Transform closest = null;
        float best = float.MaxValue;
        Transform t = transform;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (!child.gameObject.activeInHierarchy) continue;
            float d = Vector3.Distance(child.position, centre);
            if (d < best) { best = d; closest = child; }
        }
        if (closest != null) CenterOn(closest);
    }

    public void CenterOn(Transform target)
    {
        if (target == null) return;
        UIScrollView sv = mScrollView != null ? mScrollView : NGUITools.FindInParents<UIScrollView>(gameObject);
        if (sv != null)
        {
            UIPanel p = sv.panel;
            Vector3 local = sv.transform.InverseTransformPoint(target.position);
            Vector2 centre = p != null ? p.clipOffset : Vector2.zero;
            Vector3 offset = new Vector3(local.x - centre.x, local.y - centre.y, 0f);
            if (sv.movement == UIScrollView.Movement.Horizontal) offset.y = 0f;
            else if (sv.movement == UIScrollView.Movement.Vertical) offset.x = 0f;
            sv.MoveRelative(-offset);
        }
        mCenteredObject = target.gameObject;
        if (onCenter != null) onCenter(mCenteredObject);
    }
}

/// <summary>
/// Lays its children out one item apart along its scroll view's axis and reports each through UpdateItem
/// and onInitializeItem. Each frame a child further than half the list's length from the centre of the
/// panel's clipped area moves to the other end and is reported again, so the rows recycle while scrolling.
/// </summary>
public class UIWrapContent : MonoBehaviour
{
    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

    public int itemSize = 100;
    public OnInitializeItem onInitializeItem;

    protected Transform mTrans;
    protected UIScrollView mScroll;
    protected bool mHorizontal;
    protected List<Transform> mChildren = new List<Transform>();

    protected virtual void Start() { SortBasedOnScrollMovement(); }

    protected bool CacheScrollView()
    {
        mTrans = transform;
        if (mScroll == null) mScroll = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (mScroll == null) return false;
        mHorizontal = mScroll.movement != UIScrollView.Movement.Vertical;
        return true;
    }

    /// <summary>Orders the children by their place along the axis and lays them out again from the start.</summary>
    public void SortBasedOnScrollMovement()
    {
        if (!CacheScrollView()) return;
        mChildren = new List<Transform>();
        for (int i = 0; i < mTrans.childCount; i++) mChildren.Add(mTrans.GetChild(i));
        if (mHorizontal) mChildren.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
        else mChildren.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
        for (int i = 0; i < mChildren.Count; i++)
        {
            Transform t = mChildren[i];
            t.localPosition = mHorizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
            UpdateItem(t, i);
        }
    }

    void LateUpdate()
    {
        if (mScroll == null || mTrans == null) return;
        UIPanel panel = mScroll.panel;
        Vector3 centre = mTrans.InverseTransformPoint(mScroll.transform.TransformPoint(panel != null ? (Vector3)panel.clipOffset : Vector3.zero));
        float extent = itemSize * mChildren.Count * 0.5f;
        for (int i = 0; i < mChildren.Count; i++)
        {
            Transform t = mChildren[i];
            float distance = mHorizontal ? t.localPosition.x - centre.x : t.localPosition.y - centre.y;
            float shift = distance < -extent ? extent * 2f : distance > extent ? -extent * 2f : 0f;
            if (shift == 0f) continue;
            t.localPosition += mHorizontal ? new Vector3(shift, 0f, 0f) : new Vector3(0f, shift, 0f);
            UpdateItem(t, i);
        }
    }

    protected virtual void UpdateItem(Transform item, int index)
    {
        if (onInitializeItem == null) return;
        int realIndex = mHorizontal
            ? Mathf.RoundToInt(item.localPosition.x / itemSize)
            : Mathf.RoundToInt(-item.localPosition.y / itemSize);
        onInitializeItem(item.gameObject, index, realIndex);
    }
}

/// <summary>A drop surface: an item dropped on it (or below it) moves under it.</summary>
public class UIDragDropContainer : MonoBehaviour
{
    public Transform reparentTarget;
}

/// <summary>
/// Drag and drop: OnDragStart (within its restriction) starts the drag, OnDrag moves the item, and
/// OnDragEnd drops it on UICamera.hoveredObject: under a UIDragDropContainer found there, else back to its parent.
/// </summary>
public class UIDragDropItem : MonoBehaviour
{
    public enum Restriction { None, Horizontal, Vertical, PressAndHold }

    public Restriction restriction = Restriction.None;
    public bool interactable = true;

    protected Transform mTrans;
    protected Transform mParent;
    protected Collider mCollider;
    protected Collider2D mCollider2D;
    protected UIButton mButton;
    protected UIDragScrollView mDragScrollView;
    protected UIGrid mGrid;
    protected UITable mTable;
    protected UICamera.MouseOrTouch mTouch;
    protected bool mDragging;

    protected virtual void Start()
    {
        mTrans = transform;
        mCollider = First<Collider>();
        mCollider2D = First<Collider2D>();
        mButton = First<UIButton>();
        mDragScrollView = First<UIDragScrollView>();
    }

    T First<T>() where T : Component
    {
        T[] found = GetComponents<T>();
        return found.Length > 0 ? found[0] : null;
    }

    protected virtual void OnDragStart()
    {
        if (!interactable || !enabled) return;
        mTouch = UICamera.currentTouch;
        if (restriction != Restriction.None && mTouch != null)
        {
            Vector2 d = mTouch.totalDelta;
            if (restriction == Restriction.Horizontal && Mathf.Abs(d.x) < Mathf.Abs(d.y)) return;
            if (restriction == Restriction.Vertical && Mathf.Abs(d.x) > Mathf.Abs(d.y)) return;
            // There is no hold time to measure: a press-and-hold item does not start on a drag.
            if (restriction == Restriction.PressAndHold) return;
        }
        StartDragging();
    }

    public virtual void StartDragging()
    {
        if (mDragging) return;
        mDragging = true;
        OnDragDropStart();
    }

    protected virtual void OnDrag(Vector2 delta)
    {
        if (!mDragging || !enabled || mTouch != UICamera.currentTouch) return;
        OnDragDropMove(delta);
    }

    protected virtual void OnDragEnd()
    {
        if (!mDragging || !enabled || mTouch != UICamera.currentTouch) return;
        mDragging = false;
        OnDragDropRelease(UICamera.hoveredObject);
    }

    protected virtual void OnDragDropStart()
    {
        if (mDragScrollView != null) mDragScrollView.enabled = false;
        if (mButton != null) mButton.isEnabled = false;
        else if (mCollider != null) mCollider.enabled = false;
        else if (mCollider2D != null) mCollider2D.enabled = false;
        mParent = mTrans.parent;
        mGrid = NGUITools.FindInParents<UIGrid>(mParent);
        mTable = NGUITools.FindInParents<UITable>(mParent);
        NGUITools.MarkParentAsChanged(gameObject);
        if (mTable != null) mTable.repositionNow = true;
        if (mGrid != null) mGrid.repositionNow = true;
    }

    protected virtual void OnDragDropMove(Vector2 delta)
    {
        mTrans.localPosition += new Vector3(delta.x, delta.y, 0f);
    }

    protected virtual void OnDragDropRelease(GameObject surface)
    {
        if (mButton != null) mButton.isEnabled = true;
        else if (mCollider != null) mCollider.enabled = true;
        else if (mCollider2D != null) mCollider2D.enabled = true;

        UIDragDropContainer container = surface != null ? NGUITools.FindInParents<UIDragDropContainer>(surface) : null;
        if (container != null)
        {
            mTrans.parent = container.reparentTarget != null ? container.reparentTarget : container.transform;
            Vector3 pos = mTrans.localPosition;
            pos.z = 0f;
            mTrans.localPosition = pos;
        }
        else mTrans.parent = mParent;

        mParent = mTrans.parent;
        mGrid = NGUITools.FindInParents<UIGrid>(mParent);
        mTable = NGUITools.FindInParents<UITable>(mParent);
        NGUITools.MarkParentAsChanged(gameObject);
        if (mTable != null) mTable.repositionNow = true;
        if (mGrid != null) mGrid.repositionNow = true;
        OnDragDropEnd();
    }

    protected virtual void OnDragDropEnd()
    {
        mDragging = false;
        if (mDragScrollView != null) mDragScrollView.enabled = true;
    }
}
