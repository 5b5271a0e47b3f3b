/*
 * Defines a combat hint asset, creatable from the editor menu, holding a title, hint text and a
 * sort order.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Combat Hint", menuName = "Combat Hint", order = 51)]
public class CombatHints : ScriptableObject
{
    [SerializeField] public string Title;
    [SerializeField, TextArea(20, 20)] public string Hint;
    [SerializeField] public int Order;
}
