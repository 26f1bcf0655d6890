/*
 * Tracks which of three store boosters the player has selected before a level. Each Show or
 * Deselect call sets a StoreManager flag to 1 or 0 and shows or hides the matching check mark.
 * Booster 1 goes with RightMark, booster 2 with RightMark_V and booster 3 with RightMark_H. The
 * static obj lets other scripts reach the scene's instance.
 */
using UnityEngine;

public class SelectedBoosterAnim : MonoBehaviour
{
    public GameObject WrongMark;
    public GameObject WrongMark_V;
    public GameObject WrongMark_H;
    public GameObject RightMark;
    public GameObject RightMark_V;
    public GameObject RightMark_H;
    public GameObject ColorBomb;
    public GameObject VR_Power;
    public GameObject HR_Power;
    /// <summary>
    /// Points to the most recently awoken instance; it is null until Awake has run.
    /// </summary>
    public static SelectedBoosterAnim obj = null;

    private void Awake()
    {
        obj = this;
    }

    private void HideAllRightMarks()
    {
        this.RightMark.SetActive(false);
        this.RightMark_H.SetActive(false);
        this.RightMark_V.SetActive(false);
    }

    private void HideColorBooster()
    {
    }

    private void HideHorizontalPower()
    {
    }

    private void HideVerticlePower()
    {
    }

    private void Start()
    {
        // Start hides the three check marks but leaves the StoreManager flags as they were.
        this.HideAllRightMarks();
    }

    public void DeselectHorizontalPower()
    {
        StoreManager.isBooster3_selected = 0;
        this.RightMark_H.SetActive(false);
    }

    public void DeselectVerticlePower()
    {
        StoreManager.isBooster2_selected = 0;
        this.RightMark_V.SetActive(false);
    }

    public void DeslectColorBooster()
    {
        StoreManager.isBooster1_selected = 0;
        this.RightMark.SetActive(false);
    }

    public void ShowColorBooster()
    {
        StoreManager.isBooster1_selected = 1;
        this.RightMark.SetActive(true);
    }

    public void ShowHorizontalPower()
    {
        StoreManager.isBooster3_selected = 1;
        this.RightMark_H.SetActive(true);
    }

    public void ShowVerticlePower()
    {
        StoreManager.isBooster2_selected = 1;
        this.RightMark_V.SetActive(true);
    }
}
