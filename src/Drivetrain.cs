/*
 * Each frame, sets this object's height to the mean of the two wheel heights, turns it to face the
 * right wheel, and feeds their height difference to the colliders as opposite camber. For example,
 * right 0.1 above left gives 3.5 on the right and -3.5 on the left.
 */
using UnityEngine;

public class Drivetrain : MonoBehaviour
{

    [SerializeField]
    private Transform _leftWheel; // assign in the editor

    [SerializeField]
    private Transform _rightWheel; // assign in the editor

    public RCC_WheelCollider LeftCollider;
    public RCC_WheelCollider RightCollider;

    public float camber;

    void Update()
    {
        transform.localPosition = new Vector3(transform.localPosition.x,
                                             (_rightWheel.localPosition.y + _leftWheel.localPosition.y) * 0.5f,
                                             transform.localPosition.z);


       transform.LookAt(_rightWheel);

        camber = _rightWheel.localPosition.y - _leftWheel.localPosition.y;

        LeftCollider.camber = camber * -35;
        RightCollider.camber = camber * 35;
    }
}
