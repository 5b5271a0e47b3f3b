using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine;

public class MouseMove2D : MonoBehaviour
{
    public bool MovementAllowed = true;

    private Vector3 mousePosition;
    private Vector3 playerPosition;
    private PlayerMobility mobility;
    List<Transform> Clickables = new List<Transform>();

    void GetAllClickables(){
        foreach(GameObject go in FindObjectsOfType<GameObject>()){
            if(go.activeInHierarchy){
            if(go.GetComponent<HoldButton>() != null || go.GetComponent<HoldButton>() != null || go.GetComponent<EventTrigger>() != null){
                Clickables.Add(go.transform);
            }
        }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        GetAllClickables();
        mobility = gameObject.transform.GetComponent<PlayerMobility>();
    }

    // Update is called once per frame
    void Update(){
        // Any selected UI object blocks movement, so a press on a button is not also read as a
        // walk target.
        if(EventSystem.current.currentSelectedGameObject == null){
            MovementAllowed = true;
        }
        else {
            MovementAllowed = false;
        }

        // Input is cleared every frame, so the player stops as soon as the mouse button is
        // released.
        mobility.inputHorizontal = 0f;
        mobility.inputVertical = 0f;
    

        if (MovementAllowed && Input.GetMouseButton(0))
        {
            mousePosition = Input.mousePosition;

            // need to manipulate x and y axis values to match actual game screen workspace.
            mousePosition.x -= Screen.width / 2;
            mousePosition.y -= Screen.height / 2;

            // get the player position RELATIVE to the camera viewing the game world
            playerPosition = Camera.main.gameObject.GetComponent<Camera>().WorldToScreenPoint(transform.position);


            playerPosition.x -= Screen.width / 2;
            playerPosition.y -= Screen.height / 2;

            // Offsets under 2 pixels are ignored. The offset is divided by 10 and capped at length
            // 35, so a 200-pixel offset gives input 20 and a 500-pixel one gives 35. Centring both
            // points changes neither.
            if ((mousePosition - playerPosition).magnitude > 2f)
            {
                
                mobility.inputVertical = -Vector2.ClampMagnitude((playerPosition - mousePosition) / 10, 35).y;
                mobility.inputHorizontal = -Vector2.ClampMagnitude((playerPosition - mousePosition) / 10, 35).x;
                
            }
           
        }
       
    }
}
