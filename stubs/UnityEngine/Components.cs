// Stand-in for Unity's Animator (as the attack clip's clock), audio, renderers, the UI components
// (UnityEngine.UI) and the drag interfaces (UnityEngine.EventSystems).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// While the bool "Attack" is true, once per attackTime seconds it sends attackEvent (as an
    /// animation event would) and swings: its children's triggers may enter what they touch again.
    /// </summary>
    public class Animator : Behaviour
    {
        public float attackTime = 1;
        public string attackEvent;
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        float clock;

        public void SetBool(string name, bool value)
        {
            // Any name is stored here, unlike Unity, where setting a parameter the controller does
            // not define only logs a warning.
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }

        internal void Tick()
        {
            if (!GetBool("Attack"))
            {
                clock = 0;
                return;
            }
            clock += Time.deltaTime;
            if (clock < attackTime - 0.00001f)
            {
                return;
            }
            clock -= attackTime;
            if (attackEvent != null)
            {
                gameObject.SendMessage(attackEvent);
            }
            var triggers = new List<BoxCollider>();
            foreach (Transform child in transform)
            {
                triggers.AddRange(child.gameObject.components.OfType<BoxCollider>().Where(b => b.isTrigger));
            }
            Physics.Release(triggers);
        }
    }

    public class AudioClip : Object
    {
        public float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public AudioClip lastPlayed;
        float playedAt = float.NegativeInfinity;

        public bool isPlaying
        {
            get { return lastPlayed != null && Engine.realTime - playedAt < lastPlayed.length; }
        }

        public void PlayOneShot(AudioClip clip)
        {
            lastPlayed = clip;
            playedAt = Engine.realTime;
        }
    }

    public class Renderer : Component
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    /// <summary>
    /// A named blank placeholder for the game's art.
    /// </summary>
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    /// <summary>
    /// This Button has no onClick event and does nothing by itself, unlike Unity's Button, whose
    /// onClick runs its listeners when clicked.
    /// </summary>
    public class Button : Behaviour
    {
    }

    public class CanvasGroup : Component
    {
        public bool blocksRaycasts = true;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
    }

    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public interface IDropHandler
    {
        void OnDrop(PointerEventData eventData);
    }
}
