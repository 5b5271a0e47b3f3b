/*
 * Acts on the object two levels up (its grandparent), either destroying it or keeping it across
 * scene loads and starting its battle.
 */
using PixelCrushers.QuestMachine;
using UnityEngine;

public class CombatTransition : MonoBehaviour {

    public void Destroy()
    {
        GeneralFunctions.DestroyGameObject(this.gameObject.transform.parent.transform.parent.gameObject);
    }

    public void StartBattle()
    {
        
        // Keeps the grandparent through scene loads before calling its CombatStarter.
        DontDestroyOnLoad(this.gameObject.transform.parent.transform.parent.gameObject);
        (this.gameObject.transform.parent.transform.parent.gameObject.GetComponent<CombatStarter>() as CombatStarter).StartBattle();
        
    }
}
