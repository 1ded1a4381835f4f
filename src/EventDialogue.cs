/*
 * Plays a four-part scripted conversation one line per call. Each call reads the current story
 * step and gameManager.DialogIndex, sets the speaker name, portrait and character sprites, prints
 * one entry of gameManager.TextData, then advances DialogIndex and hands control back through
 * Dialog_End. The step comes either from a replay number in StoryModeNum or from the saved
 * eventStep of company[12]. The last index of each step closes the dialog, switches music back to
 * track 1 and, in normal play only, moves company[12] and npc_29 to the next step and saves. All
 * scene state lives on the passed GameManager except bgm_on, which must survive on this component
 * from the first call of a step to its last.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class EventDialogue : MonoBehaviour
{
	/// <summary>
	/// Set to 1 only when the opening line of a step found BGM_Option at 0 and called BGM_Opt. The
	/// closing line calls BGM_Opt again only in that case and then clears the flag, so the two
	/// calls stay paired. Because this is an instance field and not GameManager state, the opening
	/// and closing calls of a step must reach the same EventDialogue component.
	/// </summary>
	private int bgm_on;

	/// <summary>
	/// Called once per dialog advance, and each call runs exactly one case of one inner switch. A
	/// DialogIndex with no matching case, or a step outside 1 to 4, falls through both switches and
	/// changes nothing. So once company[12].eventStep reaches 5 in normal play, this method has no
	/// further effect.
	/// </summary>
	public void Event_Dialog_Company_112_Talk(GameManager gameManager)
	{
		int StoryStep = 0;
		// A StoryModeNum of 1 or more replays that step directly and ignores saved progress. For
		// example, StoryModeNum 3 runs step 3 even when eventStep is still 1. A value of 0 or
		// below reads the saved eventStep of company[12] instead.
		if(gameManager.StoryModeNum >= 1)
		{
			StoryStep = gameManager.StoryModeNum;
		}
		else
		{
			StoryStep = gameManager.company[12].eventStep;
		}

		switch(StoryStep)
		{
			case 1:
				// Step 1 runs from index 1 to index 22, and index 22 closes the scene.
				switch(gameManager.DialogIndex)
				{
					case 1:
						// Opening line of the step. BGM_Opt is called only when BGM_Option is 0,
						// and bgm_on records that, so the closing case knows whether to make the
						// matching second call.
						if(gameManager.BGM_Option == 0)
						{
							bgm_on = 1;
							gameManager.BGM_Opt();
						}
						// Each step picks its own track number at its opening; every closing case
						// returns to track 1.
						gameManager.BGM_Select(4);
						// Zeroing alpha on the background and all three character slots clears
						// whatever a previous scene left visible, before the new background and
						// sprites are placed.
						gameManager.Situation_BG.alpha = 0;
						gameManager.Character_Center.alpha = 0;
						gameManager.Character_Left.alpha = 0;
						gameManager.Character_Right.alpha = 0;

						// The office background and npc_5's centre sprite are placed first, then
						// npc_5 is named as speaker with portrait slot 1.
						gameManager.Event_Dialog_Character(0, "Situation_Office_2", "bg", 1);
						gameManager.DialogTalker_Text.text = gameManager.npc_5.name;
						gameManager.Event_Dialog_Port(1, gameManager.npc_5.imagePortrait);
						gameManager.Event_Dialog_Character(2, gameManager.npc_5.image_1, "center", 1);
						gameManager.DialogPrint(gameManager.TextData[4953]);
						// Incrementing before Dialog_End means the next call lands on index 2.
						// Every non-closing case follows this print, increment, end pattern.
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 2:
						// Lines spoken by the player show gamedata.UserName wrapped in the same
						// bracket markup each time. They also call Event_Dialog_Port(0,
						// string.Empty) in place of a character portrait.
						gameManager.DialogTalker_Text.text = string.Format("[969696]{0}[-]", gameManager.gamedata.UserName);
						gameManager.Event_Dialog_Port(0, string.Empty);
						
						gameManager.DialogPrint(gameManager.TextData[4954]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 3:
						gameManager.DialogTalker_Text.text = gameManager.npc_5.name;
						gameManager.Event_Dialog_Port(1, gameManager.npc_5.imagePortrait);
						
						gameManager.DialogPrint(gameManager.TextData[4955]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 4:
						gameManager.DialogTalker_Text.text = string.Format("[969696]{0}[-]", gameManager.gamedata.UserName);
						gameManager.Event_Dialog_Port(0, string.Empty);
						
						gameManager.DialogPrint(gameManager.TextData[4956]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 5:
						gameManager.DialogTalker_Text.text = gameManager.npc_5.name;
						gameManager.Event_Dialog_Port(1, gameManager.npc_5.imagePortrait);

						gameManager.DialogPrint(gameManager.TextData[4957]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 6:
						gameManager.DialogTalker_Text.text = string.Format("[969696]{0}[-]", gameManager.gamedata.UserName);
						gameManager.Event_Dialog_Port(0, string.Empty);
						// The centre slot is called with 0 for npc_5's image and then with 1 for
						// char_93, swapping the figure shown there. Event_Dialog_Character_Effect
						// is then switched on for the centre.
						gameManager.Event_Dialog_Character(2, gameManager.npc_5.image_1, "center", 0);
						gameManager.Event_Dialog_Character(2, "char_93", "center", 1);
						gameManager.Event_Dialog_Character_Effect("center", 1);
						
						gameManager.DialogPrint(gameManager.TextData[4958]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 7:
						// The centre effect call is repeated with 1. From here on the speaker name
						// is TextData[2889] rather than an npc field, with portrait charFace_93.
						gameManager.Event_Dialog_Character_Effect("center", 1);
						gameManager.DialogTalker_Text.text = gameManager.TextData[2889];
						gameManager.Event_Dialog_Port(1, "charFace_93");
						
						gameManager.DialogPrint(gameManager.TextData[4959]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 8:
						gameManager.DialogTalker_Text.text = string.Format("[969696]{0}[-]", gameManager.gamedata.UserName);
						gameManager.Event_Dialog_Port(0, string.Empty);
						
						gameManager.DialogPrint(gameManager.TextData[4960]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 9:
						gameManager.DialogTalker_Text.text = gameManager.TextData[2889];
						gameManager.Event_Dialog_Port(1, "charFace_93");
						
						gameManager.DialogPrint(gameManager.TextData[4961]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 10:
						gameManager.DialogTalker_Text.text = string.Format("[969696]{0}[-]", gameManager.gamedata.UserName);
						gameManager.Event_Dialog_Port(0, string.Empty);
						
						gameManager.DialogPrint(gameManager.TextData[4962]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 11:
						gameManager.DialogTalker_Text.text = gameManager.TextData[2889];
						gameManager.Event_Dialog_Port(1, "charFace_93");
						
						gameManager.DialogPrint(gameManager.TextData[4963]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 12:
						gameManager.DialogTalker_Text.text = string.Format("[969696]{0}[-]", gameManager.gamedata.UserName);
						gameManager.Event_Dialog_Port(0, string.Empty);
						
						gameManager.DialogPrint(gameManager.TextData[4964]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 13:
						gameManager.DialogTalker_Text.text = gameManager.TextData[2889];
						gameManager.Event_Dialog_Port(1, "charFace_93");
						
						gameManager.DialogPrint(gameManager.TextData[4965]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;					
					case 14:
						// Cases 14 and 15 set neither name nor portrait, so the talker from case
						// 13 (TextData[2889]) stays shown. Cases 18 and 19 likewise keep the
						// talker set in case 17.
						gameManager.DialogPrint(gameManager.TextData[4966]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 15:
						gameManager.DialogPrint(gameManager.TextData[4967]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 16:
						gameManager.DialogTalker_Text.text = string.Format("[969696]{0}[-]", gameManager.gamedata.UserName);
						gameManager.Event_Dialog_Port(0, string.Empty);

						gameManager.DialogPrint(gameManager.TextData[4968]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 17:
						gameManager.DialogTalker_Text.text = gameManager.TextData[2889];
						gameManager.Event_Dialog_Port(1, "charFace_93");
						
						gameManager.DialogPrint(gameManager.TextData[4969]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 18:
						gameManager.DialogPrint(gameManager.TextData[4970]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 19:
						gameManager.DialogPrint(gameManager.TextData[4971]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 20:
						gameManager.DialogTalker_Text.text = string.Format("[969696]{0}[-]", gameManager.gamedata.UserName);
						gameManager.Event_Dialog_Port(0, string.Empty);
						
						// char_93 and the centre effect are both called with 0 here, undoing the 1
						// calls made in cases 6 and 7.
						gameManager.Event_Dialog_Character(2, "char_93", "center", 0);
						gameManager.Event_Dialog_Character_Effect("center", 0);
						gameManager.DialogPrint(gameManager.TextData[4972]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 21:
						gameManager.DialogPrint(gameManager.TextData[4973]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
						
					case 22:
						// Closing case: the BGM_Opt call from case 1 is undone only if it was
						// made. Music then returns to track 1 and Event_Dialog(0) closes the
						// dialog.
						if(bgm_on == 1)
						{
							gameManager.BGM_Opt();
							bgm_on = 0;
						}
						gameManager.BGM_Select(1);
						gameManager.Event_Dialog(0);
						
						// Only normal play (StoryModeNum 0) advances progress. company[12] and
						// npc_29 both move to step 2, so the next run takes the step 2 branch, and
						// SaveData persists it. A replay instead resets StoryModeNum to 0 and
						// leaves saved progress untouched. A negative StoryModeNum also lands in
						// this else branch.
						if(gameManager.StoryModeNum == 0)
						{
							gameManager.company[12].eventStep = 2;
							gameManager.npc_29.eventStep = 2;
							
							gameManager.SaveData();
						}
						else
						{
							gameManager.StoryModeNum = 0;
						}
						break;
				}
				break;
			case 2:
				// Step 2 runs through index 12. Its opening line is spoken by the player over the
				// Situation_MyRoom background, with npc_23 placed in the centre.
				switch(gameManager.DialogIndex)
				{
					case 1:
						if(gameManager.BGM_Option == 0)
						{
							bgm_on = 1;
							gameManager.BGM_Opt();
						}
						// Step 2 uses track 2.
						gameManager.BGM_Select(2);

						gameManager.Situation_BG.alpha = 0;
						gameManager.Character_Center.alpha = 0;
						gameManager.Character_Left.alpha = 0;
						gameManager.Character_Right.alpha = 0;

						gameManager.Event_Dialog_Character(3, "Situation_MyRoom", "bg", 1);
						gameManager.Event_Dialog_Character(2, gameManager.npc_23.image_1, "center", 1);
						gameManager.DialogTalker_Text.text = string.Format("[969696]{0}[-]", gameManager.gamedata.UserName);
						gameManager.Event_Dialog_Port(0, string.Empty);
						gameManager.DialogPrint(gameManager.TextData[4974]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 2:
						gameManager.DialogTalker_Text.text = gameManager.npc_23.name;
						gameManager.Event_Dialog_Port(1, gameManager.npc_23.imagePortrait);
						gameManager.DialogPrint(gameManager.TextData[4975]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 3:
						gameManager.DialogTalker_Text.text = string.Format("[969696]{0}[-]", gameManager.gamedata.UserName);
						gameManager.Event_Dialog_Port(0, string.Empty);

						gameManager.DialogPrint(gameManager.TextData[4976]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 4:
						gameManager.DialogTalker_Text.text = gameManager.npc_23.name;
						gameManager.Event_Dialog_Port(1, gameManager.npc_23.imagePortrait);

						gameManager.DialogPrint(gameManager.TextData[4977]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 5:
						gameManager.DialogTalker_Text.text = string.Format("[969696]{0}[-]", gameManager.gamedata.UserName);
						gameManager.Event_Dialog_Port(0, string.Empty);

						gameManager.DialogPrint(gameManager.TextData[4978]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 6:
						gameManager.DialogTalker_Text.text = gameManager.npc_23.name;
						gameManager.Event_Dialog_Port(1, gameManager.npc_23.imagePortrait);
						
						gameManager.DialogPrint(gameManager.TextData[4979]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 7:
						// Indexes 7 to 9 keep npc_23 as talker from case 6 and only print text.
						gameManager.DialogPrint(gameManager.TextData[4980]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 8:
						gameManager.DialogPrint(gameManager.TextData[4981]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 9:
						gameManager.DialogPrint(gameManager.TextData[4982]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 10:
						gameManager.DialogTalker_Text.text = string.Format("[969696]{0}[-]", gameManager.gamedata.UserName);
						gameManager.Event_Dialog_Port(0, string.Empty);
						
						gameManager.DialogPrint(gameManager.TextData[4983]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 11:
						// npc_23's centre sprite is called with 0 before the last printed line.
						// The talker name stays the player's from case 10.
						gameManager.Event_Dialog_Character(2, gameManager.npc_23.image_1, "center", 0);
						
						gameManager.DialogPrint(gameManager.TextData[4984]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 12:
						if(bgm_on == 1)
						{
							gameManager.BGM_Opt();
							bgm_on = 0;
						}
						
						// Unlike steps 1 and 4, this close also resets the portrait to slot 0 with
						// no image before Event_Dialog(0).
						gameManager.Event_Dialog_Port(0, string.Empty);
						gameManager.BGM_Select(1);
						gameManager.Event_Dialog(0);
						
						// Normal play moves company[12] and npc_29 to step 3 and saves. A replay
						// only resets StoryModeNum to 0.
						if(gameManager.StoryModeNum == 0)
						{
							gameManager.company[12].eventStep = 3;
							gameManager.npc_29.eventStep = 3;
							
							gameManager.SaveData();
						}
						else
						{
							gameManager.StoryModeNum = 0;
						}
						break;
				}
				break;
			case 3:
				// Step 3 runs through index 24 on track 3. It starts in the office background with
				// npc_23 in the centre and speaking.
				switch(gameManager.DialogIndex)
				{
					case 1:
						if(gameManager.BGM_Option == 0)
						{
							bgm_on = 1;
							gameManager.BGM_Opt();
						}
						gameManager.BGM_Select(3);
						gameManager.Situation_BG.alpha = 0;
						gameManager.Character_Center.alpha = 0;
						gameManager.Character_Left.alpha = 0;
						gameManager.Character_Right.alpha = 0;

						gameManager.Event_Dialog_Character(0, "Situation_Office_2", "bg", 1);
						gameManager.Event_Dialog_Character(2, gameManager.npc_23.image_1, "center", 1);
						gameManager.DialogTalker_Text.text = gameManager.npc_23.name;
						gameManager.Event_Dialog_Port(1, gameManager.npc_23.imagePortrait);
						gameManager.DialogPrint(gameManager.TextData[4985]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 2:
						gameManager.DialogTalker_Text.text = string.Format("[969696]{0}[-]", gameManager.gamedata.UserName);
						gameManager.Event_Dialog_Port(0, string.Empty);
						
						gameManager.DialogPrint(gameManager.TextData[4986]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 3:
						// npc_23's centre sprite is called with 0 and npc_29's with 1, and npc_29
						// becomes the speaker.
						gameManager.Event_Dialog_Character(2, gameManager.npc_23.image_1, "center", 0);
						gameManager.Event_Dialog_Character(2, gameManager.npc_29.image_1, "center", 1);
						gameManager.DialogTalker_Text.text = gameManager.npc_29.name;
						gameManager.Event_Dialog_Port(1, gameManager.npc_29.imagePortrait);
						
						gameManager.DialogPrint(gameManager.TextData[4987]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 4:
						gameManager.DialogTalker_Text.text = string.Format("[969696]{0}[-]", gameManager.gamedata.UserName);
						gameManager.Event_Dialog_Port(0, string.Empty);
						
						gameManager.DialogPrint(gameManager.TextData[4988]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 5:
						gameManager.DialogPrint(gameManager.TextData[4989]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 6:
						gameManager.DialogPrint(gameManager.TextData[4990]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 7:
						gameManager.DialogTalker_Text.text = gameManager.npc_29.name;
						gameManager.Event_Dialog_Port(1, gameManager.npc_29.imagePortrait);
						
						gameManager.DialogPrint(gameManager.TextData[4991]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 8:
						gameManager.DialogTalker_Text.text = string.Format("[969696]{0}[-]", gameManager.gamedata.UserName);
						gameManager.Event_Dialog_Port(0, string.Empty);
						
						gameManager.DialogPrint(gameManager.TextData[4992]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 9:
						gameManager.DialogPrint(gameManager.TextData[4993]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 10:
						gameManager.DialogTalker_Text.text = gameManager.npc_29.name;
						gameManager.Event_Dialog_Port(1, gameManager.npc_29.imagePortrait);
						gameManager.DialogPrint(gameManager.TextData[4994]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 11:
						gameManager.DialogPrint(gameManager.TextData[4995]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 12:
						gameManager.DialogPrint(gameManager.TextData[4996]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 13:
						gameManager.DialogTalker_Text.text = string.Format("[969696]{0}[-]", gameManager.gamedata.UserName);
						gameManager.Event_Dialog_Port(0, string.Empty);
						
						gameManager.DialogPrint(gameManager.TextData[4997]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 14:
						gameManager.DialogPrint(gameManager.TextData[4998]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 15:
						gameManager.DialogTalker_Text.text = gameManager.npc_29.name;
						gameManager.Event_Dialog_Port(1, gameManager.npc_29.imagePortrait);
						
						gameManager.DialogPrint(gameManager.TextData[4999]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 16:
						gameManager.DialogPrint(gameManager.TextData[5000]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 17:
						// npc_29 moves from the centre slot to the right and npc_23 is placed on
						// the left, so both appear while npc_23 speaks.
						gameManager.Event_Dialog_Character(2, gameManager.npc_29.image_1, "center", 0);
						gameManager.Event_Dialog_Character(2, gameManager.npc_29.image_1, "right", 1);
						gameManager.Event_Dialog_Character(2, gameManager.npc_23.image_1, "left", 1);
						gameManager.DialogTalker_Text.text = gameManager.npc_23.name;
						gameManager.Event_Dialog_Port(1, gameManager.npc_23.imagePortrait);
						
						gameManager.DialogPrint(gameManager.TextData[5001]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 18:
						gameManager.DialogPrint(gameManager.TextData[5002]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 19:
						gameManager.DialogTalker_Text.text = string.Format("[969696]{0}[-]", gameManager.gamedata.UserName);
						gameManager.Event_Dialog_Port(0, string.Empty);
						
						gameManager.DialogPrint(gameManager.TextData[5003]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 20:
						gameManager.DialogTalker_Text.text = gameManager.npc_29.name;
						gameManager.Event_Dialog_Port(1, gameManager.npc_29.imagePortrait);
						
						gameManager.DialogPrint(gameManager.TextData[5004]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 21:
						gameManager.DialogPrint(gameManager.TextData[5005]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 22:
						gameManager.DialogTalker_Text.text = string.Format("[969696]{0}[-]", gameManager.gamedata.UserName);
						gameManager.Event_Dialog_Port(0, string.Empty);
						
						gameManager.DialogPrint(gameManager.TextData[5006]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 23:
						gameManager.DialogPrint(gameManager.TextData[5007]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 24:
						// This is the same closing as step 2, including the portrait reset.
						if(bgm_on == 1)
						{
							gameManager.BGM_Opt();
							bgm_on = 0;
						}
						gameManager.Event_Dialog_Port(0, string.Empty);
						gameManager.BGM_Select(1);
						gameManager.Event_Dialog(0);
						
						// Normal play moves both records to step 4 and saves; a replay only resets
						// StoryModeNum.
						if(gameManager.StoryModeNum == 0)
						{
							gameManager.company[12].eventStep = 4;
							gameManager.npc_29.eventStep = 4;
							
							gameManager.SaveData();
						}
						else
						{
							gameManager.StoryModeNum = 0;
						}
						break;
				}
				break;
			case 4:
				// Step 4 runs through index 24 and opens on Situation_NightCity with no character
				// sprite. npc_29 is first placed in case 3.
				switch(gameManager.DialogIndex)
				{
					case 1:
						if(gameManager.BGM_Option == 0)
						{
							bgm_on = 1;
							gameManager.BGM_Opt();
						}
						// Step 4 reuses track 4, the same as step 1.
						gameManager.BGM_Select(4);
						gameManager.Situation_BG.alpha = 0;
						gameManager.Character_Center.alpha = 0;
						gameManager.Character_Left.alpha = 0;
						gameManager.Character_Right.alpha = 0;

						gameManager.Event_Dialog_Character(3, "Situation_NightCity", "bg", 1);
						gameManager.DialogTalker_Text.text = string.Format("[969696]{0}[-]", gameManager.gamedata.UserName);
						gameManager.Event_Dialog_Port(0, string.Empty);
						
						gameManager.DialogPrint(gameManager.TextData[5008]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 2:
						gameManager.DialogPrint(gameManager.TextData[5009]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 3:
						gameManager.Event_Dialog_Character(2, gameManager.npc_29.image_1, "center", 1);
						gameManager.DialogTalker_Text.text = gameManager.npc_29.name;
						gameManager.Event_Dialog_Port(1, gameManager.npc_29.imagePortrait);
						
						gameManager.DialogPrint(gameManager.TextData[5010]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 4:
						gameManager.DialogTalker_Text.text = string.Format("[969696]{0}[-]", gameManager.gamedata.UserName);
						gameManager.Event_Dialog_Port(0, string.Empty);
						
						gameManager.DialogPrint(gameManager.TextData[5011]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 5:
						gameManager.DialogTalker_Text.text = gameManager.npc_29.name;
						gameManager.Event_Dialog_Port(1, gameManager.npc_29.imagePortrait);
						gameManager.DialogPrint(gameManager.TextData[5012]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 6:
						gameManager.DialogTalker_Text.text = string.Format("[969696]{0}[-]", gameManager.gamedata.UserName);
						gameManager.Event_Dialog_Port(0, string.Empty);
						
						gameManager.DialogPrint(gameManager.TextData[5013]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 7:
						gameManager.DialogTalker_Text.text = gameManager.npc_29.name;
						gameManager.Event_Dialog_Port(1, gameManager.npc_29.imagePortrait);
						
						gameManager.DialogPrint(gameManager.TextData[5014]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 8:
						// Indexes 8 and 9 keep npc_29 as talker from case 7 and only print text.
						gameManager.DialogPrint(gameManager.TextData[5015]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 9:
						gameManager.DialogPrint(gameManager.TextData[5016]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 10:
						gameManager.DialogTalker_Text.text = string.Format("[969696]{0}[-]", gameManager.gamedata.UserName);
						gameManager.Event_Dialog_Port(0, string.Empty);
						
						gameManager.DialogPrint(gameManager.TextData[5017]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 11:
						gameManager.DialogPrint(gameManager.TextData[5018]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 12:
						gameManager.DialogPrint(gameManager.TextData[5019]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 13:
						gameManager.DialogTalker_Text.text = gameManager.npc_29.name;
						gameManager.Event_Dialog_Port(1, gameManager.npc_29.imagePortrait);
						
						gameManager.DialogPrint(gameManager.TextData[5020]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 14:
						gameManager.DialogPrint(gameManager.TextData[5021]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 15:
						gameManager.DialogTalker_Text.text = string.Format("[969696]{0}[-]", gameManager.gamedata.UserName);
						gameManager.Event_Dialog_Port(0, string.Empty);
						gameManager.DialogPrint(gameManager.TextData[5022]);
						
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 16:
						gameManager.DialogPrint(gameManager.TextData[5023]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 17:
						gameManager.DialogTalker_Text.text = gameManager.npc_29.name;
						gameManager.Event_Dialog_Port(1, gameManager.npc_29.imagePortrait);
						
						gameManager.DialogPrint(gameManager.TextData[5024]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 18:
						gameManager.DialogTalker_Text.text = string.Format("[969696]{0}[-]", gameManager.gamedata.UserName);
						gameManager.Event_Dialog_Port(0, string.Empty);
						
						gameManager.DialogPrint(gameManager.TextData[5025]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 19:
						gameManager.DialogTalker_Text.text = gameManager.npc_29.name;
						gameManager.Event_Dialog_Port(1, gameManager.npc_29.imagePortrait);
						
						gameManager.DialogPrint(gameManager.TextData[5026]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 20:
						gameManager.DialogTalker_Text.text = string.Format("[969696]{0}[-]", gameManager.gamedata.UserName);
						gameManager.Event_Dialog_Port(0, string.Empty);
						
						gameManager.DialogPrint(gameManager.TextData[5027]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 21:
						gameManager.DialogTalker_Text.text = gameManager.npc_29.name;
						gameManager.Event_Dialog_Port(1, gameManager.npc_29.imagePortrait);
						
						gameManager.DialogPrint(gameManager.TextData[5028]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 22:
						gameManager.DialogTalker_Text.text = string.Format("[969696]{0}[-]", gameManager.gamedata.UserName);
						gameManager.Event_Dialog_Port(0, string.Empty);
						
						gameManager.DialogPrint(gameManager.TextData[5029]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 23:
						gameManager.DialogPrint(gameManager.TextData[5030]);
						gameManager.DialogIndex++;
						gameManager.Dialog_End();
						break;
					case 24:
						// Closing case for the last step. It undoes the opening BGM_Opt if bgm_on
						// says one was made, then returns to track 1 and closes the dialog.
						if(bgm_on == 1)
						{
							gameManager.BGM_Opt();
							bgm_on = 0;
						}
						gameManager.BGM_Select(1);
						gameManager.Event_Dialog(0);
						
						// Progress moves to 5, which has no branch above, so later normal-play
						// calls do nothing. This close also sets npc_29.feeling to 100.
						if(gameManager.StoryModeNum == 0)
						{
							gameManager.company[12].eventStep = 5;
							gameManager.npc_29.eventStep = 5;
							gameManager.npc_29.feeling = 100;
							
							gameManager.SaveData();
							// PlayerPrefs.Save writes Unity's stored preferences to disk
							// immediately. This is the only close that calls it after SaveData.
							PlayerPrefs.Save();
						}
						else
						{
							gameManager.StoryModeNum = 0;
						}
						break;
				}
				break;
		}
	}
}
