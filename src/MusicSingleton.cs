/*
 * Keeps one music player alive across scenes and drives an FMOD Studio event instance through
 * named parameters. On Start, StartMusic decides whether this object replaces the existing
 * instance or destroys itself. It then creates and starts an event instance from the
 * StudioEventEmitter's event path, adding a Night suffix at night. While FadingMusic is set,
 * Update raises Music Fade by FadeMusicInterval each frame until it reaches FadeMusicMax.
 * ParameterFade steps any named parameter toward a target by rescheduling itself with Invoke.
 */
using UnityEngine;
using FMODUnity;


public class MusicSingleton : MonoBehaviour
{
    public string original = "";

    public FMOD.Studio.EventInstance Music;

    private static MusicSingleton instance;

    public bool FadingMusic;
    public float FadeMusicInterval = 0.1f;

    public float FadeMusicMax = 3f;
    public bool NightVersion = true;

    public string ParameterName = "";
    public float ParameterInterval = 0.1f;
    public float ParameterValue = 0f;
    public PolygonCollider2D ParameterOnEnter;
    public bool ParameterUp = true;

    public bool Play = true;

    public static MusicSingleton Instance{
        get {return instance;}
    }

    public void FadeMusicIntro(float value){
        Music.setParameterByName("Area Introduction", value);
    }
    public void FadeMusic(){
        float CurrentParamaterValue;
        float LABEL;
        Music.getParameterByName("Music Fade", out CurrentParamaterValue, out LABEL);

        Music.setParameterByName("Music Fade", CurrentParamaterValue + FadeMusicInterval);
    }


    public void ParameterFade(){
        float CurrentParamaterValue;
        float LABEL;
        Music.getParameterByName(ParameterName, out CurrentParamaterValue, out LABEL);

        
        // Steps repeat while the value has not passed the target, and ParameterInterval is both
        // the step size and the Invoke delay in seconds. Going up to 0.5 in steps of 0.1 from 0.3
        // sets 0.4, 0.5, then 0.6, and stops at the next read, ending one step past the target.
        if(CurrentParamaterValue <= ParameterValue && ParameterUp){
            Music.setParameterByName(ParameterName, CurrentParamaterValue + ParameterInterval);
            Debug.Log("running parameter " + CurrentParamaterValue);
            Invoke("ParameterFade", ParameterInterval);
        }
        
    
        else if(CurrentParamaterValue >= ParameterValue && !ParameterUp){
            Music.setParameterByName(ParameterName, CurrentParamaterValue - ParameterInterval);
            Debug.Log("running parameter " + CurrentParamaterValue);
            Invoke("ParameterFade", ParameterInterval);
        }

    }
    public void ChangeParameterFade(string Name, float Value, float Interval, bool Up){
        ParameterName = Name;
        ParameterValue = Value;
        ParameterInterval = Interval;
        ParameterUp = Up;
        Debug.Log("running parameter fade");
        ParameterFade();
    }

    public void ChangeParameter(string Name, float Value){
        Music.setParameterByName(Name, Value);
    }

    public void StartMusic(string EventData){
        GetComponent<StudioEventEmitter>().Event = EventData;
        StartMusic();
    }
   public void StartMusic(){

       // A newer copy replaces the existing instance when its emitter event differs from the
       // instance's recorded original or when the instance is fading out. Otherwise the newer copy
       // destroys itself and the current track keeps playing across the scene load.
       if(instance != null && instance != this){
           if(instance.original != GetComponent<StudioEventEmitter>().Event){
            Destroy(instance.gameObject);
            instance = this;
           }
           else if (instance.FadingMusic){
            Destroy(instance.gameObject);
            instance = this;
           }
           else {
           Destroy(gameObject);
           return;
           }
       }
       else {
           instance = this;
       }
       if(instance == this){
       DontDestroyOnLoad(gameObject); }

        // original is taken before the Night suffix is added, so the replacement check compares
        // base event paths.
        original = instance.GetComponent<StudioEventEmitter>().Event;
        if(NightVersion && CurrentGameState.TimeOfDay == "Night"){
        instance.GetComponent<StudioEventEmitter>().Event = instance.GetComponent<StudioEventEmitter>().Event + " Night";
        }
        Music = RuntimeManager.CreateInstance(instance.GetComponent<StudioEventEmitter>().Event);
        if(Play){
        // Music Fade starts at 0; the fade-out later raises it toward FadeMusicMax.
        Music.setParameterByName("Music Fade", 0f);
        Music.start();}
   }

   /// <summary>
   /// When a newer copy destroys this object, stopping with ALLOWFADEOUT and releasing here ends
   /// the old track.
   /// </summary>
   void OnDestroy(){
    Music.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
    Music.release();
   }

    // Start is called before the first frame update
    void Start()
    {
        StartMusic();
    }

    // Update is called once per frame
    void Update()
    {
       if(FadingMusic){
            float CurrentParamaterValue;
            float LABEL;
            Music.getParameterByName("Music Fade", out CurrentParamaterValue, out LABEL);
           if(CurrentParamaterValue < FadeMusicMax){
               FadeMusic();
           }
           else {
               FadingMusic = false;
           }
       }
    }
}
