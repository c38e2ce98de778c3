using UnityEngine;

public class EffectMgr : MonoBehaviour
{
}
