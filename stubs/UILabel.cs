// A plain stand-in for NGUI's label, which no registry serves.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}
