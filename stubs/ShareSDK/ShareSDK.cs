// Stand-in for ShareSDK (cn.sharesdk.unity3d, v2 API): the share service is not rebuilt; each share is answered through the caller's callback.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public static class ShareSDK
    {
        static string callbackObjectName;
        static ShareSDKAnswers answers;

        public static void setCallbackObjectName(string objectName) { callbackObjectName = objectName; }

        /// <summary>Stand-in only (not part of the SDK): whether the platform answers shares; when false, a share is
        /// left unanswered, as when the platform's app never comes back.</summary>
        public static bool StandInAnswers = true;

        public static void open(string appKey) { }

        /// <summary>
        /// Answers on the next frame, as the service answers later (ShareGame starts its timeout after
        /// this call returns): Success when content["image"] names a file that exists, otherwise Fail
        /// with an error table holding "error_code" and "error_msg".
        /// </summary>
        public static void shareContent(PlatformType type, Hashtable content, ShareResultEvent resultHandler)
        {
            if (!StandInAnswers) return;
            if (answers == null)
            {
                GameObject go = new GameObject("ShareSDK");
                UnityEngine.Object.DontDestroyOnLoad(go);
                answers = go.AddComponent<ShareSDKAnswers>();
            }
            string image = content == null ? null : content["image"] as string;
            bool shared = !string.IsNullOrEmpty(image) && System.IO.File.Exists(image);
            Hashtable error = new Hashtable();
            if (!shared)
            {
                error["error_code"] = "-1";
                error["error_msg"] = "no image file to share";
            }
            ResponseState state = shared ? ResponseState.Success : ResponseState.Fail;
            Hashtable info = content == null ? new Hashtable() : (Hashtable)content.Clone();
            answers.pending.Add(() => { if (resultHandler != null) resultHandler(state, type, info, error, true); });
        }
    }

    /// <summary>The stand-in's own: delivers the pending answers on the frame after the share.</summary>
    internal class ShareSDKAnswers : MonoBehaviour
    {
        internal readonly List<System.Action> pending = new List<System.Action>();

        void Update()
        {
            var now = new List<System.Action>(pending);
            pending.Clear();
            foreach (System.Action answer in now)
            {
                try { answer(); }
                catch (System.Exception ex) { Debug.LogException(ex); }
            }
        }
    }
}
