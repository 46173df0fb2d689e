using UnityEngine;

/// <summary>
/// A panel of the NGUI shell: shown and hidden as a whole, its buttons wired to its own methods.
/// </summary>
public class IWPanelBase : MonoBehaviour
{
    public virtual void Visible()
    {
        gameObject.SetActive(true);
    }

    public virtual void DisVisible()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// A click on the UIButton at the child path calls this panel's method of that name.
    /// </summary>
    protected void setUIButtonDelegate(string path, string method)
    {
        transform.Find(path).GetComponent<UIButton>().onClick.Add(new EventDelegate(this, method));
    }
}
