/*
 * Starts a scene change when an object whose Disruptor has IsPlayer set enters the trigger.
 * TriggerTransition writes the target scene and exit into CurrentGameState and resets the scene's
 * temporary combat flags. It then hides minimaps, keeps this exit's parent alive across the load
 * and fires the fader's Transition trigger.
 */
using System.Collections.Generic;
using UnityEngine;
using PixelCrushers.DialogueSystem;

public class LevelExit : MonoBehaviour
{
    public string PairedScene;
    public string PairedExit;

    public string direction = "left";
    
    public bool NotExit;
    
    public GameObject SceneTransitionObject;
    public GameObject Fader;

    public GameObject StartPoint;

    public GameObject Arrow;

    public bool ShouldFadeMusic;

    public void TriggerTransition() {
        GameObject MusicPlayer = GameObject.Find("MusicPlayer");
        if(ShouldFadeMusic){
        // MusicPlayer is found by name and the fade is only requested here; the MusicSingleton's
        // Update carries it out frame by frame.
        MusicPlayer.GetComponent<MusicSingleton>().FadingMusic = true;
        }
        GameObject.Find("Minimap Fog").GetComponent<FogManager>().enabled = false;
        CurrentGameState.currentScene = PairedScene;
        InitializeTempGeneralChanges();
        CurrentGameState.mode = "explore";
        CurrentGameState.SpawnType = "Exit";
        CurrentGameState.PairedExit = PairedExit;
        CurrentGameState.LastExit = PairedExit;
        SceneTransitionObject.SetActive(true);
        foreach(MinimapController mc in FindObjectsOfType<MinimapController>()){
            mc.GetComponent<Animator>().SetBool("Hidden",true);
        }
        // Detaching from the grandparent comes first because DontDestroyOnLoad applies only to
        // root objects; after that the parent survives the scene load.
        gameObject.transform.parent.gameObject.transform.parent = null;
        DontDestroyOnLoad(gameObject.transform.parent.gameObject);
        Fader.GetComponent<Animator>().SetTrigger("Transition");
        // Disabling the collider keeps a second entry from starting the transition again.
        GetComponent<CircleCollider2D>().enabled = false;
        
    }

    public void ChangeVariable(string Variable){
        Debug.Log("changing " + Variable);
        Debug.Log(DialogueLua.GetVariable(Variable));
        DialogueLua.SetVariable(Variable,true);
        Debug.Log(DialogueLua.GetVariable(Variable));
    }

    void OnTriggerEnter2D(Collider2D player) {
        if(player.gameObject.GetComponent<Disruptor>() != null){
            if(player.gameObject.GetComponent<Disruptor>().IsPlayer){
                TriggerTransition();
            }
        }
    }

    public void InitializeTempGeneralChanges(){
        CurrentGameState.TempGeneralChangesScene.Clear();
        List<string> types = new List<string>();
        types.Add("combat");
        foreach(string type in types){
        // With the single type, this adds keys combat-1 through combat-99, all false. Clearing
        // first lets the same keys be added again on each transition.
        for(int i = 1; i < 100; i++){
            CurrentGameState.TempGeneralChangesScene.Add(type + "-" + i.ToString(),false);
        }
        }
    }

    public void DelayedStart(){
   
    }

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Animator>().SetTrigger(direction);
    }
}
