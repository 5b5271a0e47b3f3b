/*
 * Scene exit driven by its animator: Execute stores the triggering object and fires "Transition";
 * ChangeScene resets the player's cat animators and loads the target scene, while BattleTransition
 * has the stored object's CombatStarter set positions.
 */
using UnityEngine;

public class SceneTransition : MonoBehaviour
{
    public GameObject CombatArea;
    public string scene;

    public GameObject LevelEntry;

    public void Destroy(){
        GeneralFunctions.DestroyGameObject(gameObject.transform.root.gameObject);
    }

    public void DestroyLevelExit(){
        Debug.Log("destroying in the right place");
        Destroy(gameObject.transform.parent.transform.parent.gameObject);
    }

    public void Execute(GameObject Triggerer){
        CombatArea = Triggerer;
        GetComponent<Animator>().SetTrigger("Transition");
    }

    public void ChangeScene(){
        GeneralFunctions.PlayerCatMove(true);

        // Clears the conversation state on the "cat-full" animator and resets the face so the
        // player arrives idle.
        foreach(Transform i in GameManager.instance.player.GetComponentsInChildren<Transform>()){
            if(i.gameObject.name == "cat-full"){
                i.gameObject.GetComponent<Animator>().SetBool("inConvo", false);
                i.gameObject.GetComponent<Animator>().SetTrigger("idle");
            }

            if(i.gameObject.name == "face"){
                i.gameObject.GetComponent<Animator>().SetTrigger("default");
            }
        }
            GeneralManager.changeScene(scene);    
    }

    public void BattleTransition(){
        CombatArea.GetComponent<CombatStarter>().SetPositions();
    }

    void Start(){
        // A paired LevelExit not marked NotExit supplies the scene name, overriding the inspector
        // value.
        if(LevelEntry != null && LevelEntry.GetComponent<LevelExit>() != null && LevelEntry.GetComponent<LevelExit>().NotExit != true){
            scene = LevelEntry.GetComponent<LevelExit>().PairedScene;
        }
    }
}
