using UnityEngine;

/// <summary>
/// The field's background colour manager, on the field's "SetMaterialColorBGManager" child.
/// </summary>
public class SetShaderGlobalColorBG : MonoBehaviour
{
}
