// Stand-in for the UI pack's dropdown and notification components and the effect pack's RFX1_TransformMotion.
using UnityEngine;
using UnityEngine.UI;

/// <summary>Stand-in for the UI pack's custom dropdown: customText is the label it shows.</summary>
public class CustomDropdown : MonoBehaviour
{
    public string customText = "";

    // Opening or closing the list is only seen on a screen, and none is drawn here.
    public void Animate()
    {
    }
}

/// <summary>Stand-in for the UI pack's dropdown item: shows itemText; a click on its Button puts itemText on mainScript's label.</summary>
public class DropdownItem : MonoBehaviour
{
    public string itemText = "";
    public CustomDropdown mainScript;
    // Where the item's text shows (optional).
    public Text itemTextObject;

    void Start()
    {
        ShowText();
        Button button = GetComponent<Button>();
        if (button != null)
        {
            button.onClick.AddListener(() =>
            {
                if (mainScript != null)
                {
                    mainScript.customText = itemText;
                }
            });
        }
    }

    void Update()
    {
        ShowText();
    }

    void ShowText()
    {
        if (itemTextObject != null)
        {
            itemTextObject.text = itemText;
        }
    }
}

/// <summary>Stand-in for the UI pack's fading notification: ShowNotification shows the title and description, then hides them.</summary>
public class FadingNotification : MonoBehaviour
{
    public string titleText = "";
    public string descriptionText = "";
    public Text titleObj;
    public Text descriptionObj;
    // Seconds the notification stays up.
    public float timeToHide = 3f;
    [System.NonSerialized] float hideAt = -1f;

    public void ShowNotification()
    {
        if (titleObj != null)
        {
            titleObj.text = titleText;
        }
        if (descriptionObj != null)
        {
            descriptionObj.text = descriptionText;
        }
        gameObject.SetActive(true);
        hideAt = Time.time + timeToHide;
    }

    // A timer rather than a coroutine, so deactivating the object on the way does not cancel the hide.
    void Update()
    {
        if (hideAt >= 0f && Time.time >= hideAt)
        {
            hideAt = -1f;
            gameObject.SetActive(false);
        }
    }
}

/// <summary>Stand-in for the effect pack's RFX1_TransformMotion: moves its object forward while enabled.</summary>
public class RFX1_TransformMotion : MonoBehaviour
{
    public float Speed = 1f;

    void Update()
    {
        transform.position += transform.forward * Speed * Time.deltaTime;
    }
}
