/*
 * On press-down over a loaded map, it sends the player toward the exit cell that was clicked.
 */
using UnityEngine;

class ExitClickCtr : MonoBehaviour {
	void OnPress(bool press) {
		if (Terrain.mapId == -1 || !press) return;
		LogicPos targetPos = Terrain.WorldToTerrainPos(UICamera.lastHit.point);
		UserMoveController.instance.MoveToExit(targetPos);
	}
}
