/*
 * Command handlers, each taking a string array of parameters: they spawn UI, restore health, log,
 * move, flip or re-express scene objects found by name, destroy or create objects, and stage a
 * sidekick cat.
 */
using System.Globalization;
using UnityEngine;

public class ReferenceFunctions : MonoBehaviour
{
    public void TakeNap(string[] parameters){
        Instantiate(Resources.Load("UI Prefabs/SleepCanvas"));
    }

    public void FullRecovery(string[] parameters){
        GeneralFunctions.FullRecovery();
    }
    
    public void Call(string name, string[] parameters){
    }

    public void DebugLog(string[] parameters){
        Debug.Log(parameters[0]);
    }

    public void PlayAnimation(string[] parameters){
    }

    /// <summary>
    /// Offsets are relative to the player. Parameters are object name then x, y, z, parsed with the
    /// invariant culture so "1.5" reads the same in any locale; e.g. "1.5","0","0" with the player
    /// at (10,2,0) places the object at (11.5,2,0).
    /// </summary>
    public void PlaceCharacter(string[] parameters){//can only move Characters in main Scene rather than a preloaded scene
        Vector3 playerPosition = GameManager.instance.player.transform.position;
        GameObject.Find(parameters[0]).transform.position = new Vector3(float.Parse(parameters[1], CultureInfo.InvariantCulture) + playerPosition.x, float.Parse(parameters[2], CultureInfo.InvariantCulture) + playerPosition.y, float.Parse(parameters[3], CultureInfo.InvariantCulture) + playerPosition.z);
    }

    public void FlipCharacter(string[] parameters){
        // parameters[1] is the direction passed to flipper: 1 or 0.
        if(GameObject.Find(parameters[0]).GetComponentInChildren<PlayerSpritePicker>() != null){
            GameObject.Find(parameters[0]).GetComponentInChildren<PlayerSpritePicker>().flipper(int.Parse(parameters[1]));
        }
    }

    public void ChangeExpression(string[] parameters){
        GameObject tempObject = GameObject.Find(parameters[0]);
        GameObject face = null;

        // GetComponentsInChildren includes the found object itself; the first Transform named
        // "face" is used.
        foreach(Transform facePart in tempObject.GetComponentsInChildren<Transform>()){
            if(facePart.name == "face"){
                face = facePart.gameObject;
                break;
            }
        }

        face.GetComponent<ExpressionHandler>().ChangeExpression(parameters[1]);
    }

    public void DestroyObject(string[] parameters){
        // Each parameter is a separate object name.
        foreach(string i in parameters){
            Destroy(GameObject.Find(i));
        }
    }

    public void CreateObject(string[] parameters){
        Instantiate(Resources.Load("Sprites/" + parameters[0]));
    }

    public void PopSidekick(string[] parameters){
        GameObject.Find("sidekick").SetActive(false);
        Vector3 playerPosition = GameManager.instance.player.transform.position;
        // Name, display text and mode are set right after Instantiate, before the new cat's Start
        // runs, so its sprite picker loads the "cat4" sprite set.
        GameObject cat = Instantiate(Resources.Load("Sprites/cat prefabs/NormalCat")) as GameObject;
        cat.name = "sidekickConvo";
        cat.GetComponent<PlayerMobility>().mode = "stop";
        cat.GetComponentInChildren<PlayerSpritePicker>().Name = "cat4";
        cat.GetComponentInChildren<NameDisplay>().TextToDisplay = "Sausage";
        cat.transform.position = new Vector3(playerPosition.x, playerPosition.y + 0.5f, playerPosition.z);
    }

    private void StartBattle(string[] parameters){
        
    }
}
