// Stand-in for NGUI's UIToggle (NGUI is not in this tree): a checked state that a click flips.
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    public bool value;

    void OnClick()
    {
        if (enabled)
        {
            value = !value;
        }
    }
}
