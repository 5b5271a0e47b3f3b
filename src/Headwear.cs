/*
 * Shows a cat's headwear. It works out which saved character the sprite belongs to from its owner
 * object's name, loads a facing-specific sprite from Resources by the headwear name, and can spawn
 * an extra prefab for that headwear. Start resolves the owner and paints the headwear. CombatSet
 * instead takes the name and owner directly and skips the saved-character lookup.
 */
using UnityEngine;
using UnityEngine.UI;

public class Headwear : MonoBehaviour{
    /// <summary>
    /// Headwear name; an empty string means nothing is worn and clears the sprite.
    /// </summary>
    public string EquippedHeadwear = "";
    public Item.item.Headwear EquippedHeadwearItem;
    public bool ShouldFlip = true;
    private Transform Parent;
    public GameObject HeadwearPrefab;
    /// <summary>
    /// Matches by owner name: "Nugget" for player roots and "Sausage" for sidekick roots. Other
    /// combatants or owners leave EquippedHeadwear unchanged. Parent falls back to the root if it
    /// hasn't been set.
    /// </summary>
    public void GetPlayersHeadwear()
    {
        foreach(CombatantFull.CatSave character in CurrentGameState.combatants){
            if(Parent == null){
                Parent = transform.root;
            }
            if(character.Name == "Nugget" && (Parent.name == "Player" || Parent.name == "CombatPlayer" || Parent.name == "playerCatPanel")){
                if(character.EquippedHeadwear != null)
                {
                    EquippedHeadwear = character.EquippedHeadwear.Name;
                }
                else{
                    EquippedHeadwear = "";
                }
            }
            else if(character.Name == "Sausage" && (Parent.name == "sidekick" || Parent.name == "CombatSidekick" || Parent.name == "sidekickPanel" || Parent.name == "Sidekick" || Parent.name == "sidekickLastNight")){
                if(character.EquippedHeadwear != null)
                {
                    EquippedHeadwear = character.EquippedHeadwear.Name;
                }
                else{
                    EquippedHeadwear = "";
                }
            } 
        }
    }

    public void CombatSet(string item, Transform parentTransform)
    {
        EquippedHeadwear = item;
        Parent = parentTransform;
        SetHeadwearNoGet();
    }

    /// <summary>
    /// Facing comes from the ancestor five levels up. Scale x of exactly 1 loads the "-0" sprite
    /// and -1 loads "-1"; any other scale leaves the sprite as it was.
    /// </summary>
    public void SetHeadwear()
    {
        GetPlayersHeadwear();
        if(EquippedHeadwear != "")
        {
            if(transform.parent.transform.parent.transform.parent.transform.parent.transform.parent.localScale.x == 1){
                GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/Items/Headwear/" + EquippedHeadwear + "-0");
            }
            else if(transform.parent.transform.parent.transform.parent.transform.parent.transform.parent.localScale.x == -1){
                GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/Items/Headwear/" + EquippedHeadwear + "-1");
            }
        }
        else
        {
            GetComponent<SpriteRenderer>().sprite = null;
        }
        SetHeadwearPrefab();
    }

    /// <summary>
    /// Takes facing from the first descendant of Parent named catContainer or PositionContainer.
    /// Positive scale x picks "-0", negative picks "-1", and zero keeps the sprite. Parent must
    /// already be set, as CombatSet does.
    /// </summary>
    public void SetHeadwearNoGet()
    {
        if(EquippedHeadwear != "")
        {
            GameObject CatBody = null;
            foreach(Transform component in Parent.GetComponentsInChildren<Transform>()){
                if(component.name == "catContainer" || component.name == "PositionContainer"){
                    CatBody = component.gameObject;
                    break;
                }
            }
            
            if(CatBody.transform.localScale.x > 0){
                GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/Items/Headwear/" + EquippedHeadwear + "-0");
            }
            else if(CatBody.transform.localScale.x < 0){
                GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/Items/Headwear/" + EquippedHeadwear + "-1");
            }
        }
        else
        {
            GetComponent<SpriteRenderer>().sprite = null;
        }
        SetHeadwearPrefab();
    }
    /// <summary>
    /// Clears everything under HeadwearPrefab, then spawns the named prefab when the item has
    /// EquipmentPrefab set. The prefab uses the same Resources path base as the sprites.
    /// </summary>
    public void SetHeadwearPrefab()
    {
        if(HeadwearPrefab != null)
        {
            // GetComponentsInChildren includes HeadwearPrefab itself, hence the name check that
            // keeps it.
            foreach(Transform c in HeadwearPrefab.GetComponentsInChildren<Transform>()){
                if(c.name != HeadwearPrefab.name){
                    Destroy(c.gameObject);
                }
            }
            if(Item.GetItemByName(EquippedHeadwear) != null && Item.GetItemByName(EquippedHeadwear).EquipmentPrefab){
                Debug.Log(EquippedHeadwear);
                GameObject parent = Instantiate(Resources.Load<GameObject>("Sprites/Items/Headwear/" + EquippedHeadwear));
                parent.transform.SetParent(HeadwearPrefab.transform);
                parent.transform.localPosition = new Vector3(0,0,0); 
            }
        }
    }
    /// <summary>
    /// In the character menu the owner is the ancestor five levels up rather than the root.
    /// Headwear is set at start only for the listed owner names.
    /// </summary>
    private void Start() {
        Parent = transform.root;
        if(Parent.name == "CharacterMenu"){ 
            Parent = transform.parent.transform.parent.transform.parent.transform.parent.transform.parent;
        }
        if(Parent.name == "Player" || Parent.name == "sidekick" || Parent.name == "CombatPlayer" || Parent.name == "CombatSidekick" || Parent.name == "playerCatPanel" || Parent.name == "sidekickPanel" || Parent.name == "Sidekick" || Parent.name == "sidekickLastNight" ){
            SetHeadwear();
        }
    }
}
