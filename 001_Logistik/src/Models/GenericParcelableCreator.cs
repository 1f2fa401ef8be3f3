/*
 * Android Parcelable creator that hands each CreateFromParcel call to the function given at
 * construction, and builds a typed T array of the requested size for NewArray.
 */
using System;
using Android.OS;
using Java.Lang;
using Object = Java.Lang.Object;

namespace Logistik.Models
{
	public sealed class GenericParcelableCreator<T> : Object, IParcelableCreator where T : Object, new()
	{
		private readonly Func<Parcel, T> _createFunc;

		public GenericParcelableCreator(Func<Parcel, T> createFromParcelFunc)
		{
			_createFunc = createFromParcelFunc;
		}

		public Object CreateFromParcel(Parcel source)
		{
			return _createFunc(source);
		}

		public Object[] NewArray(int size)
		{
			return new T[size];
		}
	}
}
