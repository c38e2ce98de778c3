using UnityEngine;

public class DataMgr : MonoBehaviour
{
}
