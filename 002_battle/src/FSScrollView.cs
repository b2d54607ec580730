/*
 * Keeps a chain of reusable cell objects inside an NGUI scroll view, extending or trimming it as
 * the content moves. ReloadData starts a repeating task through AsynUITask.RunLoop that calls
 * Validate and reports isRunFinished, which Clear sets to true. Each Validate checks the front and
 * back of the chain: an edge cell within 350 units of the panel center gets a neighbour for the
 * adjacent data index, and an edge cell is released when it and its neighbour are both farther.
 * The IScrollView supplies data count, cell size, indices and cell content; released cells are
 * pooled up to three.
 */
using MultiTasks;
using System;
using System.Collections.Generic;
using UnityEngine;
public sealed class FSScrollView
{
    public enum ArrangeDirection
    {
        Left_to_Right,
        Right_to_Left,
        Up_to_Down,
        Down_to_Up
    }
    private IScrollView ui;
    public UIScrollView scrollView;
    /// <summary>
    /// InitDir reads this only during CreateScrollView; later changes still flip the step sign in
    /// AddToFront and AddToBack but not the movement.
    /// </summary>
    public FSScrollView.ArrangeDirection arrangeDirection = FSScrollView.ArrangeDirection.Up_to_Down;
    /// <summary>
    /// True when no Validate loop should continue; Run clears it and Clear sets it again.
    /// </summary>
    private bool isRunFinished = true;
    private GameObject firstCell;
    private GameObject lastCell;
    public float gapDis;
    private Queue<GameObject> itemPool = new Queue<GameObject>();
    /// <summary>
    /// Live cells ordered from front to back; null until the first Validate with data and again
    /// after Clear.
    /// </summary>
    private List<GameObject> cellList;
    private FSScrollView()
    {
    }
    /// <summary>
    /// The midpoint of opposite panel corners 0 and 2, in the scroll view's local space, is the
    /// center, and only y is compared with the cell's local position. Example: center y 0 and a
    /// cell at -400 is far; at -200 it is near.
    /// </summary>
    private bool IsFarFromCenter(Transform t)
    {
        Transform transform = this.scrollView.gameObject.transform;
        UIPanel component = this.scrollView.gameObject.GetComponent<UIPanel>();
        Vector3[] worldCorners = component.worldCorners;
        for (int i = 0; i < 4; i++)
        {
            Vector3 vector = worldCorners[i];
            vector = transform.InverseTransformPoint(vector);
            worldCorners[i] = vector;
        }
        Vector3 center = Vector3.Lerp(worldCorners[0], worldCorners[2], 0.5f);
        float distance = center.y - t.localPosition.y;
        GameDebug.LogError(new object[]
        {
            "fish------distance " + distance
        });
        return distance > 350f || distance < -350f;
    }
    /// <summary>
    /// The constructor is private, so this is the only way to get an instance; a null scroll view
    /// gives null, otherwise movement is set from arrangeDirection.
    /// </summary>
    public static FSScrollView CreateScrollView(IScrollView _ui, UIScrollView _scrollView)
    {
        if (_scrollView == null)
        {
            return null;
        }
        return new FSScrollView
        {
            ui = _ui,
            scrollView = _scrollView
        }.InitDir();
    }
    private FSScrollView InitDir()
    {
        if (this.scrollView == null)
        {
            return this;
        }
        if (this.arrangeDirection == FSScrollView.ArrangeDirection.Up_to_Down || this.arrangeDirection == FSScrollView.ArrangeDirection.Down_to_Up)
        {
            this.scrollView.movement = UIScrollView.Movement.Vertical;
        }
        else
        {
            this.scrollView.movement = UIScrollView.Movement.Horizontal;
        }
        return this;
    }
    private void Run()
    {
        this.isRunFinished = false;
        AsynUITask.RunLoop(delegate
        {
            this.Validate();
            return this.isRunFinished;
        }, null, null);
    }
    public void ReloadData()
    {
        this.Run();
    }
    /// <summary>
    /// Stopping the loop first keeps Validate from touching cells while they are destroyed. Pooled
    /// objects are dropped as well.
    /// </summary>
    public void Clear()
    {
        this.isRunFinished = true;
        if (!this.cellList.IsNullOrEmpty<GameObject>())
        {
            this.cellList.Clear();
        }
        this.cellList = null;
        this.itemPool.Clear();
        // Destroys every child of the scroll view's first child transform, which needs at least
        // one child to exist.
        Transform child = this.scrollView.gameObject.transform.GetChild(0);
        NGUITools.DestroyChildren(child);
    }
    public void ScrollToTop(float dulation = 0f)
    {
    }
    public void ScrollToBottom(float dulation = 0f)
    {
    }
    private void Validate()
    {
        // Nothing happens while the data count is zero or below; the first call with data seeds
        // one cell showing index 0.
        if (this.ui.GetDataCount() <= 0)
        {
            return;
        }
        if (this.cellList.IsNullOrEmpty<GameObject>())
        {
            this.cellList = new List<GameObject>();
            this.firstCell = (this.lastCell = this.GetItemFromPool());
            this.ui.UpdateCellObj(this.firstCell, 0);
            this.cellList.Add(this.firstCell);
        }
        // A front cell near the center gets a neighbour for the previous index, e.g. 5 gets one
        // for 4; at index 0 nothing is added. Each end changes by at most one cell per call.
        if (!this.IsFarFromCenter(this.firstCell.transform))
        {
            int cellIndex = this.ui.getCellIndex(this.firstCell);
            if (cellIndex > 0)
            {
                GameObject itemFromPool = this.GetItemFromPool();
                this.ui.UpdateCellObj(itemFromPool, cellIndex - 1);
                this.AddToFront(this.firstCell, itemFromPool);
                this.firstCell = itemFromPool;
                this.cellList.Insert(0, itemFromPool);
            }
        }
        else if (this.cellList.Count >= 2 && this.IsFarFromCenter(this.cellList[0].transform) && this.IsFarFromCenter(this.cellList[1].transform))
        {
            // Reached only when the front cell and the one behind it are both far; requiring two
            // cells leaves at least one in the chain.
            this.cellList.Remove(this.firstCell);
            this.PutItemToPool(this.firstCell);
            this.firstCell = this.cellList[0];
        }
        if (!this.cellList.IsNullOrEmpty<GameObject>())
        {
            // Re-reads the tail so lastCell matches the chain after the front step.
            this.lastCell = this.cellList[this.cellList.Count - 1];
        }
        if (this.lastCell != null && !this.IsFarFromCenter(this.lastCell.transform))
        {
            // Unless ui reports this cell as the last, append the cell for the next index, e.g. 7
            // gets a neighbour for 8.
            if (!this.ui.isLastCell(this.lastCell))
            {
                GameObject itemFromPool = this.GetItemFromPool();
                int cellIndex = this.ui.getCellIndex(this.lastCell);
                this.ui.UpdateCellObj(itemFromPool, cellIndex + 1);
                this.AddToBack(this.lastCell, itemFromPool);
                this.lastCell = itemFromPool;
                this.cellList.Add(itemFromPool);
            }
        }
        else if (this.cellList.Count >= 2 && this.IsFarFromCenter(this.cellList[this.cellList.Count - 1].transform) && this.IsFarFromCenter(this.cellList[this.cellList.Count - 2].transform))
        {
            this.cellList.Remove(this.lastCell);
            this.PutItemToPool(this.lastCell);
            this.lastCell = this.cellList[this.cellList.Count - 1];
        }
    }
    /// <summary>
    /// Vertical: the new cell sits cell height plus gap above the prior one, below for Down_to_Up;
    /// e.g. height 100, gap 10, prior at y 0 gives 110 or -110. Horizontal: width plus gap to the
    /// left, to the right for Right_to_Left.
    /// </summary>
    private void AddToFront(GameObject priorItem, GameObject newItem)
    {
        if (this.scrollView.movement == UIScrollView.Movement.Vertical)
        {
            Vector2 v = this.ui.CellSize();
            float step = v.y + this.gapDis;
            if (this.arrangeDirection == FSScrollView.ArrangeDirection.Down_to_Up)
            {
                step *= -1f;
            }
            newItem.transform.localPosition = priorItem.transform.localPosition + new Vector3(0f, step, 0f);
        }
        else
        {
            float step = this.ui.CellSize().x + this.gapDis;
            if (this.arrangeDirection == FSScrollView.ArrangeDirection.Right_to_Left)
            {
                step *= -1f;
            }
            newItem.transform.localPosition = priorItem.transform.localPosition - new Vector3(step, 0f, 0f);
        }
    }
    /// <summary>
    /// Offsets opposite to AddToFront, so front and back grow in opposite directions from the seed
    /// cell.
    /// </summary>
    private void AddToBack(GameObject backItem, GameObject newItem)
    {
        if (this.scrollView.movement == UIScrollView.Movement.Vertical)
        {
            Vector2 v = this.ui.CellSize();
            float step = v.y + this.gapDis;
            if (this.arrangeDirection == FSScrollView.ArrangeDirection.Down_to_Up)
            {
                step *= -1f;
            }
            newItem.transform.localPosition = backItem.transform.localPosition - new Vector3(0f, step, 0f);
        }
        else
        {
            float step = this.ui.CellSize().x + this.gapDis;
            if (this.arrangeDirection == FSScrollView.ArrangeDirection.Right_to_Left)
            {
                step *= -1f;
            }
            newItem.transform.localPosition = backItem.transform.localPosition + new Vector3(step, 0f, 0f);
        }
    }
    /// <summary>
    /// Takes the oldest pooled object when any exist; otherwise builds an empty GameObject with a
    /// UIGrid, lets ui fill it through CreateItem and asks the grid to lay out again. The object is
    /// activated either way.
    /// </summary>
    private GameObject GetItemFromPool()
    {
        GameDebug.LogError(new object[]
        {
            "GetItemFromPool-itemPool.Count =" + this.itemPool.Count
        });
        GameObject gameObject;
        if (this.itemPool.Count <= 0)
        {
            GameDebug.LogError(new object[]
            {
                "create obj"
            });
            gameObject = new GameObject();
            UIGrid uIGrid = gameObject.AddComponent<UIGrid>();
            this.ui.CreateItem(gameObject);
            uIGrid.repositionNow = true;
        }
        else
        {
            GameDebug.LogError(new object[]
            {
                "Dequeue"
            });
            gameObject = this.itemPool.Dequeue();
        }
        gameObject.SetActive(true);
        return gameObject;
    }
    private void PutItemToPool(GameObject item)
    {
        GameDebug.LogError(new object[]
        {
            "PutItemToPool-itemPool.Count =" + this.itemPool.Count
        });
        // With three already pooled, the released object is destroyed at once instead of kept.
        if (this.itemPool.Count >= 3)
        {
            GameDebug.LogError(new object[]
            {
                "destroy"
            });
            UnityEngine.Object.DestroyImmediate(item);
        }
        else
        {
            GameDebug.LogError(new object[]
            {
                "SetActive-false"
            });
            item.SetActive(false);
            this.itemPool.Enqueue(item);
        }
    }
}
