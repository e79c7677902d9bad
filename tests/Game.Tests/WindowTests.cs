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
        if (WindowManager.Instance != null) return;
        GameObject root = new GameObject("UIRoot");
        GameObject camera = new GameObject("Camera");
        camera.transform.parent = root.transform;
        camera.AddComponent<Camera>();
        root.AddComponent<WindowManager>();
    }

    [Fact]
    public void OpenedWindowLoadsItsLayoutAndItsButtonRunsTheWindowsHandler()
    {
        EnsureWindowManager();

        BaseWindowWrapper<ElementRuleWindow>.Open();
        Frames(5);

        ElementRuleWindow window = BaseWindowWrapper<ElementRuleWindow>.instance;
        Assert.True(window.hasOpen);
        GameObject prefab = GameObject.Find("UIRoot/ElementRuleWindow");
        Assert.NotNull(prefab);
        Assert.True(prefab.activeSelf);
        Assert.Same(prefab.GetComponent<BaseWindowInfo>(), window.uiWindow);

        // The window set Btn_Out to close it.
        Assert.True(UICamera.Click("UIRoot/ElementRuleWindow/Btn_Out"));
        Frames(5);

        Assert.False(window.hasOpen);
        Assert.False(prefab.activeSelf);
    }
}
