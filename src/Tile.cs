using UnityEngine;

/// <summary>
/// One board tile with two coloured faces that flips between them on a timer. colorActive tracks
/// the face currently shown.
/// </summary>
public class Tile : MonoBehaviour{
	private Color color1, color2 ,colorActive;
	private double time;
	private float timeRandom; //Used both indeterminism generator

	public int MAX_TIME = 0, MIN_TIME = 0; //Max and min time to rotate
	public PowerUp power;
	
	//Enable black tiles
	public bool enableBlackTiles;
	public float probabilityBlackTile;
	
	
	private int _x,_y;
	private float _rotationBefore;
	
	//Materiales
	public Material Default,Bomb,Freeze,Paint,Plus1,Plus2,Plus3,X2,X3;
	
	private Color32[] coloresBase = new Color32[]{
			new Color32(255,50,50, 255), 
			new Color32(86, 139, 255, 255),
			new Color32(255,241,45,255),
			new Color32(102, 178, 88, 255),
			new Color32(255,152,45,255),
			new Color32(125,46,166,255)
		};
	// Use this for initialization
	private void Start(){
		//Set default values
		if(PlayerPrefs.GetString("gameMode") == "Survival"){
			// Values set in the inspector win over these defaults. In Survival the 9999 to 10000
			// second range keeps a tile practically still until the level sets faster times.
			if(MAX_TIME == 0)
				MAX_TIME = 10000;
			if(MIN_TIME == 0)
				MIN_TIME = 9999;
		}else{
			if(MAX_TIME == 0)
				MAX_TIME = 7;
			if(MIN_TIME == 0)
				MIN_TIME = 4;
		}
		setNewStats();
	}
	
	// Update is called once per frame
	private void Update(){
		//Set max, min time, and speed of animation when the mode is survival
		if(PlayerPrefs.GetString("gameMode") == "Survival"){
			SetMaxMinTime();
		}
		//Remove time if the board doesn't stop or freeze
		if(Board.Current == null || (!Board.Current.freezed && !Board.Current.stoped)){
			// The countdown pauses while the board is frozen or stopped. Without a board it always
			// runs.
			time -= Time.deltaTime;
		}
		//Rotation to 0
		if (time <= 0 && !this.animation.isPlaying && this.transform.rotation.eulerAngles.y == 0){
			// Later flips wait half a second longer than the first one, so 5.5 s becomes 6 s.
			time = timeRandom+0.5;
			this.animation.Play("RotacionPieza");
		}
		//Rotation to 180
		if (time <= 0 && !this.animation.isPlaying && Mathf.Abs(this.transform.rotation.eulerAngles.y - 180) < 0.1f){
			time = timeRandom+0.5;
			this.animation.Play("RotacionPieza2");
		}
	}
	/// <summary>
	/// Set new statistics
	/// </summary>
	public void setNewStats(){
		lock(this){
			//Generate new color and PowerUp
			color1 = GenerateColor();
			// Excluding color1 keeps the two faces different.
			color2 = GenerateColor(color1);
			
			power = GeneratePowerUp();
			// A roll above the threshold makes the tile black, so 0.95 gives about 5% black tiles.
			// A black tile carries no power-up.
			if(enableBlackTiles && Random.Range(0,1.0f) > probabilityBlackTile 
				&& (PlayerPrefs.GetString("gameMode") != "Tutorial") 
				&& (PlayerPrefs.GetString("gameMode") != "Egg")){
					
				color1 = Color.black;
				power = PowerUp.NONE;
			}
			
			//Generate new time
			timeRandom = Random.value*(MAX_TIME-MIN_TIME) + MIN_TIME;
			time = timeRandom;
			
			//Paint object
			VertexColor.ChangeColor (this.transform.Find ("Cube1").gameObject, color1);
			VertexColor.ChangeColor (this.transform.Find ("Cube2").gameObject, color2);
			
			
			//Select the materials to draw
			Material[] mat = null;
			// The second material overlays the power-up icon. All nine enum values are covered, so
			// mat is never null.
			switch(power){
			case PowerUp.NONE:
						mat = new Material[]{Default}; break;
			case PowerUp.BOMB:
						mat = new Material[]{Default, Bomb}; break;
			case PowerUp.PAINT:
						mat = new Material[]{Default, Paint}; break;
			case PowerUp.FREEZE:
						mat = new Material[]{Default, Freeze}; break;
			case PowerUp.TIME1:
						mat = new Material[]{Default, Plus1}; break;
			case PowerUp.TIME2:
						mat = new Material[]{Default, Plus2}; break;
			case PowerUp.TIME3:
						mat = new Material[]{Default, Plus3}; break;
			case PowerUp.X2:
						mat = new Material[]{Default, X2}; break;
			case PowerUp.X3:
						mat = new Material[]{Default, X3}; break;
			}
			
			//Draw powerups
			this.transform.Find("Cube1").renderer.sharedMaterials = mat;
			this.transform.Find("Cube2").renderer.sharedMaterials = mat;
			//Set the active color
			if(Mathf.Abs(this.transform.rotation.eulerAngles.y - 180) < 0.1f)
				colorActive = color2;
			else
				colorActive = color1;
			
			// The pending rotation is applied once and then cleared so it is not applied twice.
			this.transform.parent.Rotate(Vector3.forward*_rotationBefore);
			_rotationBefore = 0;
			if(Board.Current != null){
				//Set speed animation
				this.animation["RotacionPieza"].speed = Board.Current.speedAnimationRotation;
				this.animation["RotacionPieza2"].speed = Board.Current.speedAnimationRotation;
				this.animation["destroy"].speed = Board.Current.speedAnimationDestroy;
			}else{
				this.animation["RotacionPieza"].speed = 1;
				this.animation["RotacionPieza2"].speed = 1;
				this.animation["destroy"].speed = 1;
			}
		}
	}
	
