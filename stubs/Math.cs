// A plain stand-in for the Unity engine, written for these scripts: not Unity's code.
// Vectors, rotation and the Mathf functions that the scripts call.
using System;

namespace UnityEngine {

	public struct Vector2 {

		public float x , y ;

		public Vector2 (float x , float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) => new Vector3(v.x , v.y , 0f);
	}

	public struct Vector3 {

		public float x , y , z ;

		public Vector3 (float x , float y , float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static float Distance (Vector3 a , Vector3 b) {
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}
	}

	// Nothing here turns: rotation is only carried along.
	public struct Quaternion {

		public static Quaternion identity => new Quaternion();
	}

	public static class Mathf {

		public static float Clamp (float value , float min , float max) => value < min ? min : value > max ? max : value;

		public static float Lerp (float a , float b , float t) => a + (b - a) * Clamp(t , 0f , 1f);

		// A critically damped spring over Time.deltaTime: reaches target without passing it.
		public static float SmoothDamp (float current , float target , ref float currentVelocity , float smoothTime) {
			float omega = 2f / Math.Max(0.0001f , smoothTime);
			float dt = Time.deltaTime;
			float decay = (float)Math.Exp(-omega * dt);
			float change = current - target;
			float temp = (currentVelocity + omega * change) * dt;
			currentVelocity = (currentVelocity - omega * temp) * decay;
			float result = target + (change + temp) * decay;
			if (change != 0f && (change > 0f) != (result > target)) {
				currentVelocity = 0f;
				return target;
			}
			return result;
		}
	}
}
