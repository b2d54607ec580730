/*
 * List view data source: a cell and a spacing per row, and an unsigned row count.
 */
using UnityEngine;

public interface ListViewInterface {
	Cell CellForRow (ListView listView,int row);
	float SpacingForRow (ListView listView,int row);
	uint CountOfRows(ListView listView);
}
