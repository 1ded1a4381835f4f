/*
 * Drives company storylines by setting a company's MAPer to 100, running frames until a chapter's
 * dialogue opens, and tapping through it with Dialog_Touch messages. Each closed chapter raises
 * eventStep, saves it to the CompanyData preference and restores TimeScaleFactor from 0 to 1.
 * Further tests cover replaying a chapter from the story mode book, turning its pages, restoring
 * the music and ignoring taps past a storyline's end.
 */
using Newtonsoft.Json;
using UnityEngine;
using Xunit;

public class StoryTests
{
	private static void Touch(GameManager gameManager)
	{
		// Dialog_Touch is reached by name through SendMessage, with no argument.
		gameManager.gameObject.SendMessage("Dialog_Touch", null);
	}

	/// <summary>Taps until the dialogue closes; the number of taps.</summary>
	private static int TouchToEnd(GameManager gameManager)
	{
		// Taps are capped at 100, so a dialogue that never closes ends the loop and fails the
		// count assertion instead of hanging the run.
		int taps = 0;
		while (gameManager.Dialog_Panel.activeSelf && taps < 100)
		{
			Touch(gameManager);
			taps++;
		}
		return taps;
	}

	private static string Line(GameManager gameManager)
	{
		return TestGame.Label(gameManager, "Dialog_Panel/Dialog_Label");
	}

	private static int SavedStep(int companyNum)
	{
		// This reads the saved JSON array rather than the live company, so it shows what the last
		// save wrote.
		return JsonConvert.DeserializeObject<CompanyData[]>(PlayerPrefs.GetString("CompanyData"))[companyNum].eventStep;
	}

	[Theory]
	[InlineData(11, 4773, "", "", new[] { 40, 22, 21, 23 })]
	[InlineData(12, 4953, "최만석", "charFace_5", new[] { 21, 11, 23, 23 })]
	public void StorylinePlaysItsFourChaptersAndSavesEach(int companyNum, int firstLine, string talker, string portrait, int[] taps)
	{
		GameManager gameManager = TestGame.NewGame();
		// With MAPer at 100, one day's frames start chapter 1 and set eventStep to 1.
		gameManager.company[companyNum].MAPer = 100;

		Host.RunFrames(gameManager, 1f);

		Assert.Equal(1, gameManager.company[companyNum].eventStep);
		Assert.True(gameManager.Dialog_Panel.activeSelf);
		Assert.Equal(0f, gameManager.TimeScaleFactor);
		Assert.Equal("#" + firstLine, Line(gameManager));
		Assert.Equal(talker, gameManager.DialogTalker_Text.text);
		Assert.Equal(portrait != "", Host.Find(gameManager, "Dialog_Panel/Portrait").activeSelf);
		Assert.Equal(portrait, Host.Find(gameManager, "Dialog_Panel/Portrait").GetComponent<UISprite>().spriteName);
		// DialogIndex already points past the first shown line.
		Assert.Equal(2, gameManager.DialogIndex);
		Touch(gameManager);
		Assert.Equal("#" + (firstLine + 1), Line(gameManager));

		for (int chapter = 1; chapter <= 4; chapter++)
		{
			if (chapter > 1)
			{
				Host.RunFrames(gameManager, 1f);
				Assert.True(gameManager.Dialog_Panel.activeSelf);
			}
			// Chapter 1 already used one tap on the line above, so company 11 expects 40 - 1 = 39
			// taps here.
			Assert.Equal(taps[chapter - 1] - (chapter == 1 ? 1 : 0), TouchToEnd(gameManager));
			Assert.Equal(1f, gameManager.TimeScaleFactor);
			Assert.Equal(chapter + 1, gameManager.company[companyNum].eventStep);
			Assert.Equal(chapter + 1, SavedStep(companyNum));
			if (companyNum == 12)
			{
				// For company 12, npc_29's eventStep moves in step with the company's.
				Assert.Equal(chapter + 1, gameManager.npc_29.eventStep);
			}
		}

		if (companyNum == 11)
		{
			Assert.Equal(1, gameManager.Illuminati[1].Open);
			Assert.False(Host.Find(gameManager, "IllumiListTab_Panel/IllumiListBox_1/IllumiLock").activeSelf);
		}
		else
		{
			Assert.Equal(100, gameManager.npc_29.feeling);
		}
		// Progress must survive a save and a fresh start.
		gameManager = TestGame.Reload(gameManager);
		Assert.Equal(5, gameManager.company[companyNum].eventStep);
	}

