/*
 * The binding's core: the base of every wrapper of a native object (known to native code by its
 * uuid), the cache that keeps one wrapper per uuid, the serializer for what crosses to native code
 * (JSON: strings, numbers, lists, dictionaries, and wrapped objects as {"class", "uuid"}), and the
 * cache of C# handlers that native code calls back by key through the one dispatcher IAPXT
 * registers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.Json;

namespace TELREVIK.iOS.Native.Internals {
	public class _IosBaseClass {
		/// <summary>
		/// Marks the constructors that only wrap: they create no native object.
		/// </summary>
		public class _NewHelper {
		}
		public static readonly _NewHelper _newHelper = new _NewHelper();
		protected string _uuid;
		public string Uuid { get { return _uuid; } }

		public _IosBaseClass(_NewHelper helper) {
		}
		/// <summary>
		/// Binds this wrapper to the native object and caches it under its uuid.
		/// </summary>
		protected void _Init(string className, string uuid) {
			_uuid = uuid;
			_ObjectCache._Add(uuid, this);
		}
		[DllImport ("__Internal")]
		protected static extern string UP_NSObject_alloc_init(string className);
		[DllImport ("__Internal")]
		protected static extern bool UP_NSObject_instancesRespondToSelector(string className, string selectorName);
	}

	/// <summary>
	/// A C# object that native code calls back: it creates its native counterpart and registers
	/// the methods it implements.
	/// </summary>
	public class _IosBaseDelegate : _IosBaseClass {
		[DllImport ("__Internal")]
		protected static extern void UP_ProtocolBase_add_optionals(string objUuid, string selectors);

		public _IosBaseDelegate(_NewHelper helper, string nativeClassName) : base(helper) {
			_Init(nativeClassName, UP_NSObject_alloc_init(nativeClassName));
			_InitImplementedMethods();
		}
		protected virtual void _InitImplementedMethods() {
		}
	}

	public static class _ObjectCache {
		private static readonly Dictionary<string, _IosBaseClass> cache = new Dictionary<string, _IosBaseClass>();

		internal static void _Add(string uuid, _IosBaseClass obj) {
			cache[uuid] = obj;
		}
		/// <summary>
		/// The wrapper of a native object: null for none (""), the same wrapper for a known uuid,
		/// else a new one of that type.
		/// </summary>
		public static _IosBaseClass _Create(Type type, string uuid) {
			if (string.IsNullOrEmpty(uuid)) {
				return null;
			}
			_IosBaseClass found;
			if (cache.TryGetValue(uuid, out found)) {
				return found;
			}
			return (_IosBaseClass)Activator.CreateInstance(type, _IosBaseClass._newHelper, uuid);
		}
	}

	public static class _Serializer {
		private static readonly Dictionary<string, Type> wrapperTypes = typeof(_Serializer).Assembly.GetTypes()
			.Where(t => t.Namespace != null && t.Namespace.StartsWith("TELREVIK.iOS.Native") && typeof(_IosBaseClass).IsAssignableFrom(t))
			.GroupBy(t => t.Name).ToDictionary(g => g.Key, g => g.First());

		public static string _Serialize(object obj) {
			return JsonSerializer.Serialize(ToJson(obj));
		}
		private static object ToJson(object obj) {
			if (obj is _IosBaseClass) {
				return new Dictionary<string, string> { { "class", obj.GetType().Name }, { "uuid", ((_IosBaseClass)obj).Uuid } };
			}
			if (obj is IDictionary) {
				var dict = new Dictionary<string, object>();
				foreach (DictionaryEntry entry in (IDictionary)obj) {
					dict[entry.Key.ToString()] = ToJson(entry.Value);
				}
				return dict;
			}
			if (obj is IEnumerable && !(obj is string)) {
				return ((IEnumerable)obj).Cast<object>().Select(ToJson).ToArray();
			}
			return obj;
		}
		/// <summary>
		/// What native code sent (JSON text): lists become object[], dictionaries
		/// Dictionary&lt;object, object&gt;, wrapped objects their wrappers; "" is null.
		/// </summary>
		public static object _Deserialize(object serialized) {
			string text = serialized as string;
			if (string.IsNullOrEmpty(text)) {
				return null;
			}
			using (JsonDocument doc = JsonDocument.Parse(text)) {
				return FromJson(doc.RootElement);
			}
		}
		private static object FromJson(JsonElement e) {
			switch (e.ValueKind) {
				case JsonValueKind.Array:
					return e.EnumerateArray().Select(FromJson).ToArray();
				case JsonValueKind.Object:
					JsonElement uuid, cls;
					if (e.TryGetProperty("uuid", out uuid) && e.TryGetProperty("class", out cls)) {
						return _ObjectCache._Create(wrapperTypes[cls.GetString()], uuid.GetString());
					}
					return e.EnumerateObject().ToDictionary(p => (object)p.Name, p => FromJson(p.Value));
				case JsonValueKind.String:
					return e.GetString();
				case JsonValueKind.Number:
					return e.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}
	}

	public static class _CallbackCache {
		private class Entry {
			public Func<Delegate, Dictionary<string, object>, object> trampoline;
			public Delegate handler;
			public bool once;
		}
		private static readonly Dictionary<string, Entry> entries = new Dictionary<string, Entry>();
		private static int next;

		/// <summary>
		/// Keeps a handler with the trampoline that calls it; native code calls back with the key
		/// returned. A once handler is forgotten after its call.
		/// </summary>
		public static string _Add(Func<Delegate, Dictionary<string, object>, object> trampoline, Delegate handler, string ownerUuid, bool once) {
			string key = (ownerUuid ?? "callback") + "#" + (++next);
			entries[key] = new Entry { trampoline = trampoline, handler = handler, once = once };
			return key;
		}

		/// <summary>
		/// Native code calls back: the arguments come as a JSON object of strings.
		/// </summary>
		internal static void _Invoke(string key, string args) {
			Entry entry;
			if (!entries.TryGetValue(key, out entry)) {
				return;
			}
			if (entry.once) {
				entries.Remove(key);
			}
			var dict = new Dictionary<string, object>();
			using (JsonDocument doc = JsonDocument.Parse(args)) {
				foreach (JsonProperty p in doc.RootElement.EnumerateObject()) {
					dict[p.Name] = p.Value.GetString();
				}
			}
			// An exception may not cross back into native code: it is logged, as the engine logs it.
			try {
				entry.trampoline(entry.handler, dict);
			} catch (Exception e) {
				UnityEngine.Debug.LogError(e);
			}
		}
	}
}
