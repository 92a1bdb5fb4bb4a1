// Stand-in for the NCMB SDK and its mobile-backend server (not the SDK itself): only the members
// that QuickRanking calls, over a store held in memory for the run. Callbacks are called at once.
using System;
using System.Collections.Generic;
using System.Linq;

namespace NCMB
{
	public class NCMBException : Exception
	{
		public NCMBException(string message) : base(message) { }
	}

	//サーバーの代わりにクラス名ごとの記録を持つ
	public class NCMBObject
	{
		internal static readonly Dictionary<string, List<NCMBObject>> store = new Dictionary<string, List<NCMBObject>>();
		internal readonly string className;
		readonly Dictionary<string, object> fields = new Dictionary<string, object>();

		public NCMBObject(string className) { this.className = className; }

		public object this[string key]
		{
			get => fields.TryGetValue(key, out var value) ? value : null;
			set => fields[key] = value;
		}

		internal static List<NCMBObject> Records(string className)
		{
			if (!store.TryGetValue(className, out var list)) { store[className] = list = new List<NCMBObject>(); }
			return list;
		}

		public void SaveAsync(NCMBCallback callback)
		{
			var list = Records(className);
			if (!list.Contains(this)) { list.Add(this); }
			// A save here never fails and always passes a null exception, while the real SDK
			// reports network and server errors through this callback.
			callback?.Invoke(null);
		}
	}

	public class NCMBQuery<T> where T : NCMBObject
	{
		readonly string className;
		string order;

		public int Limit { get; set; } = 100;

		public NCMBQuery(string className) { this.className = className; }

		public void OrderByDescending(string key) { order = key; }

		public void FindAsync(NCMBQueryCallback<T> callback)
		{
			IEnumerable<NCMBObject> found = NCMBObject.Records(className);
			if (order != null) { found = found.OrderByDescending(o => (IComparable)o[order]); }
			callback(found.Take(Limit).Cast<T>().ToList(), null);
		}

		public void CountAsync(NCMBCountCallback callback)
		{
			callback(NCMBObject.Records(className).Count, null);
		}
	}
}
