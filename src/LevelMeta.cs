using UnityEngine;

/// <summary>
/// One level: its world, oxygen time, enemy prefab, wave sizes and, for each enemy in turn, where
/// it starts and the roots of its patrol, hiding and decoy points.
/// </summary>
public class LevelMeta : MonoBehaviour {

	public GameObject ref_World;
	public float ref_LevelTime;
	public int ref_selected_enemyIndex;
	public Desire_Level ref_desire_Level;

	[System.Serializable]
	public class Desire_Level
	{
		public int[] ref_total_Waves;
		public Enemy_Meta[] ref_TotalEnemeis;
	}

	[System.Serializable]
	public class Enemy_Meta
	{
		public Desire_Enemy_Meta ref_desire_enemy_Meta;
	}

	[System.Serializable]
	public class Desire_Enemy_Meta
	{
		public Transform ref_StartingPOS;
		public Transform ref_Petroling_POS_Root;
		public Transform ref_Hiding_POS_Root;
		public Transform ref_Fake_Targets_POS_Root;
	}
}
