/*
 * Forwards a UI action to SwitchStock on the assigned BattleMenu.
 */
using UnityEngine;
public class ItemOrMewgic : MonoBehaviour {

    public GameObject BattleMenu;

    public void SwitchStock()
    {
        BattleMenu.GetComponent<BattleMenu>().SwitchStock();
    }
}
