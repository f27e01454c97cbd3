using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : EngineTest
{
    [Fact]
    public void StartMenuLoadsTheChoiceAndHelpAndQuits()
    {
        var menu = Make<start_button_manager>("Menu");
        menu.startgame();
        Assert.Equal("ChoosePlayer", Scene);
        menu.help();
        Assert.Equal("help", Scene);
        // Quitting is observed through Application.quitting. The handler is removed again because
        // the event is static and would outlast the test.
        bool quit = false;
        System.Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        menu.exitgame();
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void HelpPagesSwapTheTwoPages()
    {
        var pages = Make<return_uppage>("Pages");
        pages.g1 = Make("Page1");
        pages.g2 = Make("Page2", null, false);
        pages.downpage();
        Assert.Equal((false, true), (pages.g1.activeSelf, pages.g2.activeSelf));
        pages.uppage();
        Assert.Equal((true, false), (pages.g1.activeSelf, pages.g2.activeSelf));
    }

    [Fact]
    public void ReturnButtonsGoBackToTheMenu()
    {
        Make<return_button>("Back").returnstart();
        Assert.Equal("start", Scene);
        Make<UIMannger>("UI").returnstart();
        Assert.Equal("Start", Scene);
    }

    /// <summary>A character shown on the choice screen: its own sprite and two player markers.</summary>
    static GameObject Display(int n)
    {
        GameObject display = Make("Girl" + n, null, false);
        display.AddComponent<SpriteRenderer>();
        // The order matters: GetComponentsInChildren lists the display's own renderer first, so
        // index 1 is Player2Marker and index 2 is Player1Marker.
        Make<SpriteRenderer>("Player2Marker", display.transform).enabled = false;
        Make<SpriteRenderer>("Player1Marker", display.transform).enabled = false;
        return display;
    }

    static UI_button_manager Choice()
    {
        var choice = Make<UI_button_manager>("Choice");
        (choice.gameobject1, choice.gameobject2, choice.gameobject3, choice.gameobject4) = (Display(1), Display(2), Display(3), Display(4));
        (choice.b1, choice.b2, choice.b3, choice.b4) = (Make<Button>("b1").gameObject, Make<Button>("b2").gameObject, Make<Button>("b3").gameObject, Make<Button>("b4").gameObject);
        return choice;
    }

    [Fact]
    public void ButtonsPickPlayerOneThenPlayerTwoThenLoadTheMapChoice()
    {
        UI_button_manager choice = Choice();
        // The first pick belongs to player one. Girl 4 sets player1Choose to 4, disables b4's
        // Button, shows display 4 and lights its Player1Marker.
        choice.choose_girl4();
        Assert.False(choice.b4.GetComponent<Button>().enabled);
        Assert.True(choice.gameobject4.activeSelf);
        Assert.True(choice.gameobject4.GetComponentsInChildren<SpriteRenderer>()[2].enabled);
        Assert.Equal(4, GameData.player1Choose);
        // The second pick belongs to player two and lights Player2Marker instead.
        choice.choose_girl2();
        Assert.False(choice.b2.GetComponent<Button>().enabled);
        Assert.True(choice.gameobject2.GetComponentsInChildren<SpriteRenderer>()[1].enabled);
        Assert.False(choice.gameobject2.GetComponentsInChildren<SpriteRenderer>()[2].enabled);
        Assert.Equal(2, GameData.player2Choose);
        // The map choice loads on the 75th frame after the picks; the next test shows 25 frames
        // when player two picks girl 4.
        Engine.Step(74);
        Assert.Equal("Test", Scene);
        Engine.Step(1);
        Assert.Equal("ChooseMap", Scene);
    }

    [Fact]
    public void PlayerTwoPickingGirlFourLoadsTheMapChoiceAfterHalfASecond()
    {
        UI_button_manager choice = Choice();
        choice.choose_girl1();
        choice.choose_girl4();
        Assert.Equal((1, 4), (GameData.player1Choose, GameData.player2Choose));
        Engine.Step(24);
        Assert.Equal("Test", Scene);
        Engine.Step(1);
        Assert.Equal("ChooseMap", Scene);
    }

    [Fact]
    public void KeysMoveTheCursorWithinItsBoundsAndConfirm()
    {
        // From x 0 at choice 1, each D adds 180 to x and 1 to the choice. The three further taps
        // from choice 2 stop at 540 and 4, the right bound.
        GameData.player1Choose = 1;
        var cursor = Make<RectTransform>("Cursor");
        var arrow = Make<Animator>("Arrow", cursor.transform);
        var logic = cursor.gameObject.AddComponent<UI_position_logic>();
        logic.g2 = Make("Cursor2", null, false);
        logic.g2.AddComponent<RectTransform>();
        Tap(KeyCode.D);
        Assert.Equal((180f, 2), (cursor.anchoredPosition.x, GameData.player1Choose));
        for (int i = 0; i < 3; i++)
            Tap(KeyCode.D);
        Assert.Equal((540f, 4), (cursor.anchoredPosition.x, GameData.player1Choose));
        Tap(KeyCode.A);
        Assert.Equal((360f, 3), (cursor.anchoredPosition.x, GameData.player1Choose));
        // Return confirms: the arrow's Confirm flag is set and g2 shown. After that, A no longer
        // moves the cursor.
        Tap(KeyCode.Return);
        Assert.True(arrow.GetBool("Confirm"));
        Assert.True(logic.g2.activeSelf);
        Tap(KeyCode.A);
        Assert.Equal((360f, 3), (cursor.anchoredPosition.x, GameData.player1Choose));
    }

    [Fact]
    public void MapButtonsLoadTheirGames()
    {
        var maps = Make<Map_choose_logic>("Maps");
        maps.loadscense1();
        Assert.Equal("Game", Scene);
        maps.loadscense2();
        Assert.Equal("Game2", Scene);
        maps.loadscense3();
        Assert.Equal("Game3", Scene);
    }
}
