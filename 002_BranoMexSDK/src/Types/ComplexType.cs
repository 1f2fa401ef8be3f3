/*
 * Base classes for serializable values: ComplexType for records and ArrayType<T> for lists. By
 * default each reports no attributes and hands itself to the Serializer's WriteObject and
 * ReadObject; XsDateTime overrides the read and write hooks to handle its own fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BranoMex.SDK;
using BranoMex.SDK.Helpers;
using BranoMex.SDK.Types;

namespace BranoMex.SDK.Types
{
	[Serializable()]
	public abstract class ComplexType : INotifyPropertyChanged
	{
        public virtual string TypeName
        {
            // Uses the runtime class, so each subclass reports its own name without overriding.
            get { return this.GetType().Name;  }
        }

        public virtual int GetAttributeCount()
        {
            return 0;
        }

        public virtual string GetAttributeName(int aIndex)
        {
            return null;
        }

        public virtual string GetAttributeValue(int aIndex)
        {
            return null;
        }

        public virtual void WriteComplex(Serializer aSerializer)
        {
            aSerializer.WriteObject(this);
        }

        public virtual void ReadComplex(Serializer aSerializer)
        {
            aSerializer.ReadObject(this);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void TriggerPropertyChanged(String propertyName) {
          // Copying the handler first means an unsubscribe on another thread between the check and
          // the call cannot leave a null delegate to invoke.
          var ev = PropertyChanged;
          if (ev != null)
            ev(this, new PropertyChangedEventArgs(propertyName));
        }
	}

	public abstract class ArrayType<T> : List<T>, IArrayType
	{
		#region IArrayType Members

		public virtual string GetAttributeName(int aIndex)
		{
			return null;
		}

		public virtual int GetAttributeCount()
		{
			return 0;
		}

		public virtual string GetAttributeValue(int aIndex)
		{
			return null;
		}

		public virtual void WriteGeneric(Serializer aSerializer)
		{
            aSerializer.WriteObject(this);
        }

        public virtual void ReadGeneric(Serializer aSerializer)
        {
            aSerializer.ReadObject(this);
        }
		#endregion
	}
}
