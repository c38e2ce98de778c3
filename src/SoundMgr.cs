using UnityEngine;

public class SoundMgr : MonoBehaviour
{
}
