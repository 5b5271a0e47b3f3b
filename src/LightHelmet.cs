/*
 * When this trigger touches an "InvisibleBlocker" whose parent's name contains "BatSwarm", sets
 * that parent's Animator Scatter bool. SwitchLight turns the Light on or off.
 */
using UnityEngine;

public class LightHelmet : MonoBehaviour
{
    public Light Light;
    // Start is called before the first frame update
    private void Start()
    {

    }
    public void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.name == "InvisibleBlocker")
        {
            if (collider.transform.parent.name.Contains("BatSwarm"))
            {
                Debug.Log("destroying bats");
                collider.transform.parent.gameObject.GetComponent<Animator>().SetBool("Scatter", true);
            }
        }
   
    }
    public void SwitchLight(bool On)
    {
        Light.enabled = On;
    }
}
