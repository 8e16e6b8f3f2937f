/*
 * A character shop button that fills its labels from a Character asset and locks itself when the
 * saved level is too low. When picked, it moves the shared selection outline onto itself. It also
 * copies the character's prefab, icon and price into PlayerSelection.TempItem, which grid cells
 * read when the pointer enters them.
 */
using DoozyUI;
using BrireLio.GameDevKit;
using UnityEngine;
using UnityEngine.UI;

public class CharacterButton : MonoBehaviour {

    public Text Name;
    public Image Icon;
    public Text Price;
    public Text LockedText;
    public GameObject Locked;
    public Character CharacterProperties;
    private PlayerSelection PS;
    // Use this for initialization
    void Start () {
        // Cached once here, so SelectItem needs a PlayerSelection in the scene before it runs.
        PS = FindObjectOfType<PlayerSelection>();
    }

    public void SetButton()
    {
        Name.text = CharacterProperties.Name;
        Icon.sprite = CharacterProperties.Icon;
        Price.text = CharacterProperties.Price.ToString();

        // For example, with RequiredLevel 5 and saved Level 3 the button is locked and reads
        // "Complete Level 5". In sandbox mode a too-high level leaves the button as it was.
        if (CharacterProperties.RequiredLevel <= SaveData.Instance.Level)
        {
            Locked.SetActive(false);
        }
        else if(GameManager.Instance.SandboxMode == false)
        {
            Locked.SetActive(true);
            gameObject.GetComponent<Button>().interactable = false;
            LockedText.text = "Complete Level " + CharacterProperties.RequiredLevel;
        }
    }

    public void SelectItem()
    {
        PS.OutlineImage.transform.SetParent(gameObject.transform);
        // Zero offsets put the outline's edges exactly on its anchors inside the newly parented
        // button.
        PS.OutlineImage.GetComponent<RectTransform>().offsetMin = new Vector2(0,0);
        PS.OutlineImage.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
        PS.OutlineImage.SetActive(true);

        AddToGrid();
    }

    private void AddToGrid()
    {
        PS.TempItem.ObjToSpawn = CharacterProperties.CharacterPrefab;
        PS.TempItem.ObjIcon = CharacterProperties.Icon;
        PS.TempItem.ObjPrice = CharacterProperties.Price;
    }
}
