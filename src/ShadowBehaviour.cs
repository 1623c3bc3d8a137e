[System.Serializable()]
public class ShadowBehaviour : UnityEngine.MonoBehaviour
{
    public int indexOfShip;
    public float distanceFromGround = 0.15f;
    public float correctionDistance = 0.15f;
    private UnityEngine.Transform thisTransform;
    private float thisDistance;
    private UnityEngine.Vector3 relativeTarget;
    public void Awake()
    {
        thisTransform = this.transform;
    }
    public void FixedUpdate()
    {
        this.thisDistance = GameStats.DistanceValues[this.indexOfShip];

        // Vector3 is a struct, so each edited copy must be assigned back.
        UnityEngine.Vector3 position = this.thisTransform.localPosition;
        position.x = 0f;
        this.thisTransform.localPosition = position;

        position = this.thisTransform.localPosition;
        position.z = this.correctionDistance;
        this.thisTransform.localPosition = position;

        position = this.thisTransform.localPosition;
        // A height of 2 with the default 0.15 gives y = -1.85: the shadow drops by the ship's
        // height, minus the gap.
        position.y = -this.thisDistance + this.distanceFromGround;
        this.thisTransform.localPosition = position;

        this.thisTransform.localRotation = UnityEngine.Quaternion.identity;
    }
}
