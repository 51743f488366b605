/*
 * Moves a vector, a float or a colour toward a target by a fixed-speed step followed by a
 * proportional lerp, both scaled by Time.deltaTime, so the value slows as it nears the target yet
 * still reaches it.
 */
using UnityEngine;

namespace Orbia.Utils
{
    public static class InterpolateUtils
    {
        public static Vector3 LerpAndMoveTo(this Vector3 position, Vector3 target, float speed, float lerp)
        {
            float deltaTime = Time.deltaTime;
            
            // From 0 to target 10 with speed 2, lerp 5 and deltaTime 0.1: the step gives 0.2, then
            // lerping by 0.5 gives 5.1. Lerp clamps its factor, so lerp times deltaTime of 1 or
            // more snaps to the target.
            position = Vector3.MoveTowards(position, target, speed * deltaTime);
            position = Vector3.Lerp(position, target, lerp * deltaTime);

            return position;
        }

        public static float LerpAndMoveTo(this float current, float target, float speed, float lerp)
        {
            float deltaTime = Time.deltaTime;
            
            current = Mathf.MoveTowards(current, target, speed * deltaTime);
            current = Mathf.Lerp(current, target, lerp * deltaTime);

            return current;
        }

        public static Color LerpAndMoveTo(this Color color, Color target, float speed, float lerp)
        {
            float deltaTime = Time.deltaTime;

            // Vector4.MoveTowards limits the distance across all four channels together, not each
            // channel alone.
            color = Vector4.MoveTowards(color, target, speed * deltaTime);
            color = Color.Lerp(color, target, lerp * deltaTime);

            return color;
        }
    }
}
