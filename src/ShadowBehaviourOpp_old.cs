using System;
using UnityEngine;

[System.Serializable]
public class ShadowBehaviourOpp_old : MonoBehaviour
{
    public float distanceFromGround = 0.15f;
    public float correctionDistance = 0.15f;
    Transform thisTransform;
    float thisDistance;
    Vector3 relativeTarget;

    public void Awake()
    {
        // Cached once so each frame reuses it.
        thisTransform = transform;
    }

    public void Update()
    {
        // Local position, so the offsets are measured from the parent, not the world.
        Vector3 correctedXLocalPosition = thisTransform.localPosition;
        correctedXLocalPosition.x = 0;
        thisTransform.localPosition = correctedXLocalPosition;

        //Correct x = 0, Z position
        float shadowZ = correctionDistance;
        Vector3 correctedZlocalPosition = thisTransform.localPosition;
        correctedZlocalPosition.z = shadowZ;
        thisTransform.localPosition = correctedZlocalPosition;

        //Correct Y position
        // The shadow hangs under its opponent, which measures its own distance to the ground.
        thisDistance = thisTransform.parent.GetComponent<BackupOpponentMagnetic2>().distance;
        float shadowY = -thisDistance + distanceFromGround;
        Vector3 correctedYLocalPosition = thisTransform.localPosition;
        correctedYLocalPosition.y = shadowY;
        thisTransform.localPosition = correctedYLocalPosition;

        //Keep constantly in floor level
        thisTransform.localRotation = Quaternion.identity;
    }
}
