using UnityEngine;

public class PrefabMgr : MonoBehaviour
{
}
