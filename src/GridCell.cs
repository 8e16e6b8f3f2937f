/*
 * A board cell that stores its row and column and spawns an object at its own position under a
 * given parent. The parent's name picks the team: the object gets layer 10 or 11 and is registered
 * with the BattleManager found on Awake.
 */
using UnityEngine;

public class GridCell : MonoBehaviour {

    public BaseProperties Cell_Grid;
    BattleManager BM;

    void Awake()
    {
        BM = FindObjectOfType<BattleManager>();
    }

    public void CacheMatrix(int x, int y)
    {
        Cell_Grid.RowIndex = x;
        Cell_Grid.ColumnIndex = y;
    }

    public void SpawnObject(GameObject Obj, Transform Parent)
    {
        // Instantiate
        GameObject ObjectSpawned = Instantiate(Obj, this.transform.position, Quaternion.identity) as GameObject;
        ObjectSpawned.transform.SetParent(Parent);

        // Automatically rotate the object to match the board
        ObjectSpawned.transform.rotation = Parent.transform.rotation;


        // Setup Object (Team or Object) & assign it a layer
        if (Parent.name == "Team:A - Objects")
        {
            ObjectSpawned.layer = 10;
            BM.AddtoManager(Teams.TeamA, ObjectSpawned.GetComponent<HumanoidAI>());
        }

        else if (Parent.name == "Team:B - Objects")
        {
            ObjectSpawned.layer = 11;
            BM.AddtoManager(Teams.TeamB, ObjectSpawned.GetComponent<HumanoidAI>());
        }

        // Get the Index
        if (ObjectSpawned.GetComponent<HumanoidAI>())
        {
            // Any spawned HumanoidAI gets this cell's coordinates, even under an unmatched parent;
            // HumanDeath matches on them to find the fighter.
            ObjectSpawned.GetComponent<HumanoidAI>().Row = Cell_Grid.RowIndex;
            ObjectSpawned.GetComponent<HumanoidAI>().Column = Cell_Grid.ColumnIndex;
        }
    }
}
