/*
 * Each level lists Team B's cell placements; GameLevel holds the array of levels.
 */
using UnityEngine;

[System.Serializable]
public class Level
{
    public System.Collections.Generic.List<BaseProperties> TeamB = new System.Collections.Generic.List<BaseProperties>();
}

public class GameLevel : MonoBehaviour {

	public Level[] Levels;

}
