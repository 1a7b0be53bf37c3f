/*
 * Button handlers that share an achievement through FBHandler, taking its name from either an NGUI
 * label or a TextMesh.
 */
using UnityEngine;
using UnityEngine.UI;
public class shareFB : MonoBehaviour {
	public UILabel lbl;
	public TextMesh Achlbl;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void clickshare ()
	{
		// The label text is wrapped in escaped quotes inside the description.
		FBHandler.shareOnFB("https://share.example/slots/", "Golden Treasure Slots", "Earned the \""+lbl.text+"\" Achievement", "https://images.example/share.jpg", null);
	}
	public void clickAchivementshare ()
	{
		FBHandler.shareOnFB("https://share.example/slots/", "Golden Treasure Slots", "Earned the \""+Achlbl.text+"\" Achievement", "https://images.example/share.jpg", null);
	}
}
