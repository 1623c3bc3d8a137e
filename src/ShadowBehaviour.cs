/*
 * Each physics step resets the object's local position and rotation under its parent, lowering it
 * by the value GameStats.DistanceValues holds at indexOfShip.
 */
using UnityEngine;

[System.Serializable]
public class ShadowBehaviour : MonoBehaviour
{
    public int indexOfShip;
    public float distanceFromGround = 0.15f;
    public float correctionDistance = 0.15f;
    private Transform thisTransform;
    private float thisDistance;
    private Vector3 relativeTarget;
    public void Awake()
    {
        thisTransform = transform;
    }
    public void FixedUpdate()
    {
        // indexOfShip must be a valid index into DistanceValues.
        thisDistance = GameStats.DistanceValues[indexOfShip];

        Vector3 position = thisTransform.localPosition;
        position.x = 0f;
        thisTransform.localPosition = position;

        position = thisTransform.localPosition;
        position.z = correctionDistance;
        thisTransform.localPosition = position;

        position = thisTransform.localPosition;
        // For example, a distance of 2 with the default 0.15 gives a local y of -1.85.
        position.y = -thisDistance + distanceFromGround;
        thisTransform.localPosition = position;

        // The object keeps its parent's orientation.
        thisTransform.localRotation = Quaternion.identity;
    }
}
