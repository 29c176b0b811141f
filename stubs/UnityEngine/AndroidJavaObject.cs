// Stand-in for the Unity engine: AndroidJavaObject. There is no Android device and no Java side, so
// a call reaches nothing and answers the type's default (a Java string comes back empty).
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args)
		{
		}

		public T Call<T>(string methodName, params object[] args)
		{
			if (typeof(T) == typeof(string))
			{
				return (T)(object)string.Empty;
			}
			return default(T);
		}
	}
}
