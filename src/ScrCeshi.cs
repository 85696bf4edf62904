/*
 * Turns this object around 旋转轴心点 about the world up axis while the left mouse button is held. The
 * turn rate grows with the pointer's distance from where the press began, and its sign follows
 * which side of that point the pointer is on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScrCeshi : MonoBehaviour
{
    protected MouseDirection Dir;

    private bool _activeInput;
    private Vector3 _mousePos, _mousePos_original;

    public GameObject 旋转轴心点;
    Quaternion qua;
    // Start is called before the first frame update
    
    void Start()
    {
        // _mousePos still has its default value here, so this stores the zero vector, which is
        // restored on release.
        _mousePos_original = _mousePos;
    }

    // Update is called once per frame
    void Update()
    {
        GetInputDirection();
    }

    // Get mouse input direction
    IEnumerator MouseAction()
    {
        while (true)
        {
            GetInputDirection();
            yield return 0;
        }
    }

    void GetInputDirection()
    {
        Dir = MouseDirection.Null;
        if (Input.GetMouseButtonDown(0))
        {
            _activeInput = true;
            _mousePos = Input.mousePosition;
        }
        if (Input.GetMouseButton(0) && _activeInput)
        {
            int zhengFu = -1;
            Vector3 mouseForce = Input.mousePosition - _mousePos;
            float mouseDistance = Vector3.Distance(Input.mousePosition, _mousePos);
            if (mouseForce.x > 0)
            {
                // The sign stays -1 unless the pointer is right of the press point, so a purely
                // vertical offset still turns negatively.
                zhengFu = 1;
            }
            // Degrees per second equal 0.3 times the pixel distance: 100 pixels away gives 30
            // degrees per second.
            transform.RotateAround(旋转轴心点.transform.position, new Vector3(0, 1, 0), zhengFu * mouseDistance * 0.3f * Time.deltaTime);
            qua = transform.rotation;
            transform.rotation = qua;
        }

        if (Input.GetMouseButtonUp(0))
        {
            _activeInput = false;
            _mousePos = _mousePos_original;
        }
    }

    public enum MouseDirection
    {
        Null,
        Left,
        Right,
        Up,
        Down,
    }
}
