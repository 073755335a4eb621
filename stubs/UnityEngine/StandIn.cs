// Stand-in for the Unity engine: the driver (not Unity API) that the example and the tests use in place of the Unity player.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class StandIn
    {
        static string s_PlayerPrefsPath;
        static List<Action> s_NextFrame = new List<Action>();

        // A scene is the action that places its objects and components (Awake/OnEnable follow when it returns).
        public static void RegisterScene(string name, Action build) { Engine.s_Scenes[name] = build; }

        // Loads at once: destroys every object not kept by DontDestroyOnLoad, then runs the scene's build.
        public static void LoadScene(string name) { Engine.LoadSceneNow(name); }

        // One frame: time advances, stand-ins' answers, FrameStart, Start, Update, coroutines, LateUpdate, (OnGUI), FrameEnd, destroys, pending scene load.
        public static void Step(float deltaTime = 1f / 30f) { Engine.Step(deltaTime); }

        public static void Run(int frames, float deltaTime = 1f / 30f)
        {
            for (int i = 0; i < frames; i++) Engine.Step(deltaTime);
        }

        // A prefab template made in code, as a prefab file gives one: outside the scene (no Find sees it, scene loads keep it,
        // its scripts never run); build adds its components and children, then its fields get the placeholders. Instantiate copies are live.
        public static GameObject Prefab(string name, Action<GameObject> build = null)
        {
            Engine.s_AssetDepth++;
            try
            {
                var root = new GameObject(name);
                build?.Invoke(root);
                foreach (GameObject go in new List<GameObject>(root.transform.Tree()))
                    foreach (Component c in go.m_Components.ToArray()) Engine.Fill(c);
                return root;
            }
            finally { Engine.s_AssetDepth--; }
        }

        // Destroys every object, clears pending loads, pending answers and loaded resources, puts time back to 0, then fires Resetting.
        public static void Reset()
        {
            Engine.Reset();
            s_NextFrame.Clear();
            Resources.Clear();
            PlayerPrefs.Unload();
            Input.mousePosition = Vector3.zero;
            Debug.unityLogger = new Logger();
            Screen.SetResolution(1280, 720, true);
            Application.targetFrameRate = -1;
            QualitySettings.vSyncCount = 1;
            GUI.skin = new GUISkin();
            Resetting?.Invoke();
        }

        // File of PlayerPrefs: STANDIN_PLAYERPREFS, else ~/.local/share/standin/PlayerPrefs.json.
        public static string PlayerPrefsPath
        {
            get
            {
                if (s_PlayerPrefsPath == null)
                {
                    string env = Environment.GetEnvironmentVariable("STANDIN_PLAYERPREFS");
                    s_PlayerPrefsPath = !string.IsNullOrEmpty(env) ? env
                        : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "standin", "PlayerPrefs.json");
                }
                return s_PlayerPrefsPath;
            }
            set { s_PlayerPrefsPath = value; PlayerPrefs.Unload(); }
        }

        public static event Action FrameStart;
        public static event Action FrameEnd;
        public static event Action Resetting;

        // What a stand-in service (the Photon server, the app store) answers runs at the start of the next frame;
        // an exception in it is printed and the frame goes on.
        internal static void NextFrame(Action answer) { s_NextFrame.Add(answer); }

        internal static void RaiseFrameStart()
        {
            List<Action> due = s_NextFrame;
            s_NextFrame = new List<Action>();
            foreach (Action answer in due)
            {
                try { answer(); }
                catch (Exception e) { Console.Error.WriteLine("Exception in a stand-in's answer: " + e); }
            }
            FrameStart?.Invoke();
        }
        internal static void RaiseFrameEnd() { FrameEnd?.Invoke(); }
    }
}
