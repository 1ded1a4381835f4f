/*
 * Pages through five story-mode child objects, Page_1 to Page_5, under StoryMode_Panel, and keeps
 * the page-select buttons and number label in step with them. The only record of the current page
 * is which child is active. Each call looks up that state again by name with FindChild; no page
 * index is stored. Both move methods shift the active page by one and then call
 * StoryMode_Page_Set. That method reads the new state to show or hide the left and right buttons,
 * write the page number and play a sound.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public partial class GameManager : Nas.EventHandler, UnityEngine.Purchasing.IStoreListener
{
    #region [Page 이동 및 제어]
    /// <summary>
    /// StoryMode - 오른쪽 페이지 이동
    /// </summary>
    public void StoryMode_Right_Page()
    {
        // The else-if chain checks pages in ascending order and moves only the first active page
        // it finds, so a call takes one step at most. With Page_2 active, Page_2 is hidden, Page_3
        // is shown and the later checks are skipped. Page_5 has no branch, so a right press there
        // leaves the pages unchanged.
        if (StoryMode_Panel.transform.FindChild("Page_1").gameObject.activeSelf)
        {
            StoryMode_Panel.transform.FindChild("Page_1").gameObject.SetActive(false);
            StoryMode_Panel.transform.FindChild("Page_2").gameObject.SetActive(true);
        }

        else if (StoryMode_Panel.transform.FindChild("Page_2").gameObject.activeSelf)
        {
            StoryMode_Panel.transform.FindChild("Page_2").gameObject.SetActive(false);
            StoryMode_Panel.transform.FindChild("Page_3").gameObject.SetActive(true);
        }

        else if (StoryMode_Panel.transform.FindChild("Page_3").gameObject.activeSelf)
        {
            StoryMode_Panel.transform.FindChild("Page_3").gameObject.SetActive(false);
            StoryMode_Panel.transform.FindChild("Page_4").gameObject.SetActive(true);
        }
        else if (StoryMode_Panel.transform.FindChild("Page_4").gameObject.activeSelf)
        {
            StoryMode_Panel.transform.FindChild("Page_4").gameObject.SetActive(false);
            StoryMode_Panel.transform.FindChild("Page_5").gameObject.SetActive(true);
        }

        // Runs even when no page moved, so the buttons and label are always re-derived from
        // whichever page is now active.
        StoryMode_Page_Set();
    }

    /// <summary>
    /// StoryMode - 왼쪽 페이지 이동
    /// </summary>
    public void StoryMode_Left_Page()
    {
        // Mirrors the right move but checks from Page_5 downward. Page_1 has no branch, so a left
        // press on the first page changes nothing.
        if (StoryMode_Panel.transform.FindChild("Page_5").gameObject.activeSelf)
        {
            StoryMode_Panel.transform.FindChild("Page_5").gameObject.SetActive(false);
            StoryMode_Panel.transform.FindChild("Page_4").gameObject.SetActive(true);
        }

        else if (StoryMode_Panel.transform.FindChild("Page_4").gameObject.activeSelf)
        {
            StoryMode_Panel.transform.FindChild("Page_4").gameObject.SetActive(false);
            StoryMode_Panel.transform.FindChild("Page_3").gameObject.SetActive(true);
        }

        else if (StoryMode_Panel.transform.FindChild("Page_3").gameObject.activeSelf)
        {
            StoryMode_Panel.transform.FindChild("Page_3").gameObject.SetActive(false);
            StoryMode_Panel.transform.FindChild("Page_2").gameObject.SetActive(true);
        }

        else if (StoryMode_Panel.transform.FindChild("Page_2").gameObject.activeSelf)
        {
            StoryMode_Panel.transform.FindChild("Page_2").gameObject.SetActive(false);
            StoryMode_Panel.transform.FindChild("Page_1").gameObject.SetActive(true);
        }


        StoryMode_Page_Set();
    }

    /// <summary>
    /// Page 제어용 UI Label번호 변경
    /// </summary>
    private void StoryMode_Page_Set()
    {
        // These are independent ifs, not an else-if chain. If more than one page were active, a
        // later match would overwrite the buttons and label set by an earlier one. If no page is
        // active, nothing here changes.
        if (StoryMode_Panel.transform.FindChild("Page_1").gameObject.activeSelf)
        {
            // On the first page only the right button is shown, since there is no earlier page to
            // go to.
            StoryMode_Panel.transform.FindChild("PageSelect").FindChild("Right_Button").gameObject.SetActive(true);
            StoryMode_Panel.transform.FindChild("PageSelect").FindChild("Left_Button").gameObject.SetActive(false);

            StoryMode_Panel.transform.FindChild("PageSelect").FindChild("PageNum_Label").GetComponent <UILabel>().text = "1";
        }

        if (StoryMode_Panel.transform.FindChild("Page_2").gameObject.activeSelf)
        {
            StoryMode_Panel.transform.FindChild("PageSelect").FindChild("Right_Button").gameObject.SetActive(true);
            StoryMode_Panel.transform.FindChild("PageSelect").FindChild("Left_Button").gameObject.SetActive(true);
            StoryMode_Panel.transform.FindChild("PageSelect").FindChild("PageNum_Label").GetComponent<UILabel>().text = "2";
        }

        if (StoryMode_Panel.transform.FindChild("Page_3").gameObject.activeSelf)
        {
            StoryMode_Panel.transform.FindChild("PageSelect").FindChild("Right_Button").gameObject.SetActive(true);
            StoryMode_Panel.transform.FindChild("PageSelect").FindChild("Left_Button").gameObject.SetActive(true);
            StoryMode_Panel.transform.FindChild("PageSelect").FindChild("PageNum_Label").GetComponent<UILabel>().text = "3";
        }

        if (StoryMode_Panel.transform.FindChild("Page_4").gameObject.activeSelf)
        {
            StoryMode_Panel.transform.FindChild("PageSelect").FindChild("Right_Button").gameObject.SetActive(true);
            StoryMode_Panel.transform.FindChild("PageSelect").FindChild("Left_Button").gameObject.SetActive(true);
            StoryMode_Panel.transform.FindChild("PageSelect").FindChild("PageNum_Label").GetComponent<UILabel>().text = "4";
        }

        if (StoryMode_Panel.transform.FindChild("Page_5").gameObject.activeSelf)
        {
            // On the last page the right button is hidden, which matches the missing Page_5 branch
            // in the right move.
            StoryMode_Panel.transform.FindChild("PageSelect").FindChild("Right_Button").gameObject.SetActive(false);
            StoryMode_Panel.transform.FindChild("PageSelect").FindChild("Left_Button").gameObject.SetActive(true);
            StoryMode_Panel.transform.FindChild("PageSelect").FindChild("PageNum_Label").GetComponent<UILabel>().text = "5";
        }
        // Played on every call, including when the page did not change.
        SoundEffect_Select(13);
    }
    #endregion
}