	[Fact]
	public void StoryModeReplaysAChapterAndKeepsTheSavedProgress()
	{
		GameManager gameManager = TestGame.NewGame();
		gameManager.company[12].MAPer = 100;
		// Company and npc_29 are staged at chapter 3 and saved, so a replay can be checked against
		// this saved state.
		gameManager.company[12].eventStep = 3;
		gameManager.npc_29.eventStep = 3;
		gameManager.SaveData();
		gameManager.StoryMode_Open();

		// The button object is the message argument; this one opens chapter 4 at line #5008.
		gameManager.gameObject.SendMessage("StoryMode_Select", Host.Find(gameManager, "StoryMode_Panel/Page_1/StoryMode_12_4"));

		Assert.False(gameManager.StoryMode_Panel.activeSelf);
		Assert.True(gameManager.Dialog_Panel.activeSelf);
		Assert.Equal(4, gameManager.StoryModeNum);
		Assert.Equal("#5008", Line(gameManager));
		Assert.Equal(23, TouchToEnd(gameManager));
		// After a replay StoryModeNum is back to 0, and neither live nor saved progress nor
		// npc_29's feeling changes.
		Assert.Equal(0, gameManager.StoryModeNum);
		Assert.Equal(3, gameManager.company[12].eventStep);
		Assert.Equal(3, gameManager.npc_29.eventStep);
		Assert.Equal(0, gameManager.npc_29.feeling);
		Assert.Equal(3, SavedStep(12));

		// The next day plays the chapter that is due, not the replayed one.
		Host.RunFrames(gameManager, 1f);
		Assert.Equal("#4985", Line(gameManager));
	}

	[Fact]
	public void StoryModeBookTurnsOnePageAtATime()
	{
		GameManager gameManager = TestGame.NewGame();
		gameManager.StoryMode_Open();
		AssertPage(gameManager, 1);
		for (int page = 2; page <= 5; page++)
		{
			gameManager.StoryMode_Right_Page();
			AssertPage(gameManager, page);
		}
		// Turning right from page 5 and left from page 1 stays put.
		gameManager.StoryMode_Right_Page();
		AssertPage(gameManager, 5);
		gameManager.StoryMode_Left_Page();
		AssertPage(gameManager, 4);

		// StoryMode_Open toggles the book, and reopening always starts on page 1.
		gameManager.StoryMode_Open();
		Assert.False(gameManager.StoryMode_Panel.activeSelf);
		gameManager.StoryMode_Open();
		AssertPage(gameManager, 1);
		gameManager.StoryMode_Left_Page();
		AssertPage(gameManager, 1);
	}

	private static void AssertPage(GameManager gameManager, int page)
	{
		Assert.True(gameManager.StoryMode_Panel.activeSelf);
		for (int i = 1; i <= 5; i++)
		{
			Assert.Equal(i == page, Host.Find(gameManager, "StoryMode_Panel/Page_" + i).activeSelf);
		}
		// Left_Button is hidden on page 1, and Right_Button on page 5.
		Assert.Equal(page > 1, Host.Find(gameManager, "StoryMode_Panel/PageSelect/Left_Button").activeSelf);
		Assert.Equal(page < 5, Host.Find(gameManager, "StoryMode_Panel/PageSelect/Right_Button").activeSelf);
		Assert.Equal(page.ToString(), TestGame.Label(gameManager, "StoryMode_Panel/PageSelect/PageNum_Label"));
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void ChapterRestoresThePlayersMusic(int bgmOption)
	{
		GameManager gameManager = TestGame.NewGame();
		if (bgmOption == 0)
		{
			// One BGM_Opt call turns the option from 1 to 0, muting the music.
			gameManager.BGM_Opt();
		}
		gameManager.company[12].MAPer = 100;

		Host.RunFrames(gameManager, 1f);

		// During a chapter the option is forced to 1 with clip 4. On close, the player's option
		// and clip 1 return.
		Assert.Equal(1, gameManager.BGM_Option);
		Assert.False(gameManager.BGM.mute);
		Assert.Same(gameManager.BGMClip[4], gameManager.BGM.clip);
		TouchToEnd(gameManager);
		Assert.Equal(bgmOption, gameManager.BGM_Option);
		Assert.Equal(bgmOption == 0, gameManager.BGM.mute);
		Assert.Same(gameManager.BGMClip[1], gameManager.BGM.clip);
	}

	[Fact]
	public void AStepPastTheEndDoesNothing()
	{
		GameManager gameManager = TestGame.NewGame();
		gameManager.company[12].MAPer = 100;
		gameManager.company[12].eventStep = 3;
		Host.RunFrames(gameManager, 1f);
		TouchToEnd(gameManager);

		// A tap after chapter 3 closed does not reach chapter 4's closing step.
		Touch(gameManager);
		Assert.Equal(4, gameManager.company[12].eventStep);
		Assert.Equal(0, gameManager.npc_29.feeling);

		// A finished storyline starts no chapter, and a tap on it plays nothing.
		gameManager.company[12].eventStep = 5;
		Host.RunFrames(gameManager, 1f);
		Assert.False(gameManager.Dialog_Panel.activeSelf);
		// A finished storyline's dialogue is opened by hand. The tap must leave DialogIndex, the
		// line and the panel as they are.
		gameManager.Event_Dialog(1);
		gameManager.DialogIndex = 1;
		Touch(gameManager);
		Assert.Equal(1, gameManager.DialogIndex);
		Assert.Equal("#5007", Line(gameManager));
		Assert.True(gameManager.Dialog_Panel.activeSelf);
	}
}
