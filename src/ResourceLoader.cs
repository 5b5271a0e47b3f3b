/*
 * Loads the button and battle menu prefabs from fixed Resources paths.
 */
using UnityEngine;
using UnityEngine.UI;

public static class ResourceLoader
{
    public static Button LoadButton(){
        return Resources.Load<Button>("UI/Button");
    }

    public static Canvas LoadBattleMenu(){
        return Resources.Load<Canvas>("UI/Battle Menu");
    }
}
