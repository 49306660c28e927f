// Stand-in for Amplify Color's VolumeEffectField: the field name and type that
// src/AmplifyColor/VolumeEffectFieldFlags copies.
using System;

namespace AmplifyColor
{
    [Serializable]
    public class VolumeEffectField
    {
        public string fieldName;
        public string fieldType;
    }
}
