/*
 * Holds a Unity GameObject and a BattleFormation together, with no behavior.
 */
using UnityEngine;

public class FormatBox
{
	public GameObject _go;
	public BattleFormation _formation;
}
