/*
 * Pages an NGUI scroll view across three paytable stops at local x 0, -15000 and -30000 by
 * springing the panel. The arrow handlers pick the next target from the panel's current local x,
 * so they act only when it sits exactly on a stop. positionIndex is clamped to 0..2 alongside, but
 * the target comes from the position, not the index.
 */
using UnityEngine;

public class PaytableGUi : MonoBehaviour {
	


	public UIScrollView SLider;
	public GameObject LeftArrow;
	public GameObject RightArrow;
	public GameObject PanelUI;
	public int positionIndex;

	public void Start () {
		positionIndex=0;
		ScaleButtons();	
	}
	
	public void RightArrowPressed()
	{
		Debug.Log("Right ngui");
		CorrectIndex();
		positionIndex=positionIndex+1;
		if(positionIndex>2)positionIndex=2;

		Debug.Log("Transform "+SLider.panel.cachedTransform.localPosition);
		// Exact comparison: while a spring is still moving, x matches no stop and the press does
		// nothing.
		if(SLider.panel.cachedTransform.localPosition.x == 0)
		{
			SpringPanel.Begin(SLider.gameObject,new Vector3(-15000,0,0), 13f);
		}
		else if(SLider.panel.cachedTransform.localPosition.x == -15000)
		{
			SpringPanel.Begin(SLider.gameObject,new  Vector3(-30000,0,0), 13f);
		}
		
	}	
	
	
	public void LeftArrowPressed()
	{
		Debug.Log("Left ngui");
		CorrectIndex();
		positionIndex=positionIndex-1;
		
		if(positionIndex<0)positionIndex=0;
		
		if(SLider.panel.cachedTransform.localPosition.x == 0)
		{
			return;
		}
		else if(SLider.panel.cachedTransform.localPosition.x == -15000)
		{
			SpringPanel.Begin(SLider.gameObject,new Vector3(0,0,0), 13f);
		}
		else if(SLider.panel.cachedTransform.localPosition.x == -30000)
		{
			SpringPanel.Begin(SLider.gameObject,new  Vector3(-15000,0,0), 13f);
		}	
		
	}	
	
	
	public void CorrectIndex()
	{
		Debug.Log("Transform "+SLider.transform.position.x);
	}

	// Update is called once per frame
	public void Update () {
	
	}
	
	public void ScaleButtons()
	{
		// Index 0 also sets the transform directly so the first page shows at once; 1 and 2 only
		// spring.
		if (positionIndex == 0) {
						SpringPanel.Begin(SLider.gameObject, new Vector3 (0, 0, 0), 13f);
						SLider.transform.localPosition = new Vector3 (0, 0, 0); 
				} else if (positionIndex == 1)
						SpringPanel.Begin (SLider.gameObject, new Vector3 (-15000, 0, 0), 13f);
				else
						SpringPanel.Begin (SLider.gameObject, new Vector3 (-30000, 0, 0), 13f);
	}
}
