/*
 * Builds one grid of cells per team and spawns each unit into the cell whose row and column match
 * its own. It then tracks how many units each team has left. Start generates both grids, copies
 * the team lists from GameManager in a default session, spawns the units, starts the AI and
 * records starting counts. RemoveElement is called when a unit is gone: it drops that unit,
 * refreshes the progress bars and, a second later, ends the battle if that team is empty. The
 * ending goes through GameManager, or in sandbox mode shows a result banner and returns to player
 * selection.
 */
using System.Collections;
using System.Collections.Generic;
using BrireLio.GameDevKit;
using UnityEngine;
using UnityEngine.UI;


public enum Teams
{
    None,
    TeamA,
    TeamB
}

public class GridManager : MonoBehaviour
{
    [Header("3D Grid")]
    public int Rows;
    public int Columns;
    public int CellOffset = 10;
    public GameObject Cell;

    [Header("Grid Transforms")]
    public Transform TeamA_T;
    public Transform TeamB_T;
    public Transform TeamA_Parent;
    public Transform TeamB_Parent;

    public Image TeamAProgress;
    public Image TeamBProgress;
        
    [HideInInspector]
    public List<GridCell> LeftCells = new List<GridCell>();
    [HideInInspector]
    public List<GridCell> RightCells = new List<GridCell>();
    /// <summary>
    /// Starting team sizes, used as the denominators for the progress bars.
    /// </summary>
    private int TeamACount;
    private int TeamBCount;
    public List<BaseProperties> TeamA;
    public List<BaseProperties> TeamB;

    public GameObject SandboxFinal;
    public Text SandboxText;
    
    private BattleManager BM;
    private void Start()
    {
        BM = FindObjectOfType<BattleManager>();
        
        // Team A always uses the left cells and team B the right ones, which PopulateGrid and the
        // team lists rely on.
        GenerateGrid(TeamA_T,true);
        GenerateGrid(TeamB_T,false);

        if (GameManager.Instance.DefaultSession)
        {
            // New lists are made so that later removals shrink only these copies, not
            // GameManager's lists.
            TeamA = new List<BaseProperties>(GameManager.Instance.TeamA);
            TeamB = new List<BaseProperties>(GameManager.Instance.TeamB);
            for (int a = 0; a < TeamA.Count; a++)
            {
                PopulateGrid(LeftCells, TeamA[a], TeamA_Parent);
            }

            for (int b = 0; b < TeamB.Count; b++)
            {
                PopulateGrid(RightCells, TeamB[b], TeamB_Parent);
            }
        }
        
        // Called after spawning, so the AI starts with every unit already on its cell.
        BM.InitializeAI();

        // Counts are taken after the lists are filled, so both bars begin full.
        TeamACount = TeamA.Count;
        TeamBCount = TeamB.Count;
        UpdateUI();
    }

    private void GenerateGrid(Transform ParentObj, bool isPlayer)
    {
        // x steps in world units while GridX counts the row index. For example, with Rows 3 and
        // CellOffset 10, x runs 0, 10, 20 and GridX runs 0, 1, 2.
        for (int x = 0, GridX = 0; x < Rows * CellOffset; x += CellOffset, GridX++)
        {
            for (int y = 0, GridY = 0; y < Columns * CellOffset; y += CellOffset, GridY++)
            {
                GameObject Obj = Instantiate(Cell, Vector3.zero, Cell.transform.rotation) as GameObject;
                Obj.transform.SetParent(ParentObj);

                // Cells are laid out on the parent's local X/Z plane, with rows along X and
                // columns along Z.
                Obj.transform.localPosition = new Vector3(x, 0, y);

                Obj.GetComponent<GridCell>().CacheMatrix(GridX, GridY);

                if (isPlayer)
                {
                    LeftCells.Add(Obj.GetComponent<GridCell>());
                }
                else
                {
                    RightCells.Add(Obj.GetComponent<GridCell>());
                }

            }
        }
    }

    private void PopulateGrid(List<GridCell> Cells, BaseProperties Object, Transform Parent)
    {
        // The first cell whose cached indices match the unit's RowIndex and ColumnIndex spawns the
        // unit's prefab under the team parent.
        Cells.Find(i => i.Cell_Grid.ColumnIndex == Object.ColumnIndex && i.Cell_Grid.RowIndex == Object.RowIndex)
            .SpawnObject(Object.ObjToSpawn, Parent);
    }

    public void RemoveElement(int row, int column, Teams team)
    {
        switch (team)
        {
            case Teams.TeamA:
                // Only the first unit at that row and column is removed. Teams.None removes
                // nothing but still triggers the status check and the UI refresh.
                TeamA.Remove(TeamA.Find(i => i.RowIndex == row && i.ColumnIndex == column));
                break;
            case Teams.TeamB:
                TeamB.Remove(TeamB.Find(i => i.RowIndex == row && i.ColumnIndex == column));
                break;
        }
        
        CheckBattleStatus(team);
        UpdateUI();
    }

    private void CheckBattleStatus(Teams Team)
    {
        StartCoroutine(CheckStatus(Team));
    }

    private void UpdateUI()
    {
        // Fill is remaining over starting units. For example, 3 of 4 left gives 0.75.
        TeamAProgress.fillAmount = (float)TeamA.Count / TeamACount;
        TeamBProgress.fillAmount = (float)TeamB.Count / TeamBCount;
    }

    private IEnumerator CheckStatus(Teams Team)
    {
        // The one-second wait comes before the emptiness check, so the battle ends a second after
        // the last unit is removed.
        yield return new WaitForSeconds(1f);
        // Only the team that just lost a unit is checked: an empty team A means a loss and an
        // empty team B means a win.
        switch (Team)
        {
            case Teams.TeamA:
                if (TeamA.Count == 0)
                {
                    if (GameManager.Instance.SandboxMode)
                    {
                        SandboxText.text = "YOU LOST";
                        SandboxFinal.SetActive(true);
                        // Invoke finds the method by its name string, so renaming LoadNextScene
                        // breaks this call.
                        Invoke("LoadNextScene", 2f);
                    }
                    else
                    {
                        GameManager.Instance.GameLoose(0);
                    }
                }
                break;
            case Teams.TeamB:
                if (TeamB.Count == 0)
                {
                    if (GameManager.Instance.SandboxMode)
                    {
                        SandboxText.text = "YOU WON";
                        SandboxFinal.SetActive(true);
                        Invoke("LoadNextScene", 2f);
                    }
                    else
                    {
                        GameManager.Instance.TaskComplete();
                    }
                    
                }
                break;
        }
    }

    private void LoadNextScene()
    {
        // Fades in over 1.5 seconds, loads the PlayerSelection scene by its enum name, then fades
        // out.
        Fader.Instance.FadeIn(1.5f)
            .LoadLevel(Scenes.PlayerSelection.ToString())
            .FadeOut(1.5f);
    }
}
