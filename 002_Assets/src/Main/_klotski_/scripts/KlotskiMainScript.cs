/*
 * Runs a sliding-block puzzle board. Start resolves the puzzle id from the stored difficulty and
 * index, and parseLevelData instantiates the cubes. Each cube is then snapped to a whole grid cell
 * and indexed by instance id in cubesHash, which the bound calculation needs before any drag.
 * Update drags one cube at a time along its single axis. The cube is clamped between the nearest
 * blocking cubes or walls, found by raycasts through its row or column (calculateDraggBoundries,
 * checkHits, updateBounds). On release or collision it is tweened to the nearest grid cell it fits
 * in. onEndPuzzle stops the clock, shows the win popup and unlocks the next puzzle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class KlotskiMainScript : MonoBehaviour {
	private float POWER = 30f;
	public GameObject CUBE_H_2;
	public GameObject CUBE_V_2;
	public GameObject CUBE_H_3;
	public GameObject CUBE_V_3;
	public GameObject CUBE_H_2_TARGET;
	
	private KlotskiCubeScript[] cubes;
	
	public GameHudScript gameHudScript;
	public string puzzleId;
	
	public GameBackgroundEffect gameBackgroundScript;
	
	public AudioClip movingCube;
	
	public GameObject gridZeroPointObj;//координаты левого верхнего квадрата поля
	
	public GameObject background;
	
	/// <summary>
	/// When true during a drag, Update ends the drag and snaps the cube; endDragAndSnapObject
	/// resets it.
	/// </summary>
	public bool collided = false;
	
	public GameObject outsideLeftBound;
	public GameObject outsideRightBound;
	public GameObject outsideTopBound;
	public GameObject outsideBottomBound;
	
	public GameObject cube;
	private GameObject draggedObject;//объект, перемещаемый курсором
	/// <summary>
	/// Grid cells run toward negative x and y from gridZeroPoint: column c sits at gridZeroPoint.x
	/// - c * 0.543, so column 2 is 1.086 below it.
	/// </summary>
	private Vector3 draggedObjPos;
	
	private Clock clock;
	private bool puzzlePassed = false;
	
	//level data
	private Hashtable puzzleData;
	private Vector3 gridZeroPoint;//левый верхний квадрат решетки
	private float gridWidth = 0.543f;//ширина стороны квадрата 
	private float gridHeight = 0.543f;//высота стороны квадрата
	private int gridColumns = 13;
	private int gridRows = 13;
	
	/// <summary>
	/// distX and distY keep the cube's offset from the finger at grab time, so the cube does not
	/// jump its centre to the cursor.
	/// </summary>
	private Vector3 fingerCoordinates;
	private float distX;
	private float distY;
	private KlotskiCubeScript draggedObjectScript;
	
	void Start () {
		gridZeroPoint = gridZeroPointObj.transform.position;
		
		var index = Configuration.lastPlayedPuzzleIndex(Configuration.lastPlayedDifficulty());
		var difficulty = Configuration.lastPlayedDifficulty();
		if(difficulty == (int)Difficulty.Easy)
			puzzleId = PuzzleData.PUZZLE_IDS_EASY[index];
		else if(difficulty == (int)Difficulty.Medium)
			puzzleId = PuzzleData.PUZZLE_IDS_MEDIUM[index];
		else if(difficulty == (int)Difficulty.Hard)
			puzzleId = PuzzleData.PUZZLE_IDS_HARD[index];
		else if(difficulty == (int)Difficulty.Expert)
			puzzleId = PuzzleData.PUZZLE_IDS_EXPERT[index];
		
		// The index must be valid for the list of the stored difficulty; a difficulty matching
		// none of the four cases leaves puzzleId as set in the inspector.
		puzzleData = (PuzzleData.PUZZLE_DATA[puzzleId] as Hashtable);
		
		parseLevelData();
		
		gameHudScript.setPuzzleId(puzzleId);
		gameBackgroundScript.setPuzzleId(puzzleId);
		clock = (gameHudScript.gameObject.GetComponent("Clock") as Clock);
		cubesHash = new Hashtable();
		
		Vector3 newPos = new Vector3();
		GameObject cube = null;
		for(var i = 0; i < cubes.Length; i++){
			cubes[i].mainScript = this;
			cube = cubes[i].gameObject;
			cubesHash[cube.GetInstanceID()] = cubes[i];
			// Rounds both axes, which absorbs the fixed offsets added in parseLevelData.
			newPos = getNearestWholeGridPoint(cube);
			cube.transform.position = newPos;
		}
		
		StartCoroutine(BlackFader.instance.fadeOut());
	}
	
	private void parseLevelData ()
	{
		UnityScript.Lang.Array parsedCubes = new UnityScript.Lang.Array ();
		// Each entry supplies posx, posy, type, size and isTarget. The position is scaled by
		// -1.08, moved to the grid origin and shifted by -0.56. For example, posx 1 with a grid
		// origin x of 0 gives -1.64, which Start rounds to column 3 at -1.629.
		Hashtable[] levelHash = puzzleData["levelCubes"] as Hashtable[];
		Hashtable cubeObj;
		
		float posX;
		float posY;
		GameObject obj;
		
		for(var i = 0; i < levelHash.Length; i++){
			cubeObj = levelHash[i];
			posX = System.Convert.ToSingle(cubeObj["posx"]);
			posY = System.Convert.ToSingle(cubeObj["posy"]);
			
			posX *= -1.08f;
			posY *= -1.08f;
			
			posX += gridZeroPoint.x;
			posY += gridZeroPoint.y;
			posX -= 0.56f;
			posY -= 0.56f;
			
			// Any type other than "h" is built as vertical, and any size other than 2 as size 3.
			// Equals compares boxed values, so size must be stored as an int 2 to match. Only a
			// horizontal size-2 cube can use the target prefab.
			if(Equals(cubeObj["type"], "h")){
				if(Equals(cubeObj["size"], 2))
					if(Equals(cubeObj["isTarget"], true)){
						print ("h2_target");
						obj = Instantiate(CUBE_H_2_TARGET,new Vector3(posX, posY, gridZeroPoint.z),Quaternion.identity) as GameObject;
					} else {
						print ("h2");
						obj = Instantiate(CUBE_H_2,new Vector3(posX, posY, gridZeroPoint.z),Quaternion.identity) as GameObject;
						
					}

				else{
					print ("h3");
					obj = Instantiate(CUBE_H_3,new Vector3(posX, posY, gridZeroPoint.z),Quaternion.identity) as GameObject;
				}
			} else {
				if(Equals(cubeObj["size"], 2)){
					print ("v2");
					obj = Instantiate(CUBE_V_2,new Vector3(posX, posY, gridZeroPoint.z),Quaternion.identity) as GameObject;
				} else {
					print ("v3");
					obj = Instantiate(CUBE_V_3,new Vector3(posX, posY, gridZeroPoint.z),Quaternion.identity) as GameObject;
				}
			}

			// The prefab is a wrapper: its child is the real cube, detached so it keeps its world
			// position while the wrapper is destroyed.
			var cubePrefab = obj.GetComponent(typeof(CubePrefab)) as CubePrefab;
			var cube = cubePrefab.child;
			cube.transform.parent = null;
			Destroy(obj);

			var kScript = cube.GetComponent(typeof(KlotskiCubeScript)) as KlotskiCubeScript;
			if(Equals(cubeObj["isTarget"], true))
				kScript.latch = true;
			parsedCubes.Push(kScript);
		}
		
		cubes = parsedCubes.ToBuiltin(typeof(KlotskiCubeScript)) as KlotskiCubeScript[];
	}
	
	Vector2 currentDragBounds;//границы для преретаскиваемого обекта
	
	Hashtable cubesHash;
	
	public void Update () {
		// Input is ignored once the puzzle is passed or while a popup is shown.
		if( !puzzlePassed && !PopupManager.isPopupActive()){
			if(draggedObject == null && CursorUtils.ray() != null){
				
				var hit = new RaycastHit ();
				// A drag starts only on the press frame, with a ray of at most 15 units hitting
				// one of this board's cubes.
				if(Physics.Raycast((Ray)CursorUtils.ray(),out hit,15f) && hit.collider && (CursorUtils.hitState() == HitState.Down) 
					&& isCube(hit.collider.gameObject)){
					fingerCoordinates = CursorUtils.cursorPosition3D(background);
					draggedObject = hit.collider.gameObject;
					draggedObjectScript = draggedObject.GetComponent("KlotskiCubeScript") as KlotskiCubeScript;
					// A zero prevPosition means the cube has not been dragged yet, so its current
					// snapped position is taken.
					if(draggedObjectScript.prevPosition == Vector3.zero)
						draggedObjectScript.prevPosition = draggedObject.transform.position;
					currentDragBounds = calculateDraggBoundries(draggedObject);
					
					distX = (draggedObject.transform.position.x - fingerCoordinates.x);
					distY = (draggedObject.transform.position.y - fingerCoordinates.y);
				}
			}
			
			// Because && binds tighter than ||, this reads as a drag that is released or has
			// collided.
			if(draggedObject && CursorUtils.hitState() == HitState.Up || draggedObject && collided){
				Vector3 pos = getNearestGridPoint(draggedObject);
				draggedObjectScript = draggedObject.GetComponent("KlotskiCubeScript") as KlotskiCubeScript;
				// prevPosition is set to the snap target before the 0.25 s tween ends, so the next
				// bound calculation uses the destination cell.
				draggedObjectScript.prevPosition = pos;
				
				iTween.MoveTo(draggedObject,new Hashtable(){
					{"position",pos},
					{"time",0.25f},
					{"islocal",false}
				});
				endDragAndSnapObject();
			} else if(draggedObject && CursorUtils.hitState() == HitState.DownNoChange){
				fingerCoordinates = CursorUtils.cursorPosition3D(background);
				Vector3 objPos = draggedObject.transform.position;
				float newX;
				float newY;
				
				// The object name alone picks the axis: "Cube_H" moves in x, "Cube_V" in y. The
				// new position is clamped so the cube's half-extent stays inside
				// currentDragBounds.
				if(draggedObject.gameObject.name == "Cube_H"){
					newX = (fingerCoordinates.x + distX);
					if(newX+draggedObject.collider.bounds.extents.x > currentDragBounds.x)
						newX = currentDragBounds.x-draggedObject.collider.bounds.extents.x;
					if(newX - draggedObject.collider.bounds.extents.x < currentDragBounds.y)
						newX = currentDragBounds.y + draggedObject.collider.bounds.extents.x;
						
					draggedObject.transform.position = new Vector3(newX, objPos.y, objPos.z);
				}

				if(draggedObject.gameObject.name == "Cube_V"){
					newY = (fingerCoordinates.y + distY);
					if(newY+draggedObject.collider.bounds.extents.y > currentDragBounds.x)
						newY = currentDragBounds.x-draggedObject.collider.bounds.extents.y;
					if(newY - draggedObject.collider.bounds.extents.y < currentDragBounds.y)
						newY = currentDragBounds.y + draggedObject.collider.bounds.extents.y;
						
					draggedObject.transform.position = new Vector3(objPos.x, newY, objPos.z);
				}
			}
		}
	}
	
	private void endDragAndSnapObject(){
		draggedObject = null;
		audio.PlayOneShot(movingCube);
		collided = false;
	}
	
	/// <summary>
	/// Linear scan comparing instance ids against every cube of this board.
	/// </summary>
	private bool isCube(GameObject obj){
		for(var i = 0; i < cubes.Length; i++){
			var cube = cubes[i];
			var cubeObj = cube.gameObject;
			if(obj.GetInstanceID() == cubeObj.GetInstanceID())
				return true;
		}
		return false;
	}
	
	/// <summary>
	/// Scans every cell in the cube's row (horizontal) or column (vertical), keeps those where the
	/// whole cube fits within its drag bounds, and picks the one closest along the moving axis.
	/// With &lt;=, a tie goes to the later cell. The other two coordinates are kept.
	/// </summary>
	private Vector3 getNearestGridPoint(GameObject obj){
		var objPoint = new Vector2(obj.transform.position.x,obj.transform.position.y);
		Vector3 gridPoint = new Vector3();
		var objPosition = obj.transform.position;
		
		var column = Mathf.RoundToInt((gridZeroPoint.x - objPoint.x)/gridWidth);
		var row = Mathf.RoundToInt((gridZeroPoint.y - objPoint.y)/gridHeight);
		var i = 0;
		int j;
		var possiblePositions = new List<Vector2>();
		Vector2 pos;//возможные позиции
		float minDist = 10000;
		float dist;
		
		Vector2 nextPos = new Vector2();
		
		var objBounds = calculateDraggBoundries(obj);
		
		if(obj.gameObject.name == "Cube_H"){
			for(i = 0; i < gridColumns; i++){
				pos = getGridPoint(i,row);
				if(canSnap(objBounds, pos, obj))
					possiblePositions.Add(pos);
			}
			for(j = 0; j < possiblePositions.Count; j++){
				pos = possiblePositions[j];
				dist = Mathf.Abs(objPoint.x - pos.x);
				if(dist <= minDist){
					minDist = dist;
					nextPos = pos;
				}
			}
			
			gridPoint = new Vector3(nextPos.x , objPosition.y, objPosition.z);
		}
				
		if(obj.gameObject.name == "Cube_V"){
			for(i = 0; i < gridRows; i++){
				pos = getGridPoint(column,i);
				if(canSnap(objBounds, pos, obj))
					possiblePositions.Add(pos);
			}
			for(j = 0; j < possiblePositions.Count; j++){
				pos = possiblePositions[j];
				dist = Mathf.Abs(objPoint.y - pos.y);
				if(dist <= minDist){
					minDist = dist;
					nextPos = pos;
				}
			}
			
			gridPoint = new Vector3(objPosition.x, nextPos.y , objPosition.z);
		}
		
		return gridPoint;
	}
	
	/// <summary>
	/// Rounds both axes independently. For example, with a grid origin x of 0 and position x -1.2,
	/// the column is round(2.21) = 2, giving x -1.086.
	/// </summary>
	private Vector3 getNearestWholeGridPoint(GameObject obj){
		var gridPoint = new Vector3();
		
		var position = obj.transform.position;
		
		var column = Mathf.RoundToInt((gridZeroPoint.x - position.x)/gridWidth);
		var row = Mathf.RoundToInt((gridZeroPoint.y - position.y)/gridHeight);
		
		gridPoint = getGridPoint(column,row);
		gridPoint.z = position.z;
		
		return gridPoint;
	}
	
	/// <summary>
	/// True when the interval from pos minus the half-extent to pos plus the half-extent lies
	/// within bounds, where bounds.y is the lower limit and bounds.x the upper.
	/// </summary>
	private bool canSnap(Vector2 bounds, Vector2 pos, GameObject obj){//true, если позиция pos принадлежит промежутку bounds
		float maxEdge;
		float minEdge;
		
		if(obj.gameObject.name == "Cube_H"){
			maxEdge = (pos.x + obj.collider.bounds.extents.x);
			minEdge = (pos.x - obj.collider.bounds.extents.x);
			
			if(bounds.x < maxEdge)
				return false;
			if(bounds.y > minEdge)
				return false;
		} else {
			maxEdge = (pos.y + obj.collider.bounds.extents.y);
			minEdge = (pos.y - obj.collider.bounds.extents.y);
			
			if(bounds.x < maxEdge)
				return false;
			if(bounds.y > minEdge)
				return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Starts from the outer wall colliders, then casts two rays per cell of the cube's row or
	/// column. The rays are offset 0.1 to each side of the cell centre at z 2.3 and passed through
	/// the main camera's screen space. Each other cube hit narrows the limits. The row or column
	/// comes from prevPosition, not the live position.
	/// </summary>
	private Vector2 calculateDraggBoundries(GameObject obj){//возвращает необходимые границы для перетаскиваемого объекта
		var bounds = new Vector2();
		var cubeScript = (cubesHash[obj.GetInstanceID()] as KlotskiCubeScript);
		
		var column = Mathf.RoundToInt((gridZeroPoint.x - cubeScript.prevPosition.x)/gridWidth);
		var row = Mathf.RoundToInt((gridZeroPoint.y - cubeScript.prevPosition.y)/gridHeight);
		
		int i;
		Vector2 position;
		Vector3 pos;
		Ray ray;
		Ray ray1;
		
		if(obj.gameObject.name == "Cube_H"){
			bounds.x = outsideLeftBound.collider.bounds.min.x;
			bounds.y = outsideRightBound.collider.bounds.max.x;
			
			for(i = 0; i < gridColumns; i++){
				position = getGridPoint(i,row);
				pos = new Vector3(position.x, position.y, 2.3f);
				pos.y -= 0.1f;
				ray = Camera.mainCamera.ScreenPointToRay(Camera.mainCamera.WorldToScreenPoint(pos));
				bounds = checkHits(obj, ray, bounds);
				
				pos.y += 0.2f;
				ray1 = Camera.mainCamera.ScreenPointToRay(Camera.mainCamera.WorldToScreenPoint(pos));
				bounds = checkHits(obj, ray1, bounds);
			}
		}
		if(obj.gameObject.name == "Cube_V"){
			bounds.x = outsideTopBound.collider.bounds.min.y;
			bounds.y = outsideBottomBound.collider.bounds.max.y;
			
			for(i = 0; i < gridRows; i++){
				position = getGridPoint(column, i);
				pos = new Vector3(position.x, position.y, 2.3f);
				pos.x -= 0.1f;
				
				ray = Camera.mainCamera.ScreenPointToRay(Camera.mainCamera.WorldToScreenPoint(pos));
				bounds = checkHits(obj, ray, bounds);
				
				pos.x += 0.2f;
				ray1 = Camera.mainCamera.ScreenPointToRay(Camera.mainCamera.WorldToScreenPoint(pos));
				bounds = checkHits(obj, ray1, bounds);
			}
		}
		
		return bounds;
	}
	
	private Vector2 checkHits(GameObject obj, Ray ray, Vector2 bounds)
	{
		var j = 0;
		GameObject hitObj;
		RaycastHit hit;
		
		var hits = Physics.RaycastAll(ray,15f);
		if(hits != null){
			for(j = 0; j < hits.Length; j++){
				hit = hits[j];
				hitObj = hit.collider.gameObject;
				// The dragged cube itself is skipped so it never limits its own range.
				if(isCube(hitObj) && hitObj.GetInstanceID() != obj.GetInstanceID())
					bounds = updateBounds(hitObj, obj, bounds);
			}
		}
		
		return bounds;
	}
	
	/// <summary>
	/// A blocker on the higher side lowers the upper limit to its min edge; one on the lower side
	/// raises the lower limit to its max edge. Only the nearest blocker on each side therefore
	/// counts.
	/// </summary>
	private Vector2 updateBounds(GameObject hitObj, GameObject obj, Vector2 bounds){
		var newBounds = new Vector2(bounds.x, bounds.y);
		Vector3 hitMin;
		Vector3 hitMax;
		
		if(obj.gameObject.name == "Cube_H"){
			if(hitObj.transform.position.x > obj.transform.position.x){
				hitMin = hitObj.collider.bounds.min;
				if(hitMin.x < newBounds.x)
					newBounds.x = hitMin.x;
			} else {
				hitMax = hitObj.collider.bounds.max;
				if(hitMax.x > newBounds.y)
					newBounds.y = hitMax.x;
			}
		} else {
			if(hitObj.transform.position.y > obj.transform.position.y){
				hitMin = hitObj.collider.bounds.min;
				if(hitMin.y < newBounds.x)
					newBounds.x = hitMin.y;
			} else {
				hitMax = hitObj.collider.bounds.max;
				if(hitMax.y > newBounds.y)
					newBounds.y = hitMax.y;
			}
		}
		
		return newBounds;
	}
	
	public Vector2 getGridPoint(int column, int row){//возвращает точку сетки поля
		return new Vector2 (gridZeroPoint.x - column * gridWidth, gridZeroPoint.y - row * gridHeight);
	}
	
	public IEnumerator onEndPuzzle ()
	{
		print ("on end puzzle");
		clock.pauseClock();
		gameHudScript.setPuzzlePassed(true);
		puzzlePassed = true;

		// Waits half a second before showing the popup, with input already frozen by puzzlePassed.
		yield return new WaitForSeconds(0.5f);

		showEndGamePopup(EndGamePopupType.Win, clock.getSeconds());
	}
	
	private void showEndGamePopup(EndGamePopupType type, int result)
	{
        clock.pauseClock();
        gameHudScript.setPuzzlePassed(true);
        puzzlePassed = true;

		// Unlocking happens before the popup is shown, so the next puzzle is open whatever the
		// player chooses there.
		unlockNextLevel();
		PopupManager.instance.hudCam = Utils.getCamera("HudCam");
		PopupManager.instance.showEndGamePopup(Configuration.lastPlayedPuzzleIndex(Configuration.lastPlayedDifficulty()), type, result);
	}
	
	private void unlockNextLevel(){
		string[] puzzlesList = null;
		var difficulty = Configuration.lastPlayedDifficulty();
		if(difficulty == (int)Difficulty.Easy)
			puzzlesList = PuzzleData.PUZZLE_IDS_EASY;
		else if(difficulty == (int)Difficulty.Medium)
			puzzlesList = PuzzleData.PUZZLE_IDS_MEDIUM;
		else if(difficulty == (int)Difficulty.Hard)
			puzzlesList = PuzzleData.PUZZLE_IDS_HARD;
		else if(difficulty == (int)Difficulty.Expert)
			puzzlesList = PuzzleData.PUZZLE_IDS_EXPERT;

		var currentPuzzleIndex = Configuration.lastPlayedPuzzleIndex(Configuration.lastPlayedDifficulty());

		// The last puzzle of a difficulty has no successor, so nothing is unlocked.
		if(currentPuzzleIndex+1 < puzzlesList.Length){
			var nextPuzzleId = puzzlesList[currentPuzzleIndex+1];
			Configuration.isPuzzleLocked(nextPuzzleId, false);
		}
	}
}
