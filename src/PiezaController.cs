/*
 * Turns a mouse drag on a board piece into a swap with its neighbour. On press, Update raycasts to
 * find the piece. On release, it picks a direction from the drag vector and checks the board edge.
 * It then rotates the parents of both pieces, records those rotations on their Tile data, swaps
 * the pieces in Board.Current and plays their move animations.
 */
using UnityEngine;

public class PiezaController : MonoBehaviour {

	private float minDistancia;
	private int x1,y1,x2,y2;

	private GameObject source;
	private GameObject selected;
	private bool movCorrect;

	Vector3 pos,pos2;

	private enum MoveDir {
		UP=0,
		RIGHT=1,
		DOWN=2,
		LEFT=3
	}

	void Start () {
		// Drags shorter than a sixteenth of the screen width are ignored, for example 30 pixels on
		// a screen 480 pixels wide.
		minDistancia = Screen.width/16f;


	}

	void Update(){
		if (Input.GetMouseButtonDown(0)) {
			RaycastHit hit = new RaycastHit();
			source = null;
			
			if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out hit)){
				source = hit.collider.gameObject;
				pos = Input.mousePosition;
			}
		}else if(Input.GetMouseButtonUp(0) && source != null){
			pos2 = Input.mousePosition;
			
			if(Vector3.Distance(pos, pos2) > minDistancia) {
				/* Podemos mover la pieza seleccionada en cualquier direccion valida */
				Tile t1, t2;
				
				int rotBef1 = 0;
				int rotBef2 = 0;
				GameObject destino = null;
				
				t1 = Tile.getInstance(source);
				x1 = t1.getX();
				y1 = t1.getY();
				
				MoveDir dir = CalculateDirection(pos, pos2);
				
				// Index 4 is the limit for UP and RIGHT and index 0 for DOWN and LEFT. An upward
				// drag raises the first index and a rightward drag raises the second.
				if(dir == MoveDir.UP && x1 != 4 || 
				   dir == MoveDir.RIGHT && y1 != 4 ||
				   dir == MoveDir.DOWN && x1 != 0 ||
				   dir == MoveDir.LEFT && y1 != 0) {
					
					switch (dir) {
					case MoveDir.UP:
						Debug.Log("up");
						destino = Board.Current.Tablero[x1 + 1, y1].transform.GetChild(0).gameObject;
						rotBef1 = 90;
						rotBef2 = 270;
						break;
					case MoveDir.RIGHT:
						Debug.Log("right");
						destino = Board.Current.Tablero[x1, y1 + 1].transform.GetChild(0).gameObject;
						rotBef1 = 180;
						rotBef2 = 0;
						break;
					case MoveDir.DOWN:
						Debug.Log("down");
						destino = Board.Current.Tablero[x1 - 1, y1].transform.GetChild(0).gameObject;
						rotBef1 = 270;
						rotBef2 = 90;
						break;
					case MoveDir.LEFT:
						Debug.Log("left");
						destino = Board.Current.Tablero[x1, y1 - 1].transform.GetChild(0).gameObject;
						rotBef1 = 0;
						rotBef2 = 180;
						break;
					default:
						break;
					}

					// Both pieces must be still, so a swap cannot start while either one is
					// animating.
					if(!source.animation.isPlaying && !destino.animation.isPlaying)
					{

						t2 = Tile.getInstance(destino);
						x2 = t2.getX();
						y2 = t2.getY();
						
						// Rotamos
						destino.transform.parent.Rotate(Vector3.back * rotBef1);
						source.transform.parent.Rotate(Vector3.back * rotBef2);

						// Cube1 turns opposite to its parent's turn, and Cube2 turns the same way.
						destino.transform.Find("Cube1").Rotate(Vector3.back * -rotBef1);
						destino.transform.Find("Cube2").Rotate(Vector3.back * rotBef1);
						
						source.transform.Find("Cube1").Rotate(Vector3.back * -rotBef2);
						source.transform.Find("Cube2").Rotate(Vector3.back * rotBef2);

						t2.setRotationBefore(rotBef1);
						t1.setRotationBefore(rotBef2);

						Board.Current.switchPiezas(x1, y1, x2, y2);
						
						destino.animation["move1"].speed = Board.Current.speedAnimationMove;
						source.animation["move2"].speed = Board.Current.speedAnimationMove;
						
						destino.animation.Play("move1");
						source.animation.Play("move2");
					}
				
				}
			} 
		}


	}

	private MoveDir CalculateDirection(Vector3 v1, Vector3 v2) {
		Vector3 dir = v2-v1;

		float angle = Vector3.Angle(dir, Vector3.up);
		float y = Vector3.Angle(dir, Vector3.right);

		// Vector3.Angle only returns 0 to 180, so leftward drags are mirrored into 180 to 360,
		// measured clockwise from up. A drag of (-1,0) gives 90, becomes 270 and maps to LEFT.
		if (y > 90)
			angle = 360 - angle;

		if (angle > 315 || angle <= 45)
			return MoveDir.UP;
		if (angle > 45 && angle <= 135)
			return MoveDir.RIGHT;
		if(angle > 135 && angle <= 225)
			return MoveDir.DOWN;
		if(angle > 225 && angle <= 315)
			return MoveDir.LEFT;
		
		return MoveDir.UP;
	}
	
	private void seleccionar(GameObject obj){
	
		// Tags the piece and moves the Selector object to its parent's x and y, keeping the
		// selector's own z.
		obj.tag = "Selected";
		GameObject selector = GameObject.Find("Selector");
		selector.transform.position = new Vector3(obj.transform.parent.position.x,obj.transform.parent.position.y, selector.transform.position.z);
	
	}
	


	public void quitarSeleccion(GameObject obj){

		obj.tag = null;
		GameObject selector = GameObject.Find("Selector");
		selector.transform.position = new Vector3(10,obj.transform.parent.position.y, selector.transform.position.z);
	}
	
}
