// Stand-in for the Unity engine (no registry serves it): rect transforms, canvases, the UI
// components and the EventSystem. Pointer events come from the start's typed commands.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 anchoredPosition { get => localPos; set => localPos = new Vector3(value.x, value.y, localPos.z); }
        internal void CopyRect(RectTransform o) { sizeDelta = o.sizeDelta; }
        internal override void CopyFrom(Transform old) { base.CopyFrom(old); if (old is RectTransform r) CopyRect(r); }
    }

    [RequireComponent(typeof(RectTransform))]
    public class Canvas : Behaviour { }

    [RequireComponent(typeof(RectTransform))]
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData e); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData e); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData e); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData e); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData e); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData e); }

    public struct RaycastResult { public GameObject gameObject; }

    public class PointerEventData
    {
        public Vector2 position, delta, pressPosition;
        public GameObject pointerPress, pointerDrag;
        public RaycastResult pointerCurrentRaycast;
        public bool dragging;
    }

    public class UIBehaviour : MonoBehaviour { }

    /// <summary>
    /// Sends pointer events to handlers. The start says which object the pointer is on (stand-in),
    /// since nothing is drawn to hit-test against.
    /// </summary>
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }
        static GameObject pointerTarget;
        static readonly List<Action> pending = new List<Action>();

        internal override void EngineEnable() { current = this; }
        internal override void EngineDisable() { if (current == this) current = null; }

        /// <summary>True while the pointer is on an object of a UI canvas.</summary>
        public bool IsPointerOverGameObject() => pointerTarget != null && pointerTarget.transform is RectTransform;

        /// <summary>Stand-in: the object under the pointer, or null for empty space.</summary>
        public static void SetPointerTarget(GameObject go) => pointerTarget = go;
        /// <summary>Stand-in: queues pointer work for the next frame's event step.</summary>
        public static void Queue(Action a) => pending.Add(a);
        internal static void DispatchPending()
        {
            var list = pending.ToList();
            pending.Clear();
            foreach (var a in list)
            {
                try { a(); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        /// <summary>Whether UI input reaches the object: it is active (nothing makes a CanvasGroup block input).</summary>
        public static bool Reachable(GameObject go) => go != null && go.activeInHierarchy;

        /// <summary>The object that takes a pointer event: the target or the nearest parent with a handler of the kind.</summary>
        public static GameObject Handler<T>(GameObject target) where T : IEventSystemHandler
        {
            for (var t = target?.transform; t != null; t = t.parent)
                if (t.gameObject.GetComponents<T>().Any(h => !(h is Behaviour b) || b.isActiveAndEnabled)) return t.gameObject;
            return null;
        }

        /// <summary>Calls every enabled handler of the kind on the object.</summary>
        public static bool Execute<T>(GameObject go, Action<T> call) where T : IEventSystemHandler
        {
            if (go == null) return false;
            bool any = false;
            foreach (var h in go.GetComponents<T>())
            {
                if (h is Behaviour b && !b.isActiveAndEnabled) continue;
                any = true;
                try { call(h); }
                catch (Exception e) { Debug.LogException(e); }
            }
            return any;
        }
    }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
        public int fillOrigin;
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
        public Graphic targetGraphic;
        public Image image => targetGraphic as Image ?? GetComponent<Image>();
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public void OnPointerClick(PointerEventData e)
        {
            if (!isActiveAndEnabled || !interactable) return;
            onClick.Invoke();
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour { }

    [RequireComponent(typeof(RectTransform))]
    public class VerticalLayoutGroup : UIBehaviour { }
}
