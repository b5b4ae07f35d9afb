/*
 * Two stack-based pools that hand out stored instances before constructing new ones and take them
 * back through Store. The plain pool returns objects exactly as they were stored. The reset pool
 * calls Reset and an optional reset action on each reused instance, and runs an optional one-time
 * action only on newly constructed ones.
 */
using UnityEngine;
using System;
using System.Collections.Generic;



/// <summary>
/// 无需释放的普通对象池
/// </summary>
/// <typeparam name="T"></typeparam>
public class ObjectPool<T> where T : class, new()
{

    private Stack<T> m_objectStack;

    public ObjectPool()
        : base()
    {
        m_objectStack = new Stack<T>(0);
    }


    public T New()
    {
        if (m_objectStack.Count > 0)
        {
            return m_objectStack.Pop();
        }
        else
        {
            var instance = new T();

            return instance;
        }
    }

    /// <summary>
    /// Store does not check for duplicates, so storing one object twice lets New hand it out twice.
    /// </summary>
    public void Store(T obj)
    {
        m_objectStack.Push(obj);
    }

}


/// <summary>
/// 无需释放的特殊对象池。需要reset，可以指定一次性初始化操作（例如注册监听等操作） 和 每次重置时的操作
/// </summary>
/// <typeparam name="T"></typeparam>

public class ObjectPoolWithReset<T> where T:class,IResetable,new()
{

    private Stack<T>    m_objectStack;
    private  Action<T>    m_resetAction;
    private  Action<T>    m_onetimeInitAction;

    public ObjectPoolWithReset(int initialBufferSize, Action<T> ResetAction = null, Action<T> OnetimeInitAction = null)
    {
        m_objectStack = new Stack<T>(initialBufferSize);
        m_resetAction = ResetAction;
        m_onetimeInitAction = OnetimeInitAction;
    }


    public T New()
    {
        if ( m_objectStack.Count > 0 )
        {
            var instance = m_objectStack.Pop();
            instance.Reset();

            if (m_resetAction != null)
                m_resetAction(instance);

            return instance;
        }
        else
        {
            // A new instance skips Reset and the reset action; only the one-time action runs.
            T instance = new T();
            if (m_onetimeInitAction != null)
                m_onetimeInitAction(instance);
            return instance;
        }
    }

    public void Store(T obj)
    {
        m_objectStack.Push(obj);
    }
    


}
