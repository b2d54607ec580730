/*
 * Demo data source that drives four list views scrolling from the top, bottom, left and right.
 * Start finds each view by object name, sets this object as its manager, initializes it with its
 * scroll style and refreshes it. The views then query the three protocol methods for cell content,
 * row spacing and row count. Cells are reused by the identifier "Item1" and built from a prefab
 * only when none is free. An on-screen debug panel grows every row height and scrolls every view
 * to row 20.
 */
using UnityEngine;

public class ListViewUser : MonoBehaviour, ListViewInterface
{
    float reloadHeightAdd;
    ListView listViewTop;
    ListView listViewBottom;
    ListView listViewLeft;
    ListView listViewRight;

    uint count = 10000;

    // Use this for initialization
    void Start()
    {
        listViewTop = GameObject.Find("ListViewTop").GetComponent<ListView>();
        listViewTop.manager = this;
        listViewTop.Init(ListView.ListViewScrollStyle.Top);

        listViewBottom = GameObject.Find("ListViewBottom").GetComponent<ListView>();
        listViewBottom.manager = this;
        listViewBottom.Init(ListView.ListViewScrollStyle.Bottom);


        listViewLeft = GameObject.Find("ListViewLeft").GetComponent<ListView>();
        listViewLeft.manager = this;
        listViewLeft.Init(ListView.ListViewScrollStyle.Left);

        listViewRight = GameObject.Find("ListViewRight").GetComponent<ListView>();
        listViewRight.manager = this;
        listViewRight.Init(ListView.ListViewScrollStyle.Right);

        listViewTop.Refresh(false);
        listViewBottom.Refresh(false);
        listViewLeft.Refresh(false);
        listViewRight.Refresh(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /*单元格协议*/
    public Cell CellForRow(ListView listView, int row)
    {
        // A null result means no spare cell with this identifier is available, so a new one is
        // built from the prefab below.
        Cell cell = listView.CellForReuseIndentify("Item1");
        if (null == cell)
        {
            cell = new Cell(listView);
            cell.identify = "Item1";
            GameObject prefab = AssetManager.Instance.LoadRes("Assets/UIPrefab/ListViewTestPrefab/Item1.prefab", typeof(GameObject)) as GameObject;
            GameObject go = prefab;
            cell.content = go;
        }
        cell.content.transform.FindChild("LabelRow").GetComponent<UILabel>().text = "第 " + row + " 行";
        // Same formula as SpacingForRow, so the label shows the height the view uses; e.g. row 23
        // after one refresh gives 130 + 10 + 3 * 10 = 170.
        float h = 130 + this.reloadHeightAdd + (row % 10) * 10;

        cell.content.transform.FindChild("LabelHeight").GetComponent<UILabel>().text = "当前行高: " + ((int)h);
        return cell;
    }

    /*行协议*/
    public float SpacingForRow(ListView listView, int row)
    {
        return 130 + this.reloadHeightAdd + (row % 10) * 10;
    }

    /*行数协议*/
    public uint CountOfRows(ListView listView)
    {
        // The row total is fixed; the random count set in OnGUI only feeds the label.
        return 20;
    }


    private void OnGUI()
    {
        if (GUI.Button(new Rect(0, 0, 100, 50), "refresh"))
        {
            // Each press adds 10 to every row's height; all four views are then refreshed so they
            // ask again for spacing and cells.
            this.reloadHeightAdd += 10;
            count = ((uint)(UnityEngine.Random.value * 10000)) + 1;
            Debug.LogError("OnclickButtonRefresh");
            listViewTop.Refresh(false);
            listViewBottom.Refresh(false);
            listViewLeft.Refresh(false);
            listViewRight.Refresh(false);
        }


        if (GUI.Button(new Rect(0, 160, 100, 50), "scroll to 20"))
        {
            listViewTop.ScrollToRow(20);
            listViewBottom.ScrollToRow(20);
            listViewLeft.ScrollToRow(20);
            listViewRight.ScrollToRow(20);
        }

        GUI.Label(new Rect(0, 80, 100, 50), "总数:" + count);
    }
}
