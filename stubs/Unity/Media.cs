// Stand-in for the Unity engine and for Unity Ads, not the engine: the animator, sound, rendering, UI,
// pointer events, the on-screen joystick and the ad service. Devices and renderers only hold what is set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo { }

    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    /// <summary>Parameters, and states named like a parameter that are entered when it is set.</summary>
    public class Animator : Behaviour
    {
        private Dictionary<string, bool> values = new Dictionary<string, bool>();
        private Dictionary<string, List<StateMachineBehaviour>> states = new Dictionary<string, List<StateMachineBehaviour>>();

        public bool GetBool(string name) => values.TryGetValue(name, out bool v) && v;

        public void SetBool(string name, bool value)
        {
            bool was = GetBool(name);
            values[name] = value;
            if (value && !was) Enter(name);
        }

        public void SetTrigger(string name)
        {
            values[name] = true;
            Enter(name);
        }

        public void ResetTrigger(string name) => values[name] = false;

        /// <summary>For the host: what the animator controller asset holds.</summary>
        public void AddBehaviour(string state, StateMachineBehaviour behaviour)
        {
            if (!states.ContainsKey(state)) states[state] = new List<StateMachineBehaviour>();
            states[state].Add(behaviour);
        }

        /// <summary>
        /// OnStateEnter and then OnStateExit run for each behaviour inside the SetBool or
        /// SetTrigger call. Unity calls them during its animator update, and calls OnStateExit only
        /// when a transition leaves the state.
        /// </summary>
        private void Enter(string state)
        {
            if (!states.TryGetValue(state, out List<StateMachineBehaviour> behaviours)) return;
            foreach (StateMachineBehaviour b in behaviours) b.OnStateEnter(this, new AnimatorStateInfo(), 0);
            foreach (StateMachineBehaviour b in behaviours) b.OnStateExit(this, new AnimatorStateInfo(), 0);
        }

        internal override Component Copy()
        {
            Animator copy = (Animator)base.Copy();
            copy.values = new Dictionary<string, bool>(values);
            return copy;
        }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Both bodies are empty, so no sound plays, unlike Unity.
        /// </summary>
        public void Play() { }
        public void PlayOneShot(AudioClip clip) { }
    }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Behaviour
    {
        public Material material = new Material();
    }

    public class SkinnedMeshRenderer : Renderer { }

    public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IDropHandler { void OnDrop(PointerEventData eventData); }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    /// <summary>Stand-in for the ad service: no ad is fetched; a shown ad is reported as watched to the end.</summary>
    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }

        /// <summary>For tests: what the next Show reports.</summary>
        public static ShowResult nextResult = ShowResult.Finished;

        public static void Initialize(string gameId) => isInitialized = true;
        /// <summary>
        /// Returns true for any placement once Initialize has run. The real service also waits for
        /// an ad to load.
        /// </summary>
        public static bool IsReady(string placementId) => isInitialized;
        public static void Show(string placementId) => Console.WriteLine("Ad " + placementId);

        /// <summary>
        /// The callback runs before Show returns. The real service reports only after the ad
        /// closes.
        /// </summary>
        public static void Show(string placementId, ShowOptions options)
        {
            Show(placementId);
            ShowResult result = nextResult;
            nextResult = ShowResult.Finished;
            options.resultCallback?.Invoke(result);
        }
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    /// <summary>The on-screen joystick's axes; the host sets them.</summary>
    public static class CrossPlatformInputManager
    {
        private static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0;
        public static void SetAxis(string name, float value) => axes[name] = value;
    }
}
