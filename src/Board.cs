/*
 * Runs a 5 by 5 match-three round. Start reads the game mode from PlayerPrefs, sets the timer and
 * best score, and fills Tablero with Pieza copies. Each Update counts the timer down and, after
 * the first 0.15 s, calls checkBoard. checkBoard marks runs of three or more equal non-black
 * colours, lets marked power-ups mark more tiles, totals score and, in Survival, bonus time, and
 * plays each marked tile's destroy animation. When the timer reaches zero, FinishGame stores the
 * scores and loads the finish scene.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class Board : MonoBehaviour {

	public GameObject Pieza;
	/// <summary>
	/// Indexed [row, column]; the piece at [i, j] sits at world position (j, i), so rows run along
	/// y.
	/// </summary>
	public GameObject[,] Tablero;
	public float timer;
	public float timeTotal;
	public int level;
	public int score;
	public int maxScore;
	public float maxTimeTotal;
	public float speedAnimationRotation;
	public float speedAnimationDestroy;
	public float speedAnimationMove;
	public AudioSource sourceLine;
	public AudioClip soundLine;
	/// <summary>
	/// Read from PlayerPrefs in InitGameMode; "TimeAttack" and "Survival" are the values this class
	/// acts on.
	/// </summary>
	public string gameMode;
	public bool timerPlayed;
	/// <summary>
	/// Set for 5 s by a matched FREEZE tile; within this class it only switches the timer audio's
	/// volume.
	/// </summary>
	public bool freezed;
	private float timerFreezed;
	private AudioSource sourceTimer;
	/// <summary>
	/// Colour the background is moving towards during the alarm; Alarm flips it between red and
	/// white.
	/// </summary>
	private Color colorTarget;

	//Declaramos como publico para poderlo visualizar en la pantalla de Unity 
	public int BOARD_COL = 5; 
	public int BOARD_ROW = 5;
	public bool stoped = true;

	private Color32 red = new Color32(255,50,50,255);

	static Board _current;

	// public setter & getter
	public static Board Current {
		get{ return _current; }
		set { _current = value; }
	}

	void Awake() {
		// Needs a child named AudioTimer that carries an AudioSource; its volume follows freezed.
		sourceTimer = transform.Find("AudioTimer").audio;
		colorTarget = red;
	}

	// Use this for initialization
	void Start () {
		// Reaching the board sets firstTime to 1, so BotonPlay's ChangeScene sends later games to
		// PreBoard instead of the tutorial.
		PlayerPrefs.SetInt("firstTime", 1);
		InitGameMode();
				
		score = 0;
		level = 0;
		Current = this;
		Tablero = new GameObject[BOARD_ROW, BOARD_COL];

		
		for (int i = 0; i < BOARD_ROW; i++) {
			for (int j = 0; j < BOARD_COL; j++) {
				Tablero [i, j] =  Instantiate (Pieza, new Vector3 (j, i, 0), Quaternion.identity) as GameObject;
				Tile t = Tile.getInstance(Tablero [i, j]);
				// The tile stores its row as X and its column as Y, matching the Tablero indices.
				t.setX(i);
				t.setY(j);
			}
		}
		// Update does nothing until the board has been built.
		stoped = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(!stoped) {


			if(freezed) {
				timerFreezed-=Time.deltaTime;
				if(timerFreezed<=0)
					freezed = false;
			}

			// timer counts down to the end of the round, while timeTotal counts elapsed play time,
			// which Survival saves as lastTime.
			timer-=Time.deltaTime;
			timeTotal+=Time.deltaTime;
			if(timer<=0) {
				timer = 0;
				// Clamped to zero before FinishGame saves the results and loads the finish scene.
				FinishGame();
			}
			
			// No matching happens during the first 0.15 s of a round.
			if(timeTotal>0.15f) {
				this.checkBoard();
			}

			if(this.gameMode.Equals("Survival")) {
				UpdateLevel();
			}
			
			if(PlayerPrefs.GetInt("Sound")==1) {
				FreezeSound();
			}

			Alarm();
		}
	}
	

	/// <summary>
	/// Works in phases on a fresh toDestroy grid: scan rows and columns for runs, let marked
	/// power-ups mark more tiles, add score and time, then start the destroy animations. Pieces are
	/// not removed here; only their destroy animation is played.
	/// </summary>
	public void checkBoard() {
		float bonusTime = 0;
		int bonusScore = 0;
		
		bool[,] toDestroy = new bool[BOARD_ROW, BOARD_COL];
		
		/*
		 * Inicialitzem la matriu que ens dira quina posicio desapareixera
		 * */
		for (int i = 0; i < BOARD_ROW; i++) {
			for (int j = 0; j < BOARD_COL; j++) {
				toDestroy [i, j] = false;
			}
		}
		
		/*
		 * Bucle per detectar les línies horitzontals de 3 o més fitxes iguals,
		 * que es marquen a toDestroy[i,j] = true.
		 * */
		for (int i = 0; i < BOARD_ROW; i++) {
			int start = 0; // A partir d'on comencem a comprobar la fila
			int count = 0; // Posició actual dins la fila
			// Bucle que recorre cada fila
			int end = 1;
			// start is the run's first column, end its length, and count the column compared with
			// the next one. With colours A A A B B, the run 0-2 closes when column 2 differs from
			// column 3. count and start then jump to 3, and the B B run ends at length 2, which is
			// too short to mark.
			while(count < 4){
				// Comprobem que tenim caramels iguals en línia
				if(Tile.getInstance(Tablero[i, count]).getColorActive() == Tile.getInstance(Tablero[i, count+1]).getColorActive() &&
				   Tile.getInstance(Tablero[i, count+1]).getColorActive() != Color.black){
					end++;
					count++;
					// A run that reaches the last column has no unequal neighbour to close it, so
					// it is marked here; five equal tiles give end 5 and 70 points.
					if(count == 4 && end >= 3 && this.checkAnimationFila(i, start, end)){
						for(int i_aux = 0; i_aux < end; i_aux++){
							toDestroy[i, start+i_aux] = true;
						}
						this.aumentarScore(end, ref bonusScore, ref bonusTime, true);
					}
				}
				else{
					// A run is marked only when none of its tiles is animating; otherwise it is
					// skipped, and count still moves past it.
					if(end >= 3 && this.checkAnimationFila(i, start, end)){
						for(int i_aux = 0; i_aux < end; i_aux++){
							toDestroy[i, start+i_aux] = true;
						}
						this.aumentarScore(end, ref bonusScore, ref bonusTime, true);
					}
					// Jump past the run just checked, so its tiles are not compared again from
					// inside it.
					count = start + end; 
					start = count; 
					end = 1;
				}
			}
		}
		
		/*
		 * Bucle per detectar les línies verticals de 3 o més fitxes iguals,
		 * que es marquen a toDestroy[i,j] = true.
		 * */
		for (int j = 0; j < BOARD_COL; j++) {
			int start = 0; // A partir d'on comencem a comprobar la columna
			int count = 0; // Posició actual dins la columna
			// Bucle que recorre cada columna
			int end = 1;
			// Same scan down each column, with count as the row.
			while(count < 4){
				// Comprobem que tenim caramels iguals en línia
				if(Tile.getInstance(Tablero[count, j]).getColorActive() == Tile.getInstance(Tablero[count+1, j]).getColorActive() &&
				   Tile.getInstance(Tablero[count+1, j]).getColorActive() != Color.black){
					end++;
					count++;
					if(count == 4 && end >= 3 && this.checkAnimationColumna(start, j, end)){
						for(int i_aux = 0; i_aux < end; i_aux++){
							toDestroy[start+i_aux, j] = true;
						}
						this.aumentarScore(end, ref bonusScore, ref bonusTime, true);
					}
				}
				else{
					if(end >= 3 && this.checkAnimationColumna(start, j, end)){
						for(int i_aux = 0; i_aux < end; i_aux++){
							toDestroy[start+i_aux, j] = true;
						}
						this.aumentarScore(end, ref bonusScore, ref bonusTime, true);
					}
					count = start + end; 
					start = count; 
					end = 1;
				}
			}
		}
		
		/* Aplicamos los PowerUps de las piezas marcadas para destruir
		 * */


		bool somethingDestroyed = false;
		// Repeats while a pass fired a bomb or a paint, so power-ups they newly mark fire on the
		// next pass. Each fired tile loses its power-up and cannot fire twice, so the loop ends
		// once a pass finds none.
		do{
			somethingDestroyed = false;
			for (int i = 0; i < BOARD_ROW; i++) {
				for (int j = 0; j < BOARD_COL; j++) {
					if(toDestroy[i, j]){
						Tile.PowerUp power = Tile.getInstance(Tablero[i, j]).getPowerUp();
						if(power == Tile.PowerUp.BOMB){
							// Only neighbours not already marked are counted, and each scores 10
							// as a non-line.
							int destroyed = this.PowerUpBomb(i, j, toDestroy);
							this.aumentarScore(destroyed,ref bonusScore, ref bonusTime, false);
							somethingDestroyed = true;
							Tile.getInstance(Tablero[i, j]).RemovePowerUp(); // Para que no explote mas bombas
						}
						else if(power == Tile.PowerUp.PAINT){
							// Marks every tile of the painting tile's own colour; that tile is
							// already marked, so it is not counted again.
							int destroyed =this.PowerUpPaint(Tile.getInstance(Tablero[i,j]).getColorActive(), toDestroy);
							this.aumentarScore(destroyed, ref bonusScore, ref bonusTime, false);
							somethingDestroyed = true;
							Tile.getInstance(Tablero[i, j]).RemovePowerUp();
						}
						else if(power == Tile.PowerUp.FREEZE) {
							// Freeze keeps its power-up, so each pass of this loop only restarts
							// its 5 s. Time power-ups are removed once counted.
							freezed = true;
							timerFreezed = 5;
						}
						else if(power == Tile.PowerUp.TIME1) { 
							// Time power-ups add seconds only; bonusTime reaches the timer only in
							// Survival.
							bonusTime+=1;
							Tile.getInstance(Tablero[i, j]).RemovePowerUp();
						}
						else if (power == Tile.PowerUp.TIME2) {
							bonusTime+=2;
							Tile.getInstance(Tablero[i, j]).RemovePowerUp();
						}
						else if (power == Tile.PowerUp.TIME3) {
							bonusTime+=3;
							Tile.getInstance(Tablero[i, j]).RemovePowerUp();
						}
					}
				}
			}
		}while(somethingDestroyed);
		

		//Mirem caramels X2 i X3
		for(int i = 0; i < BOARD_ROW; i++) {
			for(int j = 0; j < BOARD_COL; j++) {
				// Each marked X2 or X3 tile multiplies the whole bonus of this call, power-up
				// points included: two X2 tiles on a 30-point line give 120.
				if(toDestroy[i,j] && Tile.getInstance(Tablero[i,j]).getPowerUp() == Tile.PowerUp.X2) {
					bonusScore *= 2;
				}
				else if(toDestroy[i,j] && Tile.getInstance(Tablero[i,j]).getPowerUp() == Tile.PowerUp.X3) {
					bonusScore *= 3;
				}
			}
		}

		if(bonusScore>0) {
			score+=bonusScore;
		}

		// Line points already added time through aumentarScore, so these seconds include both that
		// time and the time power-ups. The GUI object's GUITablero is then told how many seconds
		// were added.
		if(gameMode.Equals("Survival") && bonusTime>0) {
			timer+=bonusTime;
			GameObject gui = GameObject.Find("GUI");
			GUITablero tablero = (GUITablero)gui.GetComponent(typeof(GUITablero));
			tablero.actualizarSeconds(bonusTime);
		}

		/* Destruimos las piezas marcadas en toDestroy[i,j]
		 * */
		for (int i = 0; i < BOARD_ROW; i++) {
			for (int j = 0; j < BOARD_COL; j++) {
				if (toDestroy [i, j]) {
					//Efecto sonido al destruir stick
					if(PlayerPrefs.GetInt("Sound")==1) {
						// One sound is played per destroyed tile, so a five-tile line plays it
						// five times.
						sourceLine.PlayOneShot(soundLine);
					}
					//Si el powerup activado esta rotando, paramos la animacion
					Animation anim = Tablero[i,j].transform.GetChild(0).gameObject.animation;
					if(anim.IsPlaying("RotacionPieza")) {
						anim.Stop("RotacionPieza");
						Tablero[i,j].transform.GetChild(0).gameObject.SampleAnimation(anim.GetClip("RotacionPieza"),0);
					}
					if(anim.IsPlaying("RotacionPieza2")) {
						anim.Stop("RotacionPieza2");
						Tablero[i,j].transform.GetChild(0).gameObject.SampleAnimation(anim.GetClip("RotacionPieza2"),0);
					}
					if(anim.IsPlaying("move1")) {
						anim.Stop("move1");
						Tablero[i,j].transform.GetChild(0).gameObject.SampleAnimation(anim.GetClip("move1"),0);
						// A move animation cut short here still calls the tile's move().
						GetTile(i,j).move();
					}
					if(anim.IsPlaying("move2")) {
						anim.Stop("move2");
						Tablero[i,j].transform.GetChild(0).gameObject.SampleAnimation(anim.GetClip("move2"),0);
						GetTile(i,j).move();
					}
					//Destruye la pieza
					Tile.getInstance(Tablero[i,j]).animation.Play("destroy");				
				}	
			}
			
			
		}
	}
	
	/* switchPiezas(int,int,int,int):
	 * intercambia dos piezas del tablero
	 * */
	public void switchPiezas(int x1, int y1, int x2, int y2){
		// Swaps the two references in Tablero and rewrites each tile's stored coordinates; the
		// objects' scene positions are not changed here.
		GameObject pivote = Tablero [x1, y1];
		Tablero [x1, y1] = Tablero [x2, y2];
		Tile.getInstance (Tablero [x1, y1]).setX(x1);
		Tile.getInstance (Tablero [x1, y1]).setY(y1);
		Tablero [x2, y2] = pivote;
		Tile.getInstance (Tablero [x2, y2]).setX (x2);
		Tile.getInstance (Tablero [x2, y2]).setY (y2);
	}

	public int getScore() {
		return score;
	}
	
	public int getMaxScore() {
		return maxScore;
	}

	public float getTimer() {
		return timer;
	}

	/* 
	 * marca para destruir las piezas de alrededor de la bomba
	 * */
	private int PowerUpBomb(int i, int j, bool[,] toDestroy){
		int destroyed = 0;
			if(this.SafeBomb(i+1, j-1) && !toDestroy[i+1, j-1]) {
				toDestroy[i+1, j-1] = true;
					destroyed++;
			}
			if(this.SafeBomb(i+1, j) && !toDestroy[i+1, j]) {
				toDestroy[i+1, j] = true;
					destroyed++;
			}
			if(this.SafeBomb(i+1, j+1) && !toDestroy[i+1, j+1]) {
				toDestroy[i+1, j+1] = true;
					destroyed++;
			}
			if(this.SafeBomb(i, j+1) && !toDestroy[i, j+1]) {
				toDestroy[i, j+1] = true;
					destroyed++;
			}
			if(this.SafeBomb(i, j-1) && !toDestroy[i, j-1]) {
				toDestroy[i, j-1] = true;
					destroyed++;
			}
			if(this.SafeBomb(i-1, j-1) && !toDestroy[i-1, j-1]) {
				toDestroy[i-1, j-1] = true;
					destroyed++;
			}
			if(this.SafeBomb(i-1, j) && !toDestroy[i-1, j]) {
				toDestroy[i-1, j] = true;
					destroyed++;
			}
			if(this.SafeBomb(i-1, j+1) && !toDestroy[i-1, j+1]) {
				toDestroy[i-1, j+1] = true;
					destroyed++;
			}

			return destroyed;
	}
	
	
	/*SafeBomb(int,int):
	 * evitar sortir del taulell
	 * */
	private bool SafeBomb(int i, int j){
		// Accepts indices 0 through 4, the size of the default 5 by 5 board.
		if(i >= 0 && i <= 4 && j >= 0 && j <= 4){
			return true;
		}
		else{
			return false;
		}
	}

	public Tile GetTile(int x, int y) {
		// Returns null for coordinates outside 0 to 4.
		if(x >= 0 && x <= 4 && y >= 0 && y <= 4){
			return Tile.getInstance(Tablero [x, y]);
		}
		return null;
	}
	
	/*PowerUpPaint(Color,bool[,]):
	 * marca para destruir las piezas del color indicado
	 * */
	private int PowerUpPaint(Color colorToDestroy, bool[,] toDestroy){
		int destroyed = 0;
		for (int i = 0; i < BOARD_ROW; i++) {
			for (int j = 0; j < BOARD_COL; j++) {
				if(Tile.getInstance(Tablero[i,j]).getColorActive() ==  colorToDestroy && !toDestroy[i,j]){
					toDestroy[i,j] = true; //se destruiran todos los tiles de le mismo color
					destroyed++;
				}
			}
		}
		return destroyed;
	}
	
	/// <summary>
	/// Runs of 3, 4 or 5 tiles score 30, 50 or 70 and count towards the line achievements; tiles
	/// added by power-ups score 10 each. In Survival every point is worth 0.075 s, so a 3-line adds
	/// 2.25 s. The local score shadows the field, and only bonusScore and bonusTime are changed.
	/// </summary>
	private void aumentarScore(int seguidos, ref int bonusScore, ref float bonusTime, bool isLine){
		int score = 0;
		if(isLine) {

			//GOOGLE PLAY GAMES
			if(Social.localUser.authenticated) {
				((PlayGamesPlatform) Social.Active).IncrementAchievement(GooglePlayGamesIDs.achievementLines100,1, (success) => {});
				((PlayGamesPlatform) Social.Active).IncrementAchievement(GooglePlayGamesIDs.achievementLines1000,1, (success) => {});
				((PlayGamesPlatform) Social.Active).IncrementAchievement(GooglePlayGamesIDs.achievementLines10000,1, (success) => {});
			}


			if(seguidos == 3) {
				score = 30;
			}
			if(seguidos == 4) {
				score = 50;
			}
			if(seguidos == 5) {
				// A five-tile line reports the five-tile achievement as complete.
				score = 70;
				//GOOGLE PLAY GAMES
				if(Social.localUser.authenticated) {
					Social.ReportProgress(GooglePlayGamesIDs.achievement5Tiles, 100.0f, (success) => { if(success) {Debug.Log("LOGRO SUBIDO");}
						else { Debug.Log("FAIL LOGRO");}
					});
				}
			}
		}
		else {
			score = seguidos*10;
		}


		bonusScore += score;
		if(this.gameMode.Equals("Survival")) {
			bonusTime += score*0.075f; //75 divididos entre 1000
		}
	}

	/// <summary>
	/// True only when no tile in the run is animating; fila is the row and col the first column.
	/// </summary>
	private bool checkAnimationFila(int fila, int col, int numSeguidas) {
		bool ret = true;
		for(int i = col; i < col+numSeguidas; i++) {
			ret = ret && checkAnimationOff(Tile.getInstance(Tablero[fila,i]));
		}
		return ret;
	}
	/// <summary>
	/// Same check down column col, starting at row fila.
	/// </summary>
	private bool checkAnimationColumna(int fila, int col, int numSeguidas) {
		bool ret = true;
		for(int i = fila; i < fila+numSeguidas; i++) {
			ret = ret && checkAnimationOff(Tile.getInstance(Tablero[i,col]));
		}
		return ret;
	}

	private bool checkAnimationOff(Tile t) {
		if(!t.animation.isPlaying) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sets the timer audio to full volume while frozen and silences it otherwise.
	/// </summary>
	private void FreezeSound() {
		if(freezed) {
			sourceTimer.volume =1;
		}
		else {
			sourceTimer.volume = 0;
		}
	}

	/// <summary>
	/// Missing best-score keys are created as 0 before being read. Time Attack lasts 90 s; Survival
	/// starts at 15 s and grows with bonus time.
	/// </summary>
	private void InitGameMode() {
		//Init MaxScore and Timer depend of the gameMode
		gameMode = PlayerPrefs.GetString("gameMode");
		if(gameMode.Equals("TimeAttack")) {
			if(!PlayerPrefs.HasKey("maxScore")){
				PlayerPrefs.SetInt("maxScore",0);
			}
			maxScore = PlayerPrefs.GetInt("maxScore");
			timer = 90;
		}
		else if (gameMode.Equals("Survival")) {
			timer = 15;
			timeTotal = 0;
			if(!PlayerPrefs.HasKey("maxScoreSurvival")){
				PlayerPrefs.SetInt("maxScoreSurvival",0);
			}
			maxScore = PlayerPrefs.GetInt("maxScoreSurvival");
		}

	}

	/// <summary>
	/// newRecord is 1 only when the score beats the stored best; an equal score leaves the best
	/// unchanged.
	/// </summary>
	private void FinishGame() {
		//Actualizar PlayerPrefs
		if(gameMode.Equals("TimeAttack")) {
			if(score>maxScore) {
				PlayerPrefs.SetInt("maxScore", score);
				PlayerPrefs.SetInt("newRecord", 1);
			}
			else {
				PlayerPrefs.SetInt("newRecord", 0);
			}
			PlayerPrefs.SetInt("lastScore", score);
		}
		
		else if(gameMode.Equals("Survival")) {
			if(score>maxScore) {
				PlayerPrefs.SetInt("maxScoreSurvival", score);
				PlayerPrefs.SetInt("newRecord", 1);
			}
			else {
				PlayerPrefs.SetInt("newRecord", 0);
			}
			PlayerPrefs.SetInt("lastScore", score);
			PlayerPrefs.SetFloat("lastTime", timeTotal);
		}	
		Application.LoadLevel("finish");
	}

	/// <summary>
	/// Levels follow score bands, and a level's achievement is reported on each call while the
	/// score stays in its band.
	/// </summary>
	private void UpdateLevel() {

		if(score>=0 && score<400) {
			level = 1;
		}
		else if (score>=400 && score<1000) {
			level = 2;
			//GOOGLE PLAY GAMES
			if(Social.localUser.authenticated) {
				Social.ReportProgress(GooglePlayGamesIDs.achievementLevel2, 100.0f, (success) => { if(success) {Debug.Log("LOGRO SUBIDO");}
					else { Debug.Log("FAIL LOGRO");}
				});
			}
		}
		else if (score>=1000 && score<1750) {
			level = 3;
			//GOOGLE PLAY GAMES
			if(Social.localUser.authenticated) {
				Social.ReportProgress(GooglePlayGamesIDs.achievementLevel3, 100.0f, (success) => { if(success) {Debug.Log("LOGRO SUBIDO");}
					else { Debug.Log("FAIL LOGRO");}
				});
			}
		}
		else if (score>=1750 && score<2750) {
			level = 4;
			//GOOGLE PLAY GAMES
			if(Social.localUser.authenticated) {
				Social.ReportProgress(GooglePlayGamesIDs.achievementLevel4, 100.0f, (success) => { if(success) {Debug.Log("LOGRO SUBIDO");}
					else { Debug.Log("FAIL LOGRO");}
				});
			}
		}
		else if (score>=2750 && score<4000) {
			level = 5;
			//GOOGLE PLAY GAMES
			if(Social.localUser.authenticated) {
				Social.ReportProgress(GooglePlayGamesIDs.achievementLevel5, 100.0f, (success) => { if(success) {Debug.Log("LOGRO SUBIDO");}
					else { Debug.Log("FAIL LOGRO");}
				});
			}
		}
		else {
			// From 4000 up, each 1000 points adds a level: 4000 gives 6 and 8000 gives 10, so the
			// level-10 achievement is reported for scores 8000 to 8999.
			level = (score-4000)/1000 +6 ;

			if(level==10) {
				//GOOGLE PLAY GAMES
				if(Social.localUser.authenticated) {
					Social.ReportProgress(GooglePlayGamesIDs.achievementLevel10, 100.0f, (success) => { if(success) {Debug.Log("LOGRO SUBIDO");}
						else { Debug.Log("FAIL LOGRO");}
					});
				}
			}

		}

	}

	/// <summary>
	/// With under 5 s left, each frame moves the background 1.8 × deltaTime of the way to
	/// colorTarget, about 0.03 at 60 fps. The target flips once the colour comes within 0.07 of red
	/// or white, so the background pulses between them; otherwise it stays white.
	/// </summary>
	private void Alarm() {
		if(timer<5) {
			float speed = 1.8f;
			float umbral = 0.07f;
			if(Vector4.Magnitude(Camera.main.backgroundColor-red) < umbral) {
				colorTarget =  Color.white;
			}
			else if(Vector4.Magnitude(Camera.main.backgroundColor-Color.white) < umbral) {
				colorTarget = red;
			}
			
			Camera.main.backgroundColor = Color.Lerp(Camera.main.backgroundColor, colorTarget, speed*Time.deltaTime);
		}
		else {
			Camera.main.backgroundColor = Color.white;
		}

	}

}
