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
        public enum Axis { Horizontal, Vertical }
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f), anchorMax = new Vector2(0.5f, 0.5f), pivot = new Vector2(0.5f, 0.5f);
        public Vector2 anchoredPosition { get => localPos; set => localPos = new Vector3(value.x, value.y, localPos.z); }
        public Rect rect => new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y);
        public void SetSizeWithCurrentAnchors(Axis axis, float size) { if (axis == Axis.Horizontal) sizeDelta.x = size; else sizeDelta.y = size; }
        public void ForceUpdateRectTransforms() { }
        internal void CopyRect(RectTransform o) { sizeDelta = o.sizeDelta; anchorMin = o.anchorMin; anchorMax = o.anchorMax; pivot = o.pivot; }
        internal override void CopyFrom(Transform old) { base.CopyFrom(old); if (old is RectTransform r) CopyRect(r); }
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    [RequireComponent(typeof(RectTransform))]
    public class Canvas : Behaviour
    {
        public RenderMode renderMode = RenderMode.WorldSpace;
        public Camera worldCamera;
        public int sortingOrder;
    }

    [RequireComponent(typeof(RectTransform))]
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true, blocksRaycasts = true, ignoreParentGroups;
    }
}

namespace UnityEngine.EventSystems
{
    public enum PointerEventDataButton { Left, Right, Middle }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData e); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData e); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData e); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData e); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData e); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData e); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData e); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData e); }

    public class BaseEventData { public bool used; public void Use() => used = true; }

    public struct RaycastResult { public GameObject gameObject; public Vector3 worldPosition; }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left, Right, Middle }
        public Vector2 position, delta, pressPosition;
        public InputButton button;
        public int pointerId = -1, clickCount;
        public GameObject pointerPress, pointerDrag, pointerEnter;
        public RaycastResult pointerCurrentRaycast, pointerPressRaycast;
        public bool dragging;
    }

    public class UIBehaviour : MonoBehaviour
    {
        public bool IsActive() => isActiveAndEnabled;
    }

    /// <summary>
    /// Sends pointer events to handlers. The start says which object the pointer is on (stand-in),
    /// since nothing is drawn to hit-test against.
    /// </summary>
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }
        public GameObject currentSelectedGameObject { get; private set; }
        static GameObject pointerTarget;
        static readonly List<Action> pending = new List<Action>();

        internal override void EngineEnable() { current = this; }
        internal override void EngineDisable() { if (current == this) current = null; }
        public void SetSelectedGameObject(GameObject go) => currentSelectedGameObject = go;

        /// <summary>True while the pointer is on an object of a UI canvas.</summary>
        public bool IsPointerOverGameObject() => pointerTarget != null && pointerTarget.transform is RectTransform;
        public bool IsPointerOverGameObject(int id) => IsPointerOverGameObject();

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

        /// <summary>Whether UI input reaches the object: active, and no CanvasGroup above it blocks it.</summary>
        public static bool Reachable(GameObject go)
        {
            if (go == null || !go.activeInHierarchy) return false;
            for (var t = go.transform; t != null; t = t.parent)
            {
                var g = t.GetComponent<CanvasGroup>();
                if (g != null && g.enabled && (!g.interactable || !g.blocksRaycasts)) return false;
                if (g != null && g.ignoreParentGroups) break;
            }
            return true;
        }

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

    public class BaseRaycaster : UIBehaviour { }
    public class PhysicsRaycaster : BaseRaycaster { }
    public class Physics2DRaycaster : BaseRaycaster { }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public Material material;
        public RectTransform rectTransform => (RectTransform)transform;
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { color.a = alpha; }
        public void SetAllDirty() { }
    }

    public class MaskableGraphic : Graphic { public bool maskable = true; }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
        public Sprite sprite;
        public Sprite overrideSprite { get => sprite; set => sprite = value; }
        public Type type;
        public FillMethod fillMethod = FillMethod.Radial360;
        public float fillAmount = 1f;
        public int fillOrigin;
        public bool fillClockwise = true, preserveAspect;
        public void SetNativeSize() { }
    }

    public class Text : MaskableGraphic
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
        public Graphic targetGraphic;
        public Image image { get => targetGraphic as Image ?? GetComponent<Image>(); set => targetGraphic = value; }
        public bool IsInteractable() => interactable;
        public void Select() => EventSystem.current?.SetSelectedGameObject(gameObject);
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
    public class ScrollRect : UIBehaviour
    {
        public RectTransform content, viewport;
        public float verticalNormalizedPosition = 1f, horizontalNormalizedPosition;
        public bool vertical = true, horizontal;
    }

    [RequireComponent(typeof(RectTransform))]
    public class LayoutGroup : UIBehaviour { public float spacing; }
    public class HorizontalOrVerticalLayoutGroup : LayoutGroup { }
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class GridLayoutGroup : LayoutGroup { }
    public class ContentSizeFitter : UIBehaviour { }
    public static class LayoutRebuilder { public static void ForceRebuildLayoutImmediate(RectTransform r) { } }
}
