/*
 * Keeps a list of health wheels on a canvas, each tied to a followed transform and keyed by a unit
 * index and team. Every frame, Update moves each wheel to its target's position.
 * GenerateHealthElement creates and tints a wheel, UpdateHealthValue sets its fill, and
 * RemoveHealthElement destroys it. The index and team key is the only link between a unit and its
 * wheel, so callers must use the same pair in all three calls.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using ScreenFaderComponents;

public class HealthManager : MonoBehaviour {

    public GameObject HealthWheel;
    public Transform HealthCanvas;
    public Color TeamAColor;
    public Color TeamBColor;

    public List<HealthBar> HealthBars = new List<HealthBar>();

    private void Update ()
    {

        if (HealthBars.Count > 0)
        {
            for (int x = 0; x < HealthBars.Count; x++)
            {
                // Entries whose target or wheel has been destroyed are skipped rather than
                // removed.
                if (HealthBars[x].FollowObject != null && HealthBars[x].HealthWheel != null)
                {
                    // The target's world position is written as the wheel's position local to
                    // HealthCanvas.
                    HealthBars[x].HealthWheel.localPosition = HealthBars[x].FollowObject.position;
                }
            }
        }
	}


    public void GenerateHealthElement(int Index, Transform Object, Teams Team)
    {
        // Spawned at the manager's position, turned 90 degrees on X so it faces up, then parented
        // to the canvas.
        GameObject HealthProgress = Instantiate(HealthWheel, transform.position, Quaternion.Euler(new Vector3(90,0,0))) as GameObject;

        HealthProgress.transform.SetParent(HealthCanvas);
        
        HealthBars.Add(new HealthBar(HealthProgress.GetComponent<RectTransform>(), HealthProgress.gameObject.transform.FindChild("Health-Fill").GetComponent<Image>(), Object,Index,Team));

        // The fill image is found by its child name "Health-Fill". Teams.None keeps the prefab's
        // own colour.
        switch (Team)
        {
            case Teams.TeamA:
                HealthProgress.gameObject.transform.FindChild("Health-Fill").GetComponent<Image>().color = TeamAColor;
                break;
            case Teams.TeamB:
                HealthProgress.gameObject.transform.FindChild("Health-Fill").GetComponent<Image>().color = TeamBColor;
                break;
        }

    }


    public void UpdateHealthValue(int Index, Teams Team, float HP)
    {
        for (int x = 0; x < HealthBars.Count; x++)
        {
            if (HealthBars[x].FollowObjectTeam == Team && HealthBars[x].FollowObjectIndex == Index)
            {
                // Every bar with a matching key is updated. HP is a fill fraction, where 1 is full
                // and 0 is empty.
                HealthBars[x].HealthFill.fillAmount = HP;
            }
        }
    }

    public void RemoveHealthElement(int Index, Teams Team)
    {
        for (int x = 0; x < HealthBars.Count; x++)
        {
            if (HealthBars[x].FollowObjectTeam == Team && HealthBars[x].FollowObjectIndex == Index)
            {
                // Destroys the wheel's GameObject and then drops the entry, so the Update loop
                // stops touching it.
                Destroy(HealthBars[x].HealthWheel.gameObject);
                HealthBars.RemoveAt(x);
            }
        }
    }




    [System.Serializable]
    public class HealthBar
    {
        /// <summary>
        /// Plain record linking a wheel and its fill image to the transform it follows and to its
        /// lookup key.
        /// </summary>
        public RectTransform HealthWheel;
        public Image HealthFill;
        public Transform FollowObject;
        public int FollowObjectIndex;
        public Teams FollowObjectTeam;

        public HealthBar(RectTransform Wheel, Image Fill, Transform Object, int Index, Teams Team)
        {
            HealthWheel = Wheel;
            HealthFill = Fill;
            FollowObject = Object;
            FollowObjectIndex = Index;
            FollowObjectTeam = Team;
        }
    }

}
