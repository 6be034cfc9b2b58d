// Stand-in for the Unity engine UI (UnityEngine.Events, UnityEngine.EventSystems, UnityEngine.UI): events and uGUI
// components that hold values only. Written from the callers in src/; not Unity's code.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase { }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { if (call != null) listeners.Add(call); }
        public void RemoveListener(UnityAction call) { listeners.Remove(call); }
        public void RemoveAllListeners() { listeners.Clear(); }
        public void Invoke() { foreach (var l in listeners.ToArray()) Engine.Safe(() => l()); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { if (call != null) listeners.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { listeners.Remove(call); }
        public void RemoveAllListeners() { listeners.Clear(); }
        public void Invoke(T0 arg0) { foreach (var l in listeners.ToArray()) Engine.Safe(() => l(arg0)); }
    }
}

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour { }
    public class EventSystem : UIBehaviour { }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        Color colorF = Color.white;
        Material mat;
        [NonSerialized] Material defaultMat;
        public Color color { get => colorF; set => colorF = value; }
        public virtual Material material { get => mat ?? (defaultMat ??= new Material { name = "Default UI Material" }); set => mat = value; }
        public bool raycastTarget { get; set; } = true;
    }

    public abstract class MaskableGraphic : Graphic
    {
        public bool maskable { get; set; } = true;
    }

    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public bool supportRichText { get; set; } = true;
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
        public Sprite overrideSprite { get => overrideF ?? sprite; set => overrideF = value; }
        Sprite overrideF;
        float fill = 1f;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
        public bool preserveAspect { get; set; }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
        public Rect uvRect { get; set; } = new Rect(0f, 0f, 1f, 1f);
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        float minF, maxF = 1f, valueF;
        /// <summary>
        /// Changing minValue or maxValue here re-clamps the value without raising onValueChanged,
        /// and setting wholeNumbers leaves the current value unrounded. In Unity, the setters for
        /// all three re-apply the value and raise the event when it changes.
        /// </summary>
        public float minValue { get => minF; set { minF = value; valueF = Clamp(valueF); } }
        public float maxValue { get => maxF; set { maxF = value; valueF = Clamp(valueF); } }
        public bool wholeNumbers { get; set; }
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        float Clamp(float v) { v = Math.Max(minF, Math.Min(maxF, v)); return wholeNumbers ? (float)Math.Round(v) : v; }
        public float value
        {
            get => valueF;
            set { float v = Clamp(value); if (v == valueF) return; valueF = v; onValueChanged.Invoke(v); }
        }
        public float normalizedValue { get => maxF == minF ? 0f : (valueF - minF) / (maxF - minF); set => this.value = minF + (maxF - minF) * value; }
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        bool on = true;
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
        public bool isOn { get => on; set { if (on == value) return; on = value; onValueChanged.Invoke(value); } }
    }
}
