/*
 * Runs a placement editor for one target level. The player picks a kind from a popup, adds it in
 * front of the orientation object, selects objects by tapping or by cycling with the right stick,
 * moves or rotates the selection with two joysticks, and saves the layout to PlayerPrefs under
 * keys prefixed TL plus Globals.targetLevel. All of this works on the list tObjects. currentObject
 * is the selection, and a floating indicator is parented to it. Start loads any saved layout and
 * wires the buttons; Update either drives the selection or, with nothing selected, only listens
 * for taps and stick cycling.
 */
using UnityEngine;
using System.Collections.Generic;

public class Control_TE : MonoBehaviour {
	
	public GameObject addBtn, deleteBtn, menuBtn, saveBtn, resetBtn, moveRotateBtn;
	public GameObject orientation, background;
	public EasyJoystick joystickLeft, joystickRight;
	//For Change component
	public UIPopupList tSelector;
	public UILabel targetDisplay;
	/// <summary>
	/// Indexed by type number 0 to 10 as set in addTarget, so it needs at least eleven prefabs.
	/// </summary>
	public GameObject[] targets;
	public GameObject tIndicator;
	/// <summary>
	/// Start may destroy the first eight entries and Update destroys entry 7, so at least eight are
	/// needed.
	/// </summary>
	public UILabel[] tooltips;
	
	private UISprite moveRotateBackground;
	public TargetObject currentObject;
	//For information
	public bool isMoving = true;
	/// <summary>
	/// Rises and falls together with tObjects in addTarget and DeleteObject, and is the count saved
	/// and loaded.
	/// </summary>
	public int totalTargets = 0;
	public string currentSelection = string.Empty;
	//Target cap, speeds
	private List<string> targetNames = new List<string>();
	private List<TargetObject> tObjects = new List<TargetObject>();
	/// <summary>
	/// AddObject checks this cap on placed objects; balloons and zombies together are further
	/// limited to four by zombieTargets.
	/// </summary>
	private int maxTargets = 20;
	/// <summary>
	/// Movement is in units per second, while rotateSpeed is degrees per frame, since
	/// checkJoysticks does not scale rotation by frame time.
	/// </summary>
	private float moveSpeed = 2f;
	private float rotateSpeed = 1f;
	/// <summary>
	/// Camera position taken once in Start; the indicator turns toward it every frame.
	/// </summary>
	private Vector3 cPos;
	private int zombieTargets = 0;
	/// <summary>
	/// Seconds left before the last tooltip is removed; counts down only while tooltips are
	/// showing.
	/// </summary>
	private float timer = 6f;
	
	/// <summary>
	/// Cleared in frames where a joystick is pushed past its threshold, so those frames skip tap
	/// selection.
	/// </summary>
	private bool checkTap;
	/// <summary>
	/// Latch so that one push of the right stick advances the selection only once.
	/// </summary>
	private bool changedTarget;
	private bool tooltipShowing = true;
	
	// Use this for initialization
	void Start () {
		// With tooltips off, all eight are destroyed and the timer in Update never starts counting
		// down.
		if (Globals.showTooltips == 0){
			for (int i = 0; i < 8; i++){
				Destroy (tooltips[i].gameObject);
			}
			tooltipShowing = false;
		}
		
		//Load Targets
		string key = "TL" + Globals.targetLevel + "Total";
		// Saved layouts are kept per level, e.g. level 2 reads TL2Total; a missing key or a zero
		// count loads nothing.
		if (PlayerPrefs.HasKey(key)){
			if (PlayerPrefs.GetInt(key) > 0){
				loadTargets ();
			}
		}
		cPos = Camera.mainCamera.transform.position;
		moveRotateBackground = GameObject.Find ("MRBackground").GetComponent<UISprite>();
		
		//Add all button event listeners
		UIEventListener.Get (addBtn).onClick += AddObject;
		UIEventListener.Get (deleteBtn).onClick += DeleteObject;
		UIEventListener.Get (menuBtn).onClick += MenuClicked;
		UIEventListener.Get (saveBtn).onClick += SaveObjects;
		UIEventListener.Get (resetBtn).onClick += ResetObject;
		UIEventListener.Get (moveRotateBtn).onClick += MoveRotateObject;
		//Add all the components as selectable
		targetNames.Add ("Target 1");
		targetNames.Add ("Target 2");
		targetNames.Add ("Target 3");
		targetNames.Add ("Duck");
		if (Globals.unlocks.signs){
			targetNames.Add ("Stop Sign");
			targetNames.Add ("Bear Xing");
			targetNames.Add ("Deer Xing");
		}
		targetNames.Add ("Explosives");
		targetNames.Add ("Balloons");
		if (Globals.unlocks.gzombie){
			targetNames.Add ("GiantZ");
		}
		targetNames.Add ("Zombies");
		
		tSelector.items = targetNames;
		
	}
	
