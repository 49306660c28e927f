// Stand-in for Easy Save 3's [ES3Serializable] attribute: a marker only.
using System;

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Class, AllowMultiple = false)]
public class ES3SerializableAttribute : Attribute
{
}
