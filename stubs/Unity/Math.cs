// Stand-in for the Unity engine: vectors, rotations, colours and Mathf.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float i_X, float i_Y)
        {
            x = i_X;
            y = i_Y;
        }

        public static implicit operator Vector3(Vector2 i_Vector)
        {
            return new Vector3(i_Vector.x, i_Vector.y, 0f);
        }

        public static implicit operator Vector2(Vector3 i_Vector)
        {
            return new Vector2(i_Vector.x, i_Vector.y);
        }

        public override string ToString()
        {
            // Joins x and y with default float formatting, so (1, 2) prints as "(1, 2)". Unity
            // instead prints a fixed number of decimals, such as "(1.00, 2.00)".
            return "(" + x + ", " + y + ")";
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float i_X, float i_Y, float i_Z)
        {
            x = i_X;
            y = i_Y;
            z = i_Z;
        }

        public Vector3(float i_X, float i_Y) : this(i_X, i_Y, 0f)
        {
        }

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
        public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 operator +(Vector3 i_A, Vector3 i_B) { return new Vector3(i_A.x + i_B.x, i_A.y + i_B.y, i_A.z + i_B.z); }
        public static Vector3 operator -(Vector3 i_A, Vector3 i_B) { return new Vector3(i_A.x - i_B.x, i_A.y - i_B.y, i_A.z - i_B.z); }
        public static Vector3 operator *(Vector3 i_A, float i_D) { return new Vector3(i_A.x * i_D, i_A.y * i_D, i_A.z * i_D); }
        public static Vector3 operator *(float i_D, Vector3 i_A) { return i_A * i_D; }
        public static Vector3 operator /(Vector3 i_A, float i_D) { return new Vector3(i_A.x / i_D, i_A.y / i_D, i_A.z / i_D); }

        /// <summary>
        /// Equal when closer than 1e-5, as in Unity.
        /// </summary>
        public static bool operator ==(Vector3 i_A, Vector3 i_B) { return (i_A - i_B).magnitude < 1e-5f; }
        public static bool operator !=(Vector3 i_A, Vector3 i_B) { return !(i_A == i_B); }

        public override bool Equals(object i_Other)
        {
            return i_Other is Vector3 l_other && x == l_other.x && y == l_other.y && z == l_other.z;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(x, y, z);
        }

        public static float Distance(Vector3 i_A, Vector3 i_B)
        {
            return (i_A - i_B).magnitude;
        }

        public static Vector3 MoveTowards(Vector3 i_Current, Vector3 i_Target, float i_MaxDistanceDelta)
        {
            Vector3 l_delta = i_Target - i_Current;
            float l_distance = l_delta.magnitude;
            if (l_distance <= i_MaxDistanceDelta || l_distance == 0f)
            {
                return i_Target;
            }
            return i_Current + l_delta / l_distance * i_MaxDistanceDelta;
        }

        public static Vector3 Lerp(Vector3 i_A, Vector3 i_B, float i_T)
        {
            return i_A + (i_B - i_A) * Mathf.Clamp01(i_T);
        }

        /// <summary>
        /// Same default formatting as Vector2: (0.5, 1, 0) prints as "(0.5, 1, 0)", where Unity
        /// rounds each component to a fixed number of decimals.
        /// </summary>
        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float i_X, float i_Y, float i_Z, float i_W)
        {
            x = i_X;
            y = i_Y;
            z = i_Z;
            w = i_W;
        }

        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        /// <summary>
        /// Degrees, applied z, then x, then y, as in Unity.
        /// </summary>
        public static Quaternion Euler(Vector3 i_Degrees)
        {
            return Axis(0f, 1f, 0f, i_Degrees.y) * Axis(1f, 0f, 0f, i_Degrees.x) * Axis(0f, 0f, 1f, i_Degrees.z);
        }

        static Quaternion Axis(float i_X, float i_Y, float i_Z, float i_Degrees)
        {
            double l_half = i_Degrees * Math.PI / 360.0;
            float l_sin = (float)Math.Sin(l_half);
            return new Quaternion(i_X * l_sin, i_Y * l_sin, i_Z * l_sin, (float)Math.Cos(l_half));
        }

        public static Quaternion Inverse(Quaternion i_Q)
        {
            return new Quaternion(-i_Q.x, -i_Q.y, -i_Q.z, i_Q.w);
        }

        public static Quaternion operator *(Quaternion i_A, Quaternion i_B)
        {
            return new Quaternion(
                i_A.w * i_B.x + i_A.x * i_B.w + i_A.y * i_B.z - i_A.z * i_B.y,
                i_A.w * i_B.y + i_A.y * i_B.w + i_A.z * i_B.x - i_A.x * i_B.z,
                i_A.w * i_B.z + i_A.z * i_B.w + i_A.x * i_B.y - i_A.y * i_B.x,
                i_A.w * i_B.w - i_A.x * i_B.x - i_A.y * i_B.y - i_A.z * i_B.z);
        }

        public static Vector3 operator *(Quaternion i_Q, Vector3 i_V)
        {
            Quaternion l_result = i_Q * new Quaternion(i_V.x, i_V.y, i_V.z, 0f) * Inverse(i_Q);
            return new Vector3(l_result.x, l_result.y, l_result.z);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float i_R, float i_G, float i_B, float i_A)
        {
            r = i_R;
            g = i_G;
            b = i_B;
            a = i_A;
        }

        public Color(float i_R, float i_G, float i_B) : this(i_R, i_G, i_B, 1f)
        {
        }

        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
        public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }

        public override string ToString()
        {
            // Prints each channel with default float formatting, so white gives "RGBA(1, 1, 1,
            // 1)". Unity uses three decimals and gives "RGBA(1.000, 1.000, 1.000, 1.000)".
            return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
        }
    }

    public static class Mathf
    {
        public static float Clamp(float i_Value, float i_Min, float i_Max)
        {
            return i_Value < i_Min ? i_Min : (i_Value > i_Max ? i_Max : i_Value);
        }

        public static int Clamp(int i_Value, int i_Min, int i_Max)
        {
            return i_Value < i_Min ? i_Min : (i_Value > i_Max ? i_Max : i_Value);
        }

        public static float Clamp01(float i_Value)
        {
            return Clamp(i_Value, 0f, 1f);
        }

        /// <summary>
        /// Halves go to the even number, as in Unity.
        /// </summary>
        public static int RoundToInt(float i_Value)
        {
            return (int)Math.Round(i_Value, MidpointRounding.ToEven);
        }

        public static float Abs(float i_Value)
        {
            return Math.Abs(i_Value);
        }
    }
}
