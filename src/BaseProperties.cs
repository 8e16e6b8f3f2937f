/*
 * Serializable grid-cell data: row, column, icon, price and prefab to spawn.
 */
using System;
using UnityEngine;

[System.Serializable]
public class BaseProperties
{
    public int RowIndex;
    public int ColumnIndex;

    public Sprite ObjIcon;
    public int ObjPrice;

    public GameObject ObjToSpawn;
}
