/*
 * Rebuilds the level list each time the dialog is enabled, with one prefab item per level from
 * LevelListManager, each named after its level and initialized through its LevelItem.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectLevelDialog : MonoBehaviour
{
	public GameObject levelScrollItemPrefab;

	public UIPanel uiPanel;

	public UIDraggablePanel dragPanel;

	public UIGrid grid;

    void OnEnable()
    {
		RefreshList();
    }

	public void RefreshList()
	{
		var manager = LevelListManager.Instance;

		// Counts down so removing a child never shifts an index still to be visited.
		for (int i = grid.transform.childCount - 1; i >= 0; i--)
		{
			NGUITools.Destroy(grid.transform.GetChild(i).gameObject);
		}

		List<Level> levels = manager.Levels;
		foreach (Level level in levels)
		{
			GameObject item = NGUITools.AddChild(grid.gameObject, levelScrollItemPrefab);
			item.name = level.LevelName;

			LevelItem itemObject = item.GetComponent<LevelItem>();

			itemObject.Initialize(level);
		}

		if (levels.Count > 0)
		{
			// Scrolling is reset only when there are items to show.
			dragPanel.ResetPosition();
		}

		grid.Reposition();
	}


}
