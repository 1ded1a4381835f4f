/*
 * Plays a scripted, multi-scene conversation one line per call, choosing the scene from a replay
 * number or from saved progress for company 11. Each step prints one entry of
 * gameManager.TextData, sets the talker name and portrait, shows or hides figures and backgrounds,
 * then advances gameManager.DialogIndex and calls Dialog_End. The last step of a scene undoes the
 * music-option change made in its first step, closes the dialogue with Event_Dialog(0), and either
 * advances company[11].eventStep and saves, or clears StoryModeNum when the scene was a replay.
 * The field bgm_on carries the music state from a scene's first step to its last. The fourth
 * scene's end also opens Illuminati[1] and refreshes the related list and world map.
 */
using UnityEngine;
using JsonFx.Json;

public partial class EventDialogue
{
	/// <summary>
	/// Handles exactly one dialogue step per call, so the caller must call it again for each line.
	/// Steps whose case sets no talker or portrait keep the ones left by the previous step. A scene
	/// is finished only when DialogIndex reaches the case one past its last printed line.
	/// </summary>
	public void Event_Dialog_Company_111_Talk(GameManager gameManager)
	{
		// 업적 컴퍼니 이벤트 지난 후 대사
		int chck=0;
		// A StoryModeNum of 1 or more replays that scene directly. Otherwise the saved step for
		// company 11 picks the scene. For example, StoryModeNum 0 and eventStep 3 plays the third
		// scene.
		if(gameManager.StoryModeNum>=1) chck=gameManager.StoryModeNum;
		else chck=gameManager.company[11].eventStep;
		
		// Values with no case here do nothing. That includes eventStep 5, which the fourth scene's
		// end sets, so after that scene this method draws nothing for a non-replay call.
		switch(chck) {
	case 1:
		// In scene one, step n prints TextData[4772 + n] for n from 1 to 40. For example, step 12
		// prints 4784. Inserting a line shifts every later index, and the closing case must move
		// up by one.
		switch (gameManager.DialogIndex) {
		case 1:
			// 변수 설정
				if(gameManager.BGM_Option==0)
				{
					// Remembers that the music option was changed here, so the closing step calls
					// BGM_Opt a second time only in that case. If BGM_Option is not 0, neither
					// call happens.
					bgm_on=1;
					gameManager.BGM_Opt();
				}
			
			// Scene one opens on track 2. Its closing step switches back to track 1.
			gameManager.BGM_Select(2);
			// Hides the background and all three figure slots before this scene draws anything, so
			// visuals from an earlier event do not remain on screen.
			gameManager.Situation_BG.alpha = 0f;
			gameManager.Character_Center.alpha = 0f;
			gameManager.Character_Left.alpha = 0f;
			gameManager.Character_Right.alpha = 0f;
			// An empty talker name with portrait 0 marks these opening lines as narration.
			gameManager.DialogTalker_Text.text = string.Format("{0}", string.Empty);
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4773]);
			// The index is advanced before Dialog_End, so the next call lands on the following
			// case.
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 2:
			// No talker or portrait is set here, so this line keeps the empty narration speaker
			// from step 1.
			gameManager.DialogPrint (gameManager.TextData [4774]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 3:
			// The player's name is wrapped in a colour tag that "[-]" closes. This same three-part
			// format marks every player line in the file.
			gameManager.DialogTalker_Text.text = string.Format ("{0}{1}{2}", "[969696]", gameManager.gamedata.UserName, "[-]");
			// Player lines always pass 0 with an empty string. NPC lines pass 1 with that NPC's
			// imagePortrait.
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4775]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 4:
			// The final argument is 1 when a figure is placed. Later calls with 0 use the same
			// image and position to take it away again, as step 9 does.
			gameManager.Event_Dialog_Character(1, gameManager.npc_1.image_1, "center", 1);
			gameManager.DialogTalker_Text.text = gameManager.npc_1.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_1.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4776]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 5:
			gameManager.DialogTalker_Text.text = string.Format ("{0}{1}{2}", "[969696]", gameManager.gamedata.UserName, "[-]");
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4777]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 6:
			gameManager.DialogTalker_Text.text = gameManager.npc_1.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_1.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4778]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 7:
			gameManager.DialogTalker_Text.text = string.Format ("{0}{1}{2}", "[969696]", gameManager.gamedata.UserName, "[-]");
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4779]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 8:
			gameManager.DialogTalker_Text.text = gameManager.npc_1.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_1.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4780]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 9:
			// Takes away the npc_1 figure placed in step 4, using the same image and position but
			// a final argument of 0.
			gameManager.Event_Dialog_Character(1, gameManager.npc_1.image_1, "center", 0);
			gameManager.DialogTalker_Text.text = string.Format ("{0}{1}{2}", "[969696]", gameManager.gamedata.UserName, "[-]");
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4781]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 10:
			gameManager.DialogPrint (gameManager.TextData [4782]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 11:
			gameManager.DialogPrint (gameManager.TextData [4783]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 12:
			gameManager.Event_Dialog_Character(1, gameManager.npc_1.image_1, "center", 1);
			// Background changes use the position "bg" and pass a situation name instead of an NPC
			// image.
			gameManager.Event_Dialog_Character(0, "Situation_Rest", "bg", 1);
			gameManager.DialogTalker_Text.text = gameManager.npc_1.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_1.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4784]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 13:
			gameManager.DialogTalker_Text.text = string.Format ("{0}{1}{2}", "[969696]", gameManager.gamedata.UserName, "[-]");
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4785]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 14:
			gameManager.DialogPrint (gameManager.TextData [4786]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 15:
			// The npc_1 figure is taken away, but no talker is set, so this line and the ones
			// after it stay with the player name set in step 13.
			gameManager.Event_Dialog_Character(1, gameManager.npc_1.image_1, "center", 0);
			gameManager.DialogPrint (gameManager.TextData [4787]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 16:
			gameManager.DialogPrint (gameManager.TextData [4788]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 17:
			gameManager.DialogPrint (gameManager.TextData [4789]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 18:
			gameManager.DialogPrint (gameManager.TextData [4790]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 19:
			// A second NPC enters here. Steps 19 to 29 alternate between npc_3 and the player.
			gameManager.Event_Dialog_Character(1, gameManager.npc_3.image_1, "center", 1);
			gameManager.DialogTalker_Text.text = gameManager.npc_3.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_3.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4791]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 20:
			gameManager.DialogTalker_Text.text = string.Format ("{0}{1}{2}", "[969696]", gameManager.gamedata.UserName, "[-]");
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4792]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 21:
			gameManager.DialogPrint (gameManager.TextData [4793]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 22:
			gameManager.DialogPrint (gameManager.TextData [4794]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 23:
			gameManager.DialogTalker_Text.text = gameManager.npc_3.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_3.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4795]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 24:
			gameManager.DialogTalker_Text.text = string.Format ("{0}{1}{2}", "[969696]", gameManager.gamedata.UserName, "[-]");
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4796]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 25:
			gameManager.DialogPrint (gameManager.TextData [4797]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 26:
			gameManager.DialogTalker_Text.text = gameManager.npc_3.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_3.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4798]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 27:
			gameManager.DialogTalker_Text.text = string.Format ("{0}{1}{2}", "[969696]", gameManager.gamedata.UserName, "[-]");
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4799]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 28:
			gameManager.DialogTalker_Text.text = gameManager.npc_3.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_3.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4800]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 29:
			gameManager.DialogTalker_Text.text = string.Format ("{0}{1}{2}", "[969696]", gameManager.gamedata.UserName, "[-]");
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4801]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 30:    
			// Takes away npc_3 from the center before npc_1 is placed in the same position. Keep
			// this order if these two calls are changed.
			gameManager.Event_Dialog_Character(1, gameManager.npc_3.image_1, "center", 0);
			gameManager.Event_Dialog_Character(1, gameManager.npc_1.image_1, "center", 1);
			gameManager.DialogTalker_Text.text = gameManager.npc_1.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_1.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4802]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 31:
			gameManager.DialogTalker_Text.text = string.Format ("{0}{1}{2}", "[969696]", gameManager.gamedata.UserName, "[-]");
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4803]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 32:
			gameManager.DialogTalker_Text.text = gameManager.npc_1.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_1.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4804]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 33:
			gameManager.DialogTalker_Text.text = string.Format ("{0}{1}{2}", "[969696]", gameManager.gamedata.UserName, "[-]");
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4805]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 34:
			gameManager.DialogPrint (gameManager.TextData [4806]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 35:
			gameManager.DialogPrint (gameManager.TextData [4807]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 36:
			gameManager.DialogPrint (gameManager.TextData [4808]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 37:
			gameManager.DialogTalker_Text.text =gameManager.npc_1.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_1.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4809]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 38:
			gameManager.DialogTalker_Text.text = string.Format ("{0}{1}{2}", "[969696]", gameManager.gamedata.UserName, "[-]");
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4810]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 39:
			gameManager.DialogPrint (gameManager.TextData [4811]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 40:
			gameManager.DialogPrint (gameManager.TextData [4812]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		// Step 41 is one past the last printed line, 4812, so it prints nothing and only closes
		// the scene.
		case 41:
			//종료
			if(bgm_on==1)
			{
				// Repeats the BGM_Opt call from step 1 and clears the flag, so a later scene
				// starts from bgm_on 0.
				gameManager.BGM_Opt();            	
				bgm_on=0;
			}
			// Returns to track 1 before Event_Dialog(0) closes the dialogue view.
			gameManager.BGM_Select(1);
			gameManager.Event_Dialog (0);
			// Only a normal, non-replay run records progress. A replay leaves eventStep and the
			// saved data untouched.
			if(gameManager.StoryModeNum==0)
			{
				// Setting eventStep to 2 makes the next non-replay call start scene two. SaveData
				// runs right after, so this step is part of the saved data.
				gameManager.company[11].eventStep=2;
				
				gameManager.SaveData();
			}
			else
			{
				// Clearing the replay number means the next call reads eventStep again instead of
				// replaying this scene.
				gameManager.StoryModeNum=0;
				
			}
			
			break;
        
      }
      break;
	case 2:
		// In scene two, step n prints TextData[4812 + n] for n from 1 to 22, so step 22 prints
		// 4834. The close is at step 23.
		switch (gameManager.DialogIndex) {
		case 1:
			// 변수 설정
				if(gameManager.BGM_Option==0)
				{
					bgm_on=1;
					gameManager.BGM_Opt();
				}
			
			// Scene two opens on track 6. Step 5 switches to track 4 and step 16 to track 2.
			gameManager.BGM_Select(6);
			gameManager.Situation_BG.alpha = 0f;
			gameManager.Character_Center.alpha = 0f;
			gameManager.Character_Left.alpha = 0f;
			gameManager.Character_Right.alpha = 0f;
			// The first argument here is 3, not the 0 used for the office background in step 4.
			gameManager.Event_Dialog_Character(3, "Situation_MyRoom", "bg", 1);
			gameManager.DialogTalker_Text.text = string.Format ("{0}{1}{2}", "[969696]", gameManager.gamedata.UserName, "[-]");
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4813]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 2:
			gameManager.DialogPrint (gameManager.TextData [4814]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 3:
			gameManager.DialogPrint (gameManager.TextData [4815]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		
		case 4:
			// Switches from the room background to the office without resetting any figure.
			gameManager.Event_Dialog_Character(0, "Situation_Office_2", "bg", 1);
			gameManager.DialogPrint (gameManager.TextData [4816]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 5:
			gameManager.BGM_Select(4);
			gameManager.Event_Dialog_Character(1, gameManager.npc_1.image_1, "center", 1);
			gameManager.DialogPrint (gameManager.TextData [4817]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 6:
			gameManager.DialogTalker_Text.text = gameManager.npc_1.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_1.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4818]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 7:
			gameManager.DialogTalker_Text.text = string.Format ("{0}{1}{2}", "[969696]", gameManager.gamedata.UserName, "[-]");
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4819]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 8:
			gameManager.DialogPrint (gameManager.TextData [4820]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 9:
			gameManager.DialogTalker_Text.text = gameManager.npc_1.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_1.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4821]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 10:
			gameManager.DialogTalker_Text.text = string.Format ("{0}{1}{2}", "[969696]", gameManager.gamedata.UserName, "[-]");
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4822]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 11:
			gameManager.DialogTalker_Text.text = gameManager.npc_1.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_1.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4823]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 12:
			gameManager.DialogTalker_Text.text = string.Format ("{0}{1}{2}", "[969696]", gameManager.gamedata.UserName, "[-]");
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4824]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 13:
			gameManager.DialogTalker_Text.text = gameManager.npc_1.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_1.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4825]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 14:
			gameManager.DialogTalker_Text.text = string.Format ("{0}{1}{2}", "[969696]", gameManager.gamedata.UserName, "[-]");
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4826]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 15:
			gameManager.DialogPrint (gameManager.TextData [4827]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
			
		case 16:
			// Steps 16 to 22 use a two-figure layout: npc_8 on the left and npc_1 on the right.
			gameManager.BGM_Select(2);
			// npc_1 is taken out of the center before being placed on the right. Without this, a
			// center figure would stay on screen next to the two side figures.
			gameManager.Event_Dialog_Character(1, gameManager.npc_1.image_1, "center", 0);
			gameManager.Event_Dialog_Character(1, gameManager.npc_1.image_1, "right", 1);
			gameManager.Event_Dialog_Character(2, gameManager.npc_8.image_1, "left", 1);
			gameManager.DialogTalker_Text.text = gameManager.npc_8.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_8.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4828]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 17:
			gameManager.DialogTalker_Text.text = string.Format ("{0}{1}{2}", "[969696]", gameManager.gamedata.UserName, "[-]");
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4829]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 18:
			gameManager.DialogPrint (gameManager.TextData [4830]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 19:
			gameManager.DialogTalker_Text.text = gameManager.npc_8.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_8.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4831]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 20:
			// npc_1 is already on the right from step 16, so only the talker and portrait change
			// when speakers alternate.
			gameManager.DialogTalker_Text.text = gameManager.npc_1.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_1.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4832]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 21:
			gameManager.DialogTalker_Text.text = gameManager.npc_8.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_8.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4833]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 22:
			gameManager.DialogTalker_Text.text = string.Format ("{0}{1}{2}", "[969696]", gameManager.gamedata.UserName, "[-]");
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4834]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		
		case 23:
				//종료
				if(bgm_on==1)
				{
					gameManager.BGM_Opt();            	
					bgm_on=0;
				}
				gameManager.BGM_Select(1);
                
				// The close mirrors scene one, but it sets eventStep to 3 so the next normal run
				// plays scene three.
				gameManager.Event_Dialog (0);
				if(gameManager.StoryModeNum==0)
				{
					// The progress is saved at once, so scene three follows even after a reload.
					gameManager.company[11].eventStep=3;
					
					gameManager.SaveData();
				}
				else
				{
					gameManager.StoryModeNum=0;
					
				}

                break;
        
      }
      break;
	case 3:
		// In scene three, step n prints TextData[4834 + n] for n from 1 to 21, so step 21 prints
		// 4855. The close is at step 22.
		switch (gameManager.DialogIndex) {
		case 1:
			// 변수 설정
				if(gameManager.BGM_Option==0)
				{
					bgm_on=1;
					gameManager.BGM_Opt();
				}
			
			gameManager.BGM_Select(2);
			gameManager.Situation_BG.alpha = 0f;
			gameManager.Character_Center.alpha = 0f;
			gameManager.Character_Left.alpha = 0f;
			gameManager.Character_Right.alpha = 0f;
			// Unlike scenes one and two, this scene opens with a background, an npc_12 figure and
			// npc_12 as talker, so its first line is spoken rather than narrated.
			gameManager.Event_Dialog_Character(0, "Situation_Office_2", "bg", 1);
			
			gameManager.DialogTalker_Text.text = gameManager.npc_12.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_12.imagePortrait);
			gameManager.Event_Dialog_Character(1, gameManager.npc_12.image_1, "center", 1);
			gameManager.DialogPrint (gameManager.TextData [4835]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 2:
			gameManager.DialogTalker_Text.text = string.Format ("{0}{1}{2}", "[969696]", gameManager.gamedata.UserName, "[-]");
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4836]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 3:
			gameManager.DialogTalker_Text.text = gameManager.npc_12.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_12.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4837]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 4:
			gameManager.DialogTalker_Text.text = string.Format ("{0}{1}{2}", "[969696]", gameManager.gamedata.UserName, "[-]");
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4838]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 5:
			gameManager.DialogTalker_Text.text = gameManager.npc_12.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_12.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4839]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 6:
			gameManager.DialogTalker_Text.text = string.Format ("{0}{1}{2}", "[969696]", gameManager.gamedata.UserName, "[-]");
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4840]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 7:
			gameManager.DialogPrint (gameManager.TextData [4841]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 8:
			gameManager.DialogTalker_Text.text = gameManager.npc_12.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_12.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4842]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 9:
			gameManager.DialogPrint (gameManager.TextData [4843]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 10:
			gameManager.DialogPrint (gameManager.TextData [4844]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 11:
			gameManager.DialogTalker_Text.text = string.Format ("{0}{1}{2}", "[969696]", gameManager.gamedata.UserName, "[-]");
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4845]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 12:
			gameManager.DialogPrint (gameManager.TextData [4846]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 13:
			gameManager.DialogPrint (gameManager.TextData [4847]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 14:
			gameManager.DialogTalker_Text.text = gameManager.npc_12.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_12.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4848]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 15:
			gameManager.DialogTalker_Text.text = string.Format ("{0}{1}{2}", "[969696]", gameManager.gamedata.UserName, "[-]");
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4849]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 16:
			gameManager.DialogTalker_Text.text = gameManager.npc_12.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_12.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4850]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 17:
			gameManager.DialogPrint (gameManager.TextData [4851]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 18:
			gameManager.DialogTalker_Text.text = string.Format ("{0}{1}{2}", "[969696]", gameManager.gamedata.UserName, "[-]");
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4852]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 19:
			
			// Continues the player line started in step 18, since no talker or portrait is set
			// here.
			gameManager.DialogPrint (gameManager.TextData [4853]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 20:
			gameManager.DialogTalker_Text.text = gameManager.npc_12.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_12.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4854]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 21:
			gameManager.DialogTalker_Text.text = string.Format ("{0}{1}{2}", "[969696]", gameManager.gamedata.UserName, "[-]");
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4855]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 22:
				//종료
				if(bgm_on==1)
				{
					gameManager.BGM_Opt();            	
					bgm_on=0;
				}
				// Only this scene's close clears the portrait before the dialogue view closes.
				gameManager.Event_Dialog_Port (0, string.Empty);
				gameManager.BGM_Select(1);
				gameManager.Event_Dialog (0);
				if(gameManager.StoryModeNum==0)
				{
					// Sets eventStep to 4 so the next normal run plays scene four.
					gameManager.company[11].eventStep=4;
					
					gameManager.SaveData();
				}
				else
				{
					gameManager.StoryModeNum=0;
					
				}

                break;
        
      }
      break;
	case 4:
		// In scene four, step n prints TextData[4855 + n] for n from 1 to 23, so step 23 prints
		// 4878. The close is at step 24.
		switch (gameManager.DialogIndex) {
		case 1:
			// 변수 설정
				if(gameManager.BGM_Option==0)
				{
					bgm_on=1;
					gameManager.BGM_Opt();
				}
			
			// Scene four plays track 3 for its whole length, with no change mid-scene.
			gameManager.BGM_Select(3);
			gameManager.Situation_BG.alpha = 0f;
			gameManager.Character_Center.alpha = 0f;
			gameManager.Character_Left.alpha = 0f;
			gameManager.Character_Right.alpha = 0f;
			gameManager.Event_Dialog_Character(0, "Situation_Office_2", "bg", 1);
			gameManager.Event_Dialog_Character(2, gameManager.npc_23.image_1, "center", 1);
			gameManager.DialogTalker_Text.text = gameManager.npc_23.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_23.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4856]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 2:
			gameManager.DialogTalker_Text.text = string.Format ("{0}{1}{2}", "[969696]", gameManager.gamedata.UserName, "[-]");
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4857]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;

		case 3:
			gameManager.DialogTalker_Text.text = gameManager.npc_23.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_23.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4858]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 4:
			gameManager.DialogPrint (gameManager.TextData [4859]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 5:
			// npc_23 moves from the center to the right, making room for npc_5 on the left. Step 5
			// takes it away before placing it again, so no figure is left in the center.
			gameManager.Event_Dialog_Character(2, gameManager.npc_23.image_1, "center", 0);
			
			gameManager.Event_Dialog_Character(2, gameManager.npc_23.image_1, "right", 1);
			gameManager.Event_Dialog_Character(2, gameManager.npc_5.image_1, "left", 1);
			gameManager.DialogTalker_Text.text =  gameManager.npc_5.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_5.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4860]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 6:
			// Steps 6 to 9 set no talker, so all four lines stay with npc_5 from step 5.
			gameManager.DialogPrint (gameManager.TextData [4861]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 7:
			gameManager.DialogPrint (gameManager.TextData [4862]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 8:
			gameManager.DialogPrint (gameManager.TextData [4863]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 9:
			gameManager.DialogPrint (gameManager.TextData [4864]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 10:
			gameManager.DialogTalker_Text.text = string.Format ("{0}{1}{2}", "[969696]", gameManager.gamedata.UserName, "[-]");
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4865]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 11:
			gameManager.DialogTalker_Text.text = gameManager.npc_23.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_23.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4866]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 12:
			gameManager.DialogPrint (gameManager.TextData [4867]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 13:
			gameManager.DialogPrint (gameManager.TextData [4868]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 14:
			gameManager.DialogPrint (gameManager.TextData [4869]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 15:
			gameManager.DialogTalker_Text.text = string.Format ("{0}{1}{2}", "[969696]", gameManager.gamedata.UserName, "[-]");
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4870]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 16:
			gameManager.DialogTalker_Text.text = gameManager.npc_23.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_23.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4871]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 17:
			gameManager.DialogTalker_Text.text = string.Format ("{0}{1}{2}", "[969696]", gameManager.gamedata.UserName, "[-]");
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4872]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;

		case 18:
			
			// From here each new speaker replaces the figure on one side. The old figure is taken
			// away with 0 and the new one is placed with 1 in that same position.
			gameManager.Event_Dialog_Character(2, gameManager.npc_5.image_1, "left", 0);
			gameManager.Event_Dialog_Character(2, gameManager.npc_28.image_1, "left", 1);
			gameManager.DialogTalker_Text.text =  gameManager.npc_28.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_28.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4873]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 19:
			// Replaces npc_23 on the right with npc_9, leaving npc_28 on the left from step 18.
			gameManager.Event_Dialog_Character(2, gameManager.npc_23.image_1, "right", 0);
			gameManager.Event_Dialog_Character(1, gameManager.npc_9.image_1, "right", 1);
			gameManager.DialogTalker_Text.text =  gameManager.npc_9.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_9.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4874]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 20:
			// Replaces npc_28 on the left with npc_13.
			gameManager.Event_Dialog_Character(2, gameManager.npc_28.image_1, "left", 0);
			gameManager.Event_Dialog_Character(1, gameManager.npc_13.image_1, "left", 1);
			gameManager.DialogTalker_Text.text =  gameManager.npc_13.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_13.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4875]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 21:
			// Replaces npc_9 on the right with npc_1.
			gameManager.Event_Dialog_Character(1, gameManager.npc_9.image_1, "right", 0);
			gameManager.Event_Dialog_Character(1, gameManager.npc_1.image_1, "right", 1);
			gameManager.DialogTalker_Text.text =  gameManager.npc_1.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_1.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4876]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 22:
			// Replaces npc_13 on the left with npc_8. The scene ends with npc_8 on the left and
			// npc_1 on the right.
			gameManager.Event_Dialog_Character(1, gameManager.npc_13.image_1, "left", 0);
			gameManager.Event_Dialog_Character(2, gameManager.npc_8.image_1, "left", 1);
			gameManager.DialogTalker_Text.text =  gameManager.npc_8.name;
			gameManager.Event_Dialog_Port (1, gameManager.npc_8.imagePortrait);
			gameManager.DialogPrint (gameManager.TextData [4877]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
		case 23:
			gameManager.DialogTalker_Text.text = string.Format ("{0}{1}{2}", "[969696]", gameManager.gamedata.UserName, "[-]");
			gameManager.Event_Dialog_Port (0, string.Empty);
			gameManager.DialogPrint (gameManager.TextData [4878]);
			gameManager.DialogIndex++;
			gameManager.Dialog_End ();
			break;
			
		// The close at step 24 comes one past the last printed line, 4878.
		case 24:
				//종료
				if(bgm_on==1)
				{
					gameManager.BGM_Opt();            	
					bgm_on=0;
				}
				gameManager.BGM_Select(1);
				gameManager.Event_Dialog (0);
				if(gameManager.StoryModeNum==0)
				{
					// eventStep 5 has no case in the outer switch, so later non-replay calls of
					// this method show nothing.
					gameManager.company[11].eventStep=5;
					// The opening flag is set first, so the list and map refresh calls that follow
					// already run with Illuminati[1] open.
					gameManager.Illuminati[1].Open=1;
					gameManager.IllumiList_Info();
					// The map shows its marker, as IllumiList_OpenBtn does.
					gameManager.IllumiWorldmap();
					gameManager.Illumi_AttackResult(1,0);
					
					gameManager.SaveData();
					// Besides SaveData, this close also asks Unity to write PlayerPrefs to disk
					// now. Only this scene's close makes this call.
					PlayerPrefs.Save();
				}
				else
				{
					// A replay of scene four sets no Illuminati state and saves nothing. It only
					// clears the replay number.
					gameManager.StoryModeNum=0;
					
				}

                break;
        
      }
      // Leaves the outer switch. Each call performs at most one step of one scene.
      break;
    }
	}
}
