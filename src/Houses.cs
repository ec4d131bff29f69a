using UnityEngine;

/// <summary>
/// Base of the building scripts. A click on the building marks it, and the next Selecting makes it
/// the one selected building, shown in its Renderer's colour.
/// </summary>
public class Houses : MonoBehaviour
{
    public static Houses selected;
    bool clicked;

    void OnMouseDown()
    {
        clicked = true;
    }

    protected void Selecting()
    {
        if (!clicked)
        {
            return;
        }
        clicked = false;
        if (selected != null)
        {
            selected.GetComponent<Renderer>().material.color = Color.white;
        }
        selected = this;
        GetComponent<Renderer>().material.color = Color.green;
    }
}
