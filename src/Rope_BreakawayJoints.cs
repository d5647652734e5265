using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Allow certain rope links to break off from the rope prefab.
/// 
/// This script allows a certain number of rope joints to break off the rope (with the proper amount of force due/torque), creating a "breakaway" effect, thus putting more fun into ropes.
/// </summary>
[RequireComponent(typeof(Rope))]
public class Rope_BreakawayJoints : MonoBehaviour {
    /// <summary>
    /// Determines whether all joints on this rope will be able to break.
    /// This will overwrite all BreakawayJoint settings located below.
    /// </summary>
    public bool allJointsBreakable = false;

    /// <summary>
    /// Holds the Rope script attached to this rope.
    /// </summary>
    private Rope r;

    /// <summary>
    /// Holds the Character joint grabbed from the rope
    /// </summary>
    private CharacterJoint cj;

    /// <summary>
    /// BreakawayJoint class, for holding breakable joint
    /// </summary>
    [System.Serializable]
    public class BreakawayJoint
    {
        /// <summary>
        /// Index of joint on this rope that should break off when reaching the following force.
        /// Use ONLY if the property above "Rope/joints breakable" is false!
        /// 
        /// 0 is the anchor point of the rope (top of attachment)
        /// 1 is the anchor point of the first joint under the rope anchor
        /// and so on.
        /// </summary>
        public int jointIndex = 0;

        /// <summary>
        /// Force at which joint will break off the rope if enough pressure is applied to it.
        /// breakForce and breakTorque must have a value of 0 or greater if you do not want
        /// to break off the rope.
        /// </summary>
        public float breakForce = float.PositiveInfinity;  //default always unbreakable

        /// <summary>
        /// Torque at which joint will break off the rope if enough pressure is applied to it.
        /// breakForce and breakTorqe must have a value of 0 or greater if you do not want
        /// to break off the rope.
        /// </summary>
        public float breakTorque = float.PositiveInfinity;  //default always unbreakable
    }

    /// <summary>
    /// List of breakable joints.
    /// If "Rope/joints breakable" is false, then this feature is disabled!
    /// Use BreakawayJoint class to fill out data within this script.
    /// </summary>
    public List<BreakawayJoint> breakawayJoints = new List<BreakawayJoint>();

    /// <summary>
    /// Global joint break force setting.  This value will overwrite previous settings in BreakawayJoints.
    /// If "Rope/joints breakable" is false, then this value is ignored.
    /// breakForce and breakTorque must have a value of 0 or greater if you do not want
    /// to break off the rope.
    /// </summary>
    public float allJointsBreakForce = float.PositiveInfinity; //default 

    /// <summary>
    /// Global joint break torque setting.  This value will overwrite previous settings in BreakawayJoints.
    /// If "Rope/joints breakable" is false, then this value is ignored.
    /// breakForce and breakTorque must have a value of 0 or greater if you do not want
    /// to break off the rope.
    /// </summary>
    public float allJointsBreakTorque = float.PositiveInfinity; //default

    /// <summary>
    /// Custom color of Gizmos when selected in the editor.
    /// </summary>
    public Color gizmoColor = Color.blue;

    /// <summary>
    /// Custom scale of Gizmos in editor view on scene.
    /// </summary>
    public Vector3 gizmoScale = new Vector3(0.25f,0.25f,0.25f);

    /// <summary>
    /// Called when OnDrawGizmosSelected is called
    /// Draws wire outlines of the breakable joints in the scene view in the editor
    /// </summary>
    private void OnDrawGizmosSelected()
    {
        // Outlines are drawn only in edit mode and only when the per-joint list is in use, since
        // allJointsBreakable makes the list irrelevant.
        if (!allJointsBreakable && !Application.isPlaying)
        {
            // Fetched here because AwakeAddon has not run in edit mode, so r may still be unset.
            if (r == null)
                r = gameObject.GetComponent<Rope>();

            if (r.ropeJoints.Count > 0)
            {
                foreach(BreakawayJoint j in breakawayJoints) {
                    Gizmos.color = gizmoColor;
                    // The clamp writes back into the serialized jointIndex, so a bad inspector
                    // value is corrected while the object is selected. The last rope joint is
                    // excluded, matching the all-joints loop below: with 10 joints the range is
                    // 0..8.
                    j.jointIndex = Mathf.Clamp(j.jointIndex,0, r.ropeJoints.Count - 2);
                    // Any exception from the lookup ends drawing for the remaining entries of the
                    // list.
                    try {
                        Gizmos.DrawWireCube(r.ropeJoints[j.jointIndex].transform.position, gizmoScale);
                    }
                    catch { return; }
                }
            }
        }
    }

    /// <summary>
    /// Stores relevant settings to each joint that is breakable
    /// </summary>
    private void AwakeAddon()
    {
        // Copies break limits onto each rope link's CharacterJoint. ropeJoints must already be
        // filled when this runs.
        r = gameObject.GetComponent<Rope>();

        // Only prefab ropes are handled; for any other type the joints keep their limits and a
        // warning is logged.
        if (r.ropeType == Rope.RopeType.Prefab)
        {
            if (!allJointsBreakable)
            {
                foreach (BreakawayJoint j in breakawayJoints)
                {
                    // jointIndex must lie within ropeJoints here; it is clamped only while the
                    // gizmo is drawn in the editor.
                    cj = r.ropeJoints[j.jointIndex].GetComponent<CharacterJoint>();

                    if (cj != null)
                    {
                        // A value of PositiveInfinity keeps that limit from ever breaking the
                        // joint.
                        cj.breakForce = j.breakForce;
                        cj.breakTorque = j.breakTorque;
                    }
                    else
                    {
                        Debug.LogError("Joint is NULL");
                    }
                }
            }
            else
            {
                // Stops one short of the end, so the last joint gets no limits: with 10 joints,
                // indices 0..8 are set.
                for (int i = 0; i < r.ropeJoints.Count - 1; i++)
                {
                    cj = r.ropeJoints[i].GetComponent<CharacterJoint>();
                    // Links without a CharacterJoint are skipped without a log here, unlike the
                    // per-joint path.
                    if (cj != null)
                    {
                        cj.breakForce = allJointsBreakForce;
                        cj.breakTorque = allJointsBreakTorque;
                    }
                }
            }
        }
        else
        {
            Debug.LogWarning("Rope type must be set to \"Prefab\" in order to use the breakawayJoints script on it!");
        }

    }
}
