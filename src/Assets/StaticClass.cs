/*
 * Tests whether a mob can see its Target using range, a vision cone on each side and an
 * unobstructed raycast. The first overload needs the target alive and turns the mob toward it when
 * seen. The second stores the point hit on the target in a_LastPos. When the player is not seen,
 * it raycasts to the VIP and clears GameInfo.Hidden if nothing blocks that line.
 */
using UnityEngine;

public static class StaticClass
{
    // Permet de savoir si la mob voit le joueur
	public static bool SeePlayer(Transform a_Mob, MobController a_MobController)
    {
        // A dead player is never seen, so mobs stop reacting to the body.
        if (a_MobController.Target.GetComponent<PlayerController>().Alive)
        {
            if (Vector3.Distance(a_Mob.position, a_MobController.Target.position) < a_MobController.Range)
            {
                // A negative dot with right puts the target on the mob's left, and each side gets
                // its own half-cone test.
                if (Vector3.Dot(a_Mob.right, (a_MobController.Target.position - a_Mob.position).normalized) < 0)
                {
                    // Rotating forward by 90 - VisionAngle and keeping targets within 90 degrees
                    // of that direction leaves a cone of VisionAngle on the left. With VisionAngle
                    // 45, visionDir points 45 degrees right, and left targets pass only up to 45
                    // degrees from forward.
                    Vector3 visionDir = Quaternion.AngleAxis(-a_MobController.VisionAngle + 90, Vector3.up) * a_Mob.forward;
                    if (Vector3.Dot(visionDir, (a_MobController.Target.position - a_Mob.position).normalized) > 0)
                    {
                        RaycastHit hit;
                        if (Physics.Raycast(a_Mob.position, a_MobController.Target.position - a_Mob.position, out hit))
                        {
                            // The nearest collider hit must be Target itself, so any wall or mob
                            // in between blocks sight.
                            if (hit.transform == a_MobController.Target)
                            {
                                // Lerping by deltaTime turns the mob only part of the way toward
                                // the target each frame it stays visible.
                                a_Mob.rotation = Quaternion.Lerp(a_Mob.rotation, Quaternion.LookRotation(a_MobController.Target.position - a_Mob.position), Time.deltaTime);
                                return true;
                            }
                        }
                    }
                }
                else
                {
                    // Mirrors the left test: with VisionAngle 45, visionDir points 135 degrees
                    // right (back-right), and a negative dot keeps right-side targets within 45
                    // degrees of forward. Together both sides give a total field of twice
                    // VisionAngle.
                    Vector3 visionDir = Quaternion.AngleAxis(a_MobController.VisionAngle + 90, Vector3.up) * a_Mob.forward;
                    if (Vector3.Dot(visionDir, (a_MobController.Target.position - a_Mob.position).normalized) < 0)
                    {
                        RaycastHit hit;
                        if (Physics.Raycast(a_Mob.position, a_MobController.Target.position - a_Mob.position, out hit))
                        {
                            if (hit.transform == a_MobController.Target)
                            {
                                a_Mob.rotation = Quaternion.Lerp(a_Mob.rotation, Quaternion.LookRotation(a_MobController.Target.position - a_Mob.position), Time.deltaTime);
                                return true;
                            }
                        }
                    }
                }
            }

        }
        return false;
    }

    // Permet de voire le joueur et de garder sa dernière position en mémoire
    public static bool SeePlayer(Transform a_Mob, MobController a_MobController, ref Vector3 a_LastPos)
    {
        // Same cone and raycast test as the first overload, but without the Alive check and
        // without rotating the mob.
        if (Vector3.Distance(a_Mob.position, a_MobController.Target.position) < a_MobController.Range)
        {
            if (Vector3.Dot(a_Mob.right, (a_MobController.Target.position - a_Mob.position).normalized) < 0)
            {
                Vector3 visionDir = Quaternion.AngleAxis(-a_MobController.VisionAngle + 90, Vector3.up) * a_Mob.forward;
                if (Vector3.Dot(visionDir, (a_MobController.Target.position - a_Mob.position).normalized) > 0)
                {
                    RaycastHit hit;
                    if (Physics.Raycast(a_Mob.position, a_MobController.Target.position - a_Mob.position, out hit))
                    {
                        if (hit.transform == a_MobController.Target)
                        {
                            // hit.point is on the target's collider surface, not its pivot.
                            a_LastPos = hit.point;
                            return true;
                        }
                    }
                }
            }
            else
            {
                Vector3 visionDir = Quaternion.AngleAxis(a_MobController.VisionAngle + 90, Vector3.up) * a_Mob.forward;
                if (Vector3.Dot(visionDir, (a_MobController.Target.position - a_Mob.position).normalized) < 0)
                {
                    RaycastHit hit;
                    if (Physics.Raycast(a_Mob.position, a_MobController.Target.position - a_Mob.position, out hit))
                    {
                        if (hit.transform == a_MobController.Target)
                        {
                            a_LastPos = hit.point;
                            return true;
                        }
                    }
                }
            }
        }

        // DETECTION DU VIP
        RaycastHit vipHit;
        // The VIP check runs only when the player was not seen. It ignores range and vision angle:
        // any clear line from the mob to the VIP is enough.
        Transform vip = GameObject.FindWithTag("VIP").transform;
        if (Physics.Raycast(a_Mob.position, vip.position - a_Mob.position, out vipHit))
        {            
            if (vipHit.transform.tag == "VIP")
            {                
                // Hidden is only cleared here, never set back to true.
                GameObject.FindWithTag("GameInfo").GetComponent<GameInfo>().Hidden = false;
            }
        }
        return false;
    }
}
