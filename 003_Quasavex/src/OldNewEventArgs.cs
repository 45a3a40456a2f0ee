/*
 * Event arguments that carry the old and new value of any type T; the constructor sets both values
 * and handlers can only read them.
 */
using System;

namespace Quasavex
{
    public class OldNewEventArgs<T> : EventArgs
    {
        public OldNewEventArgs(T oldValue, T newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        private T m_oldValue = default(T);
        public T OldValue
        {
            get { return m_oldValue; }
            // The protected setter lets derived classes change the value, while outside code only
            // reads it.
            protected set { m_oldValue = value; }
        }
        private T m_newValue = default(T);
        public T NewValue
        {
            get { return m_newValue; }
            protected set { m_newValue = value; }
        }

    }
}
