using UnityEngine;

public class NoisyDogFaceController : MonoBehaviour
{

    private void TriggerOtherAnimation()
    {
        // The integer max is exclusive, giving 0–99: 10% Random, 10% Bark, 80% nothing.
        int random = Random.Range(0, 100);
        if (random < 10)
        {
            GetComponent<Animator>().SetTrigger("Random");
        }
        else if (random < 20)
        {
            GetComponent<Animator>().SetTrigger("Bark");
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
