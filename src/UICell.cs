/*
 * A placement-grid cell in the selection screen. When the pointer enters it, the cell places or
 * removes the item held in PlayerSelection.TempItem. It charges and registers the item through
 * PlayerSelection. ClearCell returns the stored price to PlayerSelection's temporary coins and
 * resets the cell.
 */
using BrireLio.GameDevKit;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UICell : MonoBehaviour
{
    
    public BaseProperties UICellProperties;
    public Teams Team;
    
    public Image Icon;

    private EventTrigger Trigger;

    /// <summary>
    /// True while an item sits here, which decides whether a pointer entry places or removes.
    /// </summary>
    public bool Occupied = false;
    private PlayerSelection PS;



    void Start()
    {
        PS = FindObjectOfType<PlayerSelection>();
        Trigger = GetComponent<EventTrigger>();
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerEnter;
        // The cell reacts on hover rather than on click, so dragging across cells can fill several
        // in a row. An EventTrigger component must be present.
        entry.callback.AddListener((eventData) => { ToggleGridCell(); });
        Trigger.triggers.Add(entry);
    }
    
    public void CacheMatrix(int x, int y)
    {
        UICellProperties.RowIndex = x;
        UICellProperties.ColumnIndex = y;
    }
    
    public void ToggleGridCell()
    {
        // Nothing happens until a character button has put a prefab into TempItem.
        if (PS.TempItem.ObjToSpawn != null)
        {
            if (Occupied == false)
            {
                if (PS.CheckGridValue())
                {
                    // The price is stored before the coin check and reset to 0 on failure. This
                    // keeps an empty cell at price 0, so ClearCell refunds nothing for it.
                    UICellProperties.ObjPrice = PS.TempItem.ObjPrice;
                    if (PS.CheckCoinAmount(UICellProperties.ObjPrice))
                    {
                        Icon.sprite = PS.TempItem.ObjIcon;
                        Icon.enabled = true;
                        UICellProperties.ObjToSpawn = PS.TempItem.ObjToSpawn;
                        UICellProperties.ObjIcon = PS.TempItem.ObjIcon;
                        Team = PS.CurrentTeam;
                        Occupied = true;
                        PS.AddToTeam(UICellProperties);
                    }
                    else
                    {
                        UICellProperties.ObjPrice = 0;
                    }
                }

            }
            else if (Occupied == true && PS.TempItem.ObjToSpawn == UICellProperties.ObjToSpawn)
            {
                PS.RemoveFromTeam(UICellProperties);
                Icon.sprite = null;
                Icon.enabled = false;
                UICellProperties.ObjToSpawn = null;
                UICellProperties.ObjIcon = null;
                UICellProperties.ObjPrice = 0;
                Team = Teams.None;
                Occupied = false;
            }
        }
    }

    public void ClearCell()
    {
        // The stored price is added back before it is zeroed. For example, a cell holding a
        // 50-coin unit returns 50 to tempCoins.
        PS.tempCoins += UICellProperties.ObjPrice;
        Icon.sprite = null;
        Icon.enabled = false;
        UICellProperties.ObjToSpawn = null;
        UICellProperties.ObjIcon = null;
        UICellProperties.ObjPrice = 0;
        Team = Teams.None;
        Occupied = false;

    }
    
   
}
