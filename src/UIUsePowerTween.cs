/*
 * Moves its object in local space toward a target at a fixed step each frame. Init sets the start
 * and end points, and IsMove reports whether it is still more than 5 units away.
 */
using UnityEngine;

public class UIUsePowerTween : MonoBehaviour {

    private Vector3 _startPosition;
    private Vector3 _endPosition;
    private Transform _transform;

    public void Init(Vector3 from, Vector3 to)
    {
        _startPosition = from;
        _endPosition = to;
        // Uses _transform, which Awake sets, so Init only works after Awake has run.
        _transform.localPosition = _startPosition;
    }

    void Awake()
    {
        _transform = gameObject.transform;
    }

    void Update()
    {
        Move();
    }

    public void Move()
    {
        // Moves up to 30 units per frame with no deltaTime, so the speed depends on frame rate. A
        // point 100 units away is reached in 4 frames.
        _transform.localPosition = Vector3.MoveTowards(_transform.localPosition, _endPosition, 30);
    }

    public bool IsMove()
    {
        // Reports moving until within 5 units, which is looser than where MoveTowards stops.
        return Vector3.Distance(_transform.localPosition, _endPosition) > 5;
    }
}