	// Update is called once per frame
	void Update () {
		// With a selection, the joysticks move or rotate it and taps are checked only when no
		// stick was pushed; without one, taps and stick cycling can still select.
		if (currentObject != null){
			checkJoysticks ();
			if (checkTap){
				checkInput();
			}
			lookIndicator ();
			// Shows the selection's one-based place in tObjects, e.g. index 2 of 5 targets reads
			// 3/5.
			targetDisplay.text = string.Empty + (this.tObjects.IndexOf (currentObject) + 1) + "/" + totalTargets;
		} else {
			checkInput ();
			this.targetDisplay.text = "0/" + totalTargets;
		}
		
		//Tooltip displays only once
		if (timer < 0){
			if (tooltipShowing){
				tooltipShowing = false;
				Destroy (tooltips[7].gameObject);
			}
			if (Globals.adsState != 2){
				Globals.adsState = 2;
				AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"); 
				jo.Call("moveAdUp");
			}
		} else {
			if (tooltipShowing){
				timer -= Time.deltaTime;
			}
		}
	}
	
	private void hideIndicator(){
		this.tIndicator.SetActive (false);
		// Unparenting keeps the indicator alive when DeleteObject destroys the selected object,
		// since Unity carries out Destroy at the end of the frame.
		this.tIndicator.transform.parent = null;
	}
	
	private void showIndicator(){
		this.tIndicator.SetActive (true);
		// Placed two units above the object and parented to it, so it follows joystick moves.
		this.tIndicator.transform.position = currentObject.mObject.transform.position + new Vector3 (0, 2, 0);
		this.tIndicator.transform.parent = currentObject.mObject.transform;
		changeSelectorDisplay ();
	}
	
	private void changeSelectorDisplay(){
		// These labels must match the strings addTarget switches on; "Bottle" is not among the
		// popup items built in Start.
		switch (currentObject.mType){
		case 0:
			this.tSelector.selection = "Target 1";
			break;
		case 1:
			this.tSelector.selection = "Target 2";
			break;
		case 2:
			this.tSelector.selection = "Target 3";
			break;
		case 3:
			this.tSelector.selection = "Stop Sign";
			break;
		case 4:
			this.tSelector.selection = "Bear Xing";
			break;
		case 5:
			this.tSelector.selection = "Deer Xing";
			break;
		case 6:
			this.tSelector.selection = "Explosives";
			break;
		case 7:
			this.tSelector.selection = "Bottle";
			break;
		case 8:
			this.tSelector.selection = "Balloons";
			break;
		case 9:
			this.tSelector.selection = "Zombies";
			break;
		case 10:
			this.tSelector.selection = "Duck";
			break;
		}	
	}
	
	private void lookIndicator(){
		this.tIndicator.transform.LookAt (cPos);
	}
	
	private void DeleteObject(GameObject current){
		Debug.Log ("Delete Object");
		// Balloons and zombies give back their place in the shared limit that addTarget counts.
		if (currentObject != null){
			Destroy(currentObject.mObject);
			if (currentObject.mType == 8 || currentObject.mType == 9){
				zombieTargets --;
			}
			totalTargets--;
			this.tObjects.Remove (currentObject);
			hideIndicator();
			this.currentObject = null;
		}
	}
	
	private void MenuClicked(GameObject current){
		Debug.Log ("Menu Clicked");
		// Calls killCamera on the background's Backgrou component before loading scene 3.
		background.GetComponent<Backgrou>().killCamera();
		Application.LoadLevel (3);
	}
	
