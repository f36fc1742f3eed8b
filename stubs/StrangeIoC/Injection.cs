// Stands in for StrangeIoC: the injection binder and injector ([Inject] properties and fields, singletons, values, names).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace strange.extensions.injector.impl
{
	public class InjectionBinding(InjectionBinder binder, Type key)
	{
		internal readonly Type key = key;
		internal object name;
		Type type = key;
		object value;
		bool singleton;

		public InjectionBinding To<T>() { type = typeof(T); return this; }
		public InjectionBinding ToSingleton() { singleton = true; return this; }
		public InjectionBinding ToValue(object value) { this.value = value; return this; }
		public InjectionBinding ToName(object name) { this.name = name; return this; }

		internal object Get()
		{
			if (value != null) return value;
			var o = Activator.CreateInstance(type);
			if (singleton) value = o;
			return binder.Inject(o);
		}
	}

	public class InjectionBinder
	{
		// The last binding of a type and name wins.
		readonly List<InjectionBinding> bindings = new();
		const BindingFlags Members = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;

		public InjectionBinding Bind<T>() => Bind(typeof(T));
		public InjectionBinding Bind(Type type) { var b = new InjectionBinding(this, type); bindings.Add(b); return b; }
		public void Unbind(Type type) => bindings.RemoveAll(b => b.key == type && b.name == null);
		public T GetInstance<T>() => (T)GetInstance(typeof(T));

		public object GetInstance(Type type, object name = null)
		{
			var b = bindings.FindLast(b => b.key == type && Equals(b.name, name));
			if (b != null) return b.Get();
			// An unbound, unnamed concrete type is built and injected here instead of failing;
			// StrangeIoC's binder throws when it finds no binding for the type.
			if (name == null && !type.IsAbstract) return Inject(Activator.CreateInstance(type));
			throw new InvalidOperationException($"StrangeIoC stand-in: nothing bound to {type}{(name == null ? "" : " named " + name)}");
		}

		// Every public [Inject] property and field of each class of the hierarchy (a hidden one and the one hiding it), then [PostConstruct].
		public object Inject(object target)
		{
			for (var t = target.GetType(); t != null; t = t.BaseType)
			{
				foreach (var p in t.GetProperties(Members))
					if (p.GetCustomAttribute<InjectAttribute>() is { } a) p.SetValue(target, GetInstance(p.PropertyType, a.name));
				foreach (var f in t.GetFields(Members))
					if (f.GetCustomAttribute<InjectAttribute>() is { } a) f.SetValue(target, GetInstance(f.FieldType, a.name));
			}
			Call<PostConstructAttribute>(target);
			return target;
		}

		internal static void Call<A>(object target) where A : Attribute
		{
			foreach (var m in target.GetType().GetMethods())
				if (m.IsDefined(typeof(A))) m.Invoke(target, null);
		}
	}
}
