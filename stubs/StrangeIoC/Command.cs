// Stands in for StrangeIoC: the event-command binder, commands and sequences (Retain/Release/Fail, InSequence, Once, Pooled).
using System;
using System.Collections.Generic;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.injector.impl;

namespace strange.extensions.command.impl
{
	public class Command
	{
		internal Sequence sequence;
		internal bool done;

		public bool retain { get; private set; }

		public virtual void Execute() { }
		public void Retain() => retain = true;

		public virtual void Release()
		{
			retain = false;
			sequence?.Done(this);
		}

		// In a sequence, stops the commands after this one.
		public void Fail()
		{
			if (sequence != null) sequence.failed = true;
		}
	}

	public class EventCommand : Command
	{
		[Inject] public IEvent evt { get; set; }
		[Inject(ContextKeys.CONTEXT_DISPATCHER)] public IEventDispatcher dispatcher { get; set; }
	}

	public class CommandBinding(object key)
	{
		internal readonly object key = key;
		internal readonly List<Type> commands = new();
		internal bool sequence, once;

		public CommandBinding To<T>() { commands.Add(typeof(T)); return this; }
		public CommandBinding InSequence() { sequence = true; return this; }
		// Every command is made fresh and fully injected per dispatch, as strange's event-command binder does.
		public CommandBinding Pooled() => this;
		public CommandBinding Once() { once = true; return this; }
	}

	// One run of a sequence binding: the next command starts when the current one ends un-retained or releases.
	sealed class Sequence(CommandBinder binder, CommandBinding binding, IEvent evt)
	{
		int next;
		internal bool failed;

		internal void Next()
		{
			if (failed) return;
			if (next == binding.commands.Count)
			{
				if (binding.once) binder.Unbind(binding);
				return;
			}
			var c = binder.Create(binding.commands[next++], evt);
			c.sequence = this;
			c.Execute();
			Done(c);
		}

		internal void Done(Command c)
		{
			if (c.retain || c.done) return;
			c.done = true;
			Next();
		}
	}

	public class CommandBinder(InjectionBinder injectionBinder)
	{
		readonly Dictionary<object, CommandBinding> bindings = new();

		public CommandBinding Bind(object evt) => bindings[evt] = new CommandBinding(evt);

		internal void Unbind(CommandBinding b)
		{
			if (bindings.TryGetValue(b.key, out var x) && x == b) bindings.Remove(b.key);
		}

		internal void ReactTo(object evt, IEvent data)
		{
			if (!bindings.TryGetValue(evt, out var b)) return;
			if (b.sequence)
			{
				new Sequence(this, b, data).Next();
				return;
			}
			foreach (var t in b.commands) Create(t, data).Execute();
			if (b.once) Unbind(b);
		}

		// The dispatched event is bound under IEvent while the command is built.
		internal Command Create(Type type, IEvent evt)
		{
			injectionBinder.Bind<IEvent>().ToValue(evt);
			try { return (Command)injectionBinder.GetInstance(type); }
			finally { injectionBinder.Unbind(typeof(IEvent)); }
		}
	}
}