	private void ResetObject(GameObject current){
		Debug.Log ("Reset Object");
		if (currentObject == null){
			return;
		}
		// Reset follows the current mode: in move mode it restores position, in rotate mode it
		// restores rotation, each from the start value kept in the TargetObject.
		if (isMoving){
			currentObject.mObject.transform.position = currentObject.startPosition;
		} else {
			currentObject.mObject.transform.rotation = currentObject.startRotation;
		}
	}
	
	private void SaveObjects(GameObject current){
		Debug.Log ("Save Object");
		this.saveTargets();
	}
	
	private void MoveRotateObject(GameObject current){
		Debug.Log ("Move Rotate Object");
		// Switches the joysticks between moving and rotating and swaps the button sprite to match.
		if (isMoving){
			isMoving = false;
			this.moveRotateBackground.spriteName = "ReloadBtn";
		} else {
			isMoving = true;
			this.moveRotateBackground.spriteName = "MoveBtn";
		}
	}
	
	private void OnSelectionChange(string name){
		Debug.Log ("Selection Change");
		// addTarget switches on this label, so it must equal one of the popup items.
		this.currentSelection = name;
	}
	
	private void AddObject(GameObject current){
		Debug.Log ("Add Object");
		// Once 20 objects are placed, further adds are ignored.
		if (this.totalTargets < maxTargets){
			addTarget (current);
		}
	}
	
	//Add target by the type name
	private void addTarget(GameObject cur){
		GameObject temp = cur;
		int type = -99;
		bool dest = false;
		// Each case spawns the object ten units along the orientation object's forward, drops it
		// to the ground and turns it toward the origin; e.g. forward (0.6, 0.2, 0.8) gives (6, 2,
		// 8), then (6, 0, 8).
		switch (this.currentSelection){
		case "Target 1":
			temp = Instantiate (targets[0], orientation.transform.forward * 10, targets[0].transform.rotation) as GameObject;
			temp.transform.position = new Vector3(temp.transform.position.x, 0, temp.transform.position.z);
			temp.transform.LookAt (Vector3.zero);
			type = 0;
			break;
		case "Target 2":
			temp = Instantiate (targets[1], orientation.transform.forward * 10, targets[1].transform.rotation) as GameObject;
			temp.transform.position = new Vector3(temp.transform.position.x, 0, temp.transform.position.z);
			temp.transform.LookAt (Vector3.zero);
			type = 1;
			break;
		case "Target 3":
			temp = Instantiate (targets[2], orientation.transform.forward * 10, targets[2].transform.rotation) as GameObject;
			temp.transform.position = new Vector3(temp.transform.position.x, 0, temp.transform.position.z);
			temp.transform.LookAt (Vector3.zero);
			type = 2;
			break;
		case "Stop Sign":
			temp = Instantiate (targets[3], orientation.transform.forward * 10, targets[3].transform.rotation) as GameObject;
			temp.transform.position = new Vector3(temp.transform.position.x, 0, temp.transform.position.z);
			temp.transform.LookAt (Vector3.zero);
			type = 3;
			break;
		case "Bear Xing":
			temp = Instantiate (targets[4], orientation.transform.forward * 10, targets[4].transform.rotation) as GameObject;
			temp.transform.position = new Vector3(temp.transform.position.x, 0, temp.transform.position.z);
			temp.transform.LookAt (Vector3.zero);
			type = 4;
			break;
		case "Deer Xing":
			temp = Instantiate (targets[5], orientation.transform.forward * 10, targets[5].transform.rotation) as GameObject;
			temp.transform.position = new Vector3(temp.transform.position.x, 0, temp.transform.position.z);
			temp.transform.LookAt (Vector3.zero);
			type = 5;
			break;
		case "Explosives":
			temp = Instantiate (targets[6], orientation.transform.forward * 10, targets[6].transform.rotation) as GameObject;
			temp.transform.position = new Vector3(temp.transform.position.x, 0, temp.transform.position.z);
			temp.transform.LookAt (Vector3.zero);
			type = 6;
			// Only Explosives and Bottle are marked destroyable.
			dest = true;
			break;
		case "Bottle":
			temp = Instantiate (targets[7], orientation.transform.forward * 10, targets[7].transform.rotation) as GameObject;
			temp.transform.position = new Vector3(temp.transform.position.x, 0, temp.transform.position.z);
			temp.transform.LookAt (Vector3.zero);
			type = 7;
			dest = true;
			break;
		case "Balloons":
			// Balloons and zombies share the limit of four; at the limit, type stays -99 and
			// nothing is added.
			if (zombieTargets < 4){
				temp = Instantiate (targets[8], orientation.transform.forward * 10, targets[8].transform.rotation) as GameObject;
				temp.transform.position = new Vector3(temp.transform.position.x, 0, temp.transform.position.z);
				temp.transform.LookAt (Vector3.zero);
				type = 8;
				zombieTargets++;
			}
			break;
		case "Zombies":
			if (zombieTargets < 4){
				temp = Instantiate (targets[9], orientation.transform.forward * 10, targets[9].transform.rotation) as GameObject;
				temp.transform.position = new Vector3(temp.transform.position.x, 0, temp.transform.position.z);
				temp.transform.LookAt (Vector3.zero);
				type = 9;
				zombieTargets++;
			}
			break;
		case "Duck":
			temp = Instantiate (targets[10], orientation.transform.forward * 10, targets[10].transform.rotation) as GameObject;
			temp.transform.position = new Vector3(temp.transform.position.x, 0, temp.transform.position.z);
			temp.transform.LookAt (Vector3.zero);
			type = 10;
			break;
		// An empty or unknown selection adds nothing.
		default:
			temp = cur;
			type = -99;
			break;
		}
		
		// Only a spawned object is registered and becomes the selection. The empty child made here
		// sits at the object's centre, and checkJoysticks aims the object's first child when
		// moving it.
		if (type >= 0){
			GameObject dir = new GameObject();
			dir.transform.parent = temp.transform;
			dir.transform.localPosition = Vector3.zero;
			currentObject = new TargetObject (temp, type, dest);
			this.tObjects.Add (currentObject);
			totalTargets++;
			showIndicator();
		}
	}
	
