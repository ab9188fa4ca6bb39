/*
 * Lazily creates one shared instance of T with its parameterless constructor the first time Get is
 * read.
 */
using UnityEngine;
using UnityEngine.Events;

public  class ClassSingle<T> where T : new()
{
	private static T _ins;


    public static T Get
	{
		get {
			if (_ins == null)
			{
			    _ins = new T();
           }
			return _ins; }
	}

}
