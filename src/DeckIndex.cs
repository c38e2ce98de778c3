/*
 * Component that carries a settable integer deck id on a game object; nothing here reads or checks
 * the id.
 */
using UnityEngine;

public class DeckIndex : MonoBehaviour
{

	public int DeckId { get; set; }
}
