/*
 * Shows one of two control settings on a TextMesh at Start or whenever UpdateText is called. With
 * isDrag set, ItemManager.isDrag selects "Touch" or "Drag"; otherwise ItemManager.isBottom selects
 * "Bottom" or "Center".
 */
using UnityEngine;

public class UpdateTextValue : MonoBehaviour {
	public TextMesh mesh;
	public bool isDrag;
	public bool isBottom;
	// Use this for initialization
	void Start () {
		UpdateText ();
	}
	public void UpdateText(){
		if (isDrag) {
				if (ItemManager.isDrag) {
						mesh.text = "Touch";
				} else {
						mesh.text = "Drag";
				}
		} else {
				if (ItemManager.isBottom) {
						mesh.text = "Bottom";
				} else {
						mesh.text = "Center";
				}
		}
	}
}
