// Stand-in for the Google Play expansion-file (OBB) download progress that the Android SDK reports
// to CommSDK; there is no expansion download here.
public class ObbDownProgressInfo
{
}
