/*
 * Unity property attribute with no data, marking a field or property.
 */
using UnityEngine;

[System.AttributeUsage(System.AttributeTargets.Field | System.AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
public class GlobalClockAttribute : PropertyAttribute
{
    public GlobalClockAttribute() { }
}
