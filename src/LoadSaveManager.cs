/*
 * Sets up the save/load screen. SetMode passes "Load" or "Save" to the slot panel's SaveLoad, then
 * hides the save confirmation when loading or the autosave panel when saving. Cancel sets the
 * Animator's "away" bool.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadSaveManager : MonoBehaviour
{
    public GameObject SlotPanel;
    public GameObject AutoslotPanel;
    public GameObject SaveConfirm;
    public void SetMode(string Mode)
    {

        SlotPanel.GetComponent<SaveLoad>().SetSlots(Mode);
        if (Mode == "Load")
        {
            SaveConfirm.SetActive(false);
        }
        else if (Mode == "Save")
        {
            AutoslotPanel.SetActive(false);
        }
    }

    public void DestroySelf()
    {
        Destroy(gameObject);
    }

    public void Cancel()
    {
        GetComponent<Animator>().SetBool("away", true);
    }

    // Start is called before the first frame update
    void Start()
    {

    }

}
