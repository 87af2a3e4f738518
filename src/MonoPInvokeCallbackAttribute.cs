/*
 * Marker attribute whose constructor accepts a type and keeps nothing.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
	public MonoPInvokeCallbackAttribute(Type type) { }
}
