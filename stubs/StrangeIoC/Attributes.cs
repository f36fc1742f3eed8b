// Stands in for StrangeIoC: the injection attributes (global namespace, as in strange).
using System;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public class InjectAttribute : Attribute
{
	public InjectAttribute() { }
	public InjectAttribute(object name) { this.name = name; }
	public object name { get; }
}

[AttributeUsage(AttributeTargets.Method)]
public class PostConstructAttribute : Attribute { }

[AttributeUsage(AttributeTargets.Method)]
public class DeconstructAttribute : Attribute { }
