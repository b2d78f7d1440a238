/*
 * Drives an Animator's hand and foot IK goals toward transforms supplied by an EffectsBody on the
 * root object. Start caches the Animator and copies that EffectsBody's point arrays, and disables
 * this component when the root has none. OnAnimatorIK then sets all four limb goals on every IK
 * pass, using one shared weight.
 */
using UnityEngine;

public class AnimatorIK: MonoBehaviour {

    private Animator animator;

    public Transform[] handPoints;
    public Transform[] footPoints;

    /// <summary>
    /// Blend weight for position and rotation on both hands and both feet. Unity treats it as 0 to
    /// 1, and 1 pins the limbs fully to the points.
    /// </summary>
    public float handsReach = 1f;

    void Start()
    {
        this.animator = this.GetComponent<Animator>();
        var effectsBody = this.transform.root.GetComponent<EffectsBody>();

        // Without an EffectsBody there are no points to follow, so the component disables itself
        // and leaves the inspector arrays as they are.
        if (effectsBody == null)
        {
            this.enabled = false;
            return;
        }

        // These replace whatever arrays were assigned in the inspector.
        handPoints = effectsBody.handPoints;
        footPoints = effectsBody.footPoints;
    }

    /// <summary>
    /// The layerIndex is ignored, so every IK-enabled layer gets the same goals.
    /// </summary>
    void OnAnimatorIK(int layerIndex)
    {
        this.SetHands();
        this.SetFoots();
    }

    void SetHands()
    {
        this.animator.SetIKPositionWeight(AvatarIKGoal.LeftHand, this.handsReach);
        this.animator.SetIKRotationWeight(AvatarIKGoal.LeftHand, this.handsReach);
        this.animator.SetIKPositionWeight(AvatarIKGoal.RightHand, this.handsReach);
        this.animator.SetIKRotationWeight(AvatarIKGoal.RightHand, this.handsReach);

        // Index 0 is the left limb and index 1 the right, so each array needs at least two
        // entries.
        this.animator.SetIKPosition(AvatarIKGoal.LeftHand, this.handPoints[0].position);
        this.animator.SetIKRotation(AvatarIKGoal.LeftHand, this.handPoints[0].rotation);
        this.animator.SetIKPosition(AvatarIKGoal.RightHand, this.handPoints[1].position);
        this.animator.SetIKRotation(AvatarIKGoal.RightHand, this.handPoints[1].rotation);
    }

    void SetFoots()
    {
        // The feet also use handsReach as their weight, so one value blends all four limbs.
        this.animator.SetIKPositionWeight(AvatarIKGoal.LeftFoot, this.handsReach);
        this.animator.SetIKRotationWeight(AvatarIKGoal.LeftFoot, this.handsReach);
        this.animator.SetIKPositionWeight(AvatarIKGoal.RightFoot, this.handsReach);
        this.animator.SetIKRotationWeight(AvatarIKGoal.RightFoot, this.handsReach);

        this.animator.SetIKPosition(AvatarIKGoal.LeftFoot, this.footPoints[0].position);
        this.animator.SetIKRotation(AvatarIKGoal.LeftFoot, this.footPoints[0].rotation);
        this.animator.SetIKPosition(AvatarIKGoal.RightFoot, this.footPoints[1].position);
        this.animator.SetIKRotation(AvatarIKGoal.RightFoot, this.footPoints[1].rotation);
    }
}
