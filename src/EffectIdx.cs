/*
 * Empty component base class that EffectBattle extends.
 */
using UnityEngine;

public class EffectIdx : MonoBehaviour {
	
}
