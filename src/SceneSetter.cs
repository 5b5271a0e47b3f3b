/*
 * Sets up each scene as it starts: time of day, a fallback cat spec for scenes entered directly, a
 * persistent dialogue manager and player, cameras, fast-travel availability, music and the
 * on-screen scene name. The player and dialogue manager are created only if absent and are kept
 * across scene loads, so later scenes reuse them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneSetter : MonoBehaviour
{
    GameObject Player;
    public Color CustomColor = new Color (1, 1, 1);
    /// <summary>
    /// An empty string leaves the saved time of day unchanged.
    /// </summary>
    public string ForceTimeOfDay = "";

    [Header("Music Parameter Settings")]
    public bool MusicParameter;
    public string MusicParameterName = "";
    public float MusicParameterValue;


    /// <summary>
    /// Every Text under the spawned canvas shows the active scene name in upper case.
    /// </summary>
    public void CallSceneName(){//sets the level tracker
        GameObject HUDHost = Instantiate(Resources.Load("Tools/SceneTextCanvas")) as GameObject;

        Text[] locationDisplays = HUDHost.GetComponentsInChildren<Text>();

        foreach(Text i in locationDisplays){
            i.text = SceneManager.GetActiveScene().name.ToUpper();
        }
    }

    public void LaunchDialogueManager(){
        GameObject DialogueManager = Instantiate(Resources.Load("Tools/Dialogue Manager")) as GameObject;
        DialogueManager.name = "Dialogue Manager";
        GameManager.instance.DialogueManager = DialogueManager;
        // Kept across loads; Start only launches it when no object named "Dialogue Manager"
        // exists.
        DontDestroyOnLoad(DialogueManager);
    }

    public void CheckFastTravel(){
        if(GameManager.FastTravelButton != null){
            if(SceneManager.GetActiveScene().name == "/*Needs to change when you add new scenes*/"){
                GameManager.FastTravelButton.GetComponent<Button>().interactable = false;
            }else{
                GameManager.FastTravelButton.GetComponent<Button>().interactable = true;
            }
        }else{
            // Retries every 0.1 seconds until GameManager.FastTravelButton exists.
            Invoke("CheckFastTravel", 0.1f);
        }
    }

    void Start(){
        if (ForceTimeOfDay != ""){
            CurrentGameState.TimeOfDay = ForceTimeOfDay;
        }

        GeneralFunctions.TimeOfDay(CurrentGameState.TimeOfDay);

        // No cat spec means the game state was never set up; a fresh GameState and default cat
        // fill it in before the player is spawned below, whose sprite picker reads the spec in
        // Awake.
        if(CurrentGameState.catSpecs == null){
             Debug.Log("Should only activate in testing scenes");

            GameState desiredState = new GameState();

            desiredState.InitializeGame();
            
            CurrentGameState.catSpecs = new cat();
        }

        CurrentGameState.GeneralChangesScene.Clear();        
        
        if(GameObject.Find("Dialogue Manager") == null){
            LaunchDialogueManager();
        }

        // White means no override. The lerp toward (0.32, 0.4, 0.85) uses PingPong of Time.time
        // evaluated once here, so the tint depends on how long the game has been running.
        if(CustomColor != new Color(1, 1, 1)){
            RenderSettings.ambientLight = CustomColor;

            RenderSettings.ambientLight = Color.Lerp (RenderSettings.ambientLight, new Color(0.32f, 0.4f, 0.85f), Mathf.PingPong (Time.time, 1.0f));
        }
        
        
        if (GameManager.instance.player == null){
            Player = Instantiate(Resources.Load("Player")) as GameObject;
            GameManager.instance.player = Player;
            Player.name = "Player";
            // First scene: the player is spawned at the saved layer and position and kept across
            // loads; later scenes take the existing player.
            Player.layer = (int)(CurrentGameState.CurrentLayer);
            Player.transform.position = new Vector3(CurrentGameState.currentPosition[0], CurrentGameState.currentPosition[1], CurrentGameState.currentPosition[2]);
            Player.GetComponent<DisableOnTimeOfDay>().Reset();
            Player.GetComponent<DisableOnTimeOfDay>().ExecuteDisable();
            DontDestroyOnLoad(Player);
        }else{
            Player = GameManager.instance.player;
            Player.GetComponent<DisableOnTimeOfDay>().Reset();
            Player.GetComponent<DisableOnTimeOfDay>().ExecuteDisable();
        }
        Player.GetComponent<PlayerPosition>().AssignPosition();

        GameManager.instance.player.GetComponent<PlayerMobility>().FindCamera();

        CameraSetter[] cameras = FindObjectsOfType<CameraSetter>();

        foreach (CameraSetter i in cameras){i.SetCamera();}

        if(GameManager.FastTravelButton != null){
            CheckFastTravel();
        }

        if(MusicParameter){
            GameObject.Find("MusicPlayer").GetComponent<MusicSingleton>().ChangeParameter(MusicParameterName, MusicParameterValue);
        }

        CallSceneName();
    }
}
