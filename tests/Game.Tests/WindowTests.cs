using UnityEngine;
using Xunit;

/// <summary>
/// A window opened through its BaseWindowWrapper loads its layout (Resources/UIPrefab/Win_X),
/// finds its widgets by path, and a click on its button runs the handler the window set.
/// </summary>
public class WindowTests
{
    static void Frames(int n)
    {
        for (int i = 0; i < n; i++) Engine.Step(0.1f);
    }

    static void EnsureWindowManager()
    {
        // The interface root the launch makes; a test that ran the launch already has it.
        if (WindowManager.Instance != null) return;
        Object.Instantiate(Resources.Load("engine/launch/UI Root")).name = "UI Root";
    }

    [Fact]
    public void OpenedWindowLoadsItsLayoutAndItsButtonRunsTheWindowsHandler()
    {
        EnsureWindowManager();

        BaseWindowWrapper<ElementRuleWindow>.Open();
        Frames(5);

        ElementRuleWindow window = BaseWindowWrapper<ElementRuleWindow>.instance;
        Assert.True(window.hasOpen);
        GameObject prefab = GameObject.Find("UI Root/ElementRuleWindow");
        Assert.NotNull(prefab);
        Assert.True(prefab.activeSelf);
        Assert.Same(prefab.GetComponent<BaseWindowInfo>(), window.uiWindow);

        // The window set Btn_Out to close it.
        Assert.True(UICamera.Click("UI Root/ElementRuleWindow/Btn_Out"));
        Frames(5);

        Assert.False(window.hasOpen);
        Assert.False(prefab.activeSelf);
    }
}
