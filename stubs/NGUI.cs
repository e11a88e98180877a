// Stand-in for NGUI's label widget, an outside package that can't be had here: it keeps its text.
using UnityEngine;

public class UILabel : MonoBehaviour {

	public string text;
}