	//Getter and setter
	public int getX(){
		return _x;
	}

	public void setX(int x){
		this._x = x;
	}

	public int getY(){
		return _y;
	}
	
	public void setY(int y){
		this._y = y;
	}
	
	public float getRotationBefore(){
		return _rotationBefore;
	}
	
	public void setRotationBefore(float rotBef){
		_rotationBefore = rotBef;
	}
	
	/// <summary>
	/// Move the instance to the new position
	/// </summary>
	public void move(){
		this.transform.parent.Rotate(Vector3.forward*_rotationBefore);
		this.transform.Find("Cube1").Rotate(Vector3.forward*(-_rotationBefore));
		this.transform.Find("Cube2").Rotate(Vector3.forward*_rotationBefore);
		
		_rotationBefore = 0;
		// World x comes from _y and world y from _x.
		this.transform.parent.position = new Vector3(_y,_x,0);
	}
	
	/// <summary>
	/// Gets the color active of this instance.
	/// </summary>
	/// <returns>
	/// The color active.
	/// </returns>
	public	Color getColorActive(){
		return colorActive;
	}
	
	/// <summary>
	/// Gets the color1 of this instance.
	/// </summary>
	/// <returns>
	/// The color1.
	/// </returns>
	public Color getColor1(){
		return color1;
	}
	
	/// <summary>
	/// Gets the color2 of this instance.
	/// </summary>
	/// <returns>
	/// The color2.
	/// </returns>
	public Color getColor2(){
		return color2;
	}
	
	public PowerUp getPowerUp(){
		return power;
	}
		/// <summary>
	/// Remove PowerUp
	/// </summary>
	public void RemovePowerUp(){
		power = PowerUp.NONE;
	}
	
	/// <summary>
	/// Called when rotation is complete. Select the new color if necessary.
	/// </summary>
	private void RotationComplete(){
		lock(this){
			// This toggles instead of reading the rotation, so it must run exactly once per
			// completed flip.
			if(colorActive == color1){
				colorActive = color2;
			}else{
				colorActive = color1;
			}
		}
	}
	
	/// <summary>
	/// Called when destroy. Select the new color if necessary.
	/// </summary>
	private void destroy(){
		setNewStats();
	}
	
	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <returns>
	/// Tile
	/// </returns>
	/// <param name='obj'>
	/// The object.
	/// </param>
	public static Tile getInstance(GameObject obj){
		// This also searches children, so obj can be the parent holder.
		return obj.GetComponentInChildren<Tile>();
	}
	
