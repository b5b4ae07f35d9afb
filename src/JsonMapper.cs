/*
 * Supporting types for reflection-based JSON mapping: parse conditions, importer and exporter
 * delegates, and member metadata.
 */
using System;
using System.Reflection;
using LitJson;

internal enum Condition
{
    InArray,
    InObject,
    NotAProperty,
    Property,
    Value
}
public delegate TValue ImporterFunc<TJson, TValue> (TJson input);
internal delegate object ImporterFunc (object input);

public delegate void ExporterFunc<T> (T obj, JsonWriter writer);
internal delegate void ExporterFunc (object obj, JsonWriter writer);
/// <summary>
/// Holds one member's reflection info, its Type and a flag marking it as a field.
/// </summary>
internal struct PropertyMetadata {
    public MemberInfo Info;
    public bool       IsField;
    public Type       Type;
}
