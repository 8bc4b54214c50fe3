// Small working replacement for StrangeIoC (not served by NuGet): the Inject attribute, the context dispatcher key
// and an event dispatcher that hands each dispatch, with its data, to the callbacks added for that event.
using System;
using System.Collections.Generic;

[AttributeUsage(AttributeTargets.Property)]
public class Inject : Attribute {
	
	public Inject() {
	}
	
	// the named binding to inject, such as ContextKeys.CONTEXT_DISPATCHER
	public Inject(object name) {
	}
}

namespace strange.extensions.context.api {
	public enum ContextKeys {
		CONTEXT_DISPATCHER
	}
}

namespace strange.extensions.dispatcher.api {
	public interface IDispatcher {
		void Dispatch(object eventType);
		void Dispatch(object eventType, object data);
	}
}

namespace strange.extensions.dispatcher.eventdispatcher.api {
	using strange.extensions.dispatcher.api;
	
	public interface IEventDispatcher : IDispatcher {
	}
}

namespace strange.extensions.dispatcher.eventdispatcher.impl {
	using strange.extensions.dispatcher.eventdispatcher.api;
	
	public class EventDispatcher : IEventDispatcher {
		
		private Dictionary<object, List<Action<object>>> listeners = new Dictionary<object, List<Action<object>>>();
		
		public void AddListener(object eventType, Action<object> callback) {
			if (!listeners.ContainsKey(eventType)) {
				listeners.Add(eventType, new List<Action<object>>());
			}
			listeners[eventType].Add(callback);
		}
		
		public void Dispatch(object eventType) {
			Dispatch(eventType, null);
		}
		
		public void Dispatch(object eventType, object data) {
			if (listeners.ContainsKey(eventType)) {
				foreach (Action<object> callback in listeners[eventType].ToArray()) {
					callback(data);
				}
			}
		}
	}
}
