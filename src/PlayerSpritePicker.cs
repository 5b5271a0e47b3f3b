/*
 * Builds a cat out of named child sprite renderers and keeps it facing the way its animator says.
 * Start loads the sprite sheets from Resources and caches the child renderers. It then assembles
 * the cat either from the player's spec (pattern, part type and colors per body part) or from a
 * single named sprite set. Sprites are matched purely by object and sprite names, so a child
 * called "bodyPattern" receives the sprite named after its pattern, part and direction. Update
 * reads the animator's "direction" integer and calls flipper whenever it changes, which mirrors
 * the root and counter-mirrors the head pieces.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class PlayerSpritePicker : MonoBehaviour
{
    public string Name;
    /// <summary>
    /// Filled in Start with four x positions, one per leg.
    /// </summary>
    private float[] defaultLegPosition = new float [4];
    /// <summary>
    /// When false, Start skips all sprite loading and assembly and only looks up the animator.
    /// </summary>
    public bool isCustom = true;

    /// <summary>
    /// Last direction applied; Update compares it with the animator value and only flips on a
    /// change.
    /// </summary>
    public int iDirection;

    public bool FatCat;

    /// <summary>
    /// For the player, Awake replaces this with the shared spec from CurrentGameState.
    /// </summary>
    private cat PlayerCat = new cat();

    private List<SpriteRenderer> spriteRendererList = new List<SpriteRenderer>();

    private List<Sprite> spriteList = new List<Sprite>();

    private List<Sprite> expressionList = new List<Sprite>();
    
    private Dictionary<string, Color> patternColor = new Dictionary<string, Color>();

    private Dictionary<string, Color> backgroundColor = new Dictionary<string, Color>();

    /// <summary>
    /// Suffix used by colorChange to pick renderers; catMaker switches it to "Background" and back,
    /// so later calls see "Pattern" again.
    /// </summary>
    private string coloring = "Pattern";

    public int nDirection;

    public Animator animator;

    public Animator tempAnimator;

    private int faceState;

    public bool isPlayer;


    /// <summary>
    /// Part names that drive every name lookup. The assembly loops run i from 0 to 8, so
    /// "headContainer" at index 9 never gets a sprite or color from them.
    /// </summary>
    private string[] makerCycle = new string[]{"head", "body", "tail", "legs1", "legs2", "legs3", "legs4", "ear1", "ear2", "headContainer"};
    
    /// <summary>
    /// Assigns the first sprite whose name equals bodyPart; if none matches, the renderer keeps its
    /// current sprite.
    /// </summary>
    private void spriteChanger(string bodyPart, SpriteRenderer thing, List<Sprite> bodySprites){
        foreach(Sprite bodySprite in bodySprites){
            if(bodySprite.name == bodyPart){
                thing.sprite = bodySprite;
                return;
            }
        }
    }

    /// <summary>
    /// Walks exactly three levels below this object and gives every object there named "face" the
    /// sprite "expression-&lt;expression&gt;-&lt;direction&gt;", e.g. "expression-happy-1" for
    /// expression "happy" and direction 1. Faces at other depths are not reached.
    /// </summary>
    public void faceChanger(string expression, List<Sprite> ExpressionList, int direction){

        foreach(Transform spriteTransformBody in transform){
            foreach(Transform catPart in spriteTransformBody.transform){
                foreach(Transform partVergence in catPart.transform){
                    if(partVergence.gameObject.name == "face"){
                        foreach(Sprite spriteExpression in ExpressionList){
                            if(spriteExpression.name == "expression-" + expression + "-" + direction){
                                partVergence.gameObject.GetComponent<SpriteRenderer>().sprite = spriteExpression;
                                break;
                            }
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Searches all child renderers live, not the cached list. For part index 1 ("body") with part
    /// type 2 and direction 0, "body" gets "catline-body-2-0", "bodyBackground" gets
    /// "catback-body-2-0" and "bodyPattern" gets "&lt;pattern&gt;-body-2-0". A dictionary without
    /// the part key throws KeyNotFoundException.
    /// </summary>
    private void typeChanger(int direction, Dictionary<string, int> patternType, Dictionary<string, int> partType, List<Sprite> spriteList, int i){
         //game object has to match pattern name for it to work

            foreach (SpriteRenderer thing in GetComponentsInChildren<SpriteRenderer>()){
                if(thing.gameObject.name == makerCycle[i]){
                    spriteChanger("catline-" + makerCycle[i] + "-" + partType[makerCycle[i]] + "-" + direction, thing, spriteList);
                }
                if(thing.gameObject.name == makerCycle[i] + "Background"){
                    spriteChanger("catback-" + makerCycle[i] + "-" + partType[makerCycle[i]] + "-" + direction, thing, spriteList);
                }
                if(thing.gameObject.name == makerCycle[i] + "Pattern"){
                    spriteChanger(patternType[makerCycle[i]] + "-" + makerCycle[i] + "-" + partType[makerCycle[i]] + "-" + direction, thing, spriteList);
                }
            }

            // Only on the body pass: a body of part type 1, or FatCat, spreads the legs outward on
            // x (legs1 -0.15, legs2 -0.1, legs3 +0.1, legs4 +0.15). The shifts are added to the
            // current positions, so every call moves the legs again.
            if(i == 1 && (partType[makerCycle[i]] == 1 || FatCat)){
                int placementDirection = 1;
                foreach(Transform thing in GetComponentsInChildren<Transform>()){
                        if(thing.gameObject.name == "legs1"){
                            thing.transform.localPosition = new Vector3(thing.transform.localPosition.x + -0.15f * placementDirection, thing.transform.localPosition.y, thing.transform.localPosition.z);
                        }else if(thing.gameObject.name == "legs2"){
                            thing.transform.localPosition = new Vector3(thing.transform.localPosition.x + -0.1f * placementDirection, thing.transform.localPosition.y, thing.transform.localPosition.z);
                        }else if(thing.gameObject.name == "legs3"){
                            thing.transform.localPosition = new Vector3(thing.transform.localPosition.x + 0.1f * placementDirection, thing.transform.localPosition.y, thing.transform.localPosition.z);
                        }else if(thing.gameObject.name == "legs4"){
                            thing.transform.localPosition = new Vector3(thing.transform.localPosition.x + 0.15f * placementDirection, thing.transform.localPosition.y, thing.transform.localPosition.z);
                        }
                }
            }
    }
    
    /// <summary>
    /// Non-player path: the first cached renderer named after the part gets
    /// "&lt;Name&gt;-&lt;part&gt;-0", e.g. "cat4-tail-0"; the name does not include Direction, and
    /// flipper later swaps the head for the facing.
    /// </summary>
    private void typeChanger(string Name, int Direction, List<Sprite> SpriteList, List<SpriteRenderer> spriteRendererList, int i){
        foreach (SpriteRenderer thing in spriteRendererList){
            if(thing.gameObject.name == makerCycle[i]){
                spriteChanger(Name + "-" + makerCycle[i] + "-" + 0, thing, SpriteList);
                return;
            }
        }
    }

    /// <summary>
    /// Applies a facing: Direction 1 ends with a negative root x scale, Direction 0 with a positive
    /// one, and any other value leaves the scale as it is. Head, ears, face and headwear are then
    /// adjusted for the resulting sign.
    /// </summary>
    public void flipper(int Direction){
        GameObject Headwear = null;
        GameObject head = null;
        GameObject headPattern = null;
        GameObject headBackground = null;
        GameObject face = null;
        GameObject ear1 = null;
        GameObject ear2 = null;
        string headWearPath = "";
        foreach(Transform subPieces in GetComponentsInChildren<Transform>()){
            if(subPieces.name == "Headwear"){
                Headwear = subPieces.gameObject;
                // The headwear sprite name is expected to end in one direction character; it is
                // stripped so the other facing's variant can be loaded, e.g. "X0" becomes "X" and
                // later "X1".
                if(Headwear.GetComponent<SpriteRenderer>().sprite != null){
                    headWearPath = Headwear.GetComponent<SpriteRenderer>().sprite.name;
                    headWearPath = headWearPath.Remove(headWearPath.Length - 1);
                }
            }else if(subPieces.name == "head"){
                head = subPieces.gameObject;
            }else if(subPieces.name == "headPattern"){
                headPattern = subPieces.gameObject;
            }else if(subPieces.name == "headBackground"){
                headBackground = subPieces.gameObject;
            }else if(subPieces.name == "face"){
                face = subPieces.gameObject;
            }else if(subPieces.name == "ear1Container"){
                ear1 = subPieces.gameObject;
            }else if(subPieces.name == "ear2Container"){
                ear2 = subPieces.gameObject;
            }
        }

        // Multiplier for the root x scale: -1 flips, 1 keeps. Example: scale.x 1 with Direction 1
        // gives -1, so scale.x becomes -1.
        int placementDirection = 1;

        if(Direction == 1){
            if(gameObject.transform.localScale.x > 0){
                placementDirection = -1;
            }else{
                placementDirection = 1;
            }
            // Moves the parent by the collider's x offset times placementDirection, e.g. offset
            // 0.2 with placementDirection -1 moves the parent by +0.2.
            if(gameObject.GetComponent<CapsuleCollider2D>() != null){
                transform.parent.transform.position = new Vector3(transform.parent.transform.position.x - (gameObject.GetComponent<CapsuleCollider2D>().offset.x * placementDirection), transform.parent.transform.position.y, transform.parent.transform.position.z);
            }
        }else if(Direction == 0){
            if(gameObject.transform.localScale.x > 0){
                placementDirection = 1;
            }else{
                placementDirection = -1;
            }
            if(gameObject.GetComponent<CapsuleCollider2D>() != null){
                transform.parent.transform.position = new Vector3(transform.parent.transform.position.x + (gameObject.GetComponent<CapsuleCollider2D>().offset.x * placementDirection), transform.parent.transform.position.y, transform.parent.transform.position.z);
            }
        }

        transform.localScale = new Vector3(gameObject.transform.localScale.x * placementDirection, gameObject.transform.localScale.y, gameObject.transform.localScale.z);

        // Positive scale is the "0" facing: head and ears stay at scale 1, sprites ending in 0
        // load, and the face sits at x -0.09.
        if(transform.localScale.x > 0){
            if(!isPlayer){
                head.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/Cats/" + Name + "/" + Name + "-head-0");
            }
            if(head != null){
                head.transform.localScale = new Vector3(1, 1, 1);
            }
            if(headPattern != null){
                // Pattern sprites come from the fixed "Nugget" folder using the PlayerCat spec,
                // whatever Name is.
                headPattern.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(("Sprites/Cats/Nugget/" + PlayerCat.PatternType["head"] + "-head-" + PlayerCat.PartType["head"] + "-" + 0));                
            }
            if(ear1 != null){
                ear1.transform.localScale = new Vector3(1, 1, 1);
            }
            if(ear2 != null){
                ear2.transform.localScale = new Vector3(1, 1, 1);
            }
            if(Headwear != null){
                Headwear.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/Items/Headwear/" + (headWearPath) + 0);
            }

            if(face != null){
                face.transform.localPosition = new Vector3(-0.09f, face.transform.localPosition.y, face.transform.localPosition.z);
            }
        }else if(transform.localScale.x < 0){
            if(!isPlayer){
                head.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/Cats/" + Name + "/" + Name + "-head-1");
            }
            if(head != null){    
                head.transform.localScale = new Vector3(-1, 1, 1);
            }
            if(headPattern != null){
                headPattern.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(("Sprites/Cats/Nugget/" + PlayerCat.PatternType["head"] + "-head-" + PlayerCat.PartType["head"] + "-" + 1));                            
            }
            if(ear1 != null){
                ear1.transform.localScale = new Vector3(-1, 1, 1);
            }
            if(ear2 != null){
                ear2.transform.localScale = new Vector3(-1, 1, 1);
            }
            if(face != null){
                face.transform.localPosition = new Vector3(0.09f, face.transform.localPosition.y, face.transform.localPosition.z);
            }
            if(Headwear != null){
                Headwear.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/Items/Headwear/" + (headWearPath) + 1);
            }
        }
    }

    /// <summary>
    /// Builds the same pattern sprite name as typeChanger, but only over the cached renderer list
    /// and only for "&lt;part&gt;Pattern" objects.
    /// </summary>
    private void patternChanger(int direction, List<Sprite> spriteList, List<SpriteRenderer> spriteRendererList, Dictionary<string, int> patternType, Dictionary<string, int> partType, int i){
        //game object has to match pattern name for it to work
            foreach (SpriteRenderer thing in spriteRendererList){
                if(thing.gameObject.name == (makerCycle[i]) + "Pattern"){
                    spriteChanger(patternType[makerCycle[i]] + "-" + makerCycle[i] + "-" + partType[makerCycle[i]] + "-" + direction, thing, spriteList);
                }
            }
    }

    /// <summary>
    /// Tints every cached renderer named part plus coloring, e.g. "headBackground" for coloring
    /// "Background".
    /// </summary>
    public void colorChange(Dictionary<string, Color> newPartColor, List<SpriteRenderer> spriteRendererList, int i, string coloring){
        foreach (SpriteRenderer thing in spriteRendererList){
            if(thing.gameObject.name == (makerCycle[i]) + coloring){
                thing.color = newPartColor[makerCycle[i]];
            }
        }
    }    

    /// <summary>
    /// Player path. The dictionaries are cleared first because Dictionary.Add throws on a key
    /// already present, which a second call would hit. Sprites are set at direction 0 and flipper
    /// then applies iDirection.
    /// </summary>
    private void catMaker(){ //this case does not use new Names it does not loop through each sprite and makes a cat based on input
        if(PlayerCat != null){
            patternColor.Clear();
            backgroundColor.Clear();
            for(int i = 0; i < 9; ++i){
                patternChanger(0, spriteList, spriteRendererList, PlayerCat.PatternType, PlayerCat.PartType, i);
                typeChanger(0, PlayerCat.PatternType, PlayerCat.PartType, spriteList, i);
            }

            for(int i = 0; i < 9; ++i){
                // Each spec color is read as four channels, indexes 0 to 3, passed to Color as
                // red, green, blue and alpha.
                patternColor.Add(makerCycle[i], new Color(PlayerCat.PatternColor[makerCycle[i]][0], PlayerCat.PatternColor[makerCycle[i]][1], PlayerCat.PatternColor[makerCycle[i]][2], PlayerCat.PatternColor[makerCycle[i]][3]));
            }

            for(int i = 0; i < 9; ++i){
                backgroundColor.Add(makerCycle[i], new Color(PlayerCat.BackgroundColor[makerCycle[i]][0], PlayerCat.BackgroundColor[makerCycle[i]][1], PlayerCat.BackgroundColor[makerCycle[i]][2], PlayerCat.BackgroundColor[makerCycle[i]][3]));
            }

            for(int i = 0; i < 9; ++i){
                colorChange(patternColor, spriteRendererList, i, coloring);
            }

            // Switched so the next loop tints the "...Background" renderers, then restored to
            // "Pattern".
            coloring = "Background";

            for(int i = 0; i < 9; ++i){
                colorChange(backgroundColor, spriteRendererList, i, coloring);
            }

            coloring = "Pattern";

            flipper(iDirection);
        }
    }

    /// <summary>
    /// Builds the cat from the one sprite set named Name, then applies Direction.
    /// </summary>
    private void catMaker(string Name, int Direction){
        for(int i = 0; i < 9; ++i){
            typeChanger(Name, Direction, spriteList, spriteRendererList, i);
        }
        flipper(Direction);
    }

    /// <summary>
    /// Runs before Start, so the player's spec is in place before catMaker reads it.
    /// </summary>
    private void Awake(){
        if(isPlayer){    
            PlayerCat = CurrentGameState.catSpecs;
        }
        
    }

    /// <summary>
    /// Prefers animator, then tempAnimator; if both are null it searches the children and calls
    /// itself again.
    /// </summary>
    public void SetDirection(int i){
        if(animator != null){
            animator.SetInteger("direction", i);
        }else if(tempAnimator != null){
            tempAnimator.SetInteger("direction", i);
        }else{
            FindAnimator();
            SetDirection(i);
        }
    }

    /// <summary>
    /// Fills the lists once; renderers added to the hierarchy later are not in spriteRendererList
    /// and are ignored by the methods that use it.
    /// </summary>
    private void Start()
    {   
        defaultLegPosition[0] = -0.373f;
        defaultLegPosition[1] = 0.041f;
        defaultLegPosition[2] = 0.587f;
        defaultLegPosition[3] = 0.979f;
        if(isCustom){    
            // Loads every sprite under "Sprites/Cats/<Name>"; their names must follow the part
            // naming scheme used above.
            Sprite[] body = Resources.LoadAll<Sprite>("Sprites/Cats/" + Name);
            foreach(Sprite i in body){
                spriteList.Add(i);
            }
            foreach(SpriteRenderer thing in gameObject.GetComponentsInChildren<SpriteRenderer>()){
                spriteRendererList.Add(thing);
            }
            Sprite[] expression = Resources.LoadAll<Sprite>("Sprites/Cats/Expressions");
            foreach(Sprite i in expression){
                expressionList.Add(i);
            }
             
                if(isPlayer){
                    catMaker();
                }else{
                    catMaker(Name, iDirection);
                }
            
        }
        // Runs whether or not isCustom is set, so Update has an animator to read.
        FindAnimator();
    }
    
    /// <summary>
    /// tempAnimator ends as the last Animator found among the children, this object included;
    /// animator takes the one named "cat-full" if present, otherwise the same as tempAnimator.
    /// </summary>
    void FindAnimator(){
        foreach(Animator i in gameObject.GetComponentsInChildren<Animator>()){
            tempAnimator = i;
            if(i.gameObject.name == "cat-full"){
                animator = i;
            }
        }
        if(animator == null){
            animator = tempAnimator;
        }
    }

    void Update()
    {
        // Direction tracking pauses while the game mode is "combat".
        if(CurrentGameState.mode != "combat"){
            nDirection = animator.GetInteger("direction");
                    
            if(iDirection != nDirection){
                iDirection = nDirection;
                flipper(iDirection);
            }
        }
    }
}
