/*
 * Serializable shop character with index, name, icon, price, required level and prefab; the
 * constructor copies each argument into its field.
 */
using UnityEngine;

[System.Serializable]
public class Character{

    public int Index;

	public string Name;		// character name
	public Sprite Icon;		// character icon
	public int Price;		// character price
	public int RequiredLevel;


	public GameObject CharacterPrefab;		// Prefab reference



	public Character(int index_c, string name_c, Sprite icon_c, int price_c, int requiredlevel_c, GameObject prefab_c)
	{
        Index = index_c;

		Name = name_c;
		Icon = icon_c;
		Price = price_c;

		RequiredLevel = requiredlevel_c;

		CharacterPrefab = prefab_c;
	}
}
