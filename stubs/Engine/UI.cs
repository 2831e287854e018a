// Stand-in for Unity's UI components (UnityEngine.UI): Text, Image, Button, InputField, Slider, Toggle.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>A label: only its string is kept.</summary>
    public class Text : Behaviour
    {
        [SerializeField] string m_Text = "";

        public string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }
    }

    /// <summary>A picture: its sprite and how much of it is filled (0..1).</summary>
    public class Image : Behaviour
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] float m_FillAmount = 1f;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Mathf.Clamp01(value); }
        }
    }

    /// <summary>
    /// Nothing in this stub invokes onClick, whereas in Unity a pointer click or submit on an
    /// active, interactable button invokes it.
    /// </summary>
    public class Button : Behaviour
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return m_OnClick; }
            set { m_OnClick = value; }
        }
    }

    /// <summary>A text field; setting text raises onValueChanged when it changes and shows it in textComponent.</summary>
    public class InputField : Behaviour
    {
        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        [SerializeField] string m_Text = "";
        [SerializeField] Text m_TextComponent;
        [SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();

        public string text
        {
            get { return m_Text; }
            set
            {
                // Unlike Unity's InputField, no line type, character validation or character limit
                // filters the value before it is stored and shown.
                value = value ?? "";
                if (m_Text == value)
                {
                    return;
                }
                m_Text = value;
                if (m_TextComponent != null)
                {
                    m_TextComponent.text = value;
                }
                m_OnValueChanged.Invoke(value);
            }
        }

        public Text textComponent
        {
            get { return m_TextComponent; }
            set { m_TextComponent = value; }
        }

        public OnChangeEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }
    }

    /// <summary>A value between minValue and maxValue; onValueChanged only when the value changes.</summary>
    public class Slider : Behaviour
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        [SerializeField] float m_MinValue = 0f;
        [SerializeField] float m_MaxValue = 1f;
        [SerializeField] float m_Value = 0f;
        [SerializeField] SliderEvent m_OnValueChanged = new SliderEvent();

        public float value
        {
            get { return m_Value; }
            set { Set(value); }
        }

        public float minValue
        {
            get { return m_MinValue; }
            set { m_MinValue = value; Set(m_Value); }
        }

        public float maxValue
        {
            get { return m_MaxValue; }
            set { m_MaxValue = value; Set(m_Value); }
        }

        public SliderEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        /// <summary>Sets the value (clamped) without raising onValueChanged (for scene building).</summary>
        public void SetValueWithoutNotify(float input)
        {
            m_Value = Mathf.Clamp(input, Math.Min(m_MinValue, m_MaxValue), Math.Max(m_MinValue, m_MaxValue));
        }

        void Set(float input)
        {
            // No wholeNumbers option here, whereas Unity's Slider also rounds the clamped value
            // when that option is on.
            float v = Mathf.Clamp(input, Math.Min(m_MinValue, m_MaxValue), Math.Max(m_MinValue, m_MaxValue));
            if (m_Value == v)
            {
                return;
            }
            m_Value = v;
            m_OnValueChanged.Invoke(v);
        }
    }

    /// <summary>An on/off switch; onValueChanged only when isOn changes.</summary>
    public class Toggle : Behaviour
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        [SerializeField] bool m_IsOn;
        [SerializeField] ToggleEvent m_OnValueChanged = new ToggleEvent();

        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value)
                {
                    return;
                }
                // This stub has no toggle group, whereas in Unity, turning a grouped toggle on
                // switches the others in its group off.
                m_IsOn = value;
                m_OnValueChanged.Invoke(value);
            }
        }

        /// <summary>Sets isOn without raising onValueChanged (for scene building).</summary>
        public void SetIsOnWithoutNotify(bool value)
        {
            m_IsOn = value;
        }

        public ToggleEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }
    }
}
