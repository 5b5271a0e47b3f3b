/*
 * Wires the reset button to open a confirmation window; "no" hides it again and "yes" resets the
 * game state.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResetGame : MonoBehaviour
{
    public Button resetButton;
    public GameObject confirmationWindow;
    public Button yesButton;
    public Button noButton;

    public static void Reset(){
        CurrentGameState.ResetGame();
    }

    public void SwitchActive(bool state){
        confirmationWindow.gameObject.SetActive(state);   
    }

    // Start is called before the first frame update
    void Start()
    {
        // Reset is static, so this listener does not depend on the component instance.
        yesButton.onClick.AddListener(Reset);
        noButton.onClick.AddListener(() => {SwitchActive(false);});
        resetButton.onClick.AddListener(() => {SwitchActive(true);});
    }
}