	private void checkJoysticks(){
		checkTap = true;
		// The first child is aimed at the vertical axis at the object's height, so its forward
		// points at the centre. Pushing up moves the object away from the centre, sideways moves
		// it around the centre, and the right stick raises or lowers it, all at 2 units per
		// second.
		if (isMoving){ //MOVE TARGETS
			Transform t = currentObject.mObject.transform.GetChild(0);
			t.LookAt (new Vector3(0, currentObject.mObject.transform.position.y, 0));
			// The left stick acts on one axis per frame, with x taking priority; 0.86 is the
			// deflection threshold.
			if (joystickLeft.JoystickAxis.x > 0.86f){
				currentObject.mObject.transform.position += t.right * -moveSpeed * Time.deltaTime;
				checkTap = false;
			} else if (joystickLeft.JoystickAxis.x < -0.86f){
				currentObject.mObject.transform.position += t.right * moveSpeed * Time.deltaTime;
				checkTap = false;
			} else if (joystickLeft.JoystickAxis.y > 0.86f){
				currentObject.mObject.transform.position += t.forward * -moveSpeed * Time.deltaTime;
				checkTap = false;
			} else if (joystickLeft.JoystickAxis.y < -0.86f){
				currentObject.mObject.transform.position += t.forward * moveSpeed * Time.deltaTime;
				checkTap = false;
			}
			
			if (joystickRight.JoystickAxis.y > 0.86f){
				currentObject.mObject.transform.position += t.up * moveSpeed * Time.deltaTime;
				checkTap = false;
			} else if (joystickRight.JoystickAxis.y < -0.86f){
				currentObject.mObject.transform.position += t.up * -moveSpeed * Time.deltaTime;
				checkTap = false;
			}
		} else { //ROTATE TARGET
			// Rotation is about the object's local axes, at one degree per frame for each pushed
			// direction.
			if (joystickLeft.JoystickAxis.x > 0.86f){
				currentObject.mObject.transform.Rotate (Vector3.up * rotateSpeed);
				checkTap = false;
			} else if (joystickLeft.JoystickAxis.x < -0.86f){
				currentObject.mObject.transform.Rotate (Vector3.up * -rotateSpeed);
				checkTap = false;
			} else if (joystickLeft.JoystickAxis.y > 0.86f) {
				currentObject.mObject.transform.Rotate (Vector3.right * rotateSpeed);
				checkTap = false;
			} else if (joystickLeft.JoystickAxis.y < -0.86f) {
				currentObject.mObject.transform.Rotate (Vector3.right * -rotateSpeed);
				checkTap = false;
			}

			if (joystickRight.JoystickAxis.y > 0.86f){
				currentObject.mObject.transform.Rotate (Vector3.forward * rotateSpeed);
				checkTap = false;
			} else if (joystickRight.JoystickAxis.y < -0.86f){
				currentObject.mObject.transform.Rotate (Vector3.forward * -rotateSpeed);
				checkTap = false;
			}
		}
	}
	
