using UnityEngine;
using System;
[Serializable]
public class MenuInterface : MonoBehaviour
{
    public virtual void  Start()
    {
    }

    public virtual void  Update()
    {
        var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit = new RaycastHit();
        // Casts on each press, so tapping a Play-tagged object within 100 units opens Level1.
        if ((Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit, 100.0f) && hit.collider.gameObject.tag == "Play"))
        {
            Application.LoadLevel("Level1");
        }
    }

    public virtual void  Main()
    {
    }
}
