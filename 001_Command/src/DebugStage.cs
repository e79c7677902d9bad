/*
 * Draws a debug panel that lists every GameStage value as a toggle and loads a stage through
 * StageMgr when a non-current one is clicked. It remembers the last stage chosen, so that stage
 * can be entered again once or five times in a row.
 */
using System;
using UnityEngine;

public class DebugStage : MonoBehaviour { 
    public static bool isOpen = false;

    /// <summary>
    /// Set from StageMgr's current stage when the component is created, so the singleton must be
    /// usable by then.
    /// </summary>
    private GameStage lastEnterStage = Singleton<StageMgr>.Instance.GameScene;

    public void OnGUI() {
        if (!isOpen) {
            return;
        }
        Show_Open();
    }

    void Show_Open() {
        int posX = Screen.width - 150;
        int posY = 10;
        int width = 100;
        int height = 40 * Screen.height / 640;
        if (GUI.Button(new Rect(posX, posY, width, height), "Close")) {
            isOpen = false;
        }
        posY += height;

        // Reading the boxed enum values as int requires GameStage to have int as its underlying
        // type.
        foreach (int e in Enum.GetValues(typeof(GameStage))) {
            String enumName = Enum.GetName(typeof(GameStage), e);
            // The current stage is found by comparing enum names, not values.
            bool isCurrent = enumName.Equals(Singleton<StageMgr>.Instance.GameScene.ToString());

            posY += height;
            // Toggle returns true for the current stage on every call, so the !isCurrent check
            // limits loading to a click on a different stage.
            if (GUI.Toggle(new Rect(posX, posY, width, height), isCurrent, enumName) && !isCurrent) {
                lastEnterStage = (GameStage)Enum.Parse(typeof(GameStage), enumName);
                Singleton<StageMgr>.Instance.LoadStage(lastEnterStage, string.Empty, true);
            }
        }

        posY += height;
        GUI.Label(new Rect(posX, posY, width, height), "Current:" + Singleton<StageMgr>.Instance.GameScene);

        posY += height;
        GUI.Label(new Rect(posX, posY, width, height), "LastEnter:" + lastEnterStage);

        posY += height;
        if (GUI.Button(new Rect(posX, posY, width, height), "Enter:" + lastEnterStage)) {
            Singleton<StageMgr>.Instance.LoadStage(lastEnterStage, string.Empty, true);
        }

        posY += height;
        if (GUI.Button(new Rect(posX, posY, width, height), "Enter5Times")) {
            // Calls LoadStage five times within one GUI call, passing false as the third argument,
            // where the single-entry buttons pass true.
            for (int i = 1; i <= 5; i++) {
                Singleton<StageMgr>.Instance.LoadStage(lastEnterStage, string.Empty, false);
            }
        }
    }
}
