/*
 * Server-list view that reparents item views under a UIGrid and flags the grid for relayout.
 */
using UnityEngine;

public class SelectServerView : ViewBase {
	public UIGrid Grid;

	public void AddServerItem(ServerItemView siv)
	{
		siv.gameObject.transform.parent = Grid.gameObject.transform;
		Grid.repositionNow = true;
	}
}
