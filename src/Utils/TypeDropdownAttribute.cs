/*
 * An Inspector property attribute carrying a base Type, set once in its constructor, for a
 * property drawer to read.
 */
using System;
using UnityEngine;
namespace Utils
{
	public class TypeDropdownAttribute : PropertyAttribute
	{
		public TypeDropdownAttribute(Type baseType)
		{
			BaseType = baseType;
		}
		public Type BaseType
		{
			get; private set;
		}
	}
}
