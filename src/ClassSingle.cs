using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Lazily creates one shared instance. It is not thread-safe, and a struct T is never null, so it
/// is never re-created.
/// </summary>
public  class ClassSingle<T> where T : new()
{
	private static T get;


    public static T Get
	{
		get {
			if (get == null)
			{
			    get = new T();
           }
			return get; }
	}

}
