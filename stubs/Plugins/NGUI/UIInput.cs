// Stands in for the NGUI UI toolkit: UIInput, a text field. It holds its value and shows it (or the
// default text when empty and not selected) on its label; a change of value runs onChange. There
// is no keyboard, so text only comes from code.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public enum InputType { Standard, AutoCorrect, Password }

    /// The input whose onChange delegates are running.
    public static UIInput current;
    /// The input that has the focus.
    public static UIInput selection;

    public UILabel label;
    public InputType inputType = InputType.Standard;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] string mValue = "";
    [SerializeField] string mDefaultText;

    /// The text shown while the value is empty (taken from the label the first time it is read;
    /// without a label set, the first UILabel under the input is used).
    public string defaultText
    {
        get
        {
            if (mDefaultText == null) mDefaultText = label != null ? label.text : "";
            return mDefaultText;
        }
        set
        {
            mDefaultText = value;
            UpdateLabel();
        }
    }

    public string value
    {
        get { return mValue; }
        set
        {
            if (value == null) value = "";
            if (mValue == value) return;
            mValue = value;
            UpdateLabel();
            ExecuteOnChange();
        }
    }

    public bool isSelected
    {
        get { return selection == this; }
        set { if (value != isSelected) OnSelect(value); }
    }

    void Start() { UpdateLabel(); }

    /// Focus gained or lost (the toolkit's UICamera sends "OnSelect").
    protected virtual void OnSelect(bool isSelected)
    {
        if (isSelected) selection = this;
        else if (selection == this) selection = null;
        UpdateLabel();
    }

    void ExecuteOnChange()
    {
        if (current != null) return;
        current = this;
        EventDelegate.Execute(onChange);
        current = null;
    }

    void UpdateLabel()
    {
        if (label == null) label = GetComponentInChildren<UILabel>();
        if (label == null) return;
        string shown = defaultText;
        if (!string.IsNullOrEmpty(mValue)) shown = inputType == InputType.Password ? new string('*', mValue.Length) : mValue;
        else if (isSelected) shown = "";
        label.text = shown;
    }
}