	private void checkInput(){
		// Only releases inside the middle three fifths of the screen count; e.g. on a
		// 1000-pixel-wide screen, x must lie between 200 and 800.
		if (Input.GetMouseButtonUp (0)){ //RAYCASTING!
			if (Input.mousePosition.x > Screen.width/5){
				if (Input.mousePosition.x < Screen.width - (Screen.width/5)){
					if (Input.mousePosition.y > Screen.height/5){
						if (Input.mousePosition.y < Screen.height - (Screen.height/5)){
							Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
							Debug.Log ("Raycasting");
							RaycastHit hit;
							if (Physics.Raycast(ray, out hit, 100.0f)){
								// Hits on colliders with other tags change nothing, while a ray
								// that hits nothing within 100 units clears the selection.
								switch (hit.collider.tag){ //Only tagged objects can be considered
								case "Target":
								case "Balloon":
								case "Sign":
								case "Explosive":
								case "Unbreakable":
									findFromList (hit.collider.gameObject);
									showIndicator();
									Debug.Log ("HIT");
									break;
								}
							} else {
								hideIndicator();
								currentObject = null;
								Debug.Log ("MISS");
							}
						}
					}
				}
			}
		}
		
		// Stick cycling is tried whenever targets exist, even with nothing selected.
		if (totalTargets > 0){
			checkChange ();
		}
	}
	
	private void checkChange(){
		if (!changedTarget){
			// Pushing right past 0.96 selects the next object and wraps to the first; with no
			// selection it starts at the first, e.g. from index 2 of 3 it goes to index 0.
			if (joystickRight.JoystickAxis.x > 0.96f){
				changedTarget = true;
				if (currentObject == null || this.tObjects.IndexOf (currentObject) == this.tObjects.Count - 1 || this.tObjects.Count == 1){
					this.currentObject = this.tObjects[0];
					showIndicator();
				} else {
					this.currentObject = this.tObjects[this.tObjects.IndexOf (currentObject) + 1];
					showIndicator();
				}
			}
		}
		if (currentObject != null && !changedTarget){
			// Pushing left turns the selected object to face the centre at its own height.
			if (joystickRight.JoystickAxis.x < -0.96f){
				currentObject.mObject.transform.LookAt (new Vector3(0, currentObject.mObject.transform.position.y, 0));
			}
		}
		// The latch is released only between -0.5 and 0.5, so the stick must come back before it
		// can advance again.
		if (joystickRight.JoystickAxis.x > -0.5 && joystickRight.JoystickAxis.x < 0.5){
			changedTarget = false;
		}
	}
	
	private void findFromList(GameObject match){
		for (int i = 0; i < tObjects.Count; i++){
			// Compares the hit object with each stored object; setting i to Count ends the loop at
			// the first match, and no match leaves the selection unchanged.
			if (tObjects[i].mObject.Equals (match)){
				currentObject = tObjects[i];
				i = tObjects.Count;
			}
		}
	}
	
