/*
 * Shows a main menu of three horizontally centred buttons. Start Game makes a notification call
 * and loads TrackSelection, How To Play does nothing, and Exit quits the application.
 */
using UnityEngine;
using NeocortexData;

public class Menu : MonoBehaviour
{

    const int noOfButtons = 3;
    Rect rectStartGame, rectHowTo, rectExit;
    bool boolshowGameButtons;

    float screenW, screenH, gapInButtons = 5;

    // Use this for initialization
    void Start()
    {

        screenW = Screen.width;
        screenH = Screen.height;

        float lBtnWidth = screenW * 0.25f;
        float lBtnHight = screenH * 0.125f;

        // The initial 5 becomes one fifth of the screen height and is used as the vertical step
        // between buttons, e.g. 160 on an 800-pixel screen, where buttons are 100 tall.
        gapInButtons = screenH / gapInButtons;

        float leftOffset = screenW / 2f - lBtnWidth / 2f;
        // Centres a block three buttons tall, e.g. 400 - 150 = 250 on an 800-pixel screen, though
        // the buttons are actually spaced by gapInButtons.
        float topOffet = screenH / 2f - (lBtnHight * noOfButtons) / 2f;

        rectStartGame = new Rect(leftOffset, topOffet, lBtnWidth, lBtnHight);
        rectHowTo = new Rect(leftOffset, topOffet + gapInButtons, lBtnWidth, lBtnHight);
        rectExit = new Rect(leftOffset, topOffet + gapInButtons * 2, lBtnWidth, lBtnHight);
        boolshowGameButtons = true;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnGUI()
    {
        if (boolshowGameButtons) //game is not started
        {
            if (GUI.Button(rectStartGame, "Start Game"))
            {
                Neocortex.onPlayingG(Neocortex.AdPlacement.NordaroAdsService_Center);
                Application.LoadLevel("TrackSelection");

            }
            if (GUI.Button(rectHowTo, "How To Play"))
            {

            }
            if (GUI.Button(rectExit, "Exit"))
            {
                Application.Quit();
            }
        }
    }
}
