/*
 * Serializable record of a field's name, its full type name and whether it blends.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace AmplifyColor
{
	[Serializable]
	public class VolumeEffectFieldFlags
	{
		public string fieldName;
		public string fieldType;
		public bool blendFlag;

		public VolumeEffectFieldFlags( System.Reflection.FieldInfo pi )
		{
			fieldName = pi.Name;
			fieldType = pi.FieldType.FullName;
		}

		public VolumeEffectFieldFlags( VolumeEffectField field )
		{
			fieldName = field.fieldName;
			fieldType = field.fieldType;
			// Only this constructor sets the flag; the reflection-based one leaves it false.
			blendFlag = true;
		}
	}
}
