using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class Lobby : MonoBehaviour {
	
	public GUISkin menuSkin; //All Labes or Button styes for this gui
	public Texture backgroundImage; //Main Background
	public GameObject userData; //User Database
	public LevelInfo[] slotData; //slot list
	public Vector2 buttonSize; //Size of buttons
	public Texture lockTexture; //Lock
	public Vector2 lockSize; //Lock Size
	public Vector2 lockOffset; //Offset for th eLock
	
	private int menuNumber; 
	
	private float pageOffset;
	private float pageNumber;

	// Use this for initialization
	public IEnumerator Start () {

		yield return new WaitForSeconds(0.1f);
		GameObject data = null;
		if (GameObject.Find("UserData(Clone)"))
			data = GameObject.Find("UserData(Clone)");

		// UserData is spawned only if no clone exists, so returning to the lobby doesn't duplicate
		// it.
		if (data == null)
			Instantiate (userData, transform.position, transform.rotation);
	}

	public void OnGUI ()
	{

		//Set the GUI to our menuskin guiskin
		GUI.skin = menuSkin;

		if (slotData.Length > 0) {
			// Five buttons with 5 px gaps plus margins: with 100 px buttons the page is 530 px
			// wide.
			pageOffset = buttonSize.x * 5 + 30;
			GUI.BeginGroup(new Rect(Screen.width/2 - (pageOffset/2), 90, pageOffset, buttonSize.y + 10) , string.Empty, "Box");
			for (int i = 0 ; i < slotData.Length; i++) {							 //loop through our level data and print them in the lobby
				Vector2 buttonPosition = new Vector2(buttonSize.x * i + 5 + i*5, 5); //Dynamically resize buttons according to array length
				// Shift per page is pageOffset - 5; with 100 px buttons page 1 moves 525 px,
				// putting button 5 (x 530) at x 5 like button 0.
				var position= pageOffset * pageNumber - pageNumber * 5;
				
				Rect objectRect = new Rect (buttonPosition.x - position , buttonPosition.y , buttonSize.x, buttonSize.y);
				if (slotData[i].Icon) {
					//Start a button, and go to level of ID if the button is pressed
					if (GUI.Button (objectRect, slotData[i].Icon) && (2*i + 1) <= PlayerPrefs.GetInt("Level", 1) && slotData[i].Icon.name != "ComingSoon Logo") {
						Application.LoadLevel (i + 1);
					}
					if (2*i + 1 > PlayerPrefs.GetInt("Level", 1) && slotData[i].Icon.name != "ComingSoon Logo") {
						GUI.Label(new Rect(buttonPosition.x - position + lockOffset.x,buttonPosition.y + lockOffset.y,lockSize.x,lockSize.y), lockTexture);
						if (objectRect.Contains(Event.current.mousePosition)){	
							var multi = 2 * i + 1;
							GUI.Label(new Rect(buttonPosition.x - position ,buttonPosition.y ,buttonSize.x,buttonSize.y/2), "Level " + multi);
						}
					}
				}
			}
			GUI.EndGroup();
		}
		if (GUI.Button (new Rect(75, 90 , 40, buttonSize.y + 10), "<")) {
			if(pageNumber > 0)
				pageNumber -= 1;
		}
		if (GUI.Button(new Rect(Screen.width - 115, 90, 40 , buttonSize.y + 10), ">")) {
			// Pages run 0 to 4, so at most 25 slots are reachable.
			if(pageNumber < 4)
			pageNumber += 1;
		}
	}

}
