using UnityEngine;
using Logic;

/// <summary>
/// A moor (wilderness) site on the world map's Moor tab; instanceName names its instance, which
/// MoorItemCombatHint looks up in HintM.hintsOnMoor, and index is its moor row's order, its slot
/// in moor_cp. It shows while that slot is open; a click opens the site in InstancePanel2.
/// </summary>
public class WorldMoorItem : WorldMapItem
{
    protected override void OnClickEventHandler(GameObject sender)
    {
        SoundPlay.Play("ef_btn_011");
        if (WorldMapControl.singleton.isEnterRoom || SceneM.IsLoading)
            return;

        WorldMapControl.lastInstance = instanceName;
        WorldMapControl.singleton.enterMapName = instanceName;
        InstancePanel2.Show(instanceName, InstanceM.InstanceType.WILDERNESS);
        WorldMapControl.Hide(false);
    }

    public override void SetVisible()
    {
        isActive = InstanceM.OpenMoorList.Contains(index);
        gameObject.SetActive(isActive);
    }
}
