using System;
using UnityEngine;

public partial class GameManager : Nas.EventHandler, UnityEngine.Purchasing.IStoreListener
{
	#region 대화
	/// <summary>
	/// Opens (1) or closes (0) the dialogue panel; the game pauses while it is open.
	/// </summary>
	public void Event_Dialog(int on)
	{
		Dialog_Panel.SetActive(on == 1);
		TimeScaleFactor = on == 1 ? 0 : 1;
	}

	public void DialogPrint(string text)
	{
		Dialog_Panel.transform.FindChild("Next_Image").gameObject.SetActive(false);
		Dialog_Panel.transform.FindChild("Dialog_Label").GetComponent<UILabel>().text = text;
	}

	/// <summary>
	/// The line is shown in full: the next-line cue appears.
	/// </summary>
	public void Dialog_End()
	{
		Dialog_Panel.transform.FindChild("Next_Image").gameObject.SetActive(true);
	}

	public void Event_Dialog_Port(int on, string sprite)
	{
		GameObject portrait = Dialog_Panel.transform.FindChild("Portrait").gameObject;
		portrait.SetActive(on == 1);
		portrait.GetComponent<UISprite>().spriteName = sprite;
	}

	private UISprite DialogSlot(string slot)
	{
		switch (slot)
		{
			case "bg": return Situation_BG;
			case "center": return Character_Center;
			case "left": return Character_Left;
			default: return Character_Right;
		}
	}

	/// <summary>
	/// Shows sprite in slot "bg", "center", "left" or "right"; on 0 hides the slot.
	/// </summary>
	public void Event_Dialog_Character(int atlas, string sprite, string slot, int on)
	{
		UISprite target = DialogSlot(slot);
		if (on == 1)
		{
			target.gameObject.SetActive(true);
			target.spriteName = sprite;
			target.alpha = 1;
		}
		else
		{
			target.alpha = 0;
		}
	}

	public void Event_Dialog_Character_Effect(string slot, int on)
	{
		DialogSlot(slot).transform.FindChild("Effect").gameObject.SetActive(on == 1);
	}

	/// <summary>
	/// The dialogue panel's tap: the next line of the storyline running.
	/// </summary>
	public void Dialog_Touch()
	{
		// No panel, no tap: a closed chapter leaves DialogIndex on its closing step.
		if (!Dialog_Panel.activeSelf)
		{
			return;
		}
		if (DialogCompany == 11)
		{
			eventDialogue.Event_Dialog_Company_111_Talk(this);
		}
		else if (DialogCompany == 12)
		{
			eventDialogue.Event_Dialog_Company_112_Talk(this);
		}
	}

	private void Story_Start(int companyNum)
	{
		DialogCompany = companyNum;
		DialogIndex = 1;
		Event_Dialog(1);
		Dialog_Touch();
	}

	/// <summary>
	/// Daily: a company bought to 100 % gets its storyline; a chapter of company 11 or 12 that is
	/// due starts when no dialogue is open.
	/// </summary>
	public void Event_Check(string check)
	{
		for (int i = 1; i <= CompanyMax; i++)
		{
			if (company[i].MAPer >= 100 && company[i].eventStep == 0)
			{
				company[i].eventStep = 1;
			}
		}
		for (int i = 11; i <= 12 && !Dialog_Panel.activeSelf; i++)
		{
			if (company[i].eventStep >= 1 && company[i].eventStep <= 4)
			{
				Story_Start(i);
			}
		}
	}

	/// <summary>
	/// A chapter button on the story-mode pages, named StoryMode_[company]_[chapter]: replays it.
	/// </summary>
	public void StoryMode_Select(GameObject chapterButton)
	{
		string[] parts = chapterButton.name.Split('_');
		StoryMode_Panel.SetActive(false);
		StoryModeNum = Convert.ToInt32(parts[2]);
		Story_Start(Convert.ToInt32(parts[1]));
	}
	#endregion
}
