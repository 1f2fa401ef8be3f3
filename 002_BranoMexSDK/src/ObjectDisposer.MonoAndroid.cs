using System;
using System.Collections.Generic;

namespace BranoMex.SDK
{
    /// <summary>
    /// A central class that allows you to keep track of IDisposable object. Use the standard "using" keyword to have them disposed and potentially released when they come out of scope.
    /// </summary>
    public class ObjectDisposer : List<object>, IDisposable
    {
        public ObjectDisposer(int aCount) : base(aCount)
        {
        }

        /// <summary>
        /// Hides List.Add, so duplicates are skipped only through this type. Contains compares with
        /// Equals.
        /// </summary>
        public new void Add(object aObject)
        {
            if (!this.Contains(aObject))
            { 
                base.Add(aObject);
            }
        }

        #region IDisposable Members
        /// <summary>
        /// Disposes in insertion order. The items stay in the list afterwards.
        /// </summary>
        public void Dispose()
        {
            foreach (object o in this)
            {
                DisposeObject(o);
            }
        }
        #endregion

        /// <summary>
        /// Arrays are walked recursively, nested arrays included. An array itself is not
        /// IDisposable, so only its elements are disposed.
        /// </summary>
        private void DisposeObject(object aObject)
        {
            Array VO = aObject as Array;
            if (VO != null)
            {
                foreach (object o in VO)
                {
                    DisposeObject(o);
                }
            }

            IDisposable ID = aObject as IDisposable;
            if (ID != null)
            {
                ID.Dispose();
            }
        }
    }
}
