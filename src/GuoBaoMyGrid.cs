using UnityEngine;
using DG.Tweening;

/// <summary>
/// 多格子排序脚本
/// </summary>

public class GuoBaoMyGrid : MonoBehaviour {
	/// <summary>
	/// 格子宽
	/// </summary>
	public int CellWidth;
	
	/// <summary>
	/// 格子高
	/// </summary>
	public int CellHeight;
	
	/// <summary>
	/// 格子列数限制
	/// </summary>
	public int ColumnLimit;

	/// <summary>
	/// 手动刷新排序
	/// </summary>
    [ContextMenu("SoftGrid")]
	public void SoftGrid(){
		//初始化X坐标
		int _x = 0;
		//计算需要移动的相对格子个数
		int _column = ColumnLimit / 2;
		//计算总行数
		int _curYColumnCount = Mathf.CeilToInt((float)(transform.childCount) / ColumnLimit);

		// Offset of the first column that centres the row on x = 0. With ColumnLimit 4 and
		// CellWidth 200 this gives -(100 + 200) = -300, so columns sit at -300, -100, 100 and 300.
		// With ColumnLimit 3 it gives -200, so columns sit at -200, 0 and 200. ColumnLimit must be
		// above zero.
		if (ColumnLimit % 2 == 0)
		{
			_x = - (CellWidth / 2 + (_column - 1) * CellWidth);
		}
		else
		{
			_x = - _column * CellWidth;
		}
        
        // More than four children overrides the inspector's CellHeight. The override stays on the
        // component afterwards.
        if (transform.childCount > 4)
        {
            CellHeight = 160;
        }

		for (int i = 0; i < transform.childCount; i++)
		{
			//格子所在行数
			int _y = (Mathf.CeilToInt((float)(i + 1) / ColumnLimit)) - 1;
			//格子所在列数
			int _X = i % ColumnLimit;
			// With an odd child count, the last child is centred at x = 0 when it sits alone in its
			// row, either below other rows or as the only child.
			if (i == transform.childCount - 1 && transform.childCount % 2 != 0)
			{
				if ((_curYColumnCount != 1 && _X == 0) || transform.childCount == 1)
				{
					transform.GetChild(i).localPosition = new Vector2(0, - _y * CellHeight);
				}
				else
				{
					transform.GetChild(i).localPosition = new Vector2(_x + _X * CellWidth, - _y * CellHeight);
				}
			}
			else
			{
				transform.GetChild(i).localPosition = new Vector2(_x + _X * CellWidth, - _y * CellHeight);
			}
		}


	}

}
