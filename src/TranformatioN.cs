/*
 * Makes a placed editor piece editable outside play mode. On Android, a touch that begins on its
 * collider drags the piece while keeping the grab offset. The piece last released becomes
 * obj_menu.target and gets scale and rotate buttons around it, and releasing it in the lower-left
 * corner deletes it. Each frame also switches the hero clone between kinematic editing and dynamic
 * play, with gravity taken from obj_menu, and pins round hinge clones where they stand.
 */
using UnityEngine;

public class TranformatioN : MonoBehaviour {

	public bool isAble;
	private Vector2 AnchorP;
	private Vector2 AnchorO;
	private bool isChoosen;
	private Touch[] myTouches; 
	private int fingernum = -1;
	private float verticalUnit;
	public GUIStyle imageScalePlus;
	public GUIStyle imageScaleMinus;
	public GUIStyle imageRotationPlus;
	public GUIStyle imageRotationMinus;

	void OnMouseUp(){
		obj_menu.target = gameObject;
		isChoosen = false;
		isAble = true;
		
		if ( !obj_menu.isPlaying  ) {
			// Input.mousePosition is measured from the bottom-left, so this is the bottom 20% of
			// the leftmost 15% of the screen.
			if( Input.mousePosition.x < Screen.width*0.15f ){
				if( Input.mousePosition.y < Screen.height*0.2f ){
					Destroy(gameObject);
				}		
			}
		}
	}
	
	void OnGUI () {
		if (name != "ehero(Clone)" && gameObject == obj_menu.target && !obj_menu.isPlaying) {
						Vector2 screenPos = Camera.main.WorldToScreenPoint (transform.position);
						// GUI coordinates run top-down while screen coordinates run bottom-up, so
						// y is flipped.
						screenPos = new Vector2 (screenPos.x, Screen.height - screenPos.y);

						// The four buttons form a 2x2 grid around the piece; each is two units
						// square, where one unit is 5% of screen height. RepeatButton fires on
						// every GUI pass while held, so scaling compounds by 1% per pass.
						if (GUI.RepeatButton (new Rect (screenPos.x - verticalUnit * 3, screenPos.y - verticalUnit * 3, verticalUnit * 2, verticalUnit * 2), string.Empty, imageScalePlus)) {
								// Platforms grow only in width; their height scale stays at 1.
								if (name == "PlatformEdit(Clone)") {
										transform.localScale = new Vector2 (transform.localScale.x * 1.01f, 1);
								} else {
										transform.localScale *= 1.01f;
								}
						}
			
			
						if (GUI.RepeatButton (new Rect (screenPos.x - verticalUnit * 3, screenPos.y + verticalUnit, verticalUnit * 2, verticalUnit * 2), string.Empty, imageScaleMinus)) {
								if (name == "PlatformEdit(Clone)") {
										transform.localScale = new Vector2 (transform.localScale.x * 0.99f, 1);
								} else {
										transform.localScale *= 0.99f;
								}
						}

						if (GUI.RepeatButton (new Rect (screenPos.x + verticalUnit, screenPos.y - verticalUnit * 3, verticalUnit * 2, verticalUnit * 2), string.Empty, imageRotationPlus)) {
								
								// Each GUI pass while held turns the piece 3 degrees about the
								// screen axis.
								transform.Rotate (new Vector3 (0, 0, 1), 3);
								
						}  
						if (GUI.RepeatButton (new Rect (screenPos.x + verticalUnit, screenPos.y + verticalUnit, verticalUnit * 2, verticalUnit * 2), string.Empty, imageRotationMinus)) {
								
								transform.Rotate (new Vector3 (0, 0, 1), -3);
								
						}
				}
	}
	void Start () {
		verticalUnit = Screen.height * 0.05f;
		AnchorP = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		AnchorO = transform.position;
	}
	
	void Update () {
		if (!obj_menu.isPlaying) {
			if( isChoosen ){
			if(Application.platform == RuntimePlatform.Android){
				for (var t=0; t<myTouches.Length; t++) {
					if(myTouches[t].fingerId == fingernum){
						// Adding AnchorO - AnchorP keeps the grabbed point under the finger
						// instead of snapping the centre to it.
						transform.position = (Vector2)Camera.main.ScreenToWorldPoint (myTouches[t].position) + AnchorO - AnchorP;
					}
				}
			}
			else{
				transform.position = (Vector2)Camera.main.ScreenToWorldPoint (Input.mousePosition) + AnchorO - AnchorP;
			}
			}
				}
		if ( name == "ehero(Clone)") {
			if ( obj_menu.isPlaying) {
				GetComponent<Rigidbody2D>().isKinematic = false;
			}
			else {
				GetComponent<Rigidbody2D>().isKinematic = true;
			}

			if (obj_menu.isUseGrvity && !EditorWin.isWon) {
				GetComponent<Rigidbody2D>().gravityScale = 1;
			}
			else {
				GetComponent<Rigidbody2D>().gravityScale = 0;
			}
		}
		if( name == "eround(Clone)" || name == "eroundWithSmall(Clone)"){
			// Resetting the connected anchor to the current position each frame keeps the hinge
			// pivot where the piece was last placed.
			GetComponent<HingeJoint2D>().connectedAnchor = transform.position;}
		
		if(Application.platform == RuntimePlatform.Android){
			myTouches=Input.touches;
			for (var i=0; i<Input.touchCount; i++) {
				if(GetComponent<Collider2D> () == Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(myTouches[i].position))){
					if(myTouches[i].phase == TouchPhase.Began){
					isChoosen = true;
					
					fingernum = myTouches[i].fingerId;
					AnchorP = Camera.main.ScreenToWorldPoint (myTouches[i].position);
				AnchorO = transform.position;
					}
				}
				// A release counts only for the finger that started the drag, so other touches do
				// not drop the piece.
				if(myTouches[i].phase == TouchPhase.Canceled || myTouches[i].phase == TouchPhase.Ended){
					if(myTouches[i].fingerId == fingernum){
					isChoosen = false;
					fingernum = -1;
				}
				}
			}
			if(Input.touchCount == 0){
				isChoosen = false;
			}
		}
			}
		
}
