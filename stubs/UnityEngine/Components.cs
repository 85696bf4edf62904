// Stand-in of the Unity engine: camera, animator, audio and line renderer, and the UI (Text, Image,
// Button) with UnityEvent. Nothing is drawn or heard: their state is what a screen would show, and an
// AudioSource prints what it plays.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.Rendering;

namespace UnityEngine
{
    /// <summary>
    /// In this stub, main takes the first camera found whatever its tag, unlike Unity, which looks
    /// only at cameras tagged MainCamera.
    /// </summary>
    public class Camera : Behaviour
    {
        /// <summary>
        /// The projections always use perspective with this fixed 60° vertical view. There is no
        /// fieldOfView to change, and orthographicSize plays no part in them.
        /// </summary>
        const float HalfFieldOfView = (float)(30.0 * Math.PI / 180.0);

        public float orthographicSize = 5f;

        /// <summary>The first active camera of the scene.</summary>
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault();

        float PixelsPerUnitAtDepthOne => Screen.height / 2f / (float)Math.Tan(HalfFieldOfView);

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 view = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float scale = PixelsPerUnitAtDepthOne / view.z;
            return new Vector3(Screen.width / 2f + view.x * scale, Screen.height / 2f + view.y * scale, view.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            var view = new Vector3((position.x - Screen.width / 2f) / PixelsPerUnitAtDepthOne, (position.y - Screen.height / 2f) / PixelsPerUnitAtDepthOne, 1f);
            return new Ray(transform.position, transform.rotation * view);
        }
    }

    /// <summary>Keeps its parameters; with no state machine here, a state "is" the bool parameter of
    /// that name.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public float speed = 1f;

        public void SetBool(string name, bool value) => parameters[name] = value;

        /// <summary>
        /// In this stub a trigger stays true until it is overwritten, unlike Unity, which clears it
        /// once a transition consumes it.
        /// </summary>
        public void SetTrigger(string name) => parameters[name] = true;

        public void SetInteger(string name, int value) => parameters[name] = value;

        public bool GetBool(string name) => parameters.TryGetValue(name, out object value) && value is true;

        public int GetInteger(string name) => parameters.TryGetValue(name, out object value) && value is int number ? number : 0;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(this);

        /// <summary>Stand-in only: the parameters set so far, by name.</summary>
        public IReadOnlyDictionary<string, object> ParameterValues => parameters;
    }

    public struct AnimatorStateInfo
    {
        readonly Animator animator;

        internal AnimatorStateInfo(Animator animator)
        {
            this.animator = animator;
        }

        public bool IsName(string name) => animator.GetBool(name);
    }

    public sealed class AudioClip : Object
    {
        /// <summary>A blank clip: there are no sound files here.</summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public float volume = 1f;

        public float pitch = 1f;

        public bool loop;

        public void Play() => Console.WriteLine("AudioSource plays " + clip?.name + (loop ? " (loop)" : "") + " volume " + volume + " pitch " + pitch);

        public void PlayOneShot(AudioClip clip, float volumeScale) => Console.WriteLine("AudioSource plays " + clip?.name + " volume " + volumeScale * volume + " pitch " + pitch);
    }

    public class Material : Object
    {
    }

    public class Gradient
    {
    }

    public enum LineTextureMode
    {
        Stretch,
    }

    public enum LineAlignment
    {
        View,
    }

    public enum MotionVectorGenerationMode
    {
        Camera,
    }

    public enum TextAnchor
    {
        UpperLeft,
        MiddleCenter = 4,
    }

    public enum HorizontalWrapMode
    {
        Wrap,
        Overflow,
    }

    public enum VerticalWrapMode
    {
        Truncate,
        Overflow,
    }

    public enum FontStyle
    {
        Normal,
        Bold,
    }

    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[0];

        public bool enabled = true;

        public float startWidth = 1f;

        public float endWidth = 1f;

        public float widthMultiplier = 1f;

        public Color startColor;

        public Color endColor;

        public Gradient colorGradient = new Gradient();

        public bool useWorldSpace = true;

        public bool loop;

        public int numCornerVertices;

        public int numCapVertices;

        public LineTextureMode textureMode;

        public LineAlignment alignment;

        public ShadowCastingMode shadowCastingMode;

        public bool receiveShadows;

        public Material material;

        public Material sharedMaterial;

        public Material[] materials = new Material[0];

        public Material[] sharedMaterials = new Material[0];

        public int lightmapIndex = -1;

        public int realtimeLightmapIndex = -1;

        public Vector4 lightmapScaleOffset;

        public Vector4 realtimeLightmapScaleOffset;

        public MotionVectorGenerationMode motionVectorGenerationMode;

        public LightProbeUsage lightProbeUsage;

        public GameObject lightProbeProxyVolumeOverride;

        public Transform probeAnchor;

        public ReflectionProbeUsage reflectionProbeUsage;

        public string sortingLayerName = "Default";

        public int sortingLayerID;

        public int sortingOrder;

        public int positionCount
        {
            get => positions.Length;
            set => Array.Resize(ref positions, value);
        }

        public int GetPositions(Vector3[] into)
        {
            int count = Math.Min(into.Length, positions.Length);
            Array.Copy(positions, into, count);
            return count;
        }

        public void SetPositions(Vector3[] from) => Array.Copy(from, positions, Math.Min(from.Length, positions.Length));
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        Off,
    }

    public enum LightProbeUsage
    {
        Off,
    }

    public enum ReflectionProbeUsage
    {
        Off,
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke() => listeners.ToList().ForEach(call => call());
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class Text : Graphic
    {
        public string text = "";

        public TextAnchor alignment;

        public HorizontalWrapMode horizontalOverflow;

        public VerticalWrapMode verticalOverflow;

        public FontStyle fontStyle;
    }

    public class Image : Graphic
    {
        public float fillAmount = 1f;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public UnityEvent onClick { get; } = new UnityEvent();

        /// <summary>Stand-in only: the pointer's click, which reaches onClick only while the button is
        /// interactable and its GameObject active.</summary>
        public void Click()
        {
            if (interactable && enabled && gameObject.activeInHierarchy)
            {
                onClick.Invoke();
            }
        }
    }
}
