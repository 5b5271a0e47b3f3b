// Stand-in for UnityEngine.UI: the widgets keep their state; a tap reaches them through Engine.Click and Engine.Hold.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = new Color(1, 1, 1);
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public Sprite overrideSprite;
        public bool preserveAspect;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    [Serializable]
    public struct ColorBlock
    {
        public Color normalColor, highlightedColor, pressedColor, disabledColor;
    }

    [Serializable]
    public struct Navigation
    {
        public enum Mode { None, Horizontal, Vertical, Automatic, Explicit }

        public Mode mode;
    }

    public class Selectable : Behaviour, IPointerDownHandler, IPointerUpHandler
    {
        public bool interactable = true;
        public ColorBlock colors = new ColorBlock { normalColor = new Color(1, 1, 1), highlightedColor = new Color(1, 1, 1), pressedColor = new Color(1, 1, 1), disabledColor = new Color(1, 1, 1) };
        public Navigation navigation = new Navigation { mode = Navigation.Mode.Automatic };
        [NonSerialized] internal bool pressed;

        public bool IsInteractable() { return interactable && enabled; }

        /// <summary>
        /// Any mouse button presses it here, whereas Unity reacts only to the left button and also
        /// makes this the selected object.
        /// </summary>
        public virtual void OnPointerDown(PointerEventData eventData) { pressed = true; }

        public virtual void OnPointerUp(PointerEventData eventData) { pressed = false; }
    }

    public class Button : Selectable, ISubmitHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>
        /// Only the interactable and enabled flags are checked, whereas Unity also needs the
        /// button's object to be active.
        /// </summary>
        public void OnSubmit(BaseEventData eventData)
        {
            if (IsInteractable()) onClick.Invoke();
        }
    }

    public class ToggleGroup : Behaviour { }

    public class Toggle : Selectable
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool> { }

        public ToggleEvent onValueChanged = new ToggleEvent();
        public ToggleGroup group;
        [SerializeField] bool on;

        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                if (on && group != null)
                    foreach (Toggle other in Object.FindObjectsOfType<Toggle>())
                        if (other != this && other.group == group) other.isOn = false;
                onValueChanged.Invoke(on);
            }
        }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text;

            public OptionData(string text) { this.text = text; }
        }

        public List<OptionData> options = new List<OptionData>();
    }

    public class InputField : Selectable
    {
        public string text = "";
    }

    public class ScrollRect : Behaviour
    {
        public bool vertical = true;
    }
}