	/// <summary>
	/// Generates a PowerUp.
	/// </summary>
	/// <returns>
	/// The power up.
	/// </returns>
	private PowerUp GeneratePowerUp(){
		//If you're not playing the do not have powerups
		if(Application.loadedLevelName != "Tablero")
			return PowerUp.NONE;
		//If random < 0.025 then generate powerup
		if(Random.Range(0f,1f) < 0.025f){
			// Overall 2.5% of tiles get a power-up. Bomb and freeze get 0.75% each. In Survival a
			// time bonus gets 0.75% and X2, X3 or paint 0.25%. In other modes X2, X3 or paint gets
			// 1%.
			float rand1 = Random.Range(0f,1f);
			//If random < 0.6 generate bomb or freeze
			if(rand1 < 0.6f){
				//If random <0.5 generate bomb
				if(Random.Range(0f,1f) < 0.5){
					return PowerUp.BOMB;
				}else{
					return PowerUp.FREEZE;	
				}
			}else if(rand1 < 0.9f && PlayerPrefs.GetString("gameMode") == "Survival"){				
				float rand2 = Random.Range(0f,1f);
				// The time bonus splits 50/30/20 across TIME1, TIME2 and TIME3.
				if(rand2 < 0.5f){
					return PowerUp.TIME1;
				}else if(rand2 < 0.8f){
					return PowerUp.TIME2;
				}else{
					return PowerUp.TIME3;
				}
			}else{
				float rand2 = Random.Range(0f,1f);
				// This splits 50/25/25 across X2, X3 and paint.
				if(rand2 < 0.5f){
					return PowerUp.X2;
				}else if(rand2 < 0.75f){
					return PowerUp.X3;
				}else{
					return PowerUp.PAINT;
				}
			}
		}else{
			return PowerUp.NONE;
		}
	}
	
	/// <summary>
	/// Generates a color.
	/// </summary>
	/// <returns>
	/// The color.
	/// </returns>
	private Color GenerateColor(){
		return GenerateColor(null);
	}
	
