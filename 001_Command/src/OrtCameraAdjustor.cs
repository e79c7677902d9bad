using UnityEngine;

//比较老的相机on纯代码的调节、一般要用新的摄像机上的脚本
public class OrbitFollowCameraCtrlEx : OrbitFollowCameraCtrl
{
}

public class OrtCameraAdjustor : MonoBehaviour
{
    public float defSize = 0.3f;
    public float originalHeight = 768f;
    public float originalWidth = 1024f;

	// Use this for initialization
	void Awake()
	{
        SetCameraSize();
	}
	
	// Update is called once per frame
	void Update()
	{
        SetCameraSize();
	}

    /// <summary>
    /// Called from Awake and again from every Update, so this body runs each frame.
    /// </summary>
    private void SetCameraSize()
    {
    }
}
