/*
 * Lazily creates one shared T per closed generic type with a double-checked lock: the unlocked
 * null test skips locking once set, and the second test inside the lock stops two threads from
 * both creating one.
 */
using System;

namespace ProtoCSStruct
{
    public abstract class Singleton<T> where T : class, new()
    {
        private static readonly object syslock = new object();

        private static T _instance;


        protected Singleton()
        { }

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (syslock)
                    {
                        if (_instance == null)
                        {
                            _instance = Activator.CreateInstance<T>();
                        }
                    }
                }
                return _instance;
            }
        }
    }

}
