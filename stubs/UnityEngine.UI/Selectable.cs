// Stand-in for Unity's UI controls (Selectable, Button, Slider, InputField, ColorBlock), written for this project.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        Graphic target;
        bool targetSet;

        public enum Transition
        {
            ColorTint = 1
        }

        public bool interactable { get; set; } = true;

        public Transition transition { get; set; } = Transition.ColorTint;

        public ColorBlock colors { get; set; }

        /// <summary>The graphic the control tints; unless a script sets it, the Graphic on the same
        /// object, as Unity's editor assigns when the control is added.</summary>
        public Graphic targetGraphic
        {
            get
            {
                if (!targetSet)
                {
                    target = GetComponent<Graphic>();
                    targetSet = target != null;
                }
                return target;
            }
            set
            {
                target = value;
                targetSet = true;
            }
        }

        public Image image => targetGraphic as Image;
    }

    /// <summary>
    /// Nothing here handles pointer clicks or submit, so onClick runs only when code invokes it,
    /// whereas in Unity a click on an interactable button raises it.
    /// </summary>
    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        ButtonClickedEvent clicked = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get => clicked;
            set => clicked = value;
        }
    }

    public class Slider : Selectable
    {
        float min;
        float max = 1f;
        float current;

        public float minValue
        {
            get => min;
            set
            {
                min = value;
                this.value = current;
            }
        }

        public float maxValue
        {
            get => max;
            set
            {
                max = value;
                this.value = current;
            }
        }

        public SliderEvent onValueChanged { get; } = new SliderEvent();

        /// <summary>Kept between minValue and maxValue; a change raises onValueChanged.</summary>
        public float value
        {
            get => current;
            set
            {
                float old = current;
                current = Mathf.Clamp(value, min, max);
                if (current != old)
                {
                    onValueChanged.Invoke(current);
                }
            }
        }

        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }
    }

    public class InputField : Selectable
    {
        public string text { get; set; } = "";
    }

    /// <summary>
    /// Holds no colors here, unlike Unity's ColorBlock, which carries the tint for each control
    /// state.
    /// </summary>
    [Serializable]
    public struct ColorBlock
    {
    }
}