	/// <summary>
	/// Generates a color with restriction.
	/// </summary>
	/// <returns>
	/// The color.
	/// </returns>
	/// <param name='restrictedColor'>
	/// Restricted color.
	/// </param>
	private Color GenerateColor(Color? restrictedColor){
		//If board is null, return random color.
		if(Board.Current == null){
			// Without a board any of the six colours can come back, even the restricted one.
			return coloresBase[Random.Range(0,coloresBase.Length)];
		}
		
		Color color1,color2,colorFin;
		//Create a list with the basic colors
		System.Collections.Generic.List<Color> colores = new System.Collections.Generic.List<Color>();
		foreach(Color32 c in coloresBase){
			colores.Add(c);
		}
		//Remove if is contains
		if(restrictedColor != null){
			// Only exact base colours can be removed here. Black is never in the list.
			colores.Remove((Color)restrictedColor);
		}
		//Array for register number of repetitions
		int[] repetidos = new int[colores.Count];
		//Check left
		if(_x >= 2){//Chequear izquierda
			color1 = Board.Current.GetTile(_x-1,_y).getColor1();
			color2 = Board.Current.GetTile(_x-2,_y).getColor1();
			colorFin =  Board.Current.GetTile(_x-2,_y).getColor2();
			if(color1 == color2 || color1 == colorFin){
				if(color1 != Color.clear){
					int index = colores.IndexOf((Color)color1);
					if(index >= 0){
						repetidos[index]++;
					}
				}
			}
			color1 = Board.Current.GetTile(_x-1,_y).getColor2();
			if(color1 == color2 || color1 == colorFin){
				if(color1 != Color.clear){
					int index = colores.IndexOf((Color)color1);
					if(index >= 0){
						repetidos[index]++;
					}
				}
			}
		}
		//Check filling right
		if(_x <= 2){
			color1 = Board.Current.GetTile(_x+1,_y).getColor1();
			color2 = Board.Current.GetTile(_x+2,_y).getColor1();	
			colorFin = Board.Current.GetTile(_x+2,_y).getColor2();
			if(color1 == color2 || color1 == colorFin){
				if(color1 != Color.clear){
					int index = colores.IndexOf((Color)color1);
					if(index >= 0){
						repetidos[index]++;
					}
				}
			}
			color1 = Board.Current.GetTile(_x+1,_y).getColor2();
			if(color1 == color2 || color1 == colorFin){
				if(color1 != Color.clear){
					int index = colores.IndexOf((Color)color1);
					if(index >= 0){
						repetidos[index]++;
					}
				}
			}
		}
		//Check down
		if(_y >= 2){
			color1 = Board.Current.GetTile(_x,_y-1).getColor1();
			color2 = Board.Current.GetTile(_x,_y-2).getColor1();
			colorFin = Board.Current.GetTile(_x,_y-2).getColor2();
			if(color1 == color2 || color1 == colorFin){
				if(color1 != Color.clear){
					int index = colores.IndexOf((Color)color1);
					if(index >= 0){
						repetidos[index]++;
					}
				}
			}
			color1 = Board.Current.GetTile(_x,_y-1).getColor2();
			if(color1 == color2 || color1 == colorFin){
				if(color1 != Color.clear){
					int index = colores.IndexOf((Color)color1);
					if(index >= 0){
						repetidos[index]++;
					}
				}
			}
		}
		//Check top
		if(_y <= 2){
			color1 = Board.Current.GetTile(_x,_y+1).getColor1();
			color2 = Board.Current.GetTile(_x,_y+2).getColor1();
			colorFin = Board.Current.GetTile(_x,_y+2).getColor2();
			if(color1 == color2 || color1 == colorFin){
				if(color1 != Color.clear){
					int index = colores.IndexOf((Color)color1);
					if(index >= 0){
						repetidos[index]++;
					}
				}
			}
			color1 = Board.Current.GetTile(_x,_y+1).getColor2();
			if(color1 == color2 || color1 == colorFin){
				if(color1 != Color.clear){
					int index = colores.IndexOf((Color)color1);
					if(index >= 0){
						repetidos[index]++;
					}
				}
			}
		}
		//Get the minums balue
		int min = Mathf.Min(repetidos);
		System.Collections.Generic.List<Color> cal = new System.Collections.Generic.List<Color>();
		//Add the colors with the min value
		for(int j=0; j<repetidos.Length; j++){
			if(repetidos[j] == min){
			cal.Add(colores[j]);
			}
		}
		//Return random color
		return cal[Random.Range(0,cal.Count)];
	}
	
	/// <summary>
	/// Sets the max minimum time.
	/// </summary>
	private void SetMaxMinTime(){
		if(Board.Current != null){
			int level = Board.Current.level;
			switch(level){
				case 1: MAX_TIME = 10000; MIN_TIME = 9999; Board.Current.speedAnimationRotation = 1;break;
				case 2: MAX_TIME = 7; MIN_TIME = 4; Board.Current.speedAnimationRotation = 1.15f; break;
				case 3: MAX_TIME = 6; MIN_TIME = 3;Board.Current.speedAnimationRotation = 1.25f; break;
				case 4: MAX_TIME = 6; MIN_TIME = 3;Board.Current.speedAnimationRotation = 1.35f; break;
				// Level 5 keeps the previous rotation speed and turns on 5% black tiles.
				case 5: MAX_TIME = 6; MIN_TIME = 3; enableBlackTiles = true; probabilityBlackTile = 0.95f; break;
				// From level 6 black tiles grow by 5% per level: level 10 gives 0.7, so 30%. From
				// level 25 every new tile is black. Times and speed keep their earlier values.
				default: probabilityBlackTile = 1-(level-4)*0.05f; enableBlackTiles = true; break;
			}
				
		}
	}
	//Enum of powerUps
	public enum PowerUp{ NONE, BOMB, PAINT, FREEZE, TIME1, TIME2, TIME3, X2, X3}


}