	private void saveTargets(){
		// Keys are built from TL, the level, T and the list index; e.g. level 2's third object
		// writes TL2T2Type, TL2T2PosX and so on.
		string level = "TL" + Globals.targetLevel;
		string key = string.Empty;
		int des = 0;
		PlayerPrefs.SetInt (level + "Total", totalTargets);
		PlayerPrefs.SetInt (level + "Zombies", zombieTargets);
		for (int i = 0; i < tObjects.Count; i++){
			key = level + "T" + i;
			// Stored as 1 or 0 because PlayerPrefs holds no booleans.
			if (tObjects[i].destroyable){
				des = 1;
			}else {
				des = 0;
			}
			// Both current and start transforms are saved, so Reset still returns to the first
			// placement after a reload; rotations are stored as w, x, y, z.
			PlayerPrefs.SetInt (key + "Type", tObjects[i].mType);
			PlayerPrefs.SetInt (key + "Destroy", des);
			PlayerPrefs.SetFloat (key + "PosX", tObjects[i].mObject.transform.position.x);
			PlayerPrefs.SetFloat (key + "PosY", tObjects[i].mObject.transform.position.y);
			PlayerPrefs.SetFloat (key + "PosZ", tObjects[i].mObject.transform.position.z);
			PlayerPrefs.SetFloat (key + "SPosX", tObjects[i].startPosition.x);
			PlayerPrefs.SetFloat (key + "SPosY", tObjects[i].startPosition.y);
			PlayerPrefs.SetFloat (key + "SPosZ", tObjects[i].startPosition.z);
			PlayerPrefs.SetFloat (key + "RotW", tObjects[i].mObject.transform.rotation.w);
			PlayerPrefs.SetFloat (key + "RotX", tObjects[i].mObject.transform.rotation.x);
			PlayerPrefs.SetFloat (key + "RotY", tObjects[i].mObject.transform.rotation.y);
			PlayerPrefs.SetFloat (key + "RotZ", tObjects[i].mObject.transform.rotation.z);
			PlayerPrefs.SetFloat (key + "SRotW", tObjects[i].startRotation.w);
			PlayerPrefs.SetFloat (key + "SRotX", tObjects[i].startRotation.x);
			PlayerPrefs.SetFloat (key + "SRotY", tObjects[i].startRotation.y);
			PlayerPrefs.SetFloat (key + "SRotZ", tObjects[i].startRotation.z);
		}
		// Indices follow list order at save time, so a deletion shifts later objects down; keys
		// above Total left from a larger earlier save are not read back.
		PlayerPrefs.Save ();
	}
	
	private void loadTargets(){
		Debug.Log ("LOAD");
		string level = "TL" + Globals.targetLevel;
		string key = string.Empty;
		// Missing keys read as zero.
		totalTargets = PlayerPrefs.GetInt (level + "Total");
		zombieTargets = PlayerPrefs.GetInt (level + "Zombies");
		for (int count = 0; count < totalTargets; count++){
			Vector3 pos = new Vector3();
			Vector3 spos = new Vector3();
			// Filled in component by component from the saved w, x, y and z values.
			Quaternion rot = new Quaternion(0,0,0,0);
			Quaternion srot = new Quaternion(0,0,0,0);
			key = level + "T" + count;
			bool dest;
			if (PlayerPrefs.GetInt (key + "Destroy") > 0){
				dest = true;
			} else {
				dest = false;
			}
			int type = PlayerPrefs.GetInt (key + "Type");
			pos.x = PlayerPrefs.GetFloat (key + "PosX");
			pos.y = PlayerPrefs.GetFloat (key + "PosY");
			pos.z = PlayerPrefs.GetFloat (key + "PosZ");
			spos.x = PlayerPrefs.GetFloat (key + "SPosX");
			spos.y = PlayerPrefs.GetFloat (key + "SPosY");
			spos.z = PlayerPrefs.GetFloat (key + "SPosZ");
			rot.w = PlayerPrefs.GetFloat (key + "RotW");
			rot.x = PlayerPrefs.GetFloat (key + "RotX");
			rot.y = PlayerPrefs.GetFloat (key + "RotY");
			rot.z = PlayerPrefs.GetFloat (key + "RotZ");
			srot.w = PlayerPrefs.GetFloat (key + "SRotW");
			srot.x = PlayerPrefs.GetFloat (key + "SRotX");
			srot.y = PlayerPrefs.GetFloat (key + "SRotY");
			srot.z = PlayerPrefs.GetFloat (key + "SRotZ");
			// Loaded objects get the empty direction child as in addTarget, and type indexes targets
			// directly.
			TargetObject tObject = new TargetObject (Instantiate (targets[type], pos, rot) as GameObject, spos, srot, type, dest); 
			GameObject dir = new GameObject();
			dir.transform.parent = tObject.mObject.transform;
			dir.transform.localPosition = Vector3.zero;
			// Loaded objects are added unselected; currentObject stays null until a tap or a stick
			// push picks one.
			this.tObjects.Add (tObject);
		}
	}
	
	private GameObject spawnTarget(Vector3 position, Quaternion rotation, int type){
		return Instantiate (targets[type], position, rotation) as GameObject;
	}
}
