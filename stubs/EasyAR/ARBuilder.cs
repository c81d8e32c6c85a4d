// Stand-in for the EasyAR SDK (EasyAR 1.x): ARBuilder, which starts EasyAR with a key and builds the scene's camera, tracker and augmenter.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace EasyAR
{
    public class ARBuilder
    {
        static readonly ARBuilder instance = new ARBuilder();
        public static ARBuilder Instance { get { return instance; } }

        public List<AugmenterBaseBehaviour> AugmenterBehaviours { get { return Object.FindObjectsOfType<AugmenterBaseBehaviour>().ToList(); } }
        public List<CameraDeviceBaseBehaviour> CameraDeviceBehaviours { get { return Object.FindObjectsOfType<CameraDeviceBaseBehaviour>().ToList(); } }

        /// <summary>Any key is accepted: the licence is not checked here.</summary>
        public bool InitializeEasyAR(string key) { return true; }

        /// <summary>Builds the scene's EasyAR behaviours. Those the scene lacks (camera device, image tracker, augmenter,
        /// render camera) are made on an "EasyAR_Startup" object, as the SDK's startup object would hold them.</summary>
        public bool EasyBuild()
        {
            GameObject root = null;
            Ensure<CameraDeviceBaseBehaviour, CameraDeviceBehaviour>("CameraDevice", ref root);
            Ensure<RenderCameraBaseBehaviour, RenderCameraBehaviour>("RenderCamera", ref root);
            Ensure<ImageTrackerBaseBehaviour, ImageTrackerBehaviour>("ImageTracker", ref root);
            Ensure<AugmenterBaseBehaviour, AugmenterBehaviour>("Augmenter", ref root);
            return true;
        }

        static void Ensure<TBase, T>(string name, ref GameObject root) where TBase : Object where T : Component
        {
            if (Object.FindObjectOfType<TBase>() != null) return;
            if (root == null) root = new GameObject("EasyAR_Startup");
            GameObject child = new GameObject(name);
            child.transform.parent = root.transform;
            child.AddComponent<T>();
        }
    }

    public static class Engine
    {
        /// <summary>Pauses the live trackers and cameras: nothing is found or lost until Resume.</summary>
        public static void Pause() { SetPaused(true); }
        public static void Resume() { SetPaused(false); }

        public static void OnApplicationQuit()
        {
            foreach (CameraDeviceBaseBehaviour c in Object.FindObjectsOfType<CameraDeviceBaseBehaviour>()) c.Close();
        }

        static void SetPaused(bool value)
        {
            foreach (ImageTrackerBaseBehaviour t in Object.FindObjectsOfType<ImageTrackerBaseBehaviour>()) t.paused = value;
        }
    }

    /// <summary>The sample's key holder: Initialize starts and builds EasyAR.</summary>
    public class EasyARBehaviour : MonoBehaviour
    {
        public string Key = "";

        public void Initialize()
        {
            ARBuilder.Instance.InitializeEasyAR(Key);
            ARBuilder.Instance.EasyBuild();
        }
    }
}
