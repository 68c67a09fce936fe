/*
 * Counts play time for a level and ends the run when a set duration passes. Elapsed seconds come
 * from Time.timeSinceLevelLoad minus the start mark and any paused span, kept in start,
 * paused_seconds and seconds. StartTime or reset sets the start mark, SetTimeDuration sets the
 * limit, and Pause and Resume bracket each paused span. Each OnGUI pass calls Toggle, which tells
 * the object tagged GamePlay that the game is over once the limit is reached.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour {
	private double start;
	/// <summary>
	/// Static, so it can be read without a reference to this timer; it is refreshed from seconds on
	/// every GUI pass.
	/// </summary>
	public static int UniversalTime;
	private double startTime;
	private double seconds;
	private bool isStarted;
	private double start_paused_seconds;
	private double paused_seconds;
	public bool isPaused;
	private float timeDelay;
	private float offsetx;
	public bool isComplete=true;
	public Texture2D texture_gameplay_timebar_clock;
	public Texture2D texture_gameplay_timebar ;
	public Texture2D texture_gameplay_timerbar_back ;
	private Rect timebar_rect ;
	public GUISkin TimerShow;

	public GameTimer(){
		texture_gameplay_timebar_clock=(Texture2D)Resources.Load("GamePlay/timebar_clock",typeof(Texture2D));
		texture_gameplay_timebar=(Texture2D)Resources.Load("GamePlay/timebar",typeof(Texture2D));
		texture_gameplay_timerbar_back=(Texture2D)Resources.Load("GamePlay/timebar_back",typeof(Texture2D));
		TimerShow = (GUISkin)Resources.Load("GUISkins/Game Play/TimerSkin", typeof(GUISkin));
		// The rect is sized from the bar texture through Utils scaling; ResetTime restores its
		// width.
		timebar_rect=new Rect(Utils.getX(522f),Utils.getY(22f),Utils.getX(texture_gameplay_timebar.width),Utils.getX(texture_gameplay_timebar.height));
	}
	
	public void ResetTime()
	{
		timebar_rect.width=Utils.getX(texture_gameplay_timebar.width);
		start=Time.timeSinceLevelLoad;
	}
	
	void OnGUI(){
		GUI.depth=2;
		GUI.skin=TimerShow; 
		TimerShow.label.fontSize=(int)Utils.getX(22f);
		UniversalTime=(int)seconds;
		// If SetTimeDuration was never called, timeDelay is 0 and Toggle is true on the first
		// unpaused pass. Example: with delay 100 and start 5.0, at timeSinceLevelLoad 105 seconds
		// is 100 and the crash message is sent with argument 2.
		if(Toggle() && !GamePlayScript.isGameOver)
		{
			isComplete=false;
			GameObject.FindGameObjectWithTag("GamePlay").SendMessage("SetGameOverWithCrash",2);
		}
		if(GamePlayScript.isGameOver)
		{
			Debug.Log((int)seconds);
			GUI.Label(new Rect(Utils.getX(270f),Utils.getY(250f),Utils.getX(100),Utils.getY(60f)),""+(int)seconds);
		}
		else if (isComplete && !GamePlayScript.isGamePaused && !GamePlayScript.isGameOver && PlayerPrefs.GetInt("Mode") ==1 && PlayerPrefs.GetInt("MaxEarning") != 2)
		{
			// The target shown beside the count follows the scene index: scenes 3 to 5 show /100,
			// each later band of three adds 100, and scenes 18 to 23 show /600.
			if(Application.loadedLevel>=3 && Application.loadedLevel<6){
				GUI.Label(new Rect(Utils.getX(640f), Utils.getY(115f),Utils.getX(100),Utils.getY(60f)),""+(int)seconds+"/100");
			}
			if(Application.loadedLevel>=6 && Application.loadedLevel<9){
				GUI.Label(new Rect(Utils.getX(640f), Utils.getY(115f),Utils.getX(100),Utils.getY(60f)),""+(int)seconds+"/200");
			}
			if(Application.loadedLevel>=9 && Application.loadedLevel<12){
				GUI.Label(new Rect(Utils.getX(640f), Utils.getY(115f),Utils.getX(100),Utils.getY(60f)),""+(int)seconds+"/300");
			}
			if(Application.loadedLevel>=12 && Application.loadedLevel<15){
				GUI.Label(new Rect(Utils.getX(640f), Utils.getY(115f),Utils.getX(100),Utils.getY(60f)),""+(int)seconds+"/400");
			}
			if(Application.loadedLevel>=15 && Application.loadedLevel<18){
				GUI.Label(new Rect(Utils.getX(640f), Utils.getY(115f),Utils.getX(100),Utils.getY(60f)),""+(int)seconds+"/500");
			}
			if(Application.loadedLevel>=18 && Application.loadedLevel<=23){
				GUI.Label(new Rect(Utils.getX(640f), Utils.getY(115f),Utils.getX(100),Utils.getY(60f)),""+(int)seconds+"/600");
			}
		}
	}

	public void reset(){
		ResetTime();
		isStarted = false;
		isPaused = false;
		start_paused_seconds = 0;
		paused_seconds = 0;
		start = Time.timeSinceLevelLoad;
		startTime = 0;
	}
	
	public void StartTime(){
		reset();
		startTime = 0;
		start = Time.timeSinceLevelLoad;
		isStarted = true;
	}
	
	public void Pause(){
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
	}
	
	public void Resume(){
		isPaused = false;
		paused_seconds += (Time.timeSinceLevelLoad - start_paused_seconds);
	}
	
	public void SetTimeDuration(float t){
		timeDelay = t;
		// Bar pixels per second; for example, width 300 and delay 100 give 3.
		offsetx=texture_gameplay_timebar.width/timeDelay;
	}
	
	public void Increment(float t){
		// Moving start later removes t seconds from the elapsed count; if that puts start in the
		// future, the timer restarts rather than going negative.
		start=start+t;
		if(start>Time.timeSinceLevelLoad) reset();
	}
	
	public void Decrement(float t){
		// Moving start earlier adds t elapsed seconds; if start drops below zero, the timer
		// restarts.
		start = start - t;
		if(start<0) reset();
	}
	
	public int GetElapsedTime(){
		
		// While paused, the last computed value is returned unchanged, so elapsed time freezes.
		if(!isPaused){
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (int)seconds;
		}else{
			return (int)seconds;
		}
	}
	
	public bool Toggle(){
		if(!isPaused){
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			
			// startTime moves to the current count, so after firing, Toggle fires again only after
			// another full timeDelay.
			if(seconds - startTime >= timeDelay){
				
				startTime = seconds;
				return true;
			}else{
				return false;
			}
		}else{
			return false;
		}
	}
}
