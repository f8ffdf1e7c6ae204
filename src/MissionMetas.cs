/// <summary>
/// One mission's levels, in order, as Scene_Controller.ref_modes lists them.
/// </summary>
[System.Serializable]
public class MissionMetas {

	public LevelMeta[] ref_levelMetas;
}
