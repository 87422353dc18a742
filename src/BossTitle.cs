/*
 * Writes a boss's level and name into one label, as "Lv5 Name".
 */
using UnityEngine;

public class BossTitle : MonoBehaviour {
	public UILabel _labelName;
	
	public void SetTitle (WSBossInfo info) {
		_labelName.text = string.Format ("Lv{0} {1}", info._level, info._name);
	}
}
