/*
 * Defines two marker attributes with no data: one for classes and one for fields. The class
 * attribute shares its name with System.SerializableAttribute, so the using directives decide
 * which one applies.
 */
using System;

namespace General
{
    [AttributeUsage(AttributeTargets.Class)]
    public class SerializableAttribute : Attribute
    {
        public SerializableAttribute()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class MustSerializedAttribute : Attribute
    {
        public MustSerializedAttribute()
        {
        }
    }
}
