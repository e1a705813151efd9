/*
 * Keeps this object visible only in a Normal battle on map 0, and hides it as soon as the first
 * tower is added.
 */
using UnityEngine;

namespace Gameplay
{
	public class TutorialBuildTower : MonoBehaviour
	{
		public void Awake()
		{
			if (GameData.Instance.BattleLevel == BattleLevel.Normal && GameData.Instance.MapID == 0)
			{
				GameData.Instance.OnTowerAdded += Instance_OnTowerAdded;
			}
			else
			{
				gameObject.SetActive(false);
			}
		}

		void Instance_OnTowerAdded (TowerModel obj)
		{
			// Unsubscribing first stops any later tower from calling into the hidden object.
			GameData.Instance.OnTowerAdded -= Instance_OnTowerAdded;
			gameObject.SetActive(false);
		}
	}
}
