/*
 * Shows a guide overlay made of copies of widgets taken from another window. Each guide ID gets
 * its own group under this window, which is built once and cached in guideMap. Each copy is
 * stripped down to its Transform and UIWidget components and given a NormalFollowObject pointed at
 * its original. Opening a guide activates only that guide's group, and the first background click
 * sends the guide-close message and closes the window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuideWindow : BaseWindowWrapper<GuideWindow>
{
    Dictionary<int, GameObject> guideMap = new Dictionary<int, GameObject>();
    UIEventTrigger bgEvent;
    RefGuide guide;
    int clickCount = 0;
    protected override void OnInitUIControlLogic()
    {
        base.OnInitUIControlLogic();
        bgEvent = uiPrefab.GetChildControl<Transform>("Container_Clone").gameObject.AddMissingComponent<UIEventTrigger>();
        EventDelegate.Add(bgEvent.onClick, () => { ClickBg(); });
    }
    /// <summary>
    /// 点击空白关闭
    /// </summary>
    void ClickBg()
    {
        // OpenGuide resets clickCount, so the first click already reaches the limit.
        clickCount++;
        if (clickCount >= 1)
        {
            WinMsg.SendMsg(WinMsgType.WinSendGuideClose, guide.ID);
            DoClose();
        }
    }
    public void OpenGuide(RefGuide _guide)
    {
        // The group is also rebuilt when the cached object has been destroyed, since a destroyed
        // GameObject compares equal to null.
        if (!guideMap.ContainsKey(_guide.ID) || guideMap[_guide.ID] == null)
        {
            //获取跳转的窗口
            BaseWindow bw = WindowManager.Instance.GetWindow(_guide.ClickWindow);
            //查找引导组
            Transform groupTrans = uiPrefab.GetChildControl<Transform>(_guide.GroupConditionValue);
            // When the prefab has no child at that path, a new child is created and named after
            // it.
            if (groupTrans == null)
            {
                groupTrans = NGUITools.AddChild(uiPrefab.gameObject).transform;
                groupTrans.name = _guide.GroupConditionValue;

            }
            //缓存引导目标
            guideMap[_guide.ID] = groupTrans.gameObject;
            // ClickWidget holds ';'-separated child paths in the target window; empty entries are
            // dropped.
            var clicks = _guide.ClickWidget.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < clicks.Length; i++)
            {
                GameObject targetGo = bw.uiWindow.gameObject.GetChildControl<Transform>(clicks[i]).gameObject;
                GameObject cloneGo = NGUITools.AddChild(groupTrans.gameObject, targetGo);

                List<Component> components = new List<Component>();
                components.AddRange(cloneGo.GetComponents<Component>());//移除自身
                components.AddRange(cloneGo.GetComponentsInChildren<Component>());//移除子 
                // Every component other than a widget or a Transform is destroyed, on the copy and
                // its children.
                for (int j = 0; j < components.Count; j++)
                {
                    if (!(components[j] is UIWidget) && !(components[j] is Transform))
                    {
                        components[j].DestroyImmediate();
                    }
                }
                var nfo = cloneGo.AddMissingComponent<NormalFollowObject>();
                nfo.SetFollowObject(targetGo);

            }
        }
        // Only the current guide's group stays active.
        foreach (var item in guideMap)
        {
            item.Value.SetActive(item.Key == _guide.ID);
        }
        guide = _guide;
        clickCount = 0;
        DoOpen();
    }

}
