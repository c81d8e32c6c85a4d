/*
 * Gives any class with a public parameterless constructor one lazily created shared instance
 * through getInstance.
 */
using UnityEngine;

public class SingletonBase<T> where T : class, new()
{
    private static T instancce = null;
    private static Object locker = new Object();
    public static T getInstance()
    {
        if (instancce == null)
        {
            lock (locker)
            {
                // Checked again inside the lock so two threads passing the outer check still
                // create only one instance.
                if (instancce == null)
                { 
                    instancce = new T();
                }
            }
        }
        return instancce;
    }
}
