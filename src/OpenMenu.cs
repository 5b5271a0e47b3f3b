/*
 * Opens a UI menu when the Button on this object is clicked; MenuToOpen and TargetCanvas decide
 * which branch runs. Start looks up the shared Menus, InvCanvas and TopMenu objects and the holder
 * child named by OpenOn, then wires the click to Open. Outside a conversation, Open slides the top
 * menu down. It then animates an existing panel up, or instantiates a prefab from Resources under
 * the holder. Scene objects are found by exact name, so those names must match the strings used
 * here.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;

public class OpenMenu : MonoBehaviour
{
	/// <summary>
	/// Menus, MenuHolder and InvMenu are filled by Start from scene lookups, so Open relies on
	/// Start having run first.
	/// </summary>
	private GameObject Menus;
	public GameObject TopMenu;
	private GameObject MenuHolder;
	private GameObject InvMenu;
	/// <summary>
	/// Name of the descendant of Menus that becomes the parent of newly instantiated prefab
	/// windows.
	/// </summary>
	public string OpenOn = "MenuHolder";
	public string MenuToOpen;
	/// <summary>
	/// Suffix added to the prefab name to form the new window's name. A window already active under
	/// that combined name stops another from being created.
	/// </summary>
	public string AddLabel;
	public bool KeepParent;
	public bool CloseAllPopUps = false;
	/// <summary>
	/// Name of an object to slide down after a prefab window opens. "GP" means this object's
	/// grandparent instead, and an empty string skips the step.
	/// </summary>
	public string CloseSpecific;
	public GameObject TargetCanvas;
	public string ShopName;
	public List<string> KeepMenus = new List<string>();
	public void Open()
	{
		// During a conversation the click is ignored entirely, including the top menu trigger.
		if(!CurrentGameState.InConvo)
		{
			TopMenu.GetComponent<Animator>().SetTrigger("down");
			if(MenuToOpen == "InvMenu")
			{
				InvMenu.GetComponent<CloseOnTapAway>().TopLevel = true;
				InvMenu.GetComponent<InventoryMenu>().OnOpenMenu();
				List<GameObject> invPanels = new List<GameObject>();
				// Walks the inventory canvas and all its active descendants. Of the four named
				// panels, only those that carry an Animator get the up trigger; a panel without
				// one is skipped rather than failing.
				foreach(Transform trans in InvMenu.GetComponentsInChildren<Transform>())
				{
					if(trans.name == "BackgroundPanel" || trans.name == "ShiniesContainer" || trans.name == "ItemInfoContainer" || trans.name == "InvBackButton")
					{
						invPanels.Add(trans.gameObject);
						if(trans.GetComponent<Animator>() != null)
						{
							trans.GetComponent<Animator>().SetTrigger("up");
						}
					}
				}
				InvMenu.GetComponent<InventoryMenu>().SetBars();	
			}
			else if(MenuToOpen == "ShopMenu")
			{
				Debug.Log(ShopName);
				// Hands ShopName to the buy menu's Open, then slides the buy menu up and the shop
				// opening menu down. The sell branch below does the same with the sell menu.
				GameObject.Find("ShopMenu").GetComponent<ShopBuyMenu>().Open(ShopName);
				GameObject.Find("ShopMenu").GetComponent<Animator>().SetTrigger("up");
				GameObject.Find("ShopOpenMenu").GetComponent<Animator>().SetTrigger("down");
			}
			else if(MenuToOpen == "ShopSellMenu")
			{
				GameObject.Find("ShopSellMenu").GetComponent<ShopSellMenu>().Open(ShopName);
				GameObject.Find("ShopSellMenu").GetComponent<Animator>().SetTrigger("up");
				GameObject.Find("ShopOpenMenu").GetComponent<Animator>().SetTrigger("down");
			}
			else if(MenuToOpen == "QuestMenu")
			{
				TopMenu.GetComponent<Animator>().SetTrigger("down");
				
				
			}
			else if(TargetCanvas != null && TargetCanvas.name == "CharCanvas")
			{
				// Each variable ends up holding the last descendant with that exact name, and
				// every match also goes into closeItems. EquippedPanel and AbilityPanel are
				// gathered for closing but are not animated up.
				GameObject panel = null;
				GameObject abPanel = null;
				GameObject headPanel = null;
				GameObject bodyPanel = null;
				GameObject collPanel = null;
				GameObject change = null;
				GameObject equip = null;
				GameObject ability = null;
				GameObject cancelButt = null;
				
				
				
				List<GameObject> closeItems = new List<GameObject>();
				foreach(Transform trans in TargetCanvas.GetComponentsInChildren<Transform>())
				{
					if(trans.name == "CharacterPanel")
					{
						panel = trans.gameObject;
						closeItems.Add(panel);
					}	
					else if(trans.name == "Button-Ability")
					{
						abPanel = trans.gameObject;
						closeItems.Add(abPanel);
					}
					else if(trans.name == "Button-Headwear")
					{
						headPanel = trans.gameObject;
						closeItems.Add(headPanel);
					}
					else if(trans.name == "Button-Body")
					{
						bodyPanel = trans.gameObject;
						closeItems.Add(bodyPanel);
					}
					else if(trans.name == "CollarContainer")
					{
						collPanel = trans.gameObject;
						closeItems.Add(collPanel);
					}
					else if(trans.name == "ChangeChar")
					{
						change = trans.gameObject;
						closeItems.Add(change);
					}
					else if(trans.name == "EquippedPanel")
					{
						equip = trans.gameObject;
						closeItems.Add(equip);
					}
					else if(trans.name == "AbilityPanel")
					{
						ability = trans.gameObject;
						closeItems.Add(ability);
					}
					else if(trans.name == "Cancel")
					{
						cancelButt = trans.gameObject;
						closeItems.Add(cancelButt);
					}
				}
				// Every named panel must exist, because each one is used below without a null
				// check. The Cancel button receives the whole gathered list before any panel
				// starts animating.
				cancelButt.GetComponent<CloseParentCanvas>().CloseSpecific = closeItems;
				GeneralFunctions.PlayerCatMove(false);
				panel.GetComponent<Animator>().SetTrigger("up");
				abPanel.GetComponent<Animator>().SetTrigger("up");
				headPanel.GetComponent<Animator>().SetTrigger("up");
				bodyPanel.GetComponent<Animator>().SetTrigger("up");
				collPanel.GetComponent<Animator>().SetTrigger("up");
				change.GetComponent<Animator>().SetTrigger("up");
				cancelButt.GetComponent<Animator>().SetTrigger("up");
				TopMenu.GetComponent<Animator>().SetTrigger("down");
				panel.GetComponent<CharacterStats>().PopulateStats(GeneralFunctions.GetActiveExploreCombatant());
			}
			else if(TargetCanvas != null)
			{
					// Any other assigned canvas only gets its up trigger; no prefab is created.
					TargetCanvas.GetComponent<Animator>().SetTrigger("up");
			}
			else
			{
				
				foreach (Transform menu in Menus.transform)
                {
					bool isKeep = false;
					foreach(string keepName in KeepMenus )
					{
						if(keepName == menu.name)
						{
							isKeep = true;
							break;
						}
					}
				}
				// A prefab is instantiated only when no active object is named MenuToOpen plus
				// AddLabel, so repeated clicks do not stack duplicate windows.
				if(GameObject.Find(MenuToOpen + AddLabel) == null)
				{
                	// Only the first Button-Cancel in hierarchy order is closed, so at most one
                	// open menu is dismissed.
                	if(!KeepParent)
                	{
                    	// close the current open menu
                    	foreach (Transform child in Menus.GetComponentsInChildren<Transform>())
                    	{
							if (child.name == "Button-Cancel")
							{
								child.GetComponent<CloseParentCanvas>().Close();
								break;
							}
                    	}
                	}
					if(CloseAllPopUps)
					{
						foreach (Transform ch in GameObject.Find("EquipHolder").GetComponentsInChildren<Transform>())
						{
							Debug.Log(ch.name);
							if (ch.name == "Button-Cancel")
							{
								ch.GetComponent<CloseParentCanvas>().Close();
								break;
							}
						}
					}

                	// Loads from Resources at "UI Prefabs/" plus MenuToOpen. For example,
                	// MenuToOpen "Options" with AddLabel "2" loads UI Prefabs/Options and names
                	// the copy Options2. The prefab must carry both a Canvas and an Animator.
                	var newWindow = Instantiate(Resources.Load("UI Prefabs/" + MenuToOpen)) as GameObject;
                	newWindow.name = MenuToOpen + AddLabel;
                	newWindow.transform.SetParent(MenuHolder.transform);
                	// Assigning worldCamera ties the new canvas to the object named Main Camera.
                	newWindow.GetComponent<Canvas>().worldCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
                	newWindow.GetComponent<Animator>().SetTrigger("up");

                    if(CloseSpecific != "")
                    {
                        // "GP" slides down the grandparent of this button's object; any other
                        // non-empty value is looked up by name in the scene.
                        if(CloseSpecific == "GP")
                        {
                            gameObject.transform.parent.transform.parent.GetComponent<Animator>().SetTrigger("down");
                        }
                        else
                        {
                            GameObject.Find(CloseSpecific).GetComponent<Animator>().SetTrigger("down");
						}
					}
				}
			}
		}
	}
	// Use this for initialization
	void Start()
	{
        // These lookups run once, so objects with these names created later are not picked up.
        Menus = GameObject.Find("Menus");
		InvMenu = GameObject.Find("InvCanvas");
		// A TopMenu assigned in the inspector is kept; only a null one is looked up by name.
		if(TopMenu == null)
		{
			TopMenu = GameObject.Find("TopMenu");
		}
        if (Menus != null)
        {
            // Takes the first descendant of Menus named OpenOn as the holder. If none matches,
            // MenuHolder stays null.
            foreach (Transform trans in Menus.GetComponentsInChildren<Transform>())
            {
                if (trans.name == OpenOn)
                {
                    MenuHolder = trans.gameObject;
                    break;
                }
            }
        }

		// Requires a Button on this object; the listener calls Open on every click.
		gameObject.GetComponent<Button>().onClick.AddListener(() => 
        {
			Open();
		});
	}
}
