// Stand-in for the Android camera plug-in the code calls as EasyAR.AndroidCameraApi (the phone's Java side, not the EasyAR SDK): calls are accepted and do nothing.
namespace EasyAR
{
    public static class AndroidCameraApi
    {
        public static void startScan() { }
    }
}
