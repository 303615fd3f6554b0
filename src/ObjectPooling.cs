using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Stack-based pool for plain classes: New pops a stored object or constructs a new one.
/// </summary>
public class ObjectPooling <T>where T: class, new() {

 
    /// <summary>
    /// The m_object stack.
    /// </summary>
    private Stack<T> m_objectStack;

    /// <summary>
    /// The m_reset action.
    /// </summary>
    private Action<T> m_resetAction;

	/// <summary>
	/// The m_onetimeinit action
	/// </summary>
	private Action<T> m_onetimeInitAction;


	/// <summary>
	/// Initializes a new instance of the <see cref="ObjectPooling{T}"/> class.
	/// </summary>
	/// <param name="initialBufferSize">Initial size of the object pooling stack.</param>
	/// <param name="ResetAction">Reset object action (extra feature)</param>
	public ObjectPooling(int initialBufferSize, Action<T>ResetAction=null, Action<T>OnetimeInitAction=null) {
		// initialBufferSize only sets stack capacity; no objects are created up front.
		m_objectStack = new Stack<T>(initialBufferSize);
		this.m_resetAction = ResetAction; 
		this.m_onetimeInitAction = OnetimeInitAction;
    }

	/// <summary>
	/// Initializes a new instance of the <see cref="ObjectPooling{T}"/> class.
	/// </summary>
	public ObjectPooling() {
		this.m_objectStack = new Stack<T>();
		this.m_resetAction = null;
		this.m_onetimeInitAction = null;
		}

    /// <summary>
    /// Call for new instane of object.
    /// </summary>
    public T New() {
        // The reset action runs only on reused objects and the one-time init only on new ones, so
        // each object is initialised once and reset on every later reuse.
        if (m_objectStack.Count > 0) {
            T result = m_objectStack.Pop();
            if (m_resetAction != null)
                m_resetAction(result);
            return result;
        }
		else 
		{
			T result = new T();
			if(m_onetimeInitAction != null)
				m_onetimeInitAction(result);
			return result;
		}

       
    }

    /// <summary>
    /// Call to store used object to prepare for re-usage
    /// </summary>
    public void Store(T obj) {
        // Nothing stops the same object being stored twice, in which case New hands it out twice.
        m_objectStack.Push(obj);
    }

    /// <summary>
    /// Unused Object count.
    /// </summary>
    public int Count {
        get {
            return m_objectStack.Count;
        }
    }
}
