/*
 * Angle and direction helpers for 2D and 3D vectors, in degrees. 2D angles are measured from the
 * +X axis with counterclockwise positive: VectorAngle produces them, AngleVector turns them back
 * into unit vectors, and the rotating overload chains the two.
 */
using UnityEngine;

namespace Libra.Unity
{
    /// <summary>
    /// 数学公式工具类
    /// </summary>
    public class MathUtil
    {
        /// <summary>
        /// 根据角度旋转向量
        /// </summary>
        /// <param name="v">向量</param>
        /// <param name="angleH">水平角度</param>
        /// <param name="angleV">垂直角度</param>
        /// <returns></returns>
        public static Vector3 AngleVector3(Vector3 v, int angleH, int angleV)
        {
            // Applies the Euler rotation of angleV about X and angleH about Y to v as a direction,
            // with no translation.
            return Matrix4x4.TRS(Vector3.zero, Quaternion.Euler(angleV, angleH, 0f), Vector3.one).MultiplyVector(v);
        }

        /// <summary>
        /// 获得向量的角度，方向为(1,0)
        /// </summary>
        /// <param name="from">向量</param>
        /// <returns></returns>
        public static float VectorAngle(Vector2 from)
        {
            return VectorAngle(from, Vector2.right);
        }

        /// <summary>
        /// 获得向量的角度
        /// </summary>
        /// <param name="from">from</param>
        /// <param name="to">to</param>
        /// <returns></returns>
        public static float VectorAngle(Vector2 from, Vector2 to)
        {
            float angle;
            // Both Vector2 values widen to Vector3 with z = 0, so cross.z is from.x*to.y -
            // from.y*to.x, and its sign sets the sign of the unsigned 0 to 180 angle. Example:
            // from (0,1) and to (1,0) give cross.z = -1, so the result is +90; parallel or
            // opposite vectors give cross.z = 0 and a non-positive result, such as -180 for
            // (-1,0).
            Vector3 cross = Vector3.Cross(from, to);
            angle = Vector2.Angle(from, to);
            return cross.z >= 0 ? -angle : angle;
        }

        /// <summary>
        /// 旋转向量
        /// </summary>
        /// <param name="v">向量</param>
        /// <param name="angle">角度</param>
        /// <returns></returns>
        public static Vector2 AngleVector(Vector2 v, float angle)
        {
            // The result is a unit vector whatever v's length: v (0,2) plus 90 gives angle 180 and
            // returns (-1,0).
            return AngleVector(VectorAngle(v) + angle);
        }

        /// <summary>
        /// 根据角度获得向量，从X轴正方向开始转的向量
        /// </summary>
        /// <param name="angle">角度</param>
        /// <returns></returns>
        public static Vector2 AngleVector(float angle)
        {
            // 归一化
            angle = (angle % 360.0f + 360.0f) % 360.0f;
            //正反切特性，0、90、180、270度时直接返回，以免报错
            if (angle == 0)
            {
                return new Vector2(1, 0);
            }
            else if (angle == 90)
            {
                return new Vector2(0, 1);
            }
            else if (angle == 180)
            {
                return new Vector2(-1, 0);
            }
            else if (angle == 270)
            {
                return new Vector2(0, -1);
            }

            // Picks x = ±1 by half-plane and scales y by tan; for example 135 gives x = -1 and y =
            // 1, normalized to about (-0.707, 0.707).
            float resultx = (90 < angle && angle < 270) ? -1 : 1;
            float resulty = resultx * Mathf.Tan(angle * Mathf.Deg2Rad);
            Vector2 result = new Vector2(resultx, resulty);
            result = result.normalized;
            return result;
        }

        /// <summary>
        /// 角度归一化
        /// </summary>
        /// <param name="angle"></param>
        /// <returns></returns>
        public static float NormalizeAngle(float angle)
        {
            // 归一化
            angle = (angle % 360.0f + 360.0f) % 360.0f;
            // Maps into [-180, 180): 180 becomes -180 and 270 becomes -90.
            return (angle < 180.0f)
            ? angle
            : angle - 360.0f;
        }
        
        /// <summary>
        /// 是否是单数
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public static bool IsOdd(int num)
        {
            // C# % keeps the sign, so -3 % 2 is -1 and negative odd numbers also return true.
            return (num % 2 != 0);
        }
    }

}
