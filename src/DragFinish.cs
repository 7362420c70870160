using UnityEngine;

/// <summary>
/// Finish line of the drag strip: the first of the two racers to enter shows its own win panel, and
/// the finish then switches itself off until a start zone arms it again.
/// </summary>
public class DragFinish : MonoBehaviour
{
    public GameObject _P1;
    public GameObject _P2;

    public GameObject Win1;
    public GameObject Win2;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == _P1)
        {
            Win1.SetActive(true);
            gameObject.SetActive(false);
        }
        else if (other.gameObject == _P2)
        {
            Win2.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
